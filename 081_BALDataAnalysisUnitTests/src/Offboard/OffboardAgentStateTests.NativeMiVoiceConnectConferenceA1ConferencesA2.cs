/*
 * Tests how agent state follows a stream of conversation events, all fed in on node 2, for a
 * scenario named A1 conferences A2. The setup maps two agents to devices "200" and "202", then
 * injects a pair of events per device and checks that both agents are logged on with empty
 * inboxes. It then injects a native event stream across several call ids and checks that each
 * agent ends up on a call with exactly one inbox item. The base class OffboardTesterBase shares
 * its state across all the calls made here, so their order matters.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// Each line of JSON is one event, taken in the order injected. Each device's DPkey is the
        /// same string across every event, both setup and native, so a change to a device's key has
        /// to be made in all of its events.
        /// </summary>
        [Test]
        public void NativeMiVoiceConnectConferenceA1ConferencesA2()
        {
            // Node 2 is the node that the final argument of every InjectConversationEvent call
            // names. If the number here changes, each inject has to change with it.
            UseNodeAs(2, "10.46.56.38");
            // The second argument "200" is the string that the events use as device Id, and the
            // setup DId holds it in "sip:200@..." form. fsAgent1 is therefore the agent on whose
            // device the native stream's first call starts.
            UseAgentAs(fsAgent1, "9200", "200");
            // Same binding for fsAgent2 on "202". This device receives the far end of call 65836
            // and later its own calls.
            UseAgentAs(fsAgent2, "9202", "202");


            // Setup for device 202 comes as two events sharing one timestamp and the same CId
            // block with empty call ids. The first carries no DIds. The second adds a DIds entry
            // for "202" with the same DevicePkey and a GRP list.
            InjectConversationEvent("{\"T\":\"2019-05-08T18:23:07.5515463Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"FSCId\":\"\",\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2019-05-08T18:23:07.5515463Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"a82b0fa3-c5d5-4f92-ba87-2e84526c113f\"]}",2);
            // The same two-event setup follows for device 200, with a later timestamp and its own
            // DPkey and GRP value.
            InjectConversationEvent("{\"T\":\"2019-05-08T18:23:09.0565463Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"FSCId\":\"\",\"SS\":3}",2);
            InjectConversationEvent("{\"T\":\"2019-05-08T18:23:09.0565463Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"067eef2c-59eb-4f64-84e9-fc2fad8b56ad\"]}",2);

            // Baseline check before any call events. The overriding state must already be Logon,
            // so the setup events alone have to log both agents on.
            Assert.AreEqual(AgentStates.Logon, ((Agent)fsAgent1).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent1).LoggedIn);
            // No call has been seen yet, so the inbox must be empty. The final assertions rely on
            // that to count exactly the items the native stream creates.
            Assert.AreEqual(0, ((Agent)fsAgent1).Inbox.Items.Count);

            // Same baseline for the second agent, checked independently so that a failure shows
            // which device's setup went wrong.
            Assert.AreEqual(AgentStates.Logon, ((Agent)fsAgent2).GetOverridingState());
            Assert.IsTrue(((Agent)fsAgent2).LoggedIn);
            Assert.AreEqual(0, ((Agent)fsAgent2).Inbox.Items.Count);



            // The native stream starts, marked IsNative true. Its timestamps carry an explicit
            // offset rather than Z. Call 66322 is on device 200 and lists "ToExt200" and "5705" in
            // its DIds. GCId, CId and FSCId hold the same value in this event and in every native
            // event that follows.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:12.2714072-04:00\",\"ET\":4,\"Cause\":105,\"CLD\":{\"GCId\":\"66322\"},\"CId\":{\"CId\":\"66322\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"ToExt200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"66322\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:14.3923999-04:00\",\"ET\":6,\"Cause\":105,\"CLD\":{\"GCId\":\"66322\"},\"CId\":{\"CId\":\"66322\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":9,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"ToExt200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"5705\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"66322\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            // This event on call 66322 lists only device 200, with a different DT value. Later
            // events on 66322 come back to this call id.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:17.4158521-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"66322\"},\"CId\":{\"CId\":\"66322\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"66322\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            // A second call id, 65836, starts on device 200 while 66322 is still open.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:20.641305-04:00\",\"ET\":14,\"Cause\":105,\"CLD\":{\"GCId\":\"65836\"},\"CId\":{\"CId\":\"65836\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"65836\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            // Call 65836 now names device "202" with its DevicePkey. That ties fsAgent2's device
            // into a call that started on fsAgent1's device.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:20.641305-04:00\",\"ET\":11,\"Cause\":105,\"CLD\":{\"GCId\":\"65836\"},\"CId\":{\"CId\":\"65836\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"65836\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            // Device 202 gets its own call id, 76879, whose DIds name both 202 and 200. At this
            // point each device is touched by more than one call id.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:20.7419052-04:00\",\"ET\":4,\"Cause\":105,\"CLD\":{\"GCId\":\"76879\"},\"CId\":{\"CId\":\"76879\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"76879\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:20.8429985-04:00\",\"ET\":4,\"Cause\":105,\"CLD\":{\"GCId\":\"65836\"},\"CId\":{\"CId\":\"65836\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"65836\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:22.6652299-04:00\",\"ET\":6,\"Cause\":105,\"CLD\":{\"GCId\":\"76879\"},\"CId\":{\"CId\":\"76879\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"76879\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:22.6652299-04:00\",\"ET\":6,\"Cause\":105,\"CLD\":{\"GCId\":\"65836\"},\"CId\":{\"CId\":\"65836\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"65836\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:22.8670943-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"65836\"},\"CId\":{\"CId\":\"65836\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"65836\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            // The stream returns to call 66322 after the calls that were opened in between.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:23.1691557-04:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"66322\"},\"CId\":{\"CId\":\"66322\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":14,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"66322\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            // Call 77187 starts on device 202. The next event gives it "ToExt200" as the far end.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:23.4723555-04:00\",\"ET\":14,\"Cause\":105,\"CLD\":{\"GCId\":\"77187\"},\"CId\":{\"CId\":\"77187\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"77187\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:23.5733879-04:00\",\"ET\":11,\"Cause\":105,\"CLD\":{\"GCId\":\"77187\"},\"CId\":{\"CId\":\"77187\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":5,\"Id\":\"ToExt200\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"77187\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            // Another call id, 76971, starts on device 202 before 77187 is closed off.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:23.875723-04:00\",\"ET\":14,\"Cause\":105,\"CLD\":{\"GCId\":\"76971\"},\"CId\":{\"CId\":\"76971\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"76971\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            // Call 76971 lists "ToExt200" under two DT values, plus device 202.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:23.9767443-04:00\",\"ET\":4,\"Cause\":105,\"CLD\":{\"GCId\":\"76971\"},\"CId\":{\"CId\":\"76971\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"ToExt200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"ToExt200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"76971\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:23.9767443-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"76971\"},\"CId\":{\"CId\":\"76971\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":10,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"76971\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            // This event on call 77187 carries a CIds array that names call 76971 on the same
            // device and DPkey. Its second DIds entry has no DT field, so parsing has to accept an
            // entry without one.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:23.9767443-04:00\",\"ET\":2,\"Cause\":105,\"CLD\":{\"GCId\":\"77187\"},\"CId\":{\"CId\":\"77187\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"CIds\":[{\"CId\":\"76971\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"DIds\":[{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"77187\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:24.2797288-04:00\",\"ET\":14,\"Cause\":105,\"CLD\":{\"GCId\":\"77153\"},\"CId\":{\"CId\":\"77153\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77153\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:24.2797288-04:00\",\"ET\":4,\"Cause\":105,\"CLD\":{\"GCId\":\"77153\"},\"CId\":{\"CId\":\"77153\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":5,\"Id\":\"ToExt200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"ToExt200\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77153\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:24.2797288-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"77153\"},\"CId\":{\"CId\":\"77153\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"DIds\":[{\"DT\":10,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"77153\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-05-08T14:23:24.2797288-04:00\",\"ET\":2,\"Cause\":105,\"CLD\":{\"GCId\":\"66322\"},\"CId\":{\"CId\":\"66322\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},\"CIds\":[{\"CId\":\"77153\",\"DId\":\"200\",\"DPkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"DIds\":[{\"DT\":15,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"},{\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"fc0eebac-fe4a-46e3-8507-98b9d7469b0e\"}],\"FSCId\":\"66322\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}",2);

            // After the stream, fsAgent1 must be OnCall. It is checked through GetOverridingState,
            // not LoggedIn.
            Assert.AreEqual(AgentStates.OnCall, ((Agent)fsAgent1).GetOverridingState());
            // Device 200 appeared under call ids 66322, 65836, 76879 and 77153. Exactly one inbox
            // item is still expected, so the processing has to leave a single item for this agent.
            Assert.AreEqual(1, ((Agent)fsAgent1).Inbox.Items.Count);

            // Same result for fsAgent2, whose device 202 appeared under 65836, 76879, 77187 and
            // 76971.
            Assert.AreEqual(AgentStates.OnCall, ((Agent)fsAgent2).GetOverridingState());
            Assert.AreEqual(1, ((Agent)fsAgent2).Inbox.Items.Count);
        }
    }
}
