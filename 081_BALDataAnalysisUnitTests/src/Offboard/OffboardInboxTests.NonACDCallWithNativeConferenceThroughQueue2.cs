/*
 * Drives three agents and three queues through a fixed sequence of conversation events, checking
 * each agent's state and inbox after each group of events. Setup builds one media server with an
 * IVR end point, three agents each in their own group, and one queue per group with a 30-second
 * work timer. Stored resource events are then fed one at a time through InjectConversationEvent,
 * and the agent objects from setup are read back as the events update them. Each assertion block
 * describes the state after every earlier event, so adding, removing or reordering an event shifts
 * every later expectation.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		/// <summary>
		/// The expected path is as follows. agent1 gets an agent2-to-agent1 item, then a second
		/// item routed through queue3 and answered by agent3. The two items merge into a
		/// three-party conference, and all three agents end Available with empty inboxes.
		/// </summary>
		[Test]
		public void NonACDCallWithNativeConferenceThroughQueue2()
		{
			// The number 4 given here is repeated in every creation call and every
			// InjectConversationEvent call in this test.
			VoiceMediaServer sipMediaServer = CreateSipMediaServer(4, "10.47.32.159");
			// Registers extension 3000 on this server's PKey, the same number the ivr participant
			// below is built with.
			CreateEndPoint(sipMediaServer.PKey, "IVR", "3000");
			AgAgent agent1 = CreateAgent(4, 4010, "4010", "Alex", "Ford");
			AgAgent agent2 = CreateAgent(4, 4011, "4011", "Chris", "Lane");
			AgAgent agent3 = CreateAgent(4, 4012, "4012", "Sam", "Hale");
			// Each group holds exactly one agent, so queue N can only route to agent N, which is
			// how queue3's call reaches agent3 later.
			AgentGrp agentGroup1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
			AgentGrp agentGroup2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
			AgentGrp agentGroup3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);
			ConvQueue queue1 = CreateQueue(sipMediaServer.PKey, "3001", "3001", "Q1", agentGroup1);
			// The queue is passed by ref, so the method may replace the object, and queue1
			// afterwards refers to whatever it leaves there.
			EnableWorkTimer(ref queue1, 30);
			ConvQueue queue2 = CreateQueue(sipMediaServer.PKey, "3002", "3002", "Q2", agentGroup2);
			EnableWorkTimer(ref queue2, 30);
			ConvQueue queue3 = CreateQueue(sipMediaServer.PKey, "3003", "3003", "Q3", agentGroup3);
			EnableWorkTimer(ref queue3, 30);
			// Participants are built either from a name and a number string or from a name and a
			// numeric ID. Later checks compare them by Number, by ToString or as whole objects,
			// depending on the assertion.
			CallParticipant prospect = new CallParticipant("Max Power", "8000");
			CallParticipant ivr = new CallParticipant("3000");
			CallParticipant party41 = new CallParticipant("Ford, Alex", 4010);
			CallParticipant party42 = new CallParticipant("Lane, Chris", 4011);
			CallParticipant party43 = new CallParticipant("Hale, Sam", 4012);

			// This is the baseline before any event: every agent is Available with no inbox items,
			// so every later change comes from the injected events alone.
			Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
			Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");



			// Events 0 to 5 move all three agents to LoggedOn/ACW without creating any inbox item,
			// so items seen later come from event 6 onwards.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_0, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_1, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_2, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_3, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_4, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_5, 4);
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.LoggedOn, AgentAvailableState.ACW, "Agent 1");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, AgentStates.LoggedOn, AgentAvailableState.ACW, "Agent 2");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(agent3, AgentStates.LoggedOn, AgentAvailableState.ACW, "Agent 3");

			// In the expected item, agent2 fills the first name/ID pair and agent1 the second. The
			// Guid argument stays Guid.Empty until queue3's PKey appears after event 32.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_6, 4);//1 ENQUEUED INBOX ITEM ON agent2
			Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, AgentStates.Ringing, AgentAvailableState.RESERVED, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.New, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				Guid.Empty, 0, false, "Agent 2");
			// The participant list stays empty until the conference events 8 and 9.
			Helper.AssertCallParticipantsEmpty(agent2.Inbox.Items[0], "Agent 2");

			// agent1's item is expected to carry the same name/ID pairs, in the same order, as
			// agent2's item. Only the state differs: New on agent2 and Idle on agent1.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_7, 4);//2 UNANSWERED INBOX ITEM ON agent1
			Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.RESERVED, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Idle, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				Guid.Empty, 0, false, "Agent 1");
			Helper.AssertCallParticipantsEmpty(agent1.Inbox.Items[0], "Agent 1");

			// Events 8 and 9 are checked together. Afterwards both items list party41 and party42
			// by number, agent2 moves to Talking, and agent1 stays Idle/RESERVED.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_8, 4);//CONF(party41, recipient=agent2)
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_9, 4);
			Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.RESERVED, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Idle, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				Guid.Empty, 0, false, "Agent 1");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party41.Number, party42.Number);
			Helper.AssertAgentState(agent2, AgentStates.Talking, AgentAvailableState.RESERVED, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Talking, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				Guid.Empty, 0, false, "Agent 2");
			Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", party41.Number, party42.Number);

			// Only agent1 is checked in this block: its state becomes ACTIVE and its item becomes
			// ActiveInbound, with participants unchanged.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_10, 4);//PARTY ADDITION(recipient=agent1)
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_11, 4);
			Helper.AssertAgentState(agent1, AgentStates.ACTIVE, AgentAvailableState.RESERVED, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ActiveInbound, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				Guid.Empty, 0, false, "Agent 1");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party41.Number, party42.Number);

			// agent2's state and item both go OnHold, while its participant list still shows both
			// parties.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_12, 4);//PARTY DELETION (user=agent2)
			Helper.AssertAgentState(agent2, AgentStates.OnHold, AgentAvailableState.RESERVED, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.OnHold, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				Guid.Empty, 0, false, "Agent 2");
			Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", party41.Number, party42.Number);

			// After events 13 and 14 agent1 holds two items. Index 0 is the earlier agent2 call
			// and index 1 is a new item whose first pair is queue3, so the new item is expected at
			// the end of the list. agent1's state returns to Idle even though item 0 is still
			// ActiveInbound.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_13, 4);//SipDeviceTransferInfo<3>
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_14, 4);
			Assert.AreEqual(2, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.RESERVED, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ActiveInbound, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				Guid.Empty, 0, false, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Idle, queue3.Name, queue3.ID, agent1.Name, agent1.ID,
				Guid.Empty, 0, false, "Agent 1");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party41.Number, party42.Number);
			Helper.AssertCallParticipantsEmpty(agent1.Inbox.Items[1], "Agent 1");

			// Events 15 to 32 are checked only as a group. Afterwards item 1 carries queue3.PKey
			// instead of Guid.Empty, and item 0 is unchanged.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_15, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_16, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_17, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_18, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_19, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_20, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_21, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_22, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_23, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_24, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_25, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_26, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_27, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_28, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_29, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_30, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_31, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_32, 4);
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ActiveInbound, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				Guid.Empty, 0, false, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Idle, queue3.Name, queue3.ID, agent1.Name, agent1.ID,
				queue3.PKey, 0, false, "Agent 1");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party41.Number, party42.Number);
			// For the queue item the second participant is queue3's ID rather than an agent, and
			// party41 is compared through ToString.
			Helper.AssertCallParticipants(agent1.Inbox.Items[1], "Agent 1", party41.ToString(), queue3.ID);

			// Events 33 to 36 deliver the queue3 call to agent3. agent1's item 1 swaps its first
			// pair from queue3 to agent3 but keeps queue3.PKey, and agent3 gets one Ringing item
			// with agent state AutoAnswer/BUSY.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_33, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_34, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_35, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_36, 4);
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ActiveInbound, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				Guid.Empty, 0, false, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Idle, agent3.Name, agent3.ID, agent1.Name, agent1.ID,
				queue3.PKey, 0, false, "Agent 1");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party41.Number, party42.Number);
			// Here party41 is checked as the whole participant object rather than by number.
			Helper.AssertCallParticipants(agent1.Inbox.Items[1], "Agent 1", party41);
			Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(agent3, AgentStates.AutoAnswer, AgentAvailableState.BUSY, "Agent 3");
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Ringing, agent3.Name, agent3.ID, agent1.Name, agent1.ID,
				queue3.PKey, 0, false, "Agent 3");
			Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", party41);

			// After agent3 joins, agent1's item 1 and agent3's item both list party41 and party43,
			// and agent1's item 0 is unchanged.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_37, 4);//agent3 joins
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_38, 4);
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ActiveInbound, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				Guid.Empty, 0, false, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Idle, agent3.Name, agent3.ID, agent1.Name, agent1.ID,
				queue3.PKey, 0, false, "Agent 1");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party41.Number, party42.Number);
			Helper.AssertCallParticipants(agent1.Inbox.Items[1], "Agent 1", party41, party43);

			// agent3's state and item both become Conference, and its availability stays BUSY.
			Helper.AssertAgentState(agent3, AgentStates.Conference, AgentAvailableState.BUSY, "Agent 3");
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Conference, agent3.Name, agent3.ID, agent1.Name, agent1.ID,
				queue3.PKey, 0, false, "Agent 3");
			Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", party41, party43);

			// Events 39 to 41 merge the two calls. agent1 drops back to a single item, and every
			// agent's item takes Helper.Conf(3) where the two name/ID pairs stood and keeps
			// queue3.PKey. Each item lists party41 and party42 by number and party43 by ToString.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_39, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_40, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_41, 4);
			Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Idle, Helper.Conf(3), queue3.PKey, 0, false, "Agent 1");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party41.Number, party42.Number, party43.ToString());
			// agent2's state is Talking while its item reads Conference, so agent state and item
			// state are checked independently.
			Helper.AssertAgentState(agent2, AgentStates.Talking, AgentAvailableState.RESERVED, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Conference, Helper.Conf(3), queue3.PKey, 0, false, "Agent 2");
			Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", party41.Number, party42.Number, party43.ToString());
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Conference, Helper.Conf(3), queue3.PKey, 0, false, "Agent 3");
			Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", party41.Number, party42.Number, party43.ToString());

			// Only agent2's item changes, from Conference to Talking, and the three-party
			// participant list stays.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_42, 4);//agent2 got a Connected
			Helper.AssertAgentState(agent2, AgentStates.Talking, AgentAvailableState.RESERVED, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Talking, Helper.Conf(3), queue3.PKey, 0, false, "Agent 2");
			Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", party41.Number, party42.Number, party43.ToString());

			// Events 43 and 44 remove agent3 from the call. The items return to the agent2/agent1
			// pairs but keep queue3.PKey, and the participants shrink to party41 and party42.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_43, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_44, 4);
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Idle, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				queue3.PKey, 0, false, "Agent 1");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party41.Number, party42.Number);
			Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Talking, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				queue3.PKey, 0, false, "Agent 2");
			Helper.AssertCallParticipants(agent2.Inbox.Items[0],"Agent 2", party41.Number, party42.Number);
			// agent3 goes to ACW/Unavailable while its item still reads Conference, showing that
			// the item state lags behind the agent state here.
			Helper.AssertAgentState(agent3, AgentStates.ACW, AgentAvailableState.Unavailable, "Agent 3");
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Conference, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				queue3.PKey, 0, false, "Agent 3");
			Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", party41.Number, party42.Number);

			// The Finished item stays in agent3's inbox with unchanged fields; it is removed only
			// after event 51.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_45, 4);//agent3 FINISHes
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Finished, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
				queue3.PKey, 0, false, "Agent 3");
			Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3",party41.Number, party42.Number);
			// Events 46 to 48 empty agent2's inbox, and agent2 enters LoggedOn/ACW as soon as it
			// empties.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_46, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_47, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_48, 4);//party42 hangs up
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, AgentStates.LoggedOn, AgentAvailableState.ACW, "Agent 2");
			// Events 49 and 50 empty agent1's inbox in the same way.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_49, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_50, 4);
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.LoggedOn, AgentAvailableState.ACW, "Agent 1");
			// Event 51 removes agent3's finished item, so all three inboxes are now empty.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_51, 4);
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(agent3, AgentStates.LoggedOn, AgentAvailableState.ACW, "Agent 3");
			// Events 52 to 54 end after-call work for all three agents. The test finishes in the
			// same state it began: all agents Available with empty inboxes.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_52, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_53, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue2_54, 4);
			Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
			Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
		}
	}
}
