/*
 * Replays a recorded call as a series of JSON conversation events into node 2, then checks the
 * state that two agents end up in. The method sets up a node, two agents (extensions 200 and 202)
 * and a queue (520), and sets buffering and PBX type on the media server. It then injects two
 * device events per extension and checks that both agents are Ready, logged in and have empty
 * inboxes. Next come the queued call and its details, its delivery and hold, an outbound leg to
 * 5705, and a long run of native events between 200 and 202. After a wait tied to the buffer time,
 * it asserts that only fsAgent2 is Busy, with one item from 5705 to 202.
 */
#region

using System;

using jaltaRen.Configuration.BusinessObjects.SIP;

using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;

#endregion
namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        #region v15.0.3.0 
        /// <summary>
        /// NUnit runs this method as a single test case, and all assertions are plain NUnit asserts
        /// that throw on the first mismatch. The strings passed to the setup calls at the top
        /// reappear inside the injected JSON and in the final assertions. The extensions 200 and
        /// 202, the queue number 520 and node 2 have to stay consistent across all three places if
        /// any of them is changed.
        /// </summary>
        [Test]
        public void MiVCConf_CustomerCallQ1_A1ConfA2_A1HangsUp()
        {
            // Node number 2 is the same value passed as the second argument of every
            // InjectConversationEvent call in this method. The host string given here reappears as
            // the OIP field and inside the sip: device ids of the events, so change both together.
            // The empty string and the two zeros are passed exactly as written.
            this.UseNodeAs(2, "10.46.56.38", "", 0, 0);
            // fsAgent1 is paired with 9200 and 200. Only 200 shows up in the injected events: as
            // the sip:200 DId, as DIds entries with Id 200, and with the device key starting
            // 8c20f513 that those entries carry. 9200 appears in none of the events.
            this.UseAgentAs(fsAgent1, "9200", "200");
            // fsAgent2 is paired with 9202 and 202. The events name 202 with the device key
            // starting eb705dc5. The final assertions expect 202 as the ToAddress of fsAgent2's
            // single inbox item, so this extension string and that assertion must change together.
            this.UseAgentAs(fsAgent2, "9202", "202");
            // The queue is registered with 520 for both arguments. That value is the DId of every
            // queued-leg event below and the DNIS and PFDNIS values in the call-detail events.
            this.UseQueueAs(fsQueue1, "520", "520");
            (this.fsMedia1 as MediaServer).EventBufferDueTime = 800;
            (this.fsMedia1 as MediaServer).PBXType = PbxType.FreeSwitch;

            // 10:18:11.1053581	Leg A: Initiated	Call initiated by 200
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:11.1053581Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // This is the second event of a pair for extension 202. The event above names the
            // device only through the sip: URI and the device key. This one repeats them and adds
            // a DIds entry with Id 202 and a GRP list. Neither event carries a call id, so these
            // two only introduce the device before any call exists.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:11.1053581Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"a82b0fa3-c5d5-4f92-ba87-2e84526c113f\"]}", 2);
            // The same two-event pattern is repeated for extension 200. It comes 12.8613581 −
            // 11.1053581 = 1.756 s after the 202 pair and uses the device key that every later
            // event attaches to 200.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:12.8613581Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // This event's DIds entry ties Id 200 to the device key given above; it also carries
            // its own GRP value. Extension 200 is what fsAgent1 was registered with, so this pair
            // is what the first readiness check for fsAgent1 relies on.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:12.8613581Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"eb40cbcb-cd88-4ad3-997c-410e5388cd6e\"]}", 2);

            // This checkpoint runs before any call exists. After only the four device events,
            // fsAgent1 must report Ready through GetOverridingState. A failure here points at the
            // setup or the device events rather than the call flow that follows.
            Assert.AreEqual(AgentStates.Ready, ((Agent)this.fsAgent1).GetOverridingState());
            // LoggedIn is checked only in this first block. The final block checks overriding
            // state and inbox count but not login.
            Assert.IsTrue(((Agent)this.fsAgent1).LoggedIn);
            // The inbox starts empty. That way the inbox counts checked at the end can come only
            // from the call events injected below.
            Assert.AreEqual(0, ((Agent)this.fsAgent1).Inbox.Items.Count);

            // The same readiness check for fsAgent2. Both agents have to start Ready, so that the
            // Ready/Busy split at the end reflects the call alone.
            Assert.AreEqual(AgentStates.Ready, ((Agent)this.fsAgent2).GetOverridingState());
            // fsAgent2 must also be logged in after its device pair, the one with extension 202.
            Assert.IsTrue(((Agent)this.fsAgent2).LoggedIn);
            // The inbox of fsAgent2 starts empty. The final assertion of exactly one item
            // therefore counts what the call events produced and nothing left over from setup.
            Assert.AreEqual(0, ((Agent)this.fsAgent2).Inbox.Items.Count);

            // 10:18:17.839	Queue Leg B': Queued	WorkGroup queue (520)
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:17.839\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // This repeats the queued-leg event above with ET 10 and DS 3 instead of ET 21 and DS
            // 1, and its DT 15 entry now carries the call id in DeviceCallid. Both events share
            // the global call id, the queue DId 520 and a timestamp with no zone suffix, unlike
            // the Z-stamped events around them. Because the timestamps are equal, the order of
            // injection decides which event is handled first.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:17.839\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // This event matches the one above except that it has no ET key and carries Cause 77
            // instead of 120. The call id, device lists, DS 3 and timestamp are unchanged.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:17.839\",\"Cause\":77,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // 10:18:18.1527464	Agent 2: Offered	Call offered to ext 202, Global Call Id:0578d6a7-1a63-4384-8218-ef66dfe23aa8
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.1527464Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>3053b661-572b-45a3-92fb-880b8313a85f</GlobalCallId>\"}],\"SS\":3}", 2);
            // Each of the call-detail events from here on carries one XML element in its MI CT
            // field, all for the same global call id and queue 520. The one just above gives the
            // global call id itself. This one gives PFANI 5705, the number the final assertion
            // expects as the FromAddress of fsAgent2's inbox item.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.1617467Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5705</PFANI>\"}],\"SS\":3}", 2);
            // ANI repeats 5705, the same value as the DT 4 entry of the queued-leg events. It
            // arrives 1 ms after PFANI.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.1627468Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5705</ANI>\"}],\"SS\":3}", 2);
            // PhoneNumber also carries 5705. It shares its timestamp with the ANI event above, so
            // only injection order separates them.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.1627468Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>5705</PhoneNumber>\"}],\"SS\":3}", 2);
            // PFDNIS carries 520, the queue number registered with UseQueueAs and used as DId
            // throughout the queued leg.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.1637485Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>520</PFDNIS>\"}],\"SS\":3}", 2);
            // DNIS repeats 520. From this event through the CallerName event, all share one
            // timestamp, so their order here is the order they are handled in.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.1657458Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>520</DNIS>\"}],\"SS\":3}", 2);
            // TicketId holds the same value as the global call id in CLD, CId and the first detail
            // event.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.1657458Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>3053b661-572b-45a3-92fb-880b8313a85f</TicketId>\"}],\"SS\":3}", 2);
            // PFCALLERNAME holds the same value as the CLID of the DT 4 entry in the queued-leg
            // events. That entry is the one whose Id is 5705.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.1657458Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>H.AAF</PFCALLERNAME>\"}],\"SS\":3}", 2);
            // CallerName is the last detail event and repeats the PFCALLERNAME value. After it the
            // flow returns to call-state events for the same global call id.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.1657458Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>H.AAF</CallerName>\"}],\"SS\":3}", 2);

            // 10:18:18.159	Agent 2: Delivered	
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.159\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);
            // This event shares the timestamp of the ET 10 event above and the same device list.
            // It differs in ET 6, Cause 77 and DS 16, and it adds IsACD true, which the queued-leg
            // events before it did not carry.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.159\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\"}", 2);

            // 10:18:18.299	Agent 2: Answered	Agent 2 (ext 202) has connected to the call! Incoming call.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.299\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);
            // This event pairs with the ET 10 event at the same instant. It has ET 12, Cause 103
            // and DS 5, keeps IsACD true, and carries the SiteId that first appears on the event
            // above; later conference-leg events carry the same SiteId.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:18.299\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // 10:18:19.554	Agent 2: Hold
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:19.554Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"}],\"FSCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"SS\":3}", 2);

            // 10:18:20.555	Leg A: Held
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:20.555Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"SS\":3}", 2);

            // 10:18:20.806	Agent 2 (ext 202): Unanswered	Agent 2 (ext 202) did not accept the call.  Incoming call.
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:20.806Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DId\":\"520\",\"DPkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},\"DIds\":[{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3ceeea6f-c352-4cf5-80b4-cdd324e55ccc\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"SS\":3}", 2);

            //———————————————————— DIVERT TO OUTBOUND CALL ————————————————

            // 10:18:20.978	Conference Leg: Initiated	Initiated new call to 5705
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:20.978\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"5e4c2af8-07ae-40af-8afb-59d51d990bcf\",\"DId\":\"5705\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"5e4c2af8-07ae-40af-8afb-59d51d990bcf\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // 10:18:21.159	Conference Leg: Delivered	Call to 5705 was answered
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:21.159\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"5e4c2af8-07ae-40af-8afb-59d51d990bcf\",\"DId\":\"5705\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"5e4c2af8-07ae-40af-8afb-59d51d990bcf\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // 10:18:21.3289187-04:00 (?) Leg B: Transferring to "Outbound Call"  (SOURCE EVENT. LAST EVENT UNIQUE TO OLD SI-VIEW 3.x)
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:21.3289187-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"78936\"},\"CId\":{\"CId\":\"78936\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78936\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:22.699	Conference Leg: Complete	Agent transferred to an unknown destination (5e4c2af8-07ae-40af-8afb-59d51d990bcf)
            // THIS IS THE ONLY WAY TO DETERMINE MiVCR Divert to Outbound Call. (ConsultationTransfer and Transfer Requests + Answered OC Leg + Complete of Consulation Transfer Requests)
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:22.699\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"5e4c2af8-07ae-40af-8afb-59d51d990bcf\",\"DId\":\"5705\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"5e4c2af8-07ae-40af-8afb-59d51d990bcf\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // 10:18:22.719	Conference Leg: Disconnected	 Call between 200 (Outbound Call) and 5705 was disconnected
            this.InjectConversationEvent("{\"T\":\"2019-09-06T14:18:22.719\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},\"CId\":{\"CId\":\"5e4c2af8-07ae-40af-8afb-59d51d990bcf\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"H.AAF\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"5e4c2af8-07ae-40af-8afb-59d51d990bcf\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":15,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"3053b661-572b-45a3-92fb-880b8313a85f\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"5e4c2af8-07ae-40af-8afb-59d51d990bcf\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"3053b661-572b-45a3-92fb-880b8313a85f\",\"BridgeBId\":\"5e4c2af8-07ae-40af-8afb-59d51d990bcf\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.28\",\"SiteId\":\"6fc198f9-b3ad-4b08-9655-adac4b7bfe40\"}", 2);

            // 10:18:22.8447129-04:00 (?) Leg B: Clear/Release (SOURCE EVENT. LAST EVENT UNIQUE TO OLD SI-VIEW 3.x)
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:22.8447129-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"78936\"},\"CId\":{\"CId\":\"78936\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":9,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78936\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:26.775218-04:00 (?) Leg B: Ringing  (SOURCE EVENT. LAST EVENT UNIQUE TO OLD SI-VIEW 3.x)
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:26.775218-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"78936\"},\"CId\":{\"CId\":\"78936\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"78936\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:26.8757833-04:00 (68) Leg B: Answer (SOURCE EVENT. LAST EVENT UNIQUE TO OLD SI-VIEW 3.x)
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:26.8757833-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"78936\"},\"CId\":{\"CId\":\"78936\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"CIds\":[{\"CId\":\"78936\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":1,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"78936\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:29.9112025-04:00 (?) LEG B: Hangup (NO EVENT FOUND)
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:29.9112025-04:00\",\"ET\":14,\"Cause\":80,\"CLD\":{\"GCId\":\"79668\"},\"CId\":{\"CId\":\"79668\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79668\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:30.0116363-04:00 (?) Leg B: Alerted (NO EVENT FOUND)
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:30.0116363-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"79668\"},\"CId\":{\"CId\":\"79668\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"79668\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:30.1120327-04:00 (?) Leg B: Initiate (NO EVENT FOUND)
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:30.1120327-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80261\"},\"CId\":{\"CId\":\"80261\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80261\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:30.2129736-04:00 (?) Leg B: Transferring to "202" (SOURCE EVENT. LAST EVENT UNIQUE TO OLD SI-VIEW 3.x)
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:30.2129736-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"79668\"},\"CId\":{\"CId\":\"79668\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79668\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:31.5557544-04:00 (?) Leg B: Clear/Release    | U: 202 D: 200 O: 10.46.56.38 T: ?
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:31.5557544-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80261\"},\"CId\":{\"CId\":\"80261\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"80261\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:31.5557544-04:00 Leg B: Clear/Release   | U: 200 D: 202 O: 10.46.56.38 T: ?
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:31.5557544-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"79668\"},\"CId\":{\"CId\":\"79668\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79668\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:31.6567574-04:00 Leg B: Ringing   | U: 200 D: 202 O: 10.46.56.38 T: ?
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:31.6567574-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79668\"},\"CId\":{\"CId\":\"79668\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79668\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:31.6567574-04:00 (?)  Leg B: Ringing   | U: 202 D: 200 O: 10.46.56.38 T: ?
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:31.6567574-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79668\"},\"CId\":{\"CId\":\"79668\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79668\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            //  10:18:32.3637791-04:00 (?) Leg B: Hangup    | U: 202 D: 200  O: 10.46.56.38  T: ?
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:32.3637791-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"80124\"},\"CId\":{\"CId\":\"80124\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80124\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:32.3637791-04:00 (?) Leg B: Alerted    | U: 202 D: 200  O: 10.46.56.38  T: ?
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:32.3637791-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"80124\"},\"CId\":{\"CId\":\"80124\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"80124\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            //  10:18:32.5646055-04:00 (?)  Leg B: Hangup   | U: 202 D: 200 O: 10.46.56.38 T: ?
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:32.5646055-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"80773\"},\"CId\":{\"CId\":\"80773\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80773\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            //  10:18:32.6656101-04:00 (?) Leg B: Initiate   | U: 200 D: 202 O: 10.46.56.38 T: ? 
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:32.6656101-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80773\"},\"CId\":{\"CId\":\"80773\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80773\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            //  10:18:32.6656101-04:00 (?) Leg B: Ringing    | U: 200 D: 202 O: 10.46.56.38 T: ?
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:32.6656101-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"80773\"},\"CId\":{\"CId\":\"80773\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":10,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80773\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            //  10:18:32.6656101-04:00 (?) Leg B: Hangup    | U: 200 D: 202 O: 10.46.56.38 T: ??
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:32.6656101-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"80124\"},\"CId\":{\"CId\":\"80124\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"CIds\":[{\"CId\":\"80773\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DIds\":[{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":1,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80124\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            //  10:18:32.8676337-04:00 (?) Leg B: Hangup    U: 200 D: 200 O: 10.46.56.38 T: ??
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:32.8676337-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"79413\"},\"CId\":{\"CId\":\"79413\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79413\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This is the second of four events stamped with the same instant for native call id
            // 79413 on extension 200. The -04:00 offset puts 10:18 local at 14:18 UTC, in line
            // with the Z-stamped events. This ET 4 event lists 200 as its DT 5, DT 3 and DT 4
            // entries plus an empty DT 6 entry. That is the same four-entry shape as the earlier
            // ET 4 events for 78936, 79668, 80261 and 80773.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:32.8676337-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"79413\"},\"CId\":{\"CId\":\"79413\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79413\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This ET 8 event has Cause 131 and a single DT 10 entry for 200, the same shape as
            // the earlier ET 8 events for 78936, 79668 and 80773. It shares its timestamp with the
            // events around it, so injection order is the only ordering.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:32.8676337-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79413\"},\"CId\":{\"CId\":\"79413\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79413\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event links two native call ids. CLD, CId and FSCId carry 78936, the id of the
            // first native event injected after the outbound leg was delivered, while CIds lists
            // 79413. The earlier ET 2 event for 80124 links to 80773 in the same way, whereas the
            // first ET 2 event for 78936 listed only 78936 itself.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:32.8676337-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"78936\"},\"CId\":{\"CId\":\"78936\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"CIds\":[{\"CId\":\"79413\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":1,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"78936\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:48.4335492-04:00  (?) Leg B: Clear/Release    U: 200 D: 200  O: 10.46.56.38 T: ??
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:48.4335492-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79413\"},\"CId\":{\"CId\":\"79413\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79413\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:48.5338238-04:00  (?) Leg B: Clear/Release   U: 200 D: 200  O: 10.46.56.38  T: ??
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:48.5338238-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"78936\"},\"CId\":{\"CId\":\"78936\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78936\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // 10:18:48.5338238-04:00  (?) Leg B: Initiate        U: 5705 D: 200 O: 10.46.56.38  T: ??
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:48.5338238-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"78936\"},\"CId\":{\"CId\":\"78936\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":9,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"78936\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}"
                , 2);

            // 10:18:48.6348274-04:00 (?) Leg B: Clear/Release    U: 200 D: NONE O: 10.46.56.38 T: ??
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:48.6348274-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78936\"},\"CId\":{\"CId\":\"78936\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"78936\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Native call ids 78936, 79668 and 80261 each get a pair of ET 1 events. The first has
            // an empty DT 2 Id and the second names the extension as the DT 2 Id. This is the
            // second of the pair for 78936, at the same instant as the first; 79413 and 80773 each
            // get a single ET 1 that names the extension.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:48.6348274-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"78936\"},\"CId\":{\"CId\":\"78936\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"78936\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This is the first ET 1 event for 79668, with an empty DT 2 Id. It comes 48.7358271 −
            // 48.6348274 ≈ 0.101 s after the 78936 pair.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:48.7358271-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79668\"},\"CId\":{\"CId\":\"79668\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79668\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The second ET 1 event for 79668 is stamped the same as the one above. It names 200
            // as the DT 2 Id with the device key for 200.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:48.7358271-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79668\"},\"CId\":{\"CId\":\"79668\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79668\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // 80773 gets a single ET 1 event. It names 202 both as DId and as the DT 2 Id, with
            // the device key for 202.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:48.8369278-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80773\"},\"CId\":{\"CId\":\"80773\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80773\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This ET 4 event for 80124 names 202 as DT 5 and DT 3, 5705 as DT 4, and includes an
            // empty DT 6. It mirrors the ET 4 event for 78936 injected shortly before, which also
            // names 5705 as its DT 4 entry.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:48.8369278-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80124\"},\"CId\":{\"CId\":\"80124\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80124\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This ET 6 event for 80124, whose DId is 202, lists 5705 as DT 9, 200 as DT 5 and 202
            // as DT 4. The ET 6 event for 78936 listed 5705, 200 and 200 instead. The final
            // assertions expect 5705 and 202 as the From and To addresses of fsAgent2's item.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:48.9379245-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80124\"},\"CId\":{\"CId\":\"80124\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80124\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This is the first ET 1 event of the pair for 80261, with an empty DT 2 Id and DId
            // 202.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:48.9379245-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80261\"},\"CId\":{\"CId\":\"80261\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80261\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This is the last injected event, the second of the 80261 pair, and it names 202 as
            // the DT 2 Id. Nothing is injected after it; the test only waits and then asserts.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:18:49.0385456-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80261\"},\"CId\":{\"CId\":\"80261\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80261\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Give fastest agent a chance to hang up...
            System.Threading.Thread.Sleep((this.fsMedia1 as MediaServer).EventBufferDueTime + 500);

            // The thread slept for EventBufferDueTime + 500 ms before this line. With
            // EventBufferDueTime set to 800 at the top, that is 800 + 500 = 1300 ms, and the wait
            // grows or shrinks with that setting. fsMedia1 must be a MediaServer, since the as
            // cast yields null otherwise and reading the property would throw. After all events,
            // fsAgent1 must be back to Ready.
            Assert.AreEqual(AgentStates.Ready, ((Agent)this.fsAgent1).GetOverridingState());
            // fsAgent1 must hold no inbox items after the whole sequence, although extension 200
            // appears in many of the injected events.
            Assert.AreEqual(0, ((Agent)this.fsAgent1).Inbox.Items.Count);

            // fsAgent2 is expected to end Busy, the only state difference between the two agents
            // at the end.
            Assert.AreEqual(AgentStates.Busy, ((Agent)this.fsAgent2).GetOverridingState());
            // fsAgent2 must hold exactly one inbox item. Because AreEqual throws on a mismatch,
            // the index-0 reads below run only when the count is 1, which keeps them from going
            // out of range.
            Assert.AreEqual(1, ((Agent)this.fsAgent2).Inbox.Items.Count);
            // The item's ToAddress must be 202, the extension fsAgent2 was registered with.
            Assert.AreEqual("202", ((Agent)this.fsAgent2).Inbox.Items[0].ToAddress);
            // The item's FromAddress must be 5705, the value carried by the DT 4 entries of the
            // queued leg and by the PFANI, ANI and PhoneNumber details.
            Assert.AreEqual("5705", ((Agent)this.fsAgent2).Inbox.Items[0].FromAddress);
        }

        #endregion
    }
}
