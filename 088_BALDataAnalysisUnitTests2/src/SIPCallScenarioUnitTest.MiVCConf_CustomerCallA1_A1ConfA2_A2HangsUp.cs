/*
 * Replays a fixed sequence of JSON conversation events for two agents, one tied to device "200"
 * and one to device "202", and checks each agent's overriding state, login flag and inbox. The
 * method runs on a partial NUnit fixture deriving from OffboardTesterBase, which supplies the
 * UseNodeAs, UseAgentAs and InjectConversationEvent helpers and the fsAgent1, fsAgent2 and
 * fsMedia1 fields. The steps are strictly ordered: register the node and agents, set the media
 * server's EventBufferDueTime and PBXType, inject the events one by one, check both agents once
 * early on, then sleep longer than the buffer time before the final checks. Every injected event
 * passes the same node number given to UseNodeAs.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects.SIP;

using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        #region MiVC
        /// <summary>
        /// Everything runs on the test thread in written order, so each InjectConversationEvent
        /// call fixes its event's place in the replay. Moving a line changes the sequence being
        /// tested, even where neighbouring events share a timestamp. The only pause is the sleep
        /// before the final checks.
        /// </summary>
        [Test]
        public void MiVCConf_CustomerCallA1_A1ConfA2_A2HangsUp()
        {
            // Node number 2 is also the last argument of every InjectConversationEvent call below.
            // If it changes here, all of those calls must change with it.
            UseNodeAs(2, "10.46.56.38", "", 0, 0);
            // fsAgent1 is paired with "200", the same Id and SIP user that the events use for the
            // device with DPkey 8c20f513-b31a-4d49-b4b4-fa120a281dad. The final inbox check
            // expects that same "200" as the ToAddress.
            UseAgentAs(fsAgent1, "9200", "200");
            // fsAgent2 is paired with "202", the device that the events identify by DPkey
            // eb705dc5-8b19-4f53-9ba0-4a477cdba4df.
            UseAgentAs(fsAgent2, "9202", "202");
            ((MediaServer)fsMedia1).EventBufferDueTime = 600;
            ((MediaServer)fsMedia1).PBXType = PbxType.MiVoice;

            //-- CONSULT A2
            InjectConversationEvent("{\"T\":\"2019-09-06T14:12:49.5896326Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // The events for device 202 come as a pair: type 22, then type 28 at the same instant.
            // Both have an empty CId and identify the device only by SIP URI and DPkey. The second
            // adds one DIds entry and a GRP list holding a single id. These first four events
            // carry UTC timestamps.
            InjectConversationEvent("{\"T\":\"2019-09-06T14:12:49.5896326Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"a82b0fa3-c5d5-4f92-ba87-2e84526c113f\"]}", 2);
            //-- CONSULT A1
            InjectConversationEvent("{\"T\":\"2019-09-06T14:12:51.0956326Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // This event mirrors the one for device 202, with its own GRP id. It is 51.0956326 −
            // 49.5896326 = 1.506 s later.
            InjectConversationEvent("{\"T\":\"2019-09-06T14:12:51.0956326Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"eb40cbcb-cd88-4ad3-997c-410e5388cd6e\"]}", 2);
            // These six checks run straight after the four events, with no sleep, unlike the
            // checks at the end of the test.
            Assert.AreEqual(AgentStates.CONSULTING, ((Agent)fsAgent1).GetOverridingState());
            // The login flag is checked only here, not after the later events.
            Assert.IsTrue(((Agent)fsAgent1).LoggedIn);
            // The inbox starts empty. The final checks expect exactly one item, so the later
            // events must take this count from 0 to 1.
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);
            // Both agents are in CONSULTING at this point, which is the baseline the end of the
            // test compares against.
            Assert.AreEqual(AgentStates.CONSULTING, ((Agent)fsAgent2).GetOverridingState());
            // fsAgent2 must also be logged in before the customer call events begin.
            Assert.IsTrue(((Agent)fsAgent2).LoggedIn);
            // fsAgent2's inbox must be empty here and is expected to stay empty at the end.
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);
            //-- ALERT CUSTOMER CALL
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:12:54.98029-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80209\"},\"CId\":{\"CId\":\"80209\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"138200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80209\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // From here on, events have IsNative true and a −04:00 offset. 10:12:57.20736−04:00 is
            // 14:12:57.21 UTC, about 6.1 s after the last consult event, so time order holds
            // across the change of offset. This is the second event on call 80209. The first event
            // on that call, just above, listed 138200, 200 and 5705.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:12:57.20736-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80209\"},\"CId\":{\"CId\":\"80209\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":9,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"138200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80209\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event is type 8 on call 80209. Its single DIds entry is device 200 with DT 10.
            // It has the same timestamp as the next event, so only call order separates the two.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:12:58.9279484-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"80209\"},\"CId\":{\"CId\":\"80209\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"80209\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event is type 2 on call 80209. Its CIds list names 80209 itself, and its third
            // DIds entry has no DT field at all.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:12:58.9279484-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"80209\"},\"CId\":{\"CId\":\"80209\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"CIds\":[{\"CId\":\"80209\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":1,\"Id\":\"138200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"80209\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            //-- ALERT CUSTOMER CALL 2
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:01.0444533-04:00\",\"ET\":14,\"Cause\":80,\"CLD\":{\"GCId\":\"79723\"},\"CId\":{\"CId\":\"79723\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79723\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Call 79723 was opened just above by a type 14 event on device 200. Here it lists 200
            // as DT 4 and 202 as DT 5, the first event that ties both agents' devices to one call.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:01.1456595-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"79723\"},\"CId\":{\"CId\":\"79723\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"79723\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event opens call 80158 on device 202, with 200 as its DT 4 entry. It is
            // interleaved with the events for 79723, about 100 ms apart.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:01.2466842-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80158\"},\"CId\":{\"CId\":\"80158\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80158\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The DIds layout here is identical to that of call 80158 in the previous event. Only
            // GCId, CId, FSCId and the reporting DId differ.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:01.3476848-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"79723\"},\"CId\":{\"CId\":\"79723\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79723\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event is type 6 on call 80158, with 202 moved to the front as DT 9.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:02.4595534-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80158\"},\"CId\":{\"CId\":\"80158\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"80158\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This is the same type 6 layout, now reported on call 79723 from device 200 about 100
            // ms later.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:02.5631729-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"79723\"},\"CId\":{\"CId\":\"79723\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79723\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event is type 8 on call 79723, reported for device 200.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:02.7651793-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79723\"},\"CId\":{\"CId\":\"79723\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79723\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // It matches the previous event in every field except CId.DId and DPkey, which name
            // device 202. Call 79723 is therefore reported once from each device at the same
            // instant.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:02.7651793-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79723\"},\"CId\":{\"CId\":\"79723\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79723\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            //-- CONSULT 1
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:03.4717724-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"80670\"},\"CId\":{\"CId\":\"80670\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80670\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Call 80670 on device 202 lists 138200 as DT 5, the same Id seen on customer call
            // 80209.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:03.4717724-04:00\",\"ET\":11,\"Cause\":131,\"CLD\":{\"GCId\":\"80670\"},\"CId\":{\"CId\":\"80670\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"138200\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80670\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // A second call, 80875, starts on device 202 about 211 ms later.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:03.6827665-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"80875\"},\"CId\":{\"CId\":\"80875\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80875\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Here the DIds list holds 138200 twice, once as DT 5 and once as DT 3, with 202 as DT
            // 4.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:03.6827665-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80875\"},\"CId\":{\"CId\":\"80875\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"138200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"138200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80875\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event is type 8 on call 80875 from device 202, at the same instant as the
            // events around it.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:03.6827665-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"80875\"},\"CId\":{\"CId\":\"80875\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":10,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80875\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event is type 2 on call 80670, and its CIds entry names 80875, linking the two
            // calls on device 202. Its DT 1 entry has an empty Id, whereas the earlier type 2
            // event on 80209 had 138200 there.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:03.6827665-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"80670\"},\"CId\":{\"CId\":\"80670\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"CIds\":[{\"CId\":\"80875\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DIds\":[{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":1,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80670\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            //-- CONSULT 2
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:03.8839043-04:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"79042\"},\"CId\":{\"CId\":\"79042\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79042\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Call 79042 on device 200 has the same DIds shape as call 80875 on device 202: 138200
            // twice, then the agent device as DT 4.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:03.9849091-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"79042\"},\"CId\":{\"CId\":\"79042\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"138200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"138200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79042\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event is type 8 on call 79042, with device 200 as the only DIds entry.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:03.9849091-04:00\",\"ET\":8,\"Cause\":131,\"CLD\":{\"GCId\":\"79042\"},\"CId\":{\"CId\":\"79042\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79042\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event is type 2 on call 80209, with CIds naming 79042. It is the device-200
            // counterpart of the event linking 80670 to 80875.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:03.9849091-04:00\",\"ET\":2,\"Cause\":4,\"CLD\":{\"GCId\":\"80209\"},\"CId\":{\"CId\":\"80209\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"CIds\":[{\"CId\":\"79042\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":1,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"80209\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            //-- CONFERENCE 1
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:09.9394287-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80875\"},\"CId\":{\"CId\":\"80875\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80875\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Call 80670 now lists 5705 as DT 4, where it earlier listed 138200 as DT 5.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:10.0404301-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80670\"},\"CId\":{\"CId\":\"80670\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80670\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // On call 80670, 5705 moves to DT 9 and 138200 returns as DT 5.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:10.0404301-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80670\"},\"CId\":{\"CId\":\"80670\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"138200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80670\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event is type 1 on call 80158, and its DT 2 entry has an empty Id.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:10.1414341-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80158\"},\"CId\":{\"CId\":\"80158\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80158\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The same type 1 event repeats at the same instant, with the DT 2 entry now filled
            // with 202 and its DPkey. The pairs on 79723 and 80670 further down follow the same
            // empty-then-filled pattern.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:10.1414341-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80158\"},\"CId\":{\"CId\":\"80158\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80158\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This event is type 1 on call 79042 from device 200. It and every event after it
            // share one timestamp, 10:13:10.4724431, so only call order separates them.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:10.4724431-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79042\"},\"CId\":{\"CId\":\"79042\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79042\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // Call 80209 now lists 5705 as DT 4, the same change made to call 80670 above.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:10.4724431-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"80209\"},\"CId\":{\"CId\":\"80209\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80209\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // On call 80209, 5705 is DT 9 and 200 is DT 4. This pairing of 200 and 5705 matches
            // the inbox item expected at the end.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:10.4724431-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"80209\"},\"CId\":{\"CId\":\"80209\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":9,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"138200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"80209\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The first of a pair on call 79723: type 1 with an empty DT 2 Id.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:10.4724431-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79723\"},\"CId\":{\"CId\":\"79723\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"79723\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The second of that pair: the DT 2 entry is filled with device 200 and its DPkey.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:10.4724431-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"79723\"},\"CId\":{\"CId\":\"79723\",\"DId\":\"200\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"FSCId\":\"79723\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The empty-Id half of the last pair, on call 80670 for device 202.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:10.4724431-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80670\"},\"CId\":{\"CId\":\"80670\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"80670\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This is the last injected event. It is the filled half of the pair on call 80670,
            // naming 202 and its DPkey.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-09-06T10:13:10.4724431-04:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"80670\"},\"CId\":{\"CId\":\"80670\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"80670\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            //wait for the buffer
            System.Threading.Thread.Sleep(((MediaServer)fsMedia1).EventBufferDueTime + 500);
            // The sleep just above lasts 600 + 500 = 1100 ms because it reads the same
            // EventBufferDueTime set at the top. Changing that value moves the wait with it. These
            // checks read agent state only after that pause.
            Assert.AreEqual(AgentStates.Conference, ((Agent)fsAgent1).GetOverridingState());
            // The inbox count for fsAgent1 must now be exactly one, up from 0 at the early check.
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);
            // Item 0's ToAddress must be "200", the same value given to UseAgentAs for fsAgent1.
            Assert.AreEqual("200", ((Agent)fsAgent1).Inbox.Items[0].ToAddress);
            // "5705" appears in the events only on calls 80209 and 80670. It was on 80209 from
            // that call's first event.
            Assert.AreEqual("5705", ((Agent)fsAgent1).Inbox.Items[0].FromAddress);
            // fsAgent2 must still be in CONSULTING, as at the early check, even though device 202
            // took part in calls 79723, 80158, 80670 and 80875.
            Assert.AreEqual(AgentStates.CONSULTING, ((Agent)fsAgent2).GetOverridingState());
            // fsAgent2's inbox must still be empty, even though call 80670 on device 202 also
            // carried 5705.
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);
        }
        #endregion

    }
}
