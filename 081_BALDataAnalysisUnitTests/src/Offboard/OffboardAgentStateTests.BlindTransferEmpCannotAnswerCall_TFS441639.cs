/*
 * Replays a recorded sequence of JSON conversation events through InjectConversationEvent to take
 * two agents through login, an outbound call to an external number, a hand-over of that call to
 * the second agent, and the hang-ups that follow. After each phase it checks each agent's
 * overriding state or its inbox items through Helper.AssertInboxItem. The events have to be
 * injected in the order shown, because each assertion reads inbox state built up by the earlier
 * events. The test ends only after both agents are back to Idle with empty inboxes, and
 * IsAllCallsFinished reports true.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// TFS441639
        /// Two Agent - First Performed Blind Transfer to second,
        /// Second did not hang up his phone.
        /// First Agent is not able to answer the call until second hang up his phone even though blind transfer is completed.
        /// </summary>
        [Test]
        public void BlindTranferEmpCannotAnswerCall_TFS441639()
        {
            // SetCurrentAgentAs takes the agent field by ref so it can assign it. The ids 4904 and
            // 4903 match the Id and DId values in the injected events, so events on 4904 show up
            // in fsAgent1's inbox and events on 4903 in fsAgent2's.
            SetCurrentAgentAs(ref fsAgent1, "4904", "4904", "A1FN", "A1LN");
            SetCurrentAgentAs(ref fsAgent2, "4903", "4903", "A2FN", "A2LN");

            // Both values equal 3802, the Id of the non-agent party in the events' DIds. They are
            // passed to AssertInboxItem as the expected remote name and remote line, because that
            // party has no agent name of its own.
            string customerNumber = "3802";
            string customLineUri = "3802";

            #region Step1: Agent A1 and A2 are logged in.

            // Each agent gets a pair of events (ET 22, then ET 28). These carry empty call ids and
            // identify the agent only by device and device key, so they add no inbox items. Step 2
            // relies on this when it expects exactly one item after the first call.
            InjectConversationEvent("{\"T\":\"2018-04-11T15:40:59.6035706Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4904@10.47.32.159\",\"DPkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2018-04-11T15:40:59.6035706Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4904@10.47.32.159\",\"DPkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},\"DIds\":[{\"DT\":3,\"Id\":\"4904\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e7c1fa89-b3fd-40ad-8166-b62d6d4c3a8e\"]}");

            InjectConversationEvent("{\"T\":\"2018-04-11T15:41:01.8505706Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4903@10.47.32.159\",\"DPkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2018-04-11T15:41:01.8505706Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4903@10.47.32.159\",\"DPkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4903\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"1f25362e-3147-411c-9253-b241dbc4e478\"]}");

            // Login alone must leave both agents Idle before any call events arrive.
            Assert.AreEqual(AgentStates.Idle, fsAgent1.GetOverridingState());
            Assert.AreEqual(AgentStates.Idle, fsAgent2.GetOverridingState());

            #endregion

            /*Step 2: Agent A1 calls the customer C1 and the call is connected*/
            #region Step2: Agent A1 calls the customer C1 and the call is connected.

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-11T11:41:56.1424719-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"2036\"},\"CId\":{\"CId\":\"2036\",\"DId\":\"4904\",\"DPkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},\"DIds\":[{\"DT\":5,\"Id\":\"4904\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},{\"DT\":3,\"Id\":\"4904\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},{\"DT\":4,\"Id\":\"3802\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"2036\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // This second event reuses call id 2036, so it updates the existing item instead of
            // adding one. The count check below confirms that. The item must be ACTIVE, with
            // fsAgent1 as the local party, the 3802 number as the remote party, and call id 2036.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-11T11:42:00.7429319-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"2036\"},\"CId\":{\"CId\":\"2036\",\"DId\":\"4904\",\"DPkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},\"DIds\":[{\"DT\":9,\"Id\":\"4904\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},{\"DT\":5,\"Id\":\"4904\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},{\"DT\":4,\"Id\":\"3802\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"2036\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.ACTIVE, fsAgent1.Name, fsAgent1.Employee.LineUri, customerNumber, customLineUri, Guid.Empty, 0, false, string.Empty, "2036");
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

            #endregion

            /*Step3: Agent3 performs a blind transfer to Agent A2. A1 has been hanged up, A2 is ringing.*/
            #region Step3: Agent3 performs a blind transfer to Agent A2. 

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-11T11:42:18.0446619-04:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"2036\"},\"CId\":{\"CId\":\"2036\",\"DId\":\"4904\",\"DPkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},\"DIds\":[{\"DT\":10,\"Id\":\"3802\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"2036\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // The event for 2036 lists only the external device. It leaves fsAgent1's item in the
            // inbox, now marked Abandoned, rather than removing it, so the count is still 1.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Abandoned, fsAgent1.Name, fsAgent1.Employee.LineUri, customerNumber, customLineUri, Guid.Empty, 0, false, string.Empty, "2036");
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-11T11:42:22.7451319-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"2037\"},\"CId\":{\"CId\":\"2037\",\"DId\":\"4903\",\"DPkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4903\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},{\"DT\":3,\"Id\":\"4903\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},{\"DT\":4,\"Id\":\"3802\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"2037\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // Call id 2037 on device 4903 creates a Ringing item for fsAgent2 with the same
            // external party. Meanwhile fsAgent1 keeps its single Abandoned item, so each inbox
            // holds exactly one item.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Ringing, fsAgent2.Name, fsAgent2.Employee.LineUri, customerNumber, customLineUri, Guid.Empty, 0, false, string.Empty, "2037");
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);

            // This event and the next name the old call ids 2037 and 2036 in CLD.PId, and both
            // list CIds that map devices 4904 and 4903 to the new call id 2039. Together they tie
            // both agents' existing items to the merged call, 2037 first and then 2036.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-11T11:42:28.4517025-04:00\",\"ET\":15,\"Cause\":116,\"CLD\":{\"PId\":\"2037\",\"SId\":\"0\"},\"CId\":{\"CId\":\"2037\",\"DId\":\"4903\",\"DPkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},\"CIds\":[{\"CId\":\"2039\",\"DId\":\"4904\"},{\"CId\":\"2039\",\"DId\":\"4903\"}],\"DIds\":[{\"DT\":16,\"Id\":\"3802\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":17,\"Id\":\"4903\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"}],\"FSCId\":\"2037\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-11T11:42:28.6507224-04:00\",\"ET\":15,\"Cause\":116,\"CLD\":{\"PId\":\"2036\",\"SId\":\"0\"},\"CId\":{\"CId\":\"2036\",\"DId\":\"4904\",\"DPkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},\"CIds\":[{\"CId\":\"2039\",\"DId\":\"4904\"},{\"CId\":\"2039\",\"DId\":\"4903\"}],\"DIds\":[{\"DT\":16,\"Id\":\"3802\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":17,\"Id\":\"4903\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"}],\"FSCId\":\"2036\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // The two events for 2039 follow the linking events. Once they are in, both agents'
            // items are expected to refer to 2039.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-11T11:42:34.4553028-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"2039\"},\"CId\":{\"CId\":\"2039\",\"DId\":\"4903\",\"DPkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},\"DIds\":[{\"DT\":9,\"Id\":\"4903\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},{\"DT\":5,\"Id\":\"4903\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},{\"DT\":4,\"Id\":\"4904\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"}],\"FSCId\":\"2039\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-11T11:42:34.6553228-04:00\",\"ET\":13,\"Cause\":105,\"CLD\":{\"GCId\":\"2039\"},\"CId\":{\"CId\":\"2039\",\"DId\":\"4904\",\"DPkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},\"DIds\":[{\"DT\":14,\"Id\":\"4903\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"}],\"FSCId\":\"2039\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");

            // Both inboxes now expect the same values: ACTIVE, call id 2039, fsAgent2 as the local
            // name and line, and fsAgent1 as the remote. The counts of 1 show that the 2036 and
            // 2037 items were replaced, not joined by a second item.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.ACTIVE, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, Guid.Empty, 0, false, string.Empty, "2039");
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.ACTIVE, fsAgent2.Name, fsAgent2.Employee.LineUri, fsAgent1.Name, fsAgent1.Employee.LineUri, Guid.Empty, 0, false, string.Empty, "2039");
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(1, fsAgent2.Inbox.Items.Count);
            #endregion

            /*Step4: Agent2 is not able to answer the call and he hang up.*/
            #region Step4: Agent2 is not able to answer the call and he hang up.

            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-11T11:43:06.9715541-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"2039\"},\"CId\":{\"CId\":\"2039\",\"DId\":\"4903\",\"DPkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4903\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},{\"DT\":2,\"Id\":\"4904\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"}],\"FSCId\":\"2039\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");

            // The events for 4904 and 4903 are both needed. The assertions below expect both
            // inboxes to be empty, which requires each device's item for 2039 to be closed.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-11T11:43:07.1715741-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"2039\"},\"CId\":{\"CId\":\"2039\",\"DId\":\"4904\",\"DPkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},\"DIds\":[{\"DT\":5,\"Id\":\"4904\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"},{\"DT\":2,\"Id\":\"4904\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f2daa8c9-5df2-4a65-b09d-06cb1efaa627\"}],\"FSCId\":\"2039\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-04-11T11:43:07.1715741-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"2039\"},\"CId\":{\"CId\":\"2039\",\"DId\":\"4903\",\"DPkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4903\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"},{\"DT\":2,\"Id\":\"4903\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"a3d3fe6d-aeb9-4c78-bf06-a290eac35d6a\"}],\"FSCId\":\"2039\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");

            // Unlike step 3, where the ended call stayed as an Abandoned item, these hang-ups
            // remove the items outright. Both agents must return to Idle with zero items.
            Assert.AreEqual(AgentStates.Idle, fsAgent1.GetOverridingState());
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(AgentStates.Idle, fsAgent2.GetOverridingState());
            Assert.AreEqual(0, fsAgent2.Inbox.Items.Count);
            #endregion

            /*Assertion*/
            #region Assertion

            Assert.AreEqual(true, IsAllCallsFinished());

            #endregion
        }
    }
}
