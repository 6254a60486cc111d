/*
 * Builds one media server with an IVR endpoint, three agents each alone in an agent group, and
 * three queues each served by one group, then replays a numbered series of conversation events and
 * checks agent states, inbox contents and call participants after each batch. The events are read
 * from resources numbered 0 to 93 with none skipped. Every assertion describes the state reached
 * after all events up to that point, so the batches must stay in order. The run follows one call
 * as it is offered to agent1, moved between queue1 and queue2, shared with agent2 in a three-way
 * conference, and finished by each agent in turn. It ends with all three agents back in the state
 * they began in and every inbox empty.
 */
using System;
using System.ComponentModel;


using jaltaRen.UnitTests.Common;

using jaltaRen.Interfaces;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;


using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	[TestFixture] 
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		/// <summary>
		/// Each group of assertions is a checkpoint. Inserting, removing or reordering an
		/// InjectConversationEvent call shifts the state seen at every later checkpoint, so the
		/// expected values below must be revised together with the event list.
		/// </summary>
		[Test] public void ACDCallWithMultipleInviteToQueue()
		{
			// The value 4 passed here is passed again to every agent, agent group and inject call
			// below; changing it in one place and not the others would leave setup and events
			// disagreeing.
			VoiceMediaServer sipMediaServer = CreateSipMediaServer(4, "10.47.32.159");
			
			// Passed by ref, so the helper can change or replace the local server value before its
			// PKey is read for the endpoint and the queues.
			SetOutboundDialingPrefix(ref sipMediaServer, "9109");
			
			// The number 3000 given to this endpoint is the same number later asserted, together
			// with the name IVR, as one side of an inbox item.
			CreateEndPoint( sipMediaServer.PKey, "IVR", "3000");
			
			// The second and third arguments carry the same digits as an int and as a string; the
			// int form reappears in the CallParticipant built for each agent below.
			AgAgent agent1 = CreateAgent(4, 4010, "4010", "Adam", "Fenwick");
			AgAgent agent2 = CreateAgent(4, 4011, "4011", "Carl", "Dunmore");
			AgAgent agent3 = CreateAgent(4, 4012, "4012", "Gary", "Holt");			
			
			// Each group holds exactly one agent, so the queues map one to one onto agents: queue1
			// to agent1, queue2 to agent2, queue3 to agent3.
			AgentGrp ag1 = CreateAgentGroup( new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1 );
			AgentGrp ag2 = CreateAgentGroup( new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2 );
			AgentGrp ag3 = CreateAgentGroup( new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3 );
			
			
			// AssertInboxItem compares queue PKey values, which is how the checkpoints show which
			// queue an inbox item is tied to at each step.
			ConvQueue queue1 = CreateQueue( sipMediaServer.PKey, "3001", "3001", "Q1", ag1);
			// Passed by ref like the server, so later reads of queue1.PKey see whatever value the
			// helper leaves in the variable.
			EnableWorkTimer(ref queue1 , 30);
			
			ConvQueue queue2 = CreateQueue( sipMediaServer.PKey, "3002", "3002", "Q2", ag2);
			// queue2 gets 90 while queue1 and queue3 get 30, so queue2 alone differs in this
			// setting.
			EnableWorkTimer(ref queue2, 90);
			
			ConvQueue queue3 = CreateQueue( sipMediaServer.PKey, "3003", "3003", "Q3", ag3);
			EnableWorkTimer(ref queue3, 30);
			

			// The caller participant; its name and number 8000 also appear as a name and ID pair
			// in many AssertInboxItem calls below.
			CallParticipant MaxPower = new CallParticipant( "Max Power", "8000" );
			
			// Built from a number only, unlike the agent participants, which take a display name
			// and an int extension.
			CallParticipant IVR = new CallParticipant( "3000" );
			// The display names are last name, then first name, the reverse of the order given to
			// CreateAgent above.
			CallParticipant Fenwick = new CallParticipant( "Fenwick, Adam", 4010 );
			CallParticipant Dunmore = new CallParticipant( "Dunmore, Carl", 4011 );
			CallParticipant Holt = new CallParticipant( "Holt, Gary", 4012 );
			
			
			// Starting checkpoint: before any event, every agent is in DND with the Busy sub-state
			// and has an empty inbox; the same states and counts are asserted again at the end.
			Helper.AssertAgentState( agent1, AgentStates.DND, AgentAvailableState.Busy, "Agent 1" );
			Helper.AssertAgentState( agent2, AgentStates.DND, AgentAvailableState.Busy, "Agent 2" );
			Helper.AssertAgentState( agent3, AgentStates.DND, AgentAvailableState.Busy, "Agent 3" );
			
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

			// Call
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_0, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_1, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_2, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_3, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_4, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_5, 4 );
			
			// After the first six events every agent has moved to Available with
			// TransferConference, yet no inbox item exists. agent3's inbox is next checked only at
			// the very end.
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState( agent1, AgentStates.Available, AgentAvailableState.TransferConference, "Agent 1" );
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState( agent2, AgentStates.Available, AgentAvailableState.TransferConference, "Agent 2" );
			Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState( agent3, AgentStates.Available, AgentAvailableState.TransferConference, "Agent 3" );
						

			// Events 6 to 28 form the longest batch; nothing is checked between them, so only the
			// state reached after the last of them is asserted.
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_6, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_7, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_8, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_9, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_10, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_11, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_12, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_13, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_14, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_15, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_16, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_17, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_18, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_19, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_20, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_21, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_22, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_23, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_24, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_25, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_26, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_27, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_28, 4 );
						
			// One item appears for agent1 only, in OFFERED_1 and tied to queue1, while the agent
			// moves to Busy with TransferBlind.
			Assert.AreEqual( 1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState( agent1, AgentStates.Busy, AgentAvailableState.TransferBlind, "Agent 1" );
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.OFFERED_1, agent1.Name, agent1.ID,
				"Max Power", "8000",	queue1.PKey, 0, false, "Agent 1", "" );
			// At this point only the caller is listed as a participant; agent1's own participant
			// is not yet on the call.
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_29, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_30, 4 );
			
			// Two more events move agent1 to Alerting and the item to PROPOSING, and agent1's
			// participant joins the caller in the list.
			Helper.AssertAgentState( agent1, AgentStates.Alerting, AgentAvailableState.TransferBlind, "Agent 1" );
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, agent1.Name, agent1.ID,
				"Max Power", "8000",	queue1.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Fenwick );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_31, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_32, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_33, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_34, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_35, 4 );
			
			// Only the queue key changes here, from queue1 to queue2; state, name pairs and
			// participants match the previous checkpoint.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, agent1.Name, agent1.ID,
				"Max Power", "8000",	queue2.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Fenwick );

			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_36, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_37, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_38, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_39, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_40, 4 );
			
			// The two name and ID pairs change: the first becomes the IVR endpoint 3000 and the
			// second becomes agent1, while queue and participants stay as they were.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, "IVR", "3000",
				agent1.Name, agent1.ID,	queue2.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Fenwick );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_41, 4 );

			// After event 41 the first pair names agent2 instead of the IVR endpoint.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, agent2.Name, agent2.ID,
				agent1.Name, agent1.ID, queue2.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Fenwick );
			
			// agent2 now has its own item, in OFFERED_1 and tied to queue2, the queue whose group
			// holds agent2; its participants match those on agent1's item.
			Assert.AreEqual( 1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState( agent2, AgentStates.Busy, AgentAvailableState.TransferBlind, "Agent 2" );
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ],
				InboxItemState.OFFERED_1, agent2.Name, agent2.ID,
				agent1.Name, agent1.ID,	queue2.PKey, 0, false, "Agent 2", "" );
			Helper.AssertCallParticipants( agent2.Inbox.Items[ 0 ], "Agent 2", MaxPower, Fenwick );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_42, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_43, 4 );
		
			
			// Helper.Conf(3) takes the place of both name and ID pairs, and the count 3 matches
			// the three participants listed for each agent's item.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, Helper.Conf( 3 ),	queue2.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Fenwick, Dunmore );

			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, Helper.Conf( 3 ),	queue2.PKey, 0, false, "Agent 2", "" );
			Helper.AssertCallParticipants( agent2.Inbox.Items[ 0 ], "Agent 2", MaxPower, Fenwick, Dunmore );

			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_44, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_45, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_46, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_47, 4 );
			
			// agent1 goes to ACW with FollowUp and drops out of both participant lists, but its
			// item stays PROPOSING; both items now pair agent2 with the caller.
			Helper.AssertAgentState( agent1, AgentStates.ACW, AgentAvailableState.FollowUp, "Agent 1" );
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, agent2.Name, agent2.ID,
				"Max Power", "8000",	queue2.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Dunmore  );
			
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, agent2.Name, agent2.ID,
				"Max Power", "8000",	queue2.PKey, 0, false, "Agent 2", "" );
			Helper.AssertCallParticipants( agent2.Inbox.Items[ 0 ], "Agent 2", MaxPower, Dunmore );

			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_48, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_49, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_50, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_51, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_52, 4 );

			// Events 48 to 52 leave agent2's item exactly as it was at the previous checkpoint.
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, agent2.Name, agent2.ID,
				"Max Power", "8000",	queue2.PKey, 0, false, "Agent 2", "" );
			Helper.AssertCallParticipants( agent2.Inbox.Items[ 0 ], "Agent 2", MaxPower, Dunmore  );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_53, 4 );

			// agent1's item becomes Finished, and its queue key goes back to queue1, although it
			// was queue2 at every checkpoint since event 35.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.Finished, agent2.Name, agent2.ID,
				"Max Power", "8000",	queue1.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Dunmore );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_54, 4 );
			
			// Event 54 leaves the finished item in place and unchanged, so its removal takes
			// further events.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.Finished, agent2.Name, agent2.ID,
				"Max Power", "8000",	queue1.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Dunmore );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_55, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_56, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_57, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_58, 4 );
			
			// After events 55 to 58 agent1's inbox is empty and the agent is Available with
			// TransferConference again, the same state it had after the first six events.
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState( agent1, AgentStates.Available, AgentAvailableState.TransferConference, "Agent 1" );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_59, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_60, 4 );
			
			// agent2's item now carries queue1's key, the reverse of the earlier move of agent1's
			// item from queue1 to queue2.
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, agent2.Name, agent2.ID,
				"Max Power", "8000",	queue1.PKey, 0, false, "Agent 2", "" );
			Helper.AssertCallParticipants( agent2.Inbox.Items[ 0 ], "Agent 2", MaxPower, Dunmore );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_61, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_62, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_63, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_64, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_65, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_66, 4 );
			
			// As before for agent1, the first pair becomes the IVR endpoint and the second becomes
			// the agent holding the item, here agent2.
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, 
				"IVR", "3000",
				agent2.Name, agent2.ID,	queue1.PKey, 0, false, "Agent 2", "" );
			Helper.AssertCallParticipants( agent2.Inbox.Items[ 0 ], "Agent 2", MaxPower, Dunmore );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_67, 4 );

			// The call reaches agent1 again as an item in OFFERED_1 on queue1; this item appeared
			// after agent1's inbox had been emptied, so the checks below concern it and not the
			// finished one.
			Assert.AreEqual( 1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState( agent1, AgentStates.Busy, AgentAvailableState.TransferBlind, "Agent 1" );
									
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.OFFERED_1, agent1.Name, agent1.ID, agent2.Name, agent2.ID,
				queue1.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Dunmore );

			// agent2's item still names agent2 in the second pair, but its first pair now names
			// agent1 where it named the IVR endpoint.
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, agent1.Name, agent1.ID, agent2.Name, agent2.ID,
				queue1.PKey, 0, false, "Agent 2", "" );
			Helper.AssertCallParticipants( agent2.Inbox.Items[ 0 ], "Agent 2", MaxPower, Dunmore );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_68, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_69, 4 );

			// The three-way conference state repeats, now with both items tied to queue1 instead
			// of queue2.
			Helper.AssertAgentState( agent1, AgentStates.Alerting, AgentAvailableState.TransferBlind, "Agent 1" );
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, Helper.Conf( 3 ),
				queue1.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Fenwick, Dunmore );
	
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, Helper.Conf( 3 ),
				queue1.PKey, 0, false, "Agent 2", "" );
			Helper.AssertCallParticipants( agent2.Inbox.Items[ 0 ], "Agent 2", MaxPower, Fenwick, Dunmore );

			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_70, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_71, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_72, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_73, 4 );

			// This time agent2 leaves. It goes to ACW with FollowUp, and both participant lists
			// drop back to the caller and agent1.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, agent1.Name, agent1.ID,
				"Max Power", "8000",	queue1.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Fenwick );
			
			Helper.AssertAgentState( agent2, AgentStates.ACW, AgentAvailableState.FollowUp, "Agent 2" );
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, agent1.Name, agent1.ID,
				"Max Power", "8000",	queue1.PKey, 0, false, "Agent 2", "" );
			Helper.AssertCallParticipants( agent2.Inbox.Items[ 0 ], "Agent 2", MaxPower, Fenwick );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_74, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_75, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_76, 4 );

			// agent2's item becomes Finished and its queue key switches to queue2, the mirror of
			// agent1's finished item switching back to queue1 earlier.
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ],
				InboxItemState.Finished, agent1.Name, agent1.ID,
				"Max Power", "8000",	queue2.PKey, 0, false, "Agent 2", "" );
			Helper.AssertCallParticipants( agent2.Inbox.Items[ 0 ], "Agent 2", MaxPower, Fenwick );
	
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_77, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_78, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_79, 4 );

			// Events 77 to 79 leave agent1's item as it was after event 73.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.PROPOSING, agent1.Name, agent1.ID,
				"Max Power", "8000",	queue1.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower, Fenwick );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_80, 4 );

			// Event 80 leaves agent2's finished item unchanged.
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ],
				InboxItemState.Finished, agent1.Name, agent1.ID,
				"Max Power", "8000",	queue2.PKey, 0, false, "Agent 2", "" );
			Helper.AssertCallParticipants( agent2.Inbox.Items[ 0 ], "Agent 2", MaxPower, Fenwick );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_81, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_82, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_83, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_84, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_85, 4 );
			
			// agent1 reaches ACW with FollowUp; its item is Finished and only the caller remains
			// as a participant.
			Helper.AssertAgentState( agent1, AgentStates.ACW, AgentAvailableState.FollowUp, "Agent 1" );
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.Finished, agent1.Name, agent1.ID,
				"Max Power", "8000",	queue1.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_86, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_87, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_88, 4 );
			
			// Events 86 to 88 change nothing that is checked on agent1's item.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ],
				InboxItemState.Finished, agent1.Name, agent1.ID,
				"Max Power", "8000",	queue1.PKey, 0, false, "Agent 1", "" );
			Helper.AssertCallParticipants( agent1.Inbox.Items[ 0 ], "Agent 1", MaxPower );			

			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_89, 4 );
			
			// Event 89 clears agent2's inbox and event 90 clears agent1's, one agent per event,
			// each agent returning to Available with TransferConference.
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState( agent2, AgentStates.Available, AgentAvailableState.TransferConference, "Agent 2" );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_90, 4 );
			
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState( agent1, AgentStates.Available, AgentAvailableState.TransferConference, "Agent 1" );
			
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_91, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_92, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_ACDCallWithMultipleInviteToQueue_93, 4 );
		
			// The last three events return every agent to the starting DND and Busy state with an
			// empty inbox, so the run ends where it began.
			Helper.AssertAgentState( agent1, AgentStates.DND, AgentAvailableState.Busy, "Agent 1" );
			Helper.AssertAgentState( agent2, AgentStates.DND, AgentAvailableState.Busy, "Agent 2" );
			Helper.AssertAgentState( agent3, AgentStates.DND, AgentAvailableState.Busy, "Agent 3" );
			
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
		}
	}
}
