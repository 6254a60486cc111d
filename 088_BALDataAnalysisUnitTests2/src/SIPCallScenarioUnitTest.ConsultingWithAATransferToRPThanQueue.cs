/*
 * Replays a recorded sequence of call-center events through the offboard tester base, so the
 * data-analysis layer sees a consult, a queue-delivered call and two further hand-offs in one run.
 * The test first sets dialing rules on the media server, the node, two agents, a queue and an
 * entry point. It then pushes each JSON event through InjectConversationEvent, strictly in
 * statement order. The payloads refer to agents, queue and entry point only by literal ids and
 * device keys, so setup values and payload text are kept in step by hand. Timestamps mix UTC and
 * minus-five-hour offsets, and several events are injected out of timestamp order, so the order of
 * the calls alone defines the stream.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : jaltaRen.UnitTests.Common.OffboardTesterBase
    {
        /// <summary>
        /// NUnit runs this method as a single test case of the fixture. The fields it uses
        /// (fsMedia1, fsAgent1, fsAgent2, fsQueue1) and the Set, Use and Inject helpers are not
        /// declared in this method. The body is one straight line with no branches or loops, so
        /// moving any statement changes the event stream the analysis receives.
        /// </summary>
        [Test]
        public void ConsultingWithAATransferToRPThanQueue()
        {
            // Sets LocalNumberMinLength to 7; UseNodeAs below receives the same 7 as its fourth
            // argument. The agent ids 144 and 320 are three digits, and the external number 80500
            // in the payloads is five digits. Both lengths are below this minimum.
            this.fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            // With the line above, this gives a range of 7 to 10 on fsMedia1. UseNodeAs receives
            // the same two numbers, 7 then 10, as its last two arguments, so the node and the
            // media server start with matching values.
            this.fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            // The outbound prefix is the single digit 9, which is also the third argument to
            // UseNodeAs. None of the numbers that appear as dialed or called parties in the
            // payloads (80500, 700, 144, 320, 543, 545) begins with 9.
            this.fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";

            ((jaltaRen.BAL.DataAnalysis.Devices.MediaServer)this.fsMedia1).PBXType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType.Asterisk;
            // Registers node 2 with the same prefix and length limits set on fsMedia1 just above.
            // It runs after the PBX type has been set to Asterisk, so that assignment is already
            // in place when the node is set up. Every InjectConversationEvent call below passes 2
            // as its second argument, the same number given here first.
            UseNodeAs(2, "10.46.56.35", "9", 7, 10);

            // Passes fsAgent1 by ref, so SetCurrentAgentAs can replace the field itself and not
            // only change its members. The Dn 144 is the literal device id the later payloads use
            // for this agent, together with the device key beginning 928b7768. Those payloads are
            // fixed strings and are not built from these arguments, so a change here does not
            // reach them.
            SetCurrentAgentAs(ref fsAgent1,
                                "144",          //Dn
                                "144",          //Dn of Type
                                "agent1",       //name
                                "agent1"        //pw
                                );
            // Sets up the second agent with Dn 320. In the payloads this agent appears both as the
            // bare id 320 and in the sip:320@ form, each time with the device key beginning
            // cd9a0293. Its consult-section events also carry a GRP list with one key, beginning
            // aa5f5439. The ring events near the end give that same key as the DevicePkey of
            // device 100.
            SetCurrentAgentAs(ref fsAgent2,
                                "320",//Dn
                                "320",//Dn of Type
                                "agent2",//name
                                "agent2"//pw
                                );

            // Sets up queue 545 as fsQueue1. The first external call reaches entry point 543 and
            // is then reported at 545. Agent 144 later places its own call directly to 545. In
            // every payload that names the queue, its device key begins 106ffce5.
            SetCurrentQueueAs(ref fsQueue1, "545", "545", true);

            // Maps endpoint id 543 to the label MainIVR. The first call from 80500 arrives with
            // DId 543 and the key beginning b73dacd3. Only later events for the same call id name
            // 545 instead.
            SetEndPointAs("543", "MainIVR");

            //Monitor set
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-11-01T11:00:29.1278814-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This is the second monitor-set event, for 320, about a tenth of a second after the
            // one for 144. Both have ET 50, Cause 138, UD MonitorSet and a single DIds entry with
            // DT 15. Both are injected before any other event, so each agent's monitor-set record
            // comes before every event that names that agent.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-11-01T11:00:29.2299276-05:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"320\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":15,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);





            //1. Agent 320 Calls someone(Consult) - 720005000  RP1, AA Transfer to Queue (Queue to Queue Call Resources)

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-11-01T11:00:29.6319286-05:00\",\"ET\":53,\"Cause\":131,\"CId\":{\"DId\":\"320\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            //Hold New Call
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-11-01T11:00:29.7329286-05:00\",\"ET\":53,\"Cause\":131,\"CId\":{\"DId\":\"320\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            //Hold Stopped
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-11-01T11:00:44.6580208-05:00\",\"ET\":54,\"Cause\":131,\"CId\":{\"DId\":\"320\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);



            //**************************  Consult Call **************************
            //******************************************************************

            //Call,AST_CMD=HOLD,AT2 holds ,Talking is Hold
            InjectConversationEvent("{\"T\":\"2020-11-01T16:00:49.6730208Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Companion to the ET 22 event just above, with the same timestamp, device and key. It
            // adds ET 28, a DIds entry with DT 3 for 320, and the one-key GRP list. Every step in
            // this section injects such a pair, ET 22 first and ET 28 second. Times here are UTC.
            // 16:00:49Z is five seconds after the native event stamped 11:00:44-05:00, which is
            // 16:00:44 in UTC.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:00:49.6730208Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":3,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"aa5f5439-b9f6-47c7-8b79-60d2a77168e0\"]}", 2);


            //Call , AST_CMD=UNHOLD,AT2 TALKS
            InjectConversationEvent("{\"T\":\"2020-11-01T16:00:53.1840208Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // The ET 28 half of the next pair, at 16:00:53Z. Apart from T, both events of this
            // pair match the pair before it character for character. No field in them tells hold
            // from unhold, so only time and position separate the two pairs, and swapping them
            // changes the order the analysis sees.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:00:53.1840208Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":3,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"aa5f5439-b9f6-47c7-8b79-60d2a77168e0\"]}", 2);


            //ReCCalling
            InjectConversationEvent("{\"T\":\"2020-11-01T16:00:58.4460208Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // A third pair for 320 at 16:00:58Z, about five seconds after the previous one, with
            // the same payloads except for T. Because nothing else differs, adding or removing one
            // of these pairs shifts the position of every pair that follows.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:00:58.4460208Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":3,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"aa5f5439-b9f6-47c7-8b79-60d2a77168e0\"]}", 2);




            //Call,AST_CMD=HOLD, 144 HOLDS
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:03.2070208Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:144@10.46.56.38\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // The only pair in this section that names 144 rather than 320. It uses the sip:144@
            // form, the key beginning 928b7768, and a DIds entry with Id 144. Its GRP list holds
            // four keys, and the last one is the same aa5f5439 key that 320's events carry alone.
            // It sits at 16:01:03Z, between the 320 pairs.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:03.2070208Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:144@10.46.56.38\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":3,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"3cbb8858-7763-465f-a930-931816f4e01c\",\"025f0f2c-bffd-4123-b3a5-38c4ce89d63d\",\"64bd7c08-bdab-4554-bf0a-8b4733c5026e\",\"aa5f5439-b9f6-47c7-8b79-60d2a77168e0\"]}", 2);




            //Call,AST_RETRIEVE, 144 retrieves
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:09.7310208Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Although the heading names 144, both events of this pair carry DId sip:320@, the key
            // beginning cd9a0293 and a DIds entry with Id 320, exactly like the earlier 320 pairs.
            // From here to the call-end events, every pair refers to 320 and uses the one-key GRP
            // list.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:09.7310208Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":3,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"aa5f5439-b9f6-47c7-8b79-60d2a77168e0\"]}", 2);


            //Call , AST_CMD=HOLD,  144 holds
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:15.4900208Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Same payloads as the other 320 pairs, timed 16:01:15Z, about six seconds after the
            // pair before. The ET 22 then ET 28 order is kept, as in every pair of this section.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:15.4900208Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":3,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"aa5f5439-b9f6-47c7-8b79-60d2a77168e0\"]}", 2);




            //Call,AST_ RETRIEVE,144 rereives
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:30.0120208Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Pair at 16:01:30Z, about fourteen and a half seconds after the previous one. That is
            // the longest gap between pairs in this section; the others range from about three and
            // a half to ten seconds. The payloads again differ from the rest only in T.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:30.0120208Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":3,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"aa5f5439-b9f6-47c7-8b79-60d2a77168e0\"]}", 2);






            //Call ,AST_CMD=HOLD, 144 holds
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:40.0410208Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Pair at 16:01:40Z, ten seconds after the last. Counting the single 144 pair, this is
            // the eighth ET 22 and ET 28 pair in the consult section.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:40.0410208Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":3,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"aa5f5439-b9f6-47c7-8b79-60d2a77168e0\"]}", 2);




            //Call,AST_RETRIEVE,144 retrieves
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:48.5620208Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Ninth and last pair, at 16:01:48Z. The native ET 53 events that follow are stamped
            // 11:01:51-05:00, which is 16:01:51 in UTC, about two and a half seconds later. Here
            // injection order and real time agree.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:01:48.5620208Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":3,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"aa5f5439-b9f6-47c7-8b79-60d2a77168e0\"]}", 2);





            //Call Ended
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-11-01T11:01:51.0468779-05:00\",\"ET\":53,\"Cause\":131,\"CId\":{\"DId\":\"320\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Second of two ET 53, Cause 131 native events for 320, a tenth of a second after the
            // first. This mirrors the two ET 53 events injected just after the monitor set.
            // Neither has a DIds list or a call id, only DId 320 and its key.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-11-01T11:01:51.1478989-05:00\",\"ET\":53,\"Cause\":131,\"CId\":{\"DId\":\"320\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);






            //**************************  Call to Queue **************************
            //******************************************************************

            //Call , AST_Call, *74
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.146\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);



            //Proceeding
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.146\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":9,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);



            //Alert
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.146\",\"Cause\":77,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":9,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);





            //AST_Distributed
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.266\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":9,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);



            //AST_CMD Our First Injected Line
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.266\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":9,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);




            //AST_Bridged
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.517Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);



            //AST_Distributed - OIP
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.3443058Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>e7c611fe-ec73-443c-b34d-f6ef6054c84d</GlobalCallId>\"}],\"SS\":3}", 2);
            // Second of nine ET 36, Cause 80 events for call e7c611fe. Each has one MI entry with
            // CTSt CallDetail, whose CT is an XML string holding a single element. In the C#
            // literal, each backslash-quote escape becomes a JSON-escaped quote, which JSON reads
            // as a plain quote. So this CT is an XML declaration followed by PFANI with 80500, the
            // DT 4 Id in the call's earlier events. These records are stamped around 55.34 to
            // 55.36, yet they follow the bridged event stamped 55.517Z.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.3523059Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>80500</PFANI>\"}],\"SS\":3}", 2);
            // ANI carries the same 80500 as PFANI above. Caller number, dialed number and caller
            // name each come as a PF-prefixed element first and a plain one second.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.3533049Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>80500</ANI>\"}],\"SS\":3}", 2);
            // A third element carrying 80500. PhoneNumber has no PF-prefixed twin, unlike the ANI,
            // DNIS and caller-name elements.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.3543061Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>80500</PhoneNumber>\"}],\"SS\":3}", 2);
            // PFDNIS is 543, which is the DId of every event for this call injected so far. It is
            // not 545, the queue that the call's later events name.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.3543061Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>543</PFDNIS>\"}],\"SS\":3}", 2);
            // DNIS holds the same 543 as PFDNIS, keeping the PF-then-plain order used for ANI.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.3563092Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>543</DNIS>\"}],\"SS\":3}", 2);
            // TicketId repeats the call id e7c611fe, the same value the first record of this set
            // sent as GlobalCallId. Both elements carry one value for this call, and the same
            // holds for call 3547b96e later.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.3563092Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>e7c611fe-ec73-443c-b34d-f6ef6054c84d</TicketId>\"}],\"SS\":3}", 2);
            // PFCALLERNAME is T.Caller, the same text as the CLID on the DT 4 entry for 80500 in
            // this call's call events.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.3573066Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>T.Caller</PFCALLERNAME>\"}],\"SS\":3}", 2);
            // Last CallDetail element, CallerName, again T.Caller. The next event is stamped
            // 55.426, also earlier than the 55.517Z bridged event already injected. The queue
            // events therefore follow these records by statement order, not by time.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.3573066Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>T.Caller</CallerName>\"}],\"SS\":3}", 2);



            //AST_CMD Agent2 being 320 Queue->Agent Proceeding
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.426\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":9,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);



            //AST_CMD Our Queue 2
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.426\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":9,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);






            //AST_Alert,Our Queue
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.69Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);
            // ET 12, Cause 77 event for queue 545 with two identical DT 13 entries. Its FSCId is
            // set to the call id itself, whereas the call's earlier events leave FSCId empty. It
            // is stamped 55.94Z, about a quarter second after the ET 43 event for 543 just above.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:55.94Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":13,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":13,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"FSCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"SS\":3}", 2);






            //AST-ALert
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:56.691Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"sip:144@10.46.56.38\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":9,\"Id\":\"100\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aa5f5439-b9f6-47c7-8b79-60d2a77168e0\"},{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"SS\":3}", 2);



            //AST-ALert DPkey which is populated is agent 144 dpkey  DeviceCallid and DPKey will come 320's for the alert being passed on to 320
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:56.942Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":13,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":5,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"}],\"FSCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"SS\":3}", 2);








            //**************************  Queue to Agent into your Hold Call  **********
            //***********************************************************************


            //Call , AST_Call, 80500, SMAC,AST_REASON_DISTRIBUTED
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:57.226\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DId\":\"80500\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":5,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);



            //Proceeding
            InjectConversationEvent("{\"T\":\"2020-11-01T16:02:57.446\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DId\":\"80500\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":5,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);




            //AST_ALERT local agent is the DPKey and DPkey is agent 144
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-11-01T11:02:57.6553054-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"78716\"},\"CId\":{\"CId\":\"78716\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":5,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":3,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78716\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);




            //**************************  Complete Transfer **************************
            //******************************************************************
            //AST_CMD
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:05.986\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DId\":\"80500\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":5,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);



            //AST_Distributed
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:06.006\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":5,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":9,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"BridgeBId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);





            //AST_CMP
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-11-01T11:03:06.2285461-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"78716\"},\"CId\":{\"CId\":\"78716\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":9,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78716\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);



            //AST_CMD
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:14.8973084Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\"},\"CId\":{\"CId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\"},\"DIds\":[{\"DT\":3,\"Id\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferWaiting</TransferringState>\"}],\"SS\":3}", 2);
            // Follows the TransferWaiting record for call 721a9f07, which uses that call id as its
            // own DId and has no DPkey. This one is a TransferAnswered record on the original call
            // e7c611fe at 543, two milliseconds later (14.8973 to 14.8993). So the two linked
            // calls receive different TransferringState values almost at the same moment.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:14.8993063Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"543\",\"DPkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"},\"DIds\":[{\"DT\":3,\"Id\":\"543\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"b73dacd3-2b03-4682-b4b7-4b9d8ba82d78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);



            //AST_CMD again
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:15.166\",\"ET\":47,\"Cause\":93,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":5,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":9,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":10,\"Id\":\"144\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"BridgeBId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);



            //Proceeding
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:15.166\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},\"CId\":{\"CId\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":4,\"Id\":\"80500\",\"CLID\":\"T.Caller\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\"},{\"DT\":9,\"Id\":\"144\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":10,\"Id\":\"144\",\"DeviceCallid\":\"e7c611fe-ec73-443c-b34d-f6ef6054c84d\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);



            //Proceeding
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:15.926\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"},\"CId\":{\"CId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"700\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"700\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);



            //Proceeding
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:15.966\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"},\"CId\":{\"CId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"700\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"700\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);




            //AST_ CMD... Ringing
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:16.026\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"},\"CId\":{\"CId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"700\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"700\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);



            //AST_Distributed
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:16.1483074Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"},\"CId\":{\"CId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\",\"DId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\"},\"DIds\":[{\"DT\":3,\"Id\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}", 2);



            //AST_CMD
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:16.646\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\"},\"CId\":{\"CId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\",\"DId\":\"700\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"700\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"},{\"DT\":15,\"Id\":\"80500\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"700\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"BridgeBId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);



            //AST-CMD
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:19.9133068Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"},\"CId\":{\"CId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\",\"DId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\"},\"DIds\":[{\"DT\":3,\"Id\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);






            //ALERT AST_CMD
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.647\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\"},\"CId\":{\"CId\":\"721a6619-2c2b-4c75-858c-f93a75277b58\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"700\",\"CLID\":\"700\",\"DeviceCallid\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"700\",\"CLID\":\"700\",\"DeviceCallid\":\"721a9f07-b1c0-478c-a842-117dc2e8c656\"},{\"DT\":10,\"Id\":\"700\",\"DeviceCallid\":\"721a6619-2c2b-4c75-858c-f93a75277b58\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);



            //ALERT Alert(AST_Alert)
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.647\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);




            //AST_prgress
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.647\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);



            // Has no ET key, like the earlier Cause 77 event on the first call into 543. Otherwise
            // it repeats the ET 10 event just above for call 3547b96e, with the same timestamp, DS
            // 3, CD 1 and the same DIds list. That list names 144 with DT 4 and queue 545 with DT
            // 5.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.647\",\"Cause\":77,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);
            // Starts the nine CallDetail records for call 3547b96e, in the same element order as
            // for the first call. The order is GlobalCallId, PFANI, ANI, PhoneNumber, PFDNIS,
            // DNIS, TicketId, PFCALLERNAME, CallerName.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.6867092Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":3,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>3547b96e-1483-4fe1-b7b7-304467fd8888</GlobalCallId>\"}],\"SS\":3}", 2);
            // PFANI is 144 here, the agent acting as caller, where the first call carried 80500.
            // It comes about a quarter second after the GlobalCallId record (28.687 to 28.938).
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.9377069Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":3,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>144</PFANI>\"}],\"SS\":3}", 2);
            // ANI repeats 144, following the PF-prefixed form as in the first call's records.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.9387117Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":3,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>144</ANI>\"}],\"SS\":3}", 2);
            // PhoneNumber is also 144. As before, it is the one number element sent without a
            // PF-prefixed twin.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.9387117Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":3,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>144</PhoneNumber>\"}],\"SS\":3}", 2);
            // PFDNIS is the queue id 545 itself. The first call's DNIS was entry point 543, but
            // this call's events name 545 from its first event on.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.9387117Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":3,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>545</PFDNIS>\"}],\"SS\":3}", 2);
            // DNIS holds the same 545 as PFDNIS just above.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.9387117Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":3,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>545</DNIS>\"}],\"SS\":3}", 2);
            // TicketId equals the call id 3547b96e, as GlobalCallId did at the start of this set.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.9397076Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":3,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>3547b96e-1483-4fe1-b7b7-304467fd8888</TicketId>\"}],\"SS\":3}", 2);
            // PFCALLERNAME is "144, Agent", while the DIds entry for 144 in this call's events has
            // CLID "Agent 144". The caller-name records and the CLID therefore carry different
            // strings for the same party.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.9397076Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":3,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>144, Agent</PFCALLERNAME>\"}],\"SS\":3}", 2);
            // Last CallDetail record for this call, CallerName, with the same "144, Agent" text as
            // PFCALLERNAME.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:28.9397076Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":3,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>144, Agent</CallerName>\"}],\"SS\":3}", 2);




            //AST_Distributed
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:31.707\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);

            // ET 6, Cause 77 with DS 16 for the queue call, carrying IsACD true, which the ET 10
            // event with the same 31.707 timestamp just above lacks. The same ET 6, Cause 77, DS
            // 16 shape appeared on the first call while it was at 543.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:31.707\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\"}", 2);




            //AST_Queue.. Proceed now with
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:31.767\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);
            // Same shape as the ET 12, Cause 103, DS 5 event for the first call at queue 545,
            // including IsACD true and the SiteId beginning dadce89a. It shares the 31.767
            // timestamp with the ET 10 event before it. After it, the ring events name 320 with DT
            // 5 as the target, where 144 held that place for the first call.
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:31.767\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);




            //AST_Ringing
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:35.028Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":13,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":13,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"}],\"FSCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"SS\":3}", 2);



            //AST_Ringing
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:35.529Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"sip:320@10.46.56.38\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":9,\"Id\":\"100\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aa5f5439-b9f6-47c7-8b79-60d2a77168e0\"},{\"DT\":4,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"}],\"FSCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"SS\":3}", 2);



            //Proceeding
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:35.779Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DId\":\"545\",\"DPkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},\"DIds\":[{\"DT\":13,\"Id\":\"545\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"106ffce5-1f18-49b3-89a9-21a3092557de\"},{\"DT\":5,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"FSCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"SS\":3}", 2);






            //**************************  Transfer Agent2 to another phone (RP1) **************************
            //******************************************************************



            //AST_CMD
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:36.047\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"1950ecfa-531d-40f2-a100-01e60feae1b3\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"320\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"1950ecfa-531d-40f2-a100-01e60feae1b3\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"320\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);



            //AST_Progress
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:36.167\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"1950ecfa-531d-40f2-a100-01e60feae1b3\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"320\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"1950ecfa-531d-40f2-a100-01e60feae1b3\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"320\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);



            //AST_CMD
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-11-01T11:03:36.3066347-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"78177\"},\"CId\":{\"CId\":\"78177\",\"DId\":\"320\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":5,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},{\"DT\":3,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},{\"DT\":4,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78177\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);



            //AST
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:39.466\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"1950ecfa-531d-40f2-a100-01e60feae1b3\",\"DId\":\"144\",\"DPkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"320\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"1950ecfa-531d-40f2-a100-01e60feae1b3\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"320\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);



            //AST_CMD
            InjectConversationEvent("{\"T\":\"2020-11-01T16:03:39.486\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\"},\"CId\":{\"CId\":\"1950ecfa-531d-40f2-a100-01e60feae1b3\",\"DId\":\"320\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":4,\"Id\":\"144\",\"CLID\":\"Agent 144\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":5,\"Id\":\"320\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"1950ecfa-531d-40f2-a100-01e60feae1b3\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},{\"DT\":15,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"},{\"DT\":9,\"Id\":\"320\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"1950ecfa-531d-40f2-a100-01e60feae1b3\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"3547b96e-1483-4fe1-b7b7-304467fd8888\",\"BridgeBId\":\"1950ecfa-531d-40f2-a100-01e60feae1b3\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"127.0.0.1\",\"SiteId\":\"dadce89a-1965-498e-9624-24fd873d4ff0\"}", 2);





            //AST_CMD
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2020-11-01T11:03:39.5381269-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"78177\"},\"CId\":{\"CId\":\"78177\",\"DId\":\"320\",\"DPkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},\"DIds\":[{\"DT\":9,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},{\"DT\":5,\"Id\":\"320\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"cd9a0293-5008-4f3c-961b-527dd2ed4b65\"},{\"DT\":4,\"Id\":\"144\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"928b7768-bc8d-491c-9a27-8f4f08bd9459\"}],\"FSCId\":\"78177\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);




        }
    }
}
