/*
 * Replays 79 recorded conversation events, resources 0 to 78, against one SIP media server with
 * three agents. Each agent is the only member of its own group, and each group backs its own
 * queue. Between batches of events, the test checks agent states and inbox contents. The call
 * reaches agent1 through Q1, and agent1 gets a second Coaching item tied first to Q2 and then to
 * agent2. agent2 then takes the call over, both items complete, both inboxes empty, and all three
 * agents end where they started. Each check reads the state left by exactly the events injected
 * before it, so the order of injections matters.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.UnitTests.Common;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// NUnit asserts throw on failure, so the first failing check ends the whole scenario and
        /// none of the later checks run.
        /// </summary>
        [Test]
        public void ACDCallWithNativeBlindTransferToQueue()
        {
            // Both ms.PKey and the value 4 recur below. ms.PKey is the parent key for the IVR
            // endpoint and all three queues. The same 4 is passed first to CreateAgent and
            // CreateAgentGroup and second to every InjectConversationEvent call, so keep these in
            // step when editing.
            var ms = CreateSipMediaServer(4, "10.47.32.159");
            CreateEndPoint(ms.PKey, "IVR", "3000");

            // The agent Name and ID values set here are read back through agent.Name and agent.ID
            // in the inbox assertions, so the assertions follow any change made here.
            var agent1 = CreateAgent(4, 4010, "4010", "Alan", "Tester");
            var agent2 = CreateAgent(4, 4011, "4011", "Carl", "Sample");
            var agent3 = CreateAgent(4, 4012, "4012", "Dan", "Example");

            // The group GUIDs are fixed literals. Each group holds exactly one agent, so Q1 is
            // backed only by agent1, Q2 only by agent2 and Q3 only by agent3.
            var ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
            var ag2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
            var ag3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);

            // EnableWorkTimer takes the queue by ref, so the helper may replace q1. Later checks
            // use q1.PKey, q2.Name, q2.ID and q2.PKey from the variable as it stands after this
            // call. Q2 gets 60 while Q1 and Q3 get 30.
            var q1 = CreateQueue(ms.PKey, "3001", "3001", "Q1", ag1);
            EnableWorkTimer(ref q1, 30);
            var q2 = CreateQueue(ms.PKey, "3002", "3002", "Q2", ag2);
            EnableWorkTimer(ref q2, 60);
            // agent3 never receives an inbox item in the checks below. Its state is still asserted
            // at each whole-team checkpoint, moving to W and back to A with the other agents.
            var q3 = CreateQueue(ms.PKey, "3003", "3003", "Q3", ag3);
            EnableWorkTimer(ref q3, 30);


            // This is the baseline before any event: all three agents are in state A with
            // Available and have no inbox items. The final block checks for exactly this again.
            Helper.AssertAgentState(agent1, AgentStates.A, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.A, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.A, AgentAvailableState.Available, "Agent 3");

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");


            // Events 0 to 6 move every agent to state W with availability W while the inboxes stay
            // empty. Each resource is named after this test with its position as suffix, and the
            // suffixes are injected in ascending order.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_0, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_1, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_2, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_3, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_4, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_5, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_6, 4);

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.W, AgentAvailableState.W, "Agent 1");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.W, AgentAvailableState.W, "Agent 2");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.W, AgentAvailableState.W, "Agent 3");

            // Events 7 to 29 form the longest batch with no check inside it. Only their combined
            // effect is asserted below.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_7, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_8, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_9, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_10, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_11, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_12, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_13, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_14, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_15, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_16, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_17, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_18, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_19, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_20, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_21, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_22, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_23, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_24, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_25, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_26, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_27, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_28, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_29, 4);

            // After event 29, agent1 holds exactly one item in WAITING state, carrying caller
            // "8000" and queue key q1.PKey. The agent state is A_BUSY while the availability state
            // is already R, so the two values differ here. From event 34 on they both read R.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.A_BUSY, AgentAvailableState.R, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.WAITING, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0,false, "Agent 1", "");

            // Events 30 and 31 only advance the same item from WAITING to Offered. The item count
            // is not rechecked and stays at one.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_30, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_31, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Offered, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1", "");

            // After events 32 to 34, agent1 is R/R and the item is Working. This is the state in
            // which the second item appears.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_32, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_33, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_34, 4);

            Helper.AssertAgentState(agent1, AgentStates.R, AgentAvailableState.R, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Working, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1", "");

            // Events 35 to 37 add a second item at Items[1], while Items[0] stays Working. The new
            // item is Coaching, its first name/ID pair is q2 and its second pair is agent1. Its
            // queue key is still Guid.Empty at this point.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_35, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_36, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_37, 4);

            Assert.AreEqual(2, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.R, AgentAvailableState.R, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Working, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Coaching, q2.Name, q2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "");

            // Events 38 to 53 are sixteen events whose only checked effect is that Items[1]
            // changes its queue key from Guid.Empty to q2.PKey. Nothing else is asserted for this
            // batch.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_38, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_39, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_40, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_41, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_42, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_43, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_44, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_45, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_46, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_47, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_48, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_49, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_50, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_51, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_52, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_53, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Coaching, q2.Name, q2.ID, agent1.Name, agent1.ID, q2.PKey, 0, false, "Agent 1", "");

            // Event 54 gives agent2 its first item, in WAITING state, with agent1 as the second
            // name/ID pair rather than the caller, and queue key q2.PKey. agent2 moves to
            // A_BUSY/R, matching what agent1 showed at its own first delivery.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_54, 4);

            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.A_BUSY, AgentAvailableState.R, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.WAITING, agent2.Name, agent2.ID, agent1.Name, agent1.ID, q2.PKey, 0, false, "Agent 2", "");

            // After event 55, the first name/ID pair of agent1's Coaching item changes from q2 to
            // agent2, while the queue key stays q2.PKey.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_55, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Coaching, agent2.Name, agent2.ID, agent1.Name, agent1.ID, q2.PKey, 0, false, "Agent 1", "");

            // Events 56 and 57 remove the Coaching item, bringing agent1 back to one item, and put
            // agent1 in state Z with availability H. The remaining item is still Working but now
            // names q2 and carries q2.PKey. agent2's item now shows caller "8000" instead of
            // agent1.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_56, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_57, 4);

            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Z, AgentAvailableState.H, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Working, q2.ID, q2.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.WAITING, agent1.Name, agent1.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 2", "");

            // After event 58, agent1's item is ConversationComplete and its queue key reads
            // q1.PKey again, although the previous check showed q2.PKey. Event 59 is then checked
            // to leave the item exactly as it was.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_58, 4);
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ConversationComplete, q2.ID, q2.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1", "");
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_59, 4);
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ConversationComplete, q2.ID, q2.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1", "");

            // After event 59, agent2 is in state HOLD with availability R, and its item has moved
            // from WAITING to Offered.
            Helper.AssertAgentState(agent2, AgentStates.HOLD, AgentAvailableState.R, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Offered, agent2.Name, agent2.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 2", "");

            // Events 60 to 62 leave agent2's item in Offered. The check between this batch and the
            // next confirms that only the later events move it on.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_60, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_61, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_62, 4);
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Offered, agent2.Name, agent2.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 2", "");
            // After events 63 to 67, agent2 is in state Z with availability H. agent1's completed
            // item now names agent2 in its first pair, while its queue key stays q1.PKey.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_63, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_64, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_65, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_66, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_67, 4);

            Helper.AssertAgentState(agent2, AgentStates.Z, AgentAvailableState.H, "Agent 2");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ConversationComplete, agent2.Name, agent2.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1", "");
            // Events 68 to 72 bring agent2's item to ConversationComplete, still keyed to q2.PKey.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_68, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_69, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_70, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_71, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_72, 4);
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ConversationComplete, agent2.Name, agent2.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 2", "");

            // Events 73 and 74 clear agent1's inbox and move agent1 to W/W, and only agent1 is
            // checked here. Event 75 then does the same for agent2, so the two agents are released
            // one after the other.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_73, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_74, 4);
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.W, AgentAvailableState.W, "Agent 1");

            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_75, 4);
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.W, AgentAvailableState.W, "Agent 2");

            // Events 76 to 78 return all three agents to A with Available. The checks that follow
            // repeat the baseline exactly, so the scenario ends in the state it began with.
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_76, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_77, 4);
            InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_ACDCallWithNativeBlindTransferToQueue_78, 4);

            Helper.AssertAgentState(agent1, AgentStates.A, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.A, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.A, AgentAvailableState.Available, "Agent 3");

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

        }




    }
}
