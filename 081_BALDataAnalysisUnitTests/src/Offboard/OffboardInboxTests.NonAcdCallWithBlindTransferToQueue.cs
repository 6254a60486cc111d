/*
 * Replays a recorded stream of conversation events and checks how agent state, inbox items and
 * statistics respond when a non-ACD call reaches agent1 and agent1 transfers it into a queue
 * answered by agent2. The test builds a SIP media server, an IVR endpoint, three agents, two
 * single-agent groups and two queues. It then feeds resource events 0 to 88 in order through
 * InjectConversationEvent. Between batches it asserts agent state, AgentNow details and inbox
 * contents, and each check describes the state after exactly the events injected so far, so events
 * cannot be reordered or skipped without moving the checks. After the last event it compares
 * per-interval, shift-day, agent-by-queue, agent-by-device and queue statistics against a fixed
 * interval.
 */
using System;
using System.ComponentModel;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        #region Testcases

        /// <summary>
        /// The method keeps its own data in local variables. The only field it writes is
        /// mTestInterval, assigned near the end. Every value it checks is read from the objects
        /// returned by the Create helpers after the injected events have been applied.
        /// </summary>
        [Test]
        public void NonAcdCallWithBlindTransferToQueue()
        {
            // The media server's PKey ties the IVR endpoint and both queues to one server. The
            // value 4 given here is also passed to every agent, group and InjectConversationEvent
            // call in this test, so keep it identical across all of them.
            var mediaServer = CreateSipMediaServer(4, "10.47.32.159");
            // The endpoint is kept as dnis because later AgentNow checks expect it in the
            // dialled-number slot, both while agent1 holds the external call and while agent2
            // rings. When the other party is queue2 or agent1, that slot is expected to be
            // string.Empty instead.
            var dnis = CreateEndPoint(mediaServer.PKey, "IVR", "9913000");
            // agent1 is the only member of the group behind queue1. It is the agent who takes the
            // call, holds it, reaches queue2 and transfers. Its inbox is checked after most
            // batches of events.
            var agent1 = CreateAgent(4, 4010, "4010", "Anna", "Keller");
            // agent2 is the only member of the group behind queue2 and receives the queued call.
            // Its one ACD call of 29 seconds feeds every queue2 statistic asserted at the end.
            var agent2 = CreateAgent(4, 4011, "4011", "Ben", "Hollis");
            // agent3 belongs to no group and no queue. It is checked only before event 0 and after
            // event 88, and both times it must be Available with an empty inbox.
            var agent3 = CreateAgent(4, 4012, "4012", "Carla", "Dunmore");
            // Each group holds exactly one agent. That size equals the MaxAgents of 1 expected in
            // both queue interval records.
            var agentGroup = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new[] { agent1 });
            var agentGroup1 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new[] { agent2 });
            // queue1 serves the group with agent1, but no call is offered to it. All of its totals
            // and interval values are therefore expected to be zero apart from MaxAgents.
            var queue1 = CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", agentGroup);
            // queue2 is the transfer target. Its Name and ID appear in agent1's AgentNow and inbox
            // once event 42 arrives, and its PKey becomes the queue key on inbox items from event
            // 50 on.
            var queue2 = CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", agentGroup1);

            // Initialize States - all agents logged in and available
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
            // Each freshly created agent must be logged in and Available before any event is
            // injected. Every later transition is measured from this starting point, so a
            // different initial state from the Create helpers would break the checks that follow.
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");

            // Empty inboxes here make the later count checks exact. The single item seen after
            // event 27 and the second one after event 42 can then only have come from the injected
            // events.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Events 0 to 6 run first. Each call must follow resource-number order, because the
            // assertions after every batch expect the cumulative effect of all earlier events.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_0, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_1, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_2, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_3, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_4, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_5, 4);
            // After event 6, agent1 and agent2 are expected Idle, while agent3 is not rechecked
            // until the end of the test.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_6, 4);

            // Setup States - agents 1 and 2 idle
            Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.Idle, "Agent 1");
            // Idle is expected together with empty inboxes. These opening events change agent
            // state but must not create any inbox item, and the zero counts just below enforce
            // that.
            Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.Idle, "Agent 2");

            // agent3's inbox is not checked at this point; only the two grouped agents are
            // checked.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");

            // Events 7 to 27 carry the call up to the point where agent1 holds it. None of them is
            // checked on its own, so the first visible effect is a single item in agent1's inbox.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_7, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_8, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_9, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_10, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_11, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_12, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_13, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_14, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_15, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_16, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_17, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_18, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_19, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_20, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_21, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_22, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_23, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_24, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_25, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_26, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_27, 4);

            // Exactly one item is expected, for the call agent1 has taken. It lists agent1 in the
            // owner slots and the external caller with number 8000 as the other party, with
            // Guid.Empty in the queue slot.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");

            // agent1 is expected in Hold while its availability reads Away, so AgentStates and
            // AgentAvailableState are tracked separately and need not agree. The item is at
            // PulledViaAgent.
            Helper.AssertAgentState(agent1, AgentStates.Hold, AgentAvailableState.Away, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.PulledViaAgent, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "");

            // Events 28 to 31 change the same item to ProcessingViaAgent rather than adding a new
            // one, so index 0 still refers to the external call.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_28, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_29, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_30, 4);
            // After event 31, agent1 is OnCall but still Away. Its availability reads Away at
            // every check from event 27 until event 64, so the two state fields must be checked
            // together.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_31, 4);

            // Agent 1 State - On External NC Consult Call. She will have item in Her Inbox that is processing
            Helper.AssertAgentState(agent1, AgentStates.OnCall, AgentAvailableState.Away, "Agent 1");
            // AgentNow shows the external caller, number 8000 and the IVR endpoint as the dialled
            // number, which ties agent1's active call to dnis.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Max Power", "8000", dnis, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ProcessingViaAgent, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "");

            // Events 32 to 41 put that call on hold while agent1 dials onward. The expected state
            // becomes DialCallOnHold and the first item moves to HelpOffer.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_32, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_33, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_34, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_35, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_36, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_37, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_38, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_39, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_40, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_41, 4);

            // Agent 1 State - On External NC Consult Call with Hold call
            Helper.AssertAgentState(agent1, AgentStates.DialCallOnHold, AgentAvailableState.Away, "Agent 1");
            // At HelpOffer the item still carries the external caller and Guid.Empty. As far as
            // this assertion shows, the change from ProcessingViaAgent is in the state field only.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.HelpOffer, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "");

            // Event 42 is where agent1 reaches queue2. The inbox grows from one item to two, and
            // AgentNow switches from the external caller to the queue.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_42, 4);

            // Agent 1 State - On External NC Consult Call with Hold call
            Assert.AreEqual(2, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // While agent1 is dialling the queue, AgentNow shows queue2's Name and ID with an
            // empty dialled-number slot, unlike the external call checked after event 31.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, queue2.Name, queue2.ID, string.Empty, "Agent 1");
            // Item order matters here. Index 0 must still be the held external call in HelpOffer,
            // and index 1 the new item toward queue2.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.HelpOffer, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "");
            // The second item puts queue2 where the first item has agent1, and agent1 where the
            // first has the external caller. Its queue key is null, unlike both Guid.Empty on the
            // first item and queue2.PKey later on.
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.HelpOfferConversation, queue2.Name, queue2.ID, agent1.Name, agent1.ID, null, 0, false, "Agent 1", "");

            // Event 43 takes the external call off hold before queue2 offers anything to agent2.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_43, 4); // Unhold

            // Events 44 to 50 are marked inline. Most steps arrive as two consecutive events, so
            // dropping one of a pair leaves that step half applied when agent2 is checked.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_44, 4); //Agent 2 offered
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_45, 4); //Agent 2 offered
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_46, 4); // Agent 2 answered
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_47, 4); //Agent 2 answered
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_48, 4); // Agent 1 channel cleared
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_49, 4); //Agent 2 answered in hold
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_50, 4); //Agent 2 answered in hold

            // State - Agent 2 Wraup and has On Call from Queue 2
            Helper.AssertAgentState(agent2, AgentStates.WrapUp, AgentAvailableState.Busy, "Agent 2");
            // agent2 is expected in WrapUp and Busy, and its AgentNow names agent1, with agent1's
            // ID, as the other party and leaves the dialled-number slot empty.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, agent1.Name, agent1.ID, string.Empty, "Agent 2");
            // agent2's item is AnsweredOffered and carries queue2.PKey. This is the first item in
            // the test whose queue key is the real queue.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.AnsweredOffered, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue2.PKey, 0, false, "Agent 2", "");

            // After events 51 to 54, agent1's first item is expected to show agent2 and queue2
            // with agent1 as the other party, rather than the external caller in HelpOffer.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_51, 4); //Agent 1 Hangs up call
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_52, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_53, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_54, 4);

            // State - All calls are done. Agent 1 still has unhandled record in her inbox. Queue 2 will show that half of agent2 forwarded
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.HelpOfferConversation, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue2.PKey, 0, false, "Agent 1", "");

            // Events 55 to 58 return the first item to HelpOffer with the external caller and
            // Guid.Empty. Only index 0 is checked, so the item count at this point is not pinned.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_55, 4);

            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_56, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_57, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_58, 4);

            // State - Agent 2 inbox record show time out. Previously show (HelpOfferingCompleted). Now both send and receive of the call from Q2 has timed out
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.HelpOffer, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "");

            // Events 59 to 62 make the first item alternate. After events 60 and 62 it shows
            // agent2 and queue2 with the external caller's name but agent1's ID in the number
            // slot. After event 61 it returns to HelpOffer. Each single event therefore has its
            // own expected item state.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_59, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_60, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.HelpOfferConversation, agent2.Name, agent2.ID, "Max Power", agent1.ID, queue2.PKey, 0, false, "Agent 1", "");

            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_61, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.HelpOffer, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "");

            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_62, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.HelpOfferConversation, agent2.Name, agent2.ID, "Max Power", agent1.ID, queue2.PKey, 0, false, "Agent 1", "");

            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_63, 4);

            // After event 63 the inbox holds one item again, down from the two seen after event
            // 42.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");

            // Let timer execute. Agent 1 will remove record from inbox as it was a timeout queue consult record
            Helper.AssertAgentState(agent1, AgentStates.DialCallOnHold, AgentAvailableState.Away, "Agent 1");
            // The held call is back in DialCallOnHold. The item is at HelpOffer with the external
            // caller, but now carries queue2.PKey where it had Guid.Empty after events 55 to 61.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.HelpOffer, agent1.Name, agent1.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 1", "");

            // Event 64 alone takes the inbox count from 1 to 0 and moves agent1 from
            // DialCallOnHold and Away to Idle.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_64, 4);

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");

            // Agent 1 should now be in available status
            Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.Idle, "Agent 1");

            // Events 65 and 66 offer the call to agent2 again. agent2 is expected Ringing and
            // Busy.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_65, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_66, 4);

            // Agent 2 is now in ring state with help offer with Q2 as queue
            Helper.AssertAgentState(agent2, AgentStates.Ringing, AgentAvailableState.Busy, "Agent 2");
            // This time AgentNow shows the external caller and dnis. After events 44 to 50 it
            // showed agent1 with an empty dialled-number slot.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, "Max Power", "8000", dnis, "Agent 2");
            // The new item is OfferedOffered with the external caller and queue2.PKey, and it is
            // the only item checked in agent2's inbox here.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.OfferedOffered, agent2.Name, agent2.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 1", "");

            // Events 67 to 78 carry agent2's handling of this offer to completion. Afterwards
            // agent2 must have an empty inbox and be Idle, the same pair of conditions agent1
            // reached after event 64.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_67, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_68, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_69, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_70, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_71, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_72, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_73, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_74, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_75, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_76, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_77, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_78, 4);

            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");

            // Agent 2 should now be in available status
            Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.Idle, "Agent 2");

            // Rest of the call (B Transfer to Q2)
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_79, 4);
            // Events 79 to 88 finish the transfer into queue2. Only after all of them are the
            // three agents expected back at Available, the state checked before event 0.
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_80, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_81, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_82, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_83, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_84, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_85, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_86, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_87, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallWithBlindTransferToQueue_88, 4);

            // All of our agents should not be back to the state of Logged In in Available status
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");

            // All three inboxes must be empty at the end, so no item from this call may remain,
            // including either of the two agent1 held at once.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            // Final Verify.

            // Verify data values     
            mTestInterval = new DateTime(2018, 04, 09, 15, 15, 0).ToLocalTime();

            // mTestInterval is set just above from a fixed clock value. A newly built DateTime has
            // unspecified kind, which ToLocalTime treats as UTC, so the interval used for every
            // lookup below shifts with the machine's time zone offset. agent1's interval must show
            // one internal non-ACD call of 33 seconds and one transfer out, with NonACDCount and
            // NonACDDuration equal to the internal figures.
            var agentInterval1 = agent1.AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            Helper.AssertVoiceAgentInterval(
                new AgentInterval(agent1, mTestInterval)
                {
                    ACDCount = 0,
                    ACDCountWithAccountCode = 0,
                    ACDDuration = 0,
                    ACDTimeToAns = 0,
                    AbandonCount = 0,
                    ConfCount = 0,
                    ExternalACDCount = 0,
                    ExternalACDDuration = 0,
                    ExternalNonACDCount = 0,
                    ExternalNonACDDuration = 0,
                    ExternalOutCount = 0,
                    ExternalOutDuration = 0,
                    InboundAccountCodesCount = 0,
                    InternalACDCount = 0,
                    InternalACDDuration = 0,
                    InternalNonACDCount = 1,
                    InternalNonACDDuration = 33,
                    InternalOutCount = 0,
                    InternalOutDuration = 0,
                    NonACDCount = 1,
                    NonACDDuration = 33,
                    OutCount = 0,
                    OutDuration = 0,
                    OutboundAccountCodesCount = 0,
                    RequeueCount = 0,
                    ShortOutCount = 0,
                    TotalTTAbd = 0,
                    TransInCount = 0,
                    TransOutCount = 1,
                },
                agentInterval1,
                "Agent 1");

            // agent2's interval holds the queued call as its one ACD call. ACDCount and
            // InternalACDCount are both 1 with 29 seconds, ACDTimeToAns is 10, and there are no
            // non-ACD calls or transfers.
            var agentInterval2 = agent2.AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            Helper.AssertVoiceAgentInterval(
                new AgentInterval(agent2, mTestInterval)
                {
                    ACDCount = 1,
                    ACDCountWithAccountCode = 0,
                    ACDDuration = 29,
                    ACDTimeToAns = 10,
                    AbandonCount = 0,
                    ConfCount = 0,
                    ExternalACDCount = 0,
                    ExternalACDDuration = 0,
                    ExternalNonACDCount = 0,
                    ExternalNonACDDuration = 0,
                    ExternalOutCount = 0,
                    ExternalOutDuration = 0,
                    InboundAccountCodesCount = 0,
                    InternalACDCount = 1,
                    InternalACDDuration = 29,
                    InternalNonACDCount = 0,
                    InternalNonACDDuration = 0,
                    InternalOutCount = 0,
                    InternalOutDuration = 0,
                    NonACDCount = 0,
                    NonACDDuration = 0,
                    OutCount = 0,
                    OutDuration = 0,
                    OutboundAccountCodesCount = 0,
                    RequeueCount = 0,
                    ShortOutCount = 0,
                    TotalTTAbd = 0,
                    TransInCount = 0,
                    TransOutCount = 0,
                },
                agentInterval2,
                "Agent 2");

            //Agent Shift Day Totals
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals()
            {
                ACDCount = 0,
                ACDDuration = 0,
                AvgACDDuration = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 0,
                HoldACDDuration = 0,
                HoldNonACDCount = 1,
                HoldNonACDDuration = 8,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 25,
                Occupancy = 33,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 133,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0,
            }, agent1.ShiftStats.ShiftDayTotals, "Agent 1");

            // Shift-day totals split time differently from the intervals. For agent1, checked just
            // above, NonACDDuration 25 plus HoldNonACDDuration 8 gives the 33 seconds of its
            // interval and also its Occupancy of 33, within a ShiftDuration of 133. For agent2
            // here, ACDDuration 29 plus RingingACDDuration 9 gives Occupancy 38, and
            // AvgACDDuration is 29 divided by an ACDCount of 1.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals()
            {
                ACDCount = 1,
                ACDDuration = 29,
                AvgACDDuration = 29,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 0,
                HoldACDDuration = 0,
                HoldNonACDCount = 0,
                HoldNonACDDuration = 0,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 0,
                NonACDDuration = 0,
                Occupancy = 38,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 1,
                RingingACDDuration = 9,
                ShiftDuration = 129,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0,
            }, agent2.ShiftStats.ShiftDayTotals, "Agent 2");

            //Queue By Agent
            object agentByQueueData = queue1.DeviceByDeviceManager.GetData(agent1) as AgentByQueueData;
            // queue1 is expected to hold no AgentByQueueData for agent1, since nothing was offered
            // through it. With the as cast, both a missing record and a record of another type
            // reach this assertion as null.
            Assert.AreEqual(null, agentByQueueData, "Queue 1 Agent 1");

            // queue2's record for agent2 must show one ACD call of 29 seconds with a time to
            // answer of 10 and no requeues, the same figures as agent2's interval.
            agentByQueueData = queue2.DeviceByDeviceManager.GetData(agent2) as AgentByQueueData;
            Helper.AssertAgentByQueue(new AgentByQueueData(agent2, queue2)
            {
                ACDCount = 1,
                ACDDuration = 29,
                ACDTimeToAns = 10,
                RequeueCount = 0,
            }, agentByQueueData as AgentByQueueData, "Queue 2 Agent 2");

            //Agent By Device Interval
            object dataByDeviceInterval = ((AgentByDeviceDataMgr)agent2.DeviceByDeviceMgr.GetData(queue2)).GetCreateIntervalData(mTestInterval);

            // The record is reached from the agent side, through agent2's manager keyed by queue2.
            // The direct cast to AgentByDeviceDataMgr throws if GetData returns another type, and
            // the chained call throws if it returns null. ACDCount and ACDDuration are expected to
            // be 0 here, while ACDTotalTTA and ACDMaxTTA are 9. With one answered call the total
            // and the maximum are equal, and 9 matches agent2's RingingACDDuration.
            Helper.AssertAgentByDeviceInterval(
                new AgentByDeviceIntervalData(mTestInterval, queue2, agent2)
                {
                    AcctCodeCount = 0,
                    AcctCodeDuration = 0,
                    ACDCount = 0,
                    ACDDuration = 0,
                    ACDTotalTTA = 9,
                    ACDMaxTTA = 9,
                    CallbackAnswered = 0,
                    CallbackHandled = 0,
                    CallbackQueuePegged = false,
                    CallbackTotalTalkTime = 0,
                    DNDCount = 0,
                    DNDDuration = 0,
                    HoldACDCount = 0,
                    HoldACDDuration = 0,
                    RequeueCount = 0,
                    MKBCount = 0,
                    MKBDuration = 0,
                    Offered = 0,
                    Rejected = 0,
                    WTCount = 0,
                    WTDuration = 0,
                },
                dataByDeviceInterval as AgentByDeviceIntervalData,
                "Agent 2 Queue 2");

            // Queue totals
            Helper.AssertQueueTotals(new TestQueueTotalsData()
            {
                ASA_15Min = 0,
                ASA_60Min = 0,
                Abandoned_15Min = 0,
                Abandoned_60Min = 0,
                AbandonPercent = 0,
                AbandonedCount = 0,
                AbandonedPerc_15Min = 0,
                AbandonedPerc_60Min = 0,
                Ans1Count = 0,
                Ans1Percent = 0,
                Ans2Count = 0,
                Ans2Percent = 0,
                Ans3Count = 0,
                Ans3Percent = 0,
                Ans4Count = 0,
                Ans4Percent = 0,
                AnswerPercent = 0,
                AnswerPercent_15Min = 0,
                AnswerPercent_60Min = 0,
                Answered = 0,
                Answered_15Min = 0,
                Answered_60Min = 0,
                AverageAbandon = 0,
                AverageSpeedOfAnswer = 0,
                AvgAbn_15Min = 0,
                AvgAbn_60Min = 0,
                AvgIntf_15Min = 0,
                AvgIntf_60Min = 0,
                AvgTalkTime = 0,
                AvgTalk_15Min = 0,
                AvgTalk_60Min = 0,
                CurrentUnavailable = 0,
                DialOutOfQueue = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                InterflowAndAcdCount = 0,
                InterflowCount = 0,
                Interflowed_15Min = 0,
                Interflowed_60Min = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                Last15MinutesExternalACDCount = 0,
                Last15MinutesExternalACDDuration = 0,
                Last15MinutesInternalACDCount = 0,
                Last15MinutesInternalACDDuration = 0,
                Last15MinutesServiceCount = 0,
                LastHourExternalACDCount = 0,
                LastHourExternalACDDuration = 0,
                LastHourInternalACDCount = 0,
                LastHourInternalACDDuration = 0,
                LastHourServiceCount = 0,
                Offered = 0,
                Offered_15Min = 0,
                Offered_60Min = 0,
                ReQueued_15Min = 0,
                ReQueued_60Min = 0,
                RequeueCount = 0,
                ServiceCount = 0,
                ServicePercent = 0,
                ServicePercent_15Min = 0,
                ServicePercent_60Min = 0,
                ShortAbandonedCount = 0,
                ShortTalkCount = 0,
                TTAns_15Min = 0,
                TTAns_60Min = 0,
                TotalMkb = 0,
                TotalOccupancy = 0,
                TotalTTAbd = 0,
                TotalTTAns = 0,
                TotalTalk = 0,
                TotalUnavailable = 0,
                TotalWorktimer = 0,
                Unavailable_15Min = 0,
                Unavailable_60Min = 0,
            }, queue1.QueueTotals, "Queue 1");

            // queue1 is expected at zero in both its totals just above and this interval record.
            // The one exception is MaxAgents of 1, which equals the size of its group even though
            // nothing was offered to it.
            var intervalData = queue1.IntervalData.GetCreateQueueInterval(mTestInterval);
            Helper.AssertVoiceQueueByPeriodData(new TestQueueByPeriodData()
            {
                ACDCount = 0,
                AbandonCount = 0,
                AnsACDByAgentCount = 0,
                AnsACDByAgentDuration = 0,
                AnsBy1Count = 0,
                AnsBy2Count = 0,
                AnsBy3Count = 0,
                AnsBy4Count = 0,
                AnsweredByNotAnAgentInDB = 0,
                CallbackAbandoned = 0,
                CallbackAnswered = 0,
                CallbackHandled = 0,
                CallbackMaxRetriesExceeded = 0,
                CallbackNew = 0,
                CallbackOffered = 0,
                CallbackRejected = 0,
                CallbackRequeued = 0,
                CallbackShortAbandon = 0,
                CallbackTotalTalkTime = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                HoldACDByAgentCount = 0,
                HoldACDByAgentDuration = 0,
                InterflowCount = 0,
                InterflowDuration = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                LastAgentsAvailable = 0,
                LastCallsWaiting = 0,
                LastLongestWaiting = 0,
                MKBCount = 0,
                MKBDuration = 0,
                MaxAgents = 1,
                MaxCW = 0,
                MaxLW = 0,
                MinAgents = 0,
                NumberOfExtensionAnsweredDIDCalls = 0,
                NumberOfExtensionExternalOutboundCalls = 0,
                Offered = 0,
                Occupancy = 0,
                RequeueCount = 0,
                ServiceCount = 0,
                ShortAbandonCount = 0,
                ShortTalkCount = 0,
                TotalDurationSecsExtensionAnsweredDIDCalls = 0,
                TotalDurationSecsExtensionExternalOutboundCalls = 0,
                TotalTTAbd = 0,
                TotalTTAns = 0,
                TotalTTInt = 0,
                TotalTalk = 0,
                TransferredToAgentACDCount = 0,
                TransferredToAgentACDCountViaACDRT = 0,
                TransferredToAgentACDDuration = 0,
                TransferredToAgentHoldACDByAgentCount = 0,
                TransferredToAgentHoldACDByAgentDuration = 0,
                TransferredToNotAgentCount = 0,
                UnavailableCount = 0,
                WkTimerByAgentCount = 0,
                WkTimerByAgentDuration = 0,
            }, intervalData, "Queue 1");

            // Queue Totals
            Helper.AssertQueueTotals(new TestQueueTotalsData()
            {
                ASA_15Min = 10,
                ASA_60Min = 10,
                Abandoned_15Min = 0,
                Abandoned_60Min = 0,
                AbandonPercent = 0,
                AbandonedCount = 0,
                AbandonedPerc_15Min = 0,
                AbandonedPerc_60Min = 0,
                Ans1Count = 0,
                Ans1Percent = 0,
                Ans2Count = 0,
                Ans2Percent = 0,
                Ans3Count = 0,
                Ans3Percent = 0,
                Ans4Count = 0,
                Ans4Percent = 0,
                AnswerPercent = 100,
                AnswerPercent_15Min = 100,
                AnswerPercent_60Min = 100,
                Answered = 1,
                Answered_15Min = 1,
                Answered_60Min = 1,
                AverageAbandon = 0,
                AverageSpeedOfAnswer = 10,
                AvgAbn_15Min = 0,
                AvgAbn_60Min = 0,
                AvgIntf_15Min = 0,
                AvgIntf_60Min = 0,
                AvgTalkTime = 29,
                AvgTalk_15Min = 29,
                AvgTalk_60Min = 29,
                CurrentUnavailable = 0,
                DialOutOfQueue = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                InterflowAndAcdCount = 0,
                InterflowCount = 0,
                Interflowed_15Min = 0,
                Interflowed_60Min = 0,
                InternalACDCount = 1,
                InternalACDDuration = 29,
                Last15MinutesExternalACDCount = 0,
                Last15MinutesExternalACDDuration = 0,
                Last15MinutesInternalACDCount = 1,
                Last15MinutesInternalACDDuration = 29,
                Last15MinutesServiceCount = 0,
                LastHourExternalACDCount = 0,
                LastHourExternalACDDuration = 0,
                LastHourInternalACDCount = 1,
                LastHourInternalACDDuration = 29,
                LastHourServiceCount = 0,
                Offered = 1,
                Offered_15Min = 1,
                Offered_60Min = 1,
                ReQueued_15Min = 0,
                ReQueued_60Min = 0,
                RequeueCount = 0,
                ServiceCount = 0,
                ServicePercent = 0,
                ServicePercent_15Min = 0,
                ServicePercent_60Min = 0,
                ShortAbandonedCount = 0,
                ShortTalkCount = 0,
                TTAns_15Min = 10,
                TTAns_60Min = 10,
                TotalMkb = 0,
                TotalOccupancy = 38,
                TotalTTAbd = 0,
                TotalTTAns = 10,
                TotalTalk = 29,
                TotalUnavailable = 0,
                TotalWorktimer = 0,
                Unavailable_15Min = 0,
                Unavailable_60Min = 0,
            }, queue2.QueueTotals, "Queue 2");

            // queue2's totals just above come from one offered and one answered call.
            // AverageSpeedOfAnswer and ASA equal TotalTTAns 10 divided by 1, AvgTalkTime equals
            // TotalTalk 29 divided by 1, and AnswerPercent is 1 of 1 offered, or 100; the 15- and
            // 60-minute variants hold the same figures. TotalOccupancy 38 is talk 29 plus ringing
            // 9. This interval record repeats those counts and Occupancy 38.
            intervalData = queue2.IntervalData.GetCreateQueueInterval(mTestInterval);
            Helper.AssertVoiceQueueByPeriodData(new TestQueueByPeriodData()
            {
                ACDCount = 1,
                AbandonCount = 0,
                AnsACDByAgentCount = 1,
                AnsACDByAgentDuration = 29,
                AnsBy1Count = 0,
                AnsBy2Count = 0,
                AnsBy3Count = 0,
                AnsBy4Count = 0,
                AnsweredByNotAnAgentInDB = 0,
                CallbackAbandoned = 0,
                CallbackAnswered = 0,
                CallbackHandled = 0,
                CallbackMaxRetriesExceeded = 0,
                CallbackNew = 0,
                CallbackOffered = 0,
                CallbackRejected = 0,
                CallbackRequeued = 0,
                CallbackShortAbandon = 0,
                CallbackTotalTalkTime = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                HoldACDByAgentCount = 0,
                HoldACDByAgentDuration = 0,
                InterflowCount = 0,
                InterflowDuration = 0,
                InternalACDCount = 1,
                InternalACDDuration = 29,
                LastAgentsAvailable = 0,
                LastCallsWaiting = 0,
                LastLongestWaiting = 0,
                MKBCount = 0,
                MKBDuration = 0,
                MaxAgents = 1,
                MaxCW = 0,
                MaxLW = 0,
                MinAgents = 0,
                NumberOfExtensionAnsweredDIDCalls = 0,
                NumberOfExtensionExternalOutboundCalls = 0,
                Offered = 1,
                Occupancy = 38,
                RequeueCount = 0,
                ServiceCount = 0,
                ShortAbandonCount = 0,
                ShortTalkCount = 0,
                TotalDurationSecsExtensionAnsweredDIDCalls = 0,
                TotalDurationSecsExtensionExternalOutboundCalls = 0,
                TotalTTAbd = 0,
                TotalTTAns = 10,
                TotalTTInt = 0,
                TotalTalk = 29,
                TransferredToAgentACDCount = 0,
                TransferredToAgentACDCountViaACDRT = 0,
                TransferredToAgentACDDuration = 0,
                TransferredToAgentHoldACDByAgentCount = 0,
                TransferredToAgentHoldACDByAgentDuration = 0,
                TransferredToNotAgentCount = 0,
                UnavailableCount = 0,
                WkTimerByAgentCount = 0,
                WkTimerByAgentDuration = 0,
            }, intervalData, "Queue 2");

        }
        #endregion
    }
}
