/*
 * Replays conversation events, written as JSON strings, through InjectConversationEvent and checks
 * the agent state, login flag and inbox contents that fsAgent1 and fsAgent2 hold afterwards. Each
 * test is a fixed script. Setup events bring the agents to Listening, call events follow, and
 * assertions at checkpoints compare GetOverridingState, LoggedIn and Inbox.Items with expected
 * values. The events must stay in the given order, because every assertion reads the state left by
 * all the events injected before it.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using System;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// Two devices, 2000 and 2001, take part in one call with GCId 1395. The test expects both
        /// agents to end in Listening once the call's ET 1 events arrive.
        /// </summary>
        [Test]
        public void AgentHangUpGetsOneCallCleared()
        {
            // These three setup events run before any call event: one ET 37 event, then one ET 22
            // event for each of device 2000 and device 2001, both with empty call ids.
            InjectConversationEvent("{\"T\":\"2016-07-05T12:10:08.3131627-04:00\",\"ET\":37,\"SS\":3}");
            InjectConversationEvent("{ \"T\":\"2016-07-05T16:11:17.6748832Z\",\"ET\":22,\"Cause\":120,\"CLD\":{ \"GCId\":\"\"},\"CId\":{ \"CId\":\"\",\"DId\":\"2000\"},\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent("{ \"T\":\"2016-07-05T16:11:17.6748832Z\",\"ET\":22,\"Cause\":120,\"CLD\":{ \"GCId\":\"\"},\"CId\":{ \"CId\":\"\",\"DId\":\"2001\"},\"FSCId\":\"\",\"SS\":3}");

            // This is the baseline for the test. If either agent is not Listening and logged in
            // here, the final assertions would not show that the call events left the state
            // unchanged.
            Assert.AreEqual(AgentStates.Listening, fsAgent1.GetOverridingState());
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(AgentStates.Listening, fsAgent2.GetOverridingState());
            Assert.IsTrue(fsAgent2.LoggedIn);

            // The ET 11 event for call 1395 lists both devices, 2000 as DT 4 and 2001 as DT 5. No
            // assertion follows it, so the state in the middle of the call is never checked in
            // this test.
            InjectConversationEvent("{ \"IsNative\":true,\"T\":\"2016-07-05T12:12:08.3131627-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{ \"GCId\":\"1395\"},\"CId\":{ \"CId\":\"1395\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1395\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");

            // The ET 4 event lists device 2001 twice, under DT 5 and DT 3, and device 2000 as DT
            // 4. All later events for the call keep the same GCId and FSCId.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-05T12:12:08.3131627-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1395\"},\"CId\":{\"CId\":\"1395\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1395\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");

            // The same ET 6 event is reported twice, first with CId.DId 2001 and then with 2000.
            // The DIds lists are identical, and the timestamps differ by a fraction of a second.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-05T12:12:09.5180113-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1395\"},\"CId\":{\"CId\":\"1395\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1395\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-05T12:12:09.7195012-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1395\"},\"CId\":{\"CId\":\"1395\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1395\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");

            // The first ET 1 event comes from device 2001's side and names device 2000 under DT 2.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-05T12:12:12.2268921-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1395\"},\"CId\":{\"CId\":\"1395\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1395\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");

            // The next two ET 1 events carry the same timestamp, one per device. In each, the
            // device lists itself under both DT 5 and DT 2.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-05T12:12:12.3274566-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1395\"},\"CId\":{\"CId\":\"1395\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1395\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2016-07-05T12:12:12.3274566-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1395\"},\"CId\":{\"CId\":\"1395\",\"DId\":\"2001\"},\"DIds\":[{\"DT\":5,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"2001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1395\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");

            // After the three ET 1 events, both agents are expected to be back in Listening, the
            // same state as the baseline.
            Assert.AreEqual(AgentStates.Listening, fsAgent1.GetOverridingState());
            Assert.AreEqual(AgentStates.Listening, fsAgent2.GetOverridingState());
        }

        /// <summary>
        /// Follows fsAgent1 through a single outbound call to a number with no agent attached.
        /// Inbox.Items.Count is expected to go 0, then 1, then 1, then 0 across the four
        /// checkpoints.
        /// </summary>
        [Test]
        public void MiConnectAgentMakesExternalOutboundCall()
        {
            // MiConnect node
            UseNodeAs(2, "10.46.56.38");
            // The value "202" is passed for both arguments. The events below name the device as
            // plain 202, and the ET 22 and ET 28 events also name it by a SIP URI, all with the
            // same DPkey.
            UseAgentAs(fsAgent1, "202", "202");

            // Agent login
            InjectConversationEvent("{\"T\":\"2019-03-27T20:22:13.659322Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"FSCId\":\"\",\"SS\":3}");
            // This ET 28 event adds a DIds entry for 202 with DT 3 and a GRP list holding one id.
            // Only after both setup events are LoggedIn, Listening and an empty inbox asserted.
            InjectConversationEvent("{\"T\":\"2019-03-27T20:22:13.659322Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"a82b0fa3-c5d5-4f92-ba87-2e84526c113f\"]}");
            Assert.IsTrue(fsAgent1.LoggedIn);
            Assert.AreEqual(AgentStates.Listening, fsAgent1.GetOverridingState());
            // An empty inbox at this point means the single item counted later can only come from
            // the call events.
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

            // Agent makes an outbound call to an external number
            // Dialing..
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-03-27T16:22:24.8327562-04:00\",\"ET\":14,\"Cause\":105,\"CLD\":{\"GCId\":\"76359\"},\"CId\":{\"CId\":\"76359\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"76359\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");
            // The ET 4 event lists the external number under DT 5 and DT 3 and device 202 under DT
            // 4, after the ET 14 event that lists only 202 as DT 15.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-03-27T16:22:24.9337655-04:00\",\"ET\":4,\"Cause\":105,\"CLD\":{\"GCId\":\"76359\"},\"CId\":{\"CId\":\"76359\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"444+15555550100\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"444+15555550100\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"76359\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");
            // The expected state after dialing is Hold. The single inbox item runs from 202 to the
            // dialed number.
            Assert.AreEqual(AgentStates.Hold, fsAgent1.GetOverridingState());
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual("202", fsAgent1.Inbox.Items[0].FromAddress);
            Assert.AreEqual("444+15555550100", fsAgent1.Inbox.Items[0].ToAddress);

            // Connected to the external party
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-03-27T16:22:27.1557704-04:00\",\"ET\":6,\"Cause\":105,\"CLD\":{\"GCId\":\"76359\"},\"CId\":{\"CId\":\"76359\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"444+15555550100\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"444+15555550100\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"76359\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");
            // This second ET 6 event differs from the first only in its DT 5 entry, which names
            // 202 instead of the external number.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-03-27T16:22:27.2567954-04:00\",\"ET\":6,\"Cause\":105,\"CLD\":{\"GCId\":\"76359\"},\"CId\":{\"CId\":\"76359\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":9,\"Id\":\"444+15555550100\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"76359\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");
            // The count stays at 1, so the two ET 6 reports must update the existing inbox item
            // rather than add another one.
            Assert.AreEqual(AgentStates.Hold, fsAgent1.GetOverridingState());
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual("202", fsAgent1.Inbox.Items[0].FromAddress);
            Assert.AreEqual("444+15555550100", fsAgent1.Inbox.Items[0].ToAddress);

            // Call is cleared
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-03-27T16:22:32.6918057-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"76359\"},\"CId\":{\"CId\":\"76359\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"76359\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");
            // The first ET 1 event leaves the DT 2 Id empty, while this one names 202. Assertions
            // run only after both, so the test does not show whether one of them alone is enough.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2019-03-27T16:22:32.7929034-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"76359\"},\"CId\":{\"CId\":\"76359\",\"DId\":\"202\",\"DPkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"},{\"DT\":2,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"eb705dc5-8b19-4f53-9ba0-4a477cdba4df\"}],\"FSCId\":\"76359\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}");
            // The inbox falling from 1 to 0 and the state returning to Listening are the only
            // checks that the call was removed.
            Assert.AreEqual(AgentStates.Listening, fsAgent1.GetOverridingState());
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);
        }
    }
}
