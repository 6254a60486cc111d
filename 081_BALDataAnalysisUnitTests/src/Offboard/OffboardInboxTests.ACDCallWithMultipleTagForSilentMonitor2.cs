/*
 * Replays a recorded sequence of conversation events for one queued inbound call that two other
 * agents then monitor, checking each agent's state and inbox at checkpoints along the way. The
 * setup builds one media server with an endpoint, three agents that each sit alone in their own
 * group, and three queues that are each served by one group. It then injects the event resources
 * numbered 0 to 100 strictly in ascending order. Between batches it asserts each agent's state
 * pair and the state and participant list of the inbox item. Every checkpoint depends on what
 * earlier injections left behind, so no batch can be moved or split without working out the
 * expected values again.
 */
using System;
using System.ComponentModel;
using Rhino.Mocks;
using NUnit.Framework;

using jaltaRen.Interfaces;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	[TestFixture]
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		/// <summary>
		/// Runs as one long scenario: the agent and queue objects built here are the same instances
		/// the injected events update, so the later assertions read live state rather than a
		/// returned snapshot.
		/// </summary>
		[Test]
		public void ACDCallWithMultipleTagForSilentMonitor2()
		{
			// Every later creation and injection call reuses the first argument passed here, and
			// the queues are tied to this server through msvr.PKey.
			var msvr = CreateSipMediaServer(4, "10.47.32.159");
			// Number 3000 here matches the participant built as ivr below; the queues use 3001 to
			// 3003, so no two share a number.
			CreateEndPoint(msvr.PKey, "IVR", "3000");

			// Each agent's second argument is the same number as its string extension, 4010 to
			// 4012, and the participant objects below use those same numbers.
			var agent1 = CreateAgent(4, 4010, "4010", "Alan", "Hartley");
			var agent2 = CreateAgent(4, 4011, "4011", "Colin", "Marsh");
			var agent3 = CreateAgent(4, 4012, "4012", "Dean", "Fowler");

			// Explicit GUIDs give each group a fixed identity, and each group holds exactly one
			// agent, so a queue's calls can reach only one agent.
			var agtGrp1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
			var agtGrp2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
			var agtGrp3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);

			// Queue1 is served by agtGrp1 and therefore only by agent1; the checks expect
			// queue1.PKey on every inbox item, including those of the monitoring agents.
			var queue1 = CreateQueue(msvr.PKey, "3001", "3001", "Q1", agtGrp1);
			// Queue1 and queue3 get 30 while queue2 gets 60; only queue1 carries the call, so
			// queue1's setting is the one the after-call state of agent1 relies on.
			EnableWorkTimer(ref queue1, 30);
			var queue2 = CreateQueue(msvr.PKey, "3002", "3002", "Q2", agtGrp2);
			EnableWorkTimer(ref queue2, 60);
			var queue3 = CreateQueue(msvr.PKey, "3003", "3003", "Q3", agtGrp3);
			EnableWorkTimer(ref queue3, 30);

			// The expected participants are built the same way as the call data: the caller from a
			// name and a string number, and the agents from a "last, first" display name and an
			// integer extension.
			var caller = new CallParticipant("Max Power", "8000");
			var ivr = new CallParticipant("3000");
			// The display name reverses the first and last names passed to CreateAgent, so it has
			// to match however the analysis layer formats agent names.
			var agent1CallParticipant = new CallParticipant("Hartley, Alan", 4010);
			var agent2CallParticipant = new CallParticipant("Marsh, Colin", 4011);
			var agent3CallParticipant = new CallParticipant("Fowler, Dean", 4012);

			// Baseline check: before any event arrives, no agent is logged in and every inbox is
			// empty, so later counts come only from the injected events.
			Helper.AssertAgentState(agent1, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 2");
			Helper.AssertAgentState(agent3, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 3");
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

			// Events 0 through 9 take the agents from not logged in to logged in and idle without
			// creating any inbox item.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_0, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_1, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_2, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_3, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_4, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_5, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_6, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_7, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_8, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_9, 4);

			// After login all three agents must be idle with empty inboxes, which shows that
			// logging in alone adds nothing to an inbox.
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.LoggedIn, AgentAvailableState.Idle, "Agent 1");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, AgentStates.LoggedIn, AgentAvailableState.Idle, "Agent 2");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(agent3, AgentStates.LoggedIn, AgentAvailableState.Idle, "Agent 3");

			// Events 10 through 42 carry the call from arrival to an offer at agent1; the file
			// shows no assertion inside this batch, so a failure here only shows up at the next
			// checkpoint.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_10, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_11, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_12, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_13, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_14, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_15, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_16, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_17, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_18, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_19, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_20, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_21, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_22, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_23, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_24, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_25, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_26, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_27, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_28, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_29, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_30, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_31, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_32, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_33, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_34, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_35, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_36, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_37, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_38, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_39, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_40, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_41, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_42, 4);

			// Agent1 now holds exactly one item, in ringing state, and its availability has moved
			// from Idle to ACD.
			Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.OfferReceived, AgentAvailableState.ACD, "Agent 1");
			// The item carries the caller's name and number and queue1's key; the 0 and false
			// arguments are held the same on every later inbox check.
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Ringing, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", caller);

			// Events 43 to 46 answer the offer and move agent1 to talking inbound.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_43, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_44, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_45, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_46, 4);

			// On answering, the item goes from Ringing to Connected and agent1 joins the
			// participant list, so the list grows from one entry to two.
			Helper.AssertAgentState(agent1, AgentStates.TalkingInbound, AgentAvailableState.ACD, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", caller, agent1CallParticipant);

			// Events 47 to 53 start the first monitor session, and it lands on agent3, not agent2.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_47, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_48, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_49, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_50, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_51, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_52, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_53, 4);

			// Agent3's monitor item is ringing and its availability is Monitor, not ACD, so
			// monitor items are counted apart from queued offers.
			Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(agent3, AgentStates.ConvReceived, AgentAvailableState.Monitor, "Agent 3");
			// The monitor item names agent1 and queue1, not agent3, and it lists the caller and
			// agent1 as participants, so it describes the call being monitored.
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Ringing, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 3", "");
			Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", caller, agent1CallParticipant);

			// Events 54 to 56 add a second monitor session on the same call, this time for agent2,
			// while agent3's item is still ringing.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_54, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_55, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_56, 4);

			// Agent2 gets its own single item and the same field values as agent3's, which shows
			// that two monitors on one call each get a separate inbox item.
			Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, AgentStates.ConvReceived, AgentAvailableState.Monitor, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Ringing, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 2", "");
			Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", caller, agent1CallParticipant);

			// Events 57 to 60 connect agent2 first, even though agent3 was offered the monitor
			// earlier.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_57, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_58, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_59, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_60, 4);

			// Connecting moves agent2 to TalkingMonitor and its item to Connected, and the
			// participant list does not change.
			Helper.AssertAgentState(agent2, AgentStates.TalkingMonitor, AgentAvailableState.Monitor, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 2", "");
			Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", caller, agent1CallParticipant);

			// Events 61 to 64 then connect agent3 the same way.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_61, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_62, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_63, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_64, 4);

			// Both monitors are now connected at once, each with its own connected item that
			// points at agent1's call.
			Helper.AssertAgentState(agent3, AgentStates.TalkingMonitor, AgentAvailableState.Monitor, "Agent 3");
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 3", "");
			Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", caller, agent1CallParticipant);

			// Events 65 to 72 end the call; the three agents are checked afterward in the order
			// agent1, agent2, agent3.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_65, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_66, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_67, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_68, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_69, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_70, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_71, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_72, 4);

			// Agent1 moves to Disconnected with availability Processing, and its item stays in its
			// inbox in Completed state.
			Helper.AssertAgentState(agent1, AgentStates.Disconnected, AgentAvailableState.Processing, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Completed, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");
			// Once the call ends, agent1 drops out of its own participant list, which again holds
			// only the caller.
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", caller);

			// The monitors' agent state is still TalkingMonitor while their items are already
			// Disconnected, so the item state changes before the agent state does.
			Helper.AssertAgentState(agent2, AgentStates.TalkingMonitor, AgentAvailableState.Monitor, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Disconnected, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 2", "");
			// Agent1 is also gone from the monitors' participant lists, which now match agent1's.
			Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", caller);

			Helper.AssertAgentState(agent3, AgentStates.TalkingMonitor, AgentAvailableState.Monitor, "Agent 3");
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Disconnected, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 3", "");
			Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", caller);

			// Event 73 alone clears agent2: its item is removed and it goes back to idle, while
			// agent3 is checked only after the next event.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_73, 4);

			// The count drops straight to zero, so the disconnected monitor item is removed, not
			// kept as Completed the way agent1's item is.
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, AgentStates.LoggedIn, AgentAvailableState.Idle, "Agent 2");

			// Event 74 alone does the same for agent3.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_74, 4);

			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(agent3, AgentStates.LoggedIn, AgentAvailableState.Idle, "Agent 3");

			// Events 75 to 79 must leave agent1 exactly as it was after the call ended; the
			// assertions below repeat the earlier ones word for word.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_75, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_76, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_77, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_78, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_79, 4);

			// Agent1 is still in Processing with its Completed item, so these events did not end
			// its after-call phase.
			Helper.AssertAgentState(agent1, AgentStates.Disconnected, AgentAvailableState.Processing, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Completed, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", caller);

			// Events 80 to 91 end agent1's after-call phase.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_80, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_81, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_82, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_83, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_84, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_85, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_86, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_87, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_88, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_89, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_90, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_91, 4);

			// Agent1's Completed item is removed only now, together with its return to idle,
			// whereas the monitors' items went when each monitor session ended.
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.LoggedIn, AgentAvailableState.Idle, "Agent 1");

			// Events 92 to 100 log all three agents out.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_92, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_93, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_94, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_95, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_96, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_97, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_98, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_99, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor2_100, 4);

			// The end state matches the starting baseline exactly, which shows the event sequence
			// leaves no agent state or inbox item behind.
			Helper.AssertAgentState(agent1, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 2");
			Helper.AssertAgentState(agent3, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 3");
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
		}
	}
}
