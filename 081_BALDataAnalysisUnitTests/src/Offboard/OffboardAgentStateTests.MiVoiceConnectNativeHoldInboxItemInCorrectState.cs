/*
 * Replays a recorded series of conversation events into one offboard node and checks how two
 * agents' states and inbox counts follow a native call between their devices. The test registers
 * the node and both agents, then injects several batches: events carrying "MonitorSet", non-native
 * events for each agent's SIP device, a node-level event, a native call from device 200 to 202,
 * and the clears. Assertions between batches fix the expected overriding state, login flag and
 * inbox size at each stage. Each batch builds on the model state left by the earlier ones, so the
 * order of the injections matters.
 */
using BAL.DataAnalysis.UnitTests.Offboard;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using System;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// fsAgent1, fsAgent2 and the Use/Inject helpers are members reached through the partial
        /// class and OffboardTesterBase. This method only drives them and reads back the Agent
        /// state.
        /// </summary>
        [Test]
        public void MiVoiceConnectNativeHoldInboxItemInCorrectState()
        {
            // Node number 2 is the value that every InjectConversationEvent call below passes, so
            // all events go to this node. The address argument is the same one the native events
            // carry in OIP.
            UseNodeAs(2, "10.46.56.38", "", 0, 0);
            // The last string, "200", is the device Id that the native call events use for the
            // calling side, so fsAgent1's asserted states follow device 200.
            UseAgentAs(fsAgent1, "9200", "200");
            // fsAgent2 is set up the same way for device "202", which is the called side in the
            // native call below.
            UseAgentAs(fsAgent2, "9202", "202");

            // The six native events carrying "MonitorSet" name devices 115, 202, 201, 116, 200 and
            // 132, each with its own DevicePkey. Only 200 and 202 belong to the agents set up
            // here, so the others are monitored devices with no agent attached.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:54:01.0949544-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"115\",\"DPkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"},\"DIds\":[{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"8c20f513-b31a-4d49-b4b4-fa120a281dad\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This one is for device 202. Its DevicePkey is the same key that later non-native and
            // native events use for fsAgent2's device.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:54:01.0949544-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:54:01.1963046-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"201\",\"DPkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"},\"DIds\":[{\"DT\":15,\"Id\":\"201\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"19c24531-84a3-4449-8535-19f6f4eddab2\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:54:01.1963046-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"116\",\"DPkey\":\"4f3138ed-57cf-4af4-96f1-779e4bb10476\"},\"DIds\":[{\"DT\":15,\"Id\":\"116\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"4f3138ed-57cf-4af4-96f1-779e4bb10476\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This one is for device 200, fsAgent1's device, keyed by the DevicePkey that the call
            // events reuse.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:54:01.1963046-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:54:01.1963046-04:00\",\"ET\":50,\"Cause\":138,\"CId\":{\"CId\":\"\",\"DId\":\"132\",\"DPkey\":\"397b6672-5c41-477a-ab7e-17b37272f918\"},\"DIds\":[{\"DT\":15,\"Id\":\"132\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"397b6672-5c41-477a-ab7e-17b37272f918\"}],\"UD\":\"MonitorSet\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Non-native events name the device as a SIP URI on the node address and use UTC
            // timestamps, while native events use bare extensions and a local offset. Only the
            // DPkey matches the MonitorSet entry for device 202.
            InjectConversationEvent("{\"T\":\"2019-05-14T15:54:21.7703046Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // The second event for 202 adds a DIds entry with DT 3 and a GRP list holding one
            // group key. Device 200 gets the same two-event pair next, with its own group key.
            InjectConversationEvent("{\"T\":\"2019-05-14T15:54:21.7703046Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"a82b0fa3-c5d5-4f92-ba87-2e84526c113f\"]}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-14T15:54:24.0293046Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2019-05-14T15:54:24.0293046Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"067eef2c-59eb-4f64-84e9-fc2fad8b56ad\"]}", 2);

            // This is the baseline before any call: both agents must be logged in and Unbusy, with
            // empty inboxes. The counts asserted later are measured against it.
            Assert.AreEqual(AgentStates.Unbusy, ((Agent)fsAgent1).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent1).LoggedIn);
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Unbusy, ((Agent)fsAgent2).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent2).LoggedIn);
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);

            // This event's DId is the node address itself rather than a device. No assertion
            // follows it directly; only the call-stage checks below show that both agents stay
            // logged in after it.
            InjectConversationEvent("{\"T\":\"2019-05-14T15:59:24.2039456Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.46.56.38\"},\"SS\":3}", 2);

            ///////////////////// CALL OUT /// NATIVE ///////////////////////
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:33.5538416-04:00\",\"ET\":14,\"Cause\":105,\"CLD\":{\"GCId\":\"77404\"},\"CId\":{\"CId\":\"77404\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77404\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The outgoing call creates two call ids: 77404 seen from device 200, and 77523 seen
            // from device 202. Events for the two alternate from here on. This one lists 200 with
            // DT 4 and 202 with DT 5.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:33.5538416-04:00\",\"ET\":11,\"Cause\":105,\"CLD\":{\"GCId\":\"77404\"},\"CId\":{\"CId\":\"77404\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"77404\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This is the first event for call 77523. It lists device 202 twice with different DT
            // values, alongside 200.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:33.6549677-04:00\",\"ET\":4,\"Cause\":105,\"CLD\":{\"GCId\":\"77523\"},\"CId\":{\"CId\":\"77523\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77523\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:33.7559634-04:00\",\"ET\":4,\"Cause\":105,\"CLD\":{\"GCId\":\"77404\"},\"CId\":{\"CId\":\"77404\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77404\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The ET 6 events for 77523 and then 77404 carry identical device lists. Only the call
            // id and the reporting DId differ.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:34.6785319-04:00\",\"ET\":6,\"Cause\":105,\"CLD\":{\"GCId\":\"77523\"},\"CId\":{\"CId\":\"77523\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77523\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:34.8835278-04:00\",\"ET\":6,\"Cause\":105,\"CLD\":{\"GCId\":\"77404\"},\"CId\":{\"CId\":\"77404\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77404\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The same ET 8 event arrives twice under call 77404, once with DId 200 and once with
            // DId 202. Both copies list only device 200, with DT 10.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:39.0192688-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"77404\"},\"CId\":{\"CId\":\"77404\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77404\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:39.0192688-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"77404\"},\"CId\":{\"CId\":\"77404\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77404\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // After the call-out batch, fsAgent1 must be in HoldConference and fsAgent2 in
            // Ringing.
            Assert.AreEqual(AgentStates.HoldConference, ((Agent)fsAgent1).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent1).LoggedIn);
            // Exactly one inbox item is expected for fsAgent1, even though events for both call
            // ids name device 200.
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Ringing, ((Agent)fsAgent2).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent2).LoggedIn);
            // fsAgent2 must also hold exactly one item, although device 202 appears under call
            // 77523 and as DId on call 77404. So the mirrored 77404 events must not add a second
            // item.
            Assert.AreEqual(1, ((Agent)fsAgent2).Inbox.Items.Count);

            // Another mirrored pair on call 77404 arrives, this time listing device 200 with DT
            // 14. Per the asserts below, it moves fsAgent1 from HoldConference to Hold and
            // fsAgent2 from Ringing to Talking.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:47.4840802-04:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"77404\"},\"CId\":{\"CId\":\"77404\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":14,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77404\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:47.4840802-04:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"77404\"},\"CId\":{\"CId\":\"77404\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":14,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77404\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            Assert.AreEqual(AgentStates.Hold, ((Agent)fsAgent1).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent1).LoggedIn);
            // The count stays at one, so this state change on an existing call must neither add
            // nor drop an inbox item.
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);

            Assert.AreEqual(AgentStates.Talking, ((Agent)fsAgent2).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent2).LoggedIn);
            // The same holds for fsAgent2: going from Ringing to Talking keeps its single inbox
            // item.
            Assert.AreEqual(1, ((Agent)fsAgent2).Inbox.Items.Count);

            // Clearing arrives in pairs for each call id. The first event lists a DT 2 entry with
            // an empty Id and no DevicePkey. The second repeats it with the device's own Id and
            // key, so the handler receives both the blank form and the filled form.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:54.1333729-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"77404\"},\"CId\":{\"CId\":\"77404\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77404\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // This is the filled copy for call 77404. Device 200 now appears under both DT 5 and
            // DT 2.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:54.1333729-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"77404\"},\"CId\":{\"CId\":\"77404\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77404\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            // The same blank-then-filled pair follows for call 77523 on device 202.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:54.234222-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"77523\"},\"CId\":{\"CId\":\"77523\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77523\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-14T11:59:54.234222-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"77523\"},\"CId\":{\"CId\":\"77523\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"77523\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Once both call ids are cleared, fsAgent1 must be back to Unbusy and still logged in,
            // matching the baseline.
            Assert.AreEqual(AgentStates.Unbusy, ((Agent)fsAgent1).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent1).LoggedIn);
            // The item created during the call must be gone, not left behind at zero activity.
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);

            // fsAgent2 must return to Unbusy as well, even though it was last Talking on a call id
            // reported under device 200.
            Assert.AreEqual(AgentStates.Unbusy, ((Agent)fsAgent2).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent2).LoggedIn);
            // Both inboxes must be empty. The item that fsAgent2 kept through the state changes on
            // 77404 and 77523 must be removed by these clears.
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);
        }

    }
}
