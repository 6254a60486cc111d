/*
 * Replays a recorded event stream through the analysis engine for an ACD call that one agent holds
 * in its work timer and then joins with another agent in a conference. The test builds a fixed
 * topology, injects numbered conversation events in order, and checks each agent's inbox and state
 * at fixed checkpoints. Each checkpoint only holds if every event before it has been applied, so
 * the batches must stay in sequence. Agent state, inbox contents and queue keys build up over the
 * whole run, which ends with all three agents idle and empty.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using System;
using System.ComponentModel;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	[TestFixture]
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		[Test]
		public void ACDCallWithConferenceWhileInWorktimer()
		{
			// The server's PKey is reused for the endpoint and all three queues, tying them to one
			// media server so the injected events can resolve against them.
			var server = CreateSipMediaServer(4, "10.47.32.159");
			// Registers an endpoint on the server alongside the queues. Its address string is one
			// the recorded events can refer to; changing it can stop those events from matching.
			CreateEndPoint(server.PKey, "IVR", "9913000");
			// The numeric and string extensions given here are what AssertInboxItem later compares
			// against through agent.Name and agent.ID, so they must match the identities inside
			// the recorded events.
			var agent1 = CreateAgent(4, 4010, "4010", "Alex", "Morgan");
			var agent2 = CreateAgent(4, 4011, "4011", "Jamie", "Parker");
			var agent3 = CreateAgent(4, 4012, "4012", "Sam", "Taylor");
			// Each group gets a fixed GUID and exactly one agent. Routing through a queue can
			// therefore only reach that single agent, which keeps the expected inbox of each agent
			// predictable.
			var grp1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
			var grp2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
			var grp3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);
			// Each queue is bound to one group, giving a one-to-one chain from queue to group to
			// agent.
			var que1 = CreateQueue(server.PKey, "3001", "3001", "Q1", grp1);
			// Passed by ref so the helper can update the caller's que1 variable. Later assertions
			// read que1.PKey, so this must run before any check that uses it.
			EnableWorkTimer(ref que1, 30);
			var que2 = CreateQueue(server.PKey, "3002", "3002", "Q2", grp2);
			// Q2 gets a work timer of 60 while Q1 and Q3 get 30. That difference is part of the
			// scenario rather than a shared default.
			EnableWorkTimer(ref que2, 60);
			var que3 = CreateQueue(server.PKey, "3003", "3003", "Q3", grp3);
			EnableWorkTimer(ref que3, 30);

			// Injection order matches the resource suffix number. The engine processes each event
			// against the state built by all earlier ones, so skipping or swapping one changes
			// every checkpoint after it.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_0);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_1);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_2);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_3);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_5);
			// First checkpoint, after events 0 to 5: no agent has any inbox item yet, and all
			// three report Available with sub-state UnReady.
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.UnReady, "Agent 1");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.UnReady, "Agent 2");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.UnReady, "Agent 3");
			// Events 6 to 54 carry the first ACD call through Q2 to agent 2.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_6);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_7);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_8);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_9);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_10);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_11);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_12);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_13);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_14);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_15);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_16);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_17);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_18);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_19);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_20);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_21);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_22);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_23);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_24);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_25);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_26);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_27);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_28);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_29);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_30);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_31);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_32);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_33);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_34);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_35);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_36);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_37);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_38);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_39);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_40);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_41);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_42);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_43);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_44);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_45);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_46);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_47);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_48);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_49);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_50);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_51);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_52);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_53);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_54);
			
			// After event 54, agent 2 holds exactly one item and reports Working with sub-state
			// WorkTimer, so it is now in the after-call period the test name refers to.
			Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, AgentStates.Working, AgentAvailableState.WorkTimer, "Agent 2");
			// The item is Inbound, tagged with que2.PKey, and records the external caller's name
			// and number. This item persists through several later checkpoints.
			Helper.AssertInboxItem(agent2.Inbox.Items[0],
				InboxItemState.Inbound, agent2.Name, agent2.ID, "Max Power", "8000", que2.PKey, 0, false, "Agent 2");
			// Events 55 to 79 route a call from the same external party through Q1 to agent 1.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_55);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_56);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_57);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_58);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_59);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_60);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_61);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_62);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_63);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_64);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_65);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_66);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_67);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_68);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_69);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_70);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_71);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_72);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_73);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_74);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_75);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_76);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_77);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_78);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_79);
			// Agent 1 now has one item and reports WorkRingingTimer with sub-state Busy, the state
			// for a ringing queue call while a work timer is configured.
			Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.WorkRingingTimer, AgentAvailableState.Busy, "Agent 1");
			// Same caller name and number as agent 2's item, but tagged with que1.PKey and in
			// state WorkingRingingTimer instead of Inbound.
			Helper.AssertInboxItem(agent1.Inbox.Items[0],
				InboxItemState.WorkingRingingTimer, agent1.Name, agent1.ID, "Max Power", "8000", que1.PKey, 0, false, "Agent 1");
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_80);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_81);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_82);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_83);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_84);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_85);
			// After events 80 to 85, agent 2 gains a second item while its queue item stays first.
			// Its state moves to AcwTimerCompleted with sub-state WorkReady, so the 60 work timer
			// has finished on this event stream.
			Assert.AreEqual(2, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, AgentStates.AcwTimerCompleted, AgentAvailableState.WorkReady, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0],
				InboxItemState.Inbound, agent2.Name, agent2.ID, "Max Power", "8000", que2.PKey, 0, false, "Agent 2");
			// The new item is Completed and carries Guid.Empty as its queue key, meaning it is not
			// tied to any queue. Its two parties are agent 2 and agent 1, in that order.
			Helper.AssertInboxItem(agent2.Inbox.Items[1],
				InboxItemState.Completed, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2");
			// Events 86 and 87 record the same agent-to-agent contact on agent 1's side.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_86);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_87);
			// Agent 1 now holds two items; its Q1 item stays at index 0 with the same state.
			Assert.AreEqual(2, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.WorkRingingTimer, AgentAvailableState.Busy, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[0],
				InboxItemState.WorkingRingingTimer, agent1.Name, agent1.ID, "Max Power", "8000", que1.PKey, 0, false, "Agent 1");
			// The second item is Missed, with Guid.Empty as its queue key and the same party order
			// as agent 2's Completed item: agent 2 first, agent 1 second.
			Helper.AssertInboxItem(agent1.Inbox.Items[1],
				InboxItemState.Missed, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
			// Event 88 alone changes both agents' inboxes, so it is checked on its own before the
			// next batch.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_88);
			Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.WorkRingingTimer, AgentAvailableState.Busy, "Agent 1");
			// Agent 1's two items have collapsed into one, whose parties are now the value built
			// by Helper.Conf(3) and whose queue key is still que1.PKey.
			Helper.AssertInboxItem(agent1.Inbox.Items[0],
				InboxItemState.WorkingRingingTimer, Helper.Conf(3), que1.PKey, 0, false, "Agent 1");
			// Agent 2 still has two items, but its state has changed from AcwTimerCompleted to
			// WorkRingingTimer with sub-state Busy.
			Assert.AreEqual(2, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, AgentStates.WorkRingingTimer, AgentAvailableState.Busy, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0],
				InboxItemState.Inbound, agent2.Name, agent2.ID, "Max Power", "8000", que2.PKey, 0, false, "Agent 2");
			// Agent 2's second item is now the same que1 entry as agent 1's, replacing the earlier
			// Completed item with a queue key of Guid.Empty.
			Helper.AssertInboxItem(agent2.Inbox.Items[1],
				InboxItemState.WorkingRingingTimer, Helper.Conf(3), que1.PKey, 0, false, "Agent 2");
			// Events 89 to 93 clear agent 2's original Q2 item.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_89);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_90);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_91);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_92);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_93);
			// Agent 2 is down to a single item; the former index 1 entry is now at index 0, so
			// later index-0 checks on agent 2 refer to it.
			Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, AgentStates.WorkRingingTimer, AgentAvailableState.Busy, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0],
				InboxItemState.WorkingRingingTimer, Helper.Conf(3), que1.PKey, 0, false, "Agent 2");
			// Event 94 changes the parties on the shared que1 entry for both agents without
			// changing its state.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_94);
			// Both agents' items now list agent 2 and agent 1 as the parties instead of the
			// Helper.Conf(3) value, and still carry que1.PKey.
			Helper.AssertInboxItem(agent1.Inbox.Items[0],
				InboxItemState.WorkingRingingTimer, agent2.Name, agent2.ID, agent1.Name, agent1.ID, que1.PKey, 0, false, "Agent 1");
			Helper.AssertInboxItem(agent2.Inbox.Items[0],
				InboxItemState.WorkingRingingTimer, agent2.Name, agent2.ID, agent1.Name, agent1.ID, que1.PKey, 0, false, "Agent 2");
			// Events 95 to 101 move agent 1 out of ringing.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_95);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_96);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_97);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_98);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_99);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_100);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_101);
			// Agent 1 is back in Working with sub-state WorkTimer, and its item is now Inbound
			// while keeping the same parties and que1.PKey.
			Helper.AssertAgentState(agent1, AgentStates.Working, AgentAvailableState.WorkTimer, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[0],
				InboxItemState.Inbound, agent2.Name, agent2.ID, agent1.Name, agent1.ID, que1.PKey, 0, false, "Agent 1");
			// Events 102 to 107 make the same transition for agent 2.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_102);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_103);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_104);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_105);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_106);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_107);
			// Agent 2 reaches Working with sub-state WorkTimer, with an Inbound item that matches
			// agent 1's.
			Helper.AssertAgentState(agent2, AgentStates.Working, AgentAvailableState.WorkTimer, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0],
				InboxItemState.Inbound, agent2.Name, agent2.ID, agent1.Name, agent1.ID, que1.PKey, 0, false, "Agent 2");
			// Events 108 to 117 end the interaction and let the remaining timers run out.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_108);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_109);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_110);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_111);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_112);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_113);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_114);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_115);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_116);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithConferenceWhileInWorktimer_117);
			// All three agents end Idle with sub-state Idle. Agent 3 is checked only here and at
			// the first checkpoint, and no earlier assertion in this test expects it to hold any
			// item.
			Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.Idle, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.Idle, "Agent 2");
			Helper.AssertAgentState(agent3, AgentStates.Idle, AgentAvailableState.Idle, "Agent 3");
			// Every inbox is empty at the end, so items created during the run, including the que1
			// entry and the Guid.Empty entries, are all removed by the recorded events.
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
		}
	}
}
