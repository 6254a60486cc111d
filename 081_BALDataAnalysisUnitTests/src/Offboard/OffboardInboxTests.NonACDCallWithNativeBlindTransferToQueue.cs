/*
 * Drives the data analysis model through a fixed script of recorded conversation events and checks
 * each agent's state and inbox after each stage. The setup builds a SIP media server with three
 * agents, and each agent gets its own group and queue. Numbered event resources are then fed in
 * ascending order through InjectConversationEvent, and assertions sit between batches. Each
 * assertion depends on the state built up by every earlier event, so the events cannot be
 * reordered or skipped. The value 4 passed to each injection is the same value used to create the
 * server, agents and groups.
 */
using System;
using System.ComponentModel;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using ContactCenterFramework=jaltaRen.Framework.ContactCenterManagement;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	[TestFixture]
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		/// <summary>
        /// Agent 1 needs to execute a native blind transfer.  This test verifies various inbox events are raised properly as a non acd customer call is being blindly transfered to an acd queue.
        /// </summary>
		[Test]
		public void NonACDCallWithNativeBlindTransferToQueue()
        {
            // Later calls attach the endpoint and all three queues to this server through
            // mediaServer.PKey, so it must be created first.
            VoiceMediaServer mediaServer = CreateSipMediaServer(4, "10.47.32.159");
            // Passed by ref, so the helper may replace the local mediaServer. Every later use of
            // mediaServer.PKey reads whatever this call leaves behind.
            SetOutboundDialingPrefix(ref mediaServer, "9109");
            // Registers an IVR endpoint on extension 3000 of the server. No assertion below refers
            // to it directly.
            CreateEndPoint(mediaServer.PKey,"IVR","3000");
            // The three agents get consecutive numbers 4010, 4011 and 4012. Only the agent objects
            // are compared later, through Name, ID and Inbox.
            Agent agent1 = CreateAgent(4, 4010, "4010", "Alan", "Fenwick");
            Agent agent2 = CreateAgent(4, 4011, "4011", "Carl", "Dunmore");
            Agent agent3 = CreateAgent(4, 4012, "4012", "Dean", "Holloway");
            // The group GUIDs are fixed literals. Each group holds exactly one agent, so any call
            // routed through a group can reach only that agent.
            AgentGrp group1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new Agent[] { agent1 });
            AgentGrp group2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new Agent[] { agent2 });
            AgentGrp group3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new Agent[] { agent3 });
            // The queues map one to one onto the groups: Q1 to agent 1, Q2 to agent 2 and Q3 to
            // agent 3. That is why agent 3 is the only agent offered the call once it is
            // transferred to queue 3.
            ConvQueue queue1 = CreateQueue(mediaServer.PKey,"3001", "3001", "Q1", new AgentGrp[] { group1 });
            // The work timer is enabled with the same value of 30 on all three queues, again
            // through ref, so the queue variables may be replaced.
            EnableWorkTimer(ref queue1, 30);
            ConvQueue queue2 = CreateQueue(mediaServer.PKey,"3002", "3002", "Q2", new AgentGrp[] { group2 });
            EnableWorkTimer(ref queue2, 30);
            ConvQueue queue3 = CreateQueue(mediaServer.PKey,"3003", "3003", "Q3", new AgentGrp[] { group3 });
            EnableWorkTimer(ref queue3, 30);

            // The baseline is checked before any event is injected: all agents are logged out and
            // all inboxes are empty. Every later count therefore comes only from the injected
            // events.
            Helper.AssertAgentState(agent1, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 3");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Events 0 to 9 are injected with no checks between them. Only their combined result
            // is verified: every agent ends up Available/OK with an empty inbox.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_0, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_1, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_2, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_3, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_4, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_5, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_6, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_7, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_8, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_9, 4);
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.OK, "Agent 1");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.OK, "Agent 2");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.OK, "Agent 3");

            // After event 10, agent 2 holds one Ringing item. Agent 2 is in the first name/ID pair
            // and agent 1 in the second. The Guid argument stays Guid.Empty while no queue is
            // involved.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_10, 4);
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Ringing, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Ringing, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2", "");

            // After event 11, agent 1 gets an InUse item with the same pairs, and agent 1 moves to
            // InUse/NotReady.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_11, 4);
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.InUse, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.InUse, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "");

            // After events 12 and 13, agent 2's item is Completed but stays in the inbox at index
            // 0. Agent 2 is Idle yet still NotReady.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_12, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_13, 4);
            Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Completed, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2", "");
            
            // After events 14 and 15, agent 1 is Transferring and its original item reads
            // Transfer_Complete.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_14, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_15, 4);
            Helper.AssertAgentState(agent1, AgentStates.Transferring, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Transfer_Complete, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "");
            
            // After event 16, agent 2 and its inbox item both move to ACW.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_16, 4);
            Helper.AssertAgentState(agent2, AgentStates.ACW, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ACW, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2", "");

            // After events 17 and 18, agent 1 holds two items. The old Transfer_Complete item
            // stays at index 0, and the new call is appended at index 1 with queue 3's name and ID
            // in the first pair.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_17, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_18, 4);
            Assert.AreEqual(2, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Transfer_Complete, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.InUse, queue3.Name, queue3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "");
            // Events 19 to 38 run as one batch. The only check afterwards is that item 1 now
            // carries queue3.PKey in the Guid argument, where it previously carried Guid.Empty.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_19, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_20, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_21, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_22, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_23, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_24, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_25, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_26, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_27, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_28, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_29, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_30, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_31, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_32, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_33, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_34, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_35, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_36, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_37, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_38, 4);
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.InUse, queue3.Name, queue3.ID, agent1.Name, agent1.ID, queue3.PKey, 0, false, "Agent 1", "");
            // After events 39 and 40, the first pair on agent 1's second item changes from queue 3
            // to agent 3. Agent 3 gets exactly one RingingInternal item and is reported
            // RingingAtInternal with OutOfService rather than NotReady.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_39, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_40, 4);
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.InUse, agent3.Name, agent3.ID, agent1.Name, agent1.ID, queue3.PKey, 0, false, "Agent 1", "");
            Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.RingingAtInternal, AgentAvailableState.OutOfService, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.RingingInternal, agent3.Name, agent3.ID, agent1.Name, agent1.ID, queue3.PKey, 0, false, "Agent 3", "");
            
            // After events 41 and 42, agent 1's count drops to one. The Transfer_Complete item was
            // removed, and the queue 3 call shifted from index 1 to index 0, so reading index 1
            // here would fail.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_41, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_42, 4);
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.InUse, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.InUse, agent3.Name, agent3.ID, agent1.Name, agent1.ID, queue3.PKey, 0, false, "Agent 1", "");
            // Agent 2's item is still Completed, but its pairs have changed: queue3.ID now fills
            // both the name and the ID slot of the first pair, and agent 2 now fills the second
            // pair.
            Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Completed, queue3.ID, queue3.ID, agent2.Name, agent2.ID, Guid.Empty, 0, false, "Agent 2", "");
            
            // After event 43, agent 1's inbox is empty and the agent is back to Available/OK.
            // Agent 3's item is still RingingInternal, but it now shows queue 3 and agent 2 as its
            // pairs.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_43, 4);
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.OK, "Agent 1");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.RingingInternal, queue3.ID, queue3.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 3", "");

            // After event 44, agent 3 moves from internal to local ringing. Agent 3 replaces queue
            // 3 in the first pair of both agent 2's and agent 3's items, and both items keep
            // queue3.PKey.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_44, 4);
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Completed, agent3.Name, agent3.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 2", "");
            Helper.AssertAgentState(agent3, AgentStates.RingingAtLocal, AgentAvailableState.OutOfService, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.RingingLocal, agent3.Name, agent3.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 3", "");

            // Events 45 to 48 empty agent 2's inbox and return agent 2 to Available/OK. Agent 3 is
            // then in an ACD call and Busy, and its inbox is not checked at this point.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_45, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_46, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_47, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_48, 4);
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.OK, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.InACDCall, AgentAvailableState.Busy, "Agent 3");
            
            // After events 49 to 52, agent 3's item reads InUseComplete but is not yet removed.
            // Its pairs and queue key are unchanged from the ringing stage.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_49, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_50, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_51, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_52, 4);
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.InUseComplete, agent3.Name, agent3.ID, agent2.Name, agent2.ID, queue3.PKey, 0, false, "Agent 3", "");

            // Event 53 removes agent 3's completed item and returns agent 3 to Available/OK.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_53, 4);
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.OK, "Agent 3");

            // Events 54 to 56 log all three agents out. The final checks repeat the starting ones,
            // so the script must leave no inbox item behind for any agent.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_54, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_55, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToQueue_56, 4);
            Helper.AssertAgentState(agent1, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 3");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
    }
}
