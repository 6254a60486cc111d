/*
 * Replays a numbered series of conversation events for a queued call answered by one agent, during
 * which a second call between two agents is held and a transfer started while the queued call
 * ends. After each batch of events it checks each agent's state pair and inbox items. Setup builds
 * one media server with an IVR endpoint, three single-agent groups and three queues, only the
 * first with a work timer. Events must be injected in numeric order, because every assertion reads
 * state built up by all earlier events. The test ends by checking that both agents are back to
 * logged on, available and with empty inboxes.
 */
using System;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using Tcore = BAL.DataAnalysis.UnitTests.Properties.Resources;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    /// <summary>
    /// Class OffboardInboxTests.
    /// </summary>
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// NUnit test that runs entirely through helpers inherited from GenericSipTestBase; every
        /// setup and injection call passes the same argument 4.
        /// </summary>
        [Test()]
        public void ACDCallSupervisedTransferCallerHangsUpMidTransfer()
        {
            // The media server's primary key is what the IVR endpoint and all three queues are
            // attached to.
            VoiceMediaServer mediaServer = CreateSipMediaServer(4, "10.47.32.159");
            CreateEndPoint(mediaServer.PKey, "IVR", "9913000");
            // Three agents with distinct extensions 4010, 4011 and 4012; agent3 is only placed in
            // ag3 and is never asserted on.
            AgAgent agent1 = CreateAgent(4, 4010, "4010", "Alan", "Archer");
            AgAgent agent2 = CreateAgent(4, 4011, "4011", "Dana", "Fielding");
            AgAgent agent3 = CreateAgent(4, 4012, "4012", "Corey", "Marsh");

            // Each group holds exactly one agent, so each queue maps to one known agent: Q1 to
            // agent1, Q2 to agent2, Q3 to agent3.
            AgentGrp ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
            AgentGrp ag2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
            AgentGrp ag3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);

            ConvQueue queue1 = CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", ag1);
            // Only Q1 gets the work timer; queue1 is passed by ref so the helper can update the
            // caller's reference, whose key is later compared with the queue key on an inbox item.
            EnableWorkTimer(ref queue1, 30);
            // The objects returned for Q2 and Q3 are discarded and never used by the test.
            CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", ag2);
            CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", ag3);

            // Baseline check: before any event both asserted agents are logged on and available
            // with empty inboxes, so later counts reflect only what the events add.
            Helper.AssertAgentState(agent1, AgentStates.LoggedOn, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedOn, AgentAvailableState.Available, "Agent 2");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            
            // Events come from the resources class aliased as Tcore and are replayed in numeric
            // order; reordering, skipping or inserting one shifts every expected value after it.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_0, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_1, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_2, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_3, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_4, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_5, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_6, 4);
            
            // After events 0 to 6 both agents report the Worktimer and LoggedOut pair while their
            // inboxes are still empty.
            Helper.AssertAgentState(agent1, AgentStates.Worktimer , AgentAvailableState.LoggedOut, "Agent 1");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Worktimer, AgentAvailableState.LoggedOut, "Agent 2");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");

            // Events 7 to 19 produce exactly one inbox item for agent1, which the following checks
            // inspect.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_7, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_8, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_9, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_10, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_11, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_12, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_13, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_14, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_15, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_16, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_17, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_18, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_19, 4);
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            
            // AssertInboxItem takes the item state, owner name and ID, other party name and
            // number, a queue key (null here), then 0, false, a label and an empty string.
            Helper.AssertAgentState(agent1, AgentStates.RING, AgentAvailableState.WorkTimer, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0],
                InboxItemState.Ringing, agent1.Name, agent1.ID, "Max Power", "8000", null, 0, false, "Agent 1", "");
            // Events 20 and 21 move the same item from Ringing to AvailableToAnswer and agent1 to
            // RINGNOW; AgentNow must also carry the caller's name and number.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_20, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_21, 4);
            
            Helper.AssertAgentState(agent1, AgentStates.RINGNOW, AgentAvailableState.WorkTimer, "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Max Power", "8000", agent1.ID, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0],
                InboxItemState.AvailableToAnswer, agent1.Name, agent1.ID, "Max Power", "8000", null, 0, false, "Agent 1", "");
            // Events 22 to 26 leave agent1 Connected and the item ANSWERED, still the only item.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_22, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_23, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_24, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_25, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_26, 4);
            
            Helper.AssertAgentState(agent1, AgentStates.Connected, AgentAvailableState.WorkTimer, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0],
                InboxItemState.ANSWERED, agent1.Name, agent1.ID, "Max Power", "8000", null, 0, false, "Agent 1", "");
            // Events 27 and 28 append a second item to agent1 whose owner is agent2 and whose
            // other party is agent1, recorded as Abandoned, while agent2 gains a matching OnHold
            // item and the HELDCONNECTED and ACW pair. The answered call stays at index 0 and the
            // new item is appended at index 1.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_27, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_28, 4);
            
            Assert.AreEqual(2, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Connected, AgentAvailableState.WorkTimer, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0],
                InboxItemState.ANSWERED, agent1.Name, agent1.ID, "Max Power", "8000", null, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent1.Inbox.Items[1],
                InboxItemState.Abandoned, agent2.Name, agent2.ID, agent1.Name, agent1.ID, null, 0, false, "Agent 1", "");
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.HELDCONNECTED, AgentAvailableState.ACW, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0],
                InboxItemState.OnHold, agent2.Name, agent2.ID, agent1.Name, agent1.ID, null, 0, false, "Agent 2", "");

            // Event 29 comes before the transfer starts; events 30 and 31 put agent2 in Dialing
            // with its single item in the Transferring state.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_29, 4);
            //Agent 2 initiates transfer
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_30, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_31, 4);
            
            Helper.AssertAgentState(agent2, AgentStates.Dialing, AgentAvailableState.ACW, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0],
                InboxItemState.Transferring, agent2.Name, agent2.ID, agent1.Name, agent1.ID, null, 0, false, "Agent 2", "");
            // Events 32 to 39 leave agent1 Ringing in ACW; only its state is checked after this
            // batch, not its inbox.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_32, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_33, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_34, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_35, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_36, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_37, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_38, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_39, 4);
            
            Helper.AssertAgentState(agent1, AgentStates.Ringing, AgentAvailableState.ACW, "Agent 1");
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_40, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_41, 4);
            
            // After events 40 and 41 agent1's items have swapped places: the Abandoned item is now
            // at index 0 and the queued call, now Abandoning and carrying queue1's key instead of
            // null, is at index 1. These index-based checks fail if the ordering changes even when
            // the contents are right.
            Helper.AssertInboxItem(agent1.Inbox.Items[0],
                InboxItemState.Abandoned, agent2.Name, agent2.ID, agent1.Name, agent1.ID, null, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent1.Inbox.Items[1],
                InboxItemState.Abandoning, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");
            // Event 42 removes the Abandoning item, leaving one item, the Abandoned one tied to
            // agent2, while agent1 stays Ringing in ACW.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_42, 4);
            
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Ringing, AgentAvailableState.ACW, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0],
                InboxItemState.Abandoned, agent2.Name, agent2.ID, agent1.Name, agent1.ID, null, 0, false, "Agent 1", "");
            // Event 43 has no assertion of its own; its effect is only seen through the checks
            // made after event 44.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_43, 4);
            
            // Event 44 empties agent2's inbox and returns it to the same Worktimer and LoggedOut
            // pair seen after the first batch.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_44, 4);
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Worktimer, AgentAvailableState.LoggedOut, "Agent 2");
            // Event 45 does the same for agent1, emptying its inbox and giving it the Worktimer
            // and LoggedOut pair.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_45, 4);
            
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Worktimer, AgentAvailableState.LoggedOut, "Agent 1");
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_46, 4);
            
            // Events 46 to 51 return both agents to their starting state; the final checks repeat
            // the baseline exactly, so any item left behind by the abandoned call or the transfer
            // fails here.
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_47, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_48, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_49, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_50, 4);
            InjectConversationEvent(Tcore.OffboardInboxTests_ACDCallSupervisedTransferCallerHangsUpMidTransfer_51, 4);
            
            Helper.AssertAgentState(agent1, AgentStates.LoggedOn, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedOn, AgentAvailableState.Available, "Agent 2");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
        }
    }
}
