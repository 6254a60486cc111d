/*
 * Replays a fixed, ordered sequence of recorded conversation events (resources _0 through _63)
 * against one server, three agents, three single-agent groups and three queues, and checks agent
 * states and inbox items at checkpoints along the way. Each checkpoint depends on the state built
 * up by every earlier injection, so events cannot be reordered, skipped or split across
 * checkpoints without changing what the asserts see. The scenario takes all agents from NotReady
 * to Ready. A call then rings agent 1 and is monitored, transferred through agent 2 and
 * conferenced with agent 3. The three agents hang up in turn, and the test ends with everyone back
 * in NotReady with empty inboxes.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		/// <summary>
		/// A test for a non-ACD call with silent monitor and native supervised transfer
		/// </summary>
		[Test]
		public void NonACDCallWithSilentMonitorAndNativeSupervisedTransfer()
		{
			// Make-busy codes are registered before any event is injected, each pairing a fixed
			// GUID with a code string from "0" down to "-4" and a label.
			CreateMkbCode( new Guid( "C8A9104B-B014-4005-A274-77F7326FD281" ), "0", "No Make Busy Code" );
			CreateMkbCode( new Guid( "B3ED486E-33E2-46E1-B47C-66192A3EE6D2" ), "-1", "System Make Busy Code" );
			CreateMkbCode( new Guid( "E661AC41-B551-4EB5-9538-56B140DF4946" ), "-2", "Reseize Timer" );
			CreateMkbCode( new Guid( "8CD60155-8FE7-45F2-AC81-51A2A1F3AFF0" ), "-3", "Contact Center Work Timer" );
			CreateMkbCode( new Guid( "9E2648CF-E639-4261-8FEE-AE37F3E40574" ), "-4", "Overloaded" );

			// The server key read below through server.PKey ties the IVR endpoint and all three
			// queues to this one server.
			var server = CreateSipMediaServer( 4, "10.47.32.159" );
			// The server is passed by ref, so Set24Hour may reassign the local variable, and every
			// later server.PKey read uses whatever it holds after this call.
			Set24Hour( ref server, true );
			// The endpoint number "3000" returns at the agent 2 checkpoint after agent 1 hangs up,
			// where it shows in the ID slot of agent 2's conference item.
			CreateEndPoint( server.PKey, "IVR", "3000" );

			// Each agent is given its extension both as an integer and as a string, 4010, 4011 and
			// 4012.
			var agent1 = CreateAgent( 4, 4010, "4010", "Jordan", "Fairbanks" );
			var agent2 = CreateAgent( 4, 4011, "4011", "Casey", "Whitmore" );
			var agent3 = CreateAgent( 4, 4012, "4012", "Bobby", "Orr" );

			// Each group holds exactly one agent, so each queue built on it can only offer calls
			// to that one agent.
			var ag1 = CreateAgentGroup( new Guid( "3901A951-763E-405C-A2C9-066E898AD53B" ), 4, "001", "ag1", agent1 );
			var ag2 = CreateAgentGroup( new Guid( "A84E88DA-5411-47DA-B6A0-2BD4957DA2C9" ), 4, "002", "ag2", agent2 );
			var ag3 = CreateAgentGroup( new Guid( "7A924EF8-DA84-4974-9056-CA1BE2BD57B1" ), 4, "003", "ag3", agent3);

			var queue1 = CreateQueue( server.PKey, "3001", "3001", "Q1", ag1 );
			// Queues are passed by ref for the same reason as the server. Work-timer values are 30
			// for queue 1, 60 for queue 2 and 30 for queue 3.
			EnableWorkTimer( ref queue1, 30 );
			var queue2 = CreateQueue( server.PKey, "3002", "3002", "Q2", ag2 );
			EnableWorkTimer( ref queue2, 60 );
			var queue3 = CreateQueue( server.PKey, "3003", "3003", "Q3", ag3 );
			EnableWorkTimer( ref queue3, 30 );

			// Do-not-disturb codes "-1" and "1" are registered before the events that may refer to
			// them.
			CreateDndCode( new Guid( "8B3C1E0D-4222-49BB-A971-D9CA690B27C2" ), "-1", "Do Not Disturb" );
			CreateDndCode( new Guid( "BC34287B-361A-4357-A88D-947593B17225" ), "1", "No DND Reason Code" );

			// Assert that the agents are in a not ready state
			Helper.AssertAgentState( agent1, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 1" );
			// This baseline check before any injection shows that the later Ready and Available
			// states come only from the injected events.
			Helper.AssertAgentState( agent2, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 2" );
			Helper.AssertAgentState( agent3, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 3" );

			// Assert that all agents have no inbox items
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			// Inboxes must start empty, because later asserts index Items[0] and Items[1]
			// directly.
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
			Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );

			// Inject call data into system
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_0, 4 );
			// Events _0 to _5 are checked only as a group. Together they must leave all three
			// agents Ready and Available with no inbox items.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_1, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_2, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_3, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_4, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_5, 4 );

			// Assert that all agents have no inbox items and agents are available
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			// Each agent's inbox count and state are checked in pairs, so a failure message names
			// the specific agent that went wrong.
			Helper.AssertAgentState( agent1, AgentStates.Ready, AgentAvailableState.Available, "Agent 1" );
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
			Helper.AssertAgentState( agent2, AgentStates.Ready, AgentAvailableState.Available, "Agent 2" );
			Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );
			Helper.AssertAgentState( agent3, AgentStates.Ready, AgentAvailableState.Available, "Agent 3" );

			// Queue Call 2
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_6, 4 );
			// Events _6 to _22 build up the call. Nothing is asserted in between, so only the
			// state after _22 is fixed by this test.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_7, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_8, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_9, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_10, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_11, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_12, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_13, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_14, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_15, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_16, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_17, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_18, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_19, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_20, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_21, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_22, 4 );

			// Offer Call to 1st agent
			Assert.AreEqual( 1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			// Agent 1 has exactly one item. The agent state is Ringing and Busy, while the item
			// state is AvailableRinging, and the two are asserted separately.
			Helper.AssertAgentState( agent1, AgentStates.Ringing, AgentAvailableState.Busy, "Agent 1" );
			// In this item, the first name and ID pair is agent 1 itself and the second pair holds
			// the caller's name and number strings. The Guid.Empty, 0 and false arguments stay the
			// same in every item check of this test.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ], InboxItemState.AvailableRinging, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "" );

			// Silent Monitor
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_23, 4 );
			// Events _23 to _25 change agent 1's call from ringing to active. The item stays at
			// index 0 rather than a second item being added.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_24, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_25, 4 );

			// Assert the state of the 1st agent
			Helper.AssertAgentState( agent1, AgentStates.OnCallActive, AgentAvailableState.Busy, "Agent 1" );
			// The agent state becomes OnCallActive while the same item's state becomes
			// AvailableMonitoring, which shows that agent and item states move independently.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ], InboxItemState.AvailableMonitoring, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "" );

			// Agent 1 Initiaties Supervised Transfer
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_26, 4 );
			// Events _26 to _30 offer the call to agent 2 as the first step of the transfer.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_27, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_28, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_29, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_30, 4 );

			// Verify that agent_2 is in a ringing state
			Assert.AreEqual( 1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
			Helper.AssertAgentState( agent2, AgentStates.Ringing, AgentAvailableState.Busy, "Agent 2" );
			// Agent 2's ringing item carries agent 1's name and ID in its first pair, not agent
			// 2's own, and the caller strings in its second pair.
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ], InboxItemState.AvailableRinging, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 2", "" );

			// Agent 2 Accepts Call
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_31, 4 );
			// Events _31 to _33 move agent 2 out of Ringing, into the agent state Monitoring.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_32, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_33, 4 );

			// Assert the state of agent_2
			Helper.AssertAgentState( agent2, AgentStates.Monitoring, AgentAvailableState.Busy, "Agent 2" );
			// Agent 2's item keeps agent 1 in its first pair after the state change, so the item
			// is updated in place at index 0.
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ], InboxItemState.AvailableMonitoring, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 2", "" );

			// Events _34 to _37 change only agent 1 at this checkpoint. Agents 2 and 3 are not
			// re-asserted here.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_34, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_35, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_36, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_37, 4 );

			// Verify the state of agent_1
			Helper.AssertAgentState( agent1, AgentStates.Monitored, AgentAvailableState.Busy, "Agent 1" );
			// Agent 1's state is Monitored and its item is AvailableMonitored, still one item at
			// index 0 with the original caller strings.
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ], InboxItemState.AvailableMonitored, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "" );

			// Events _38 to _41 ring agent 3, whose inbox had been empty since the baseline check.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_38, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_39, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_40, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_41, 4 );

			// Verify that agent_3 is in a ringing state
			Assert.AreEqual( 1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );
			Helper.AssertAgentState( agent3, AgentStates.Ringing, AgentAvailableState.Busy, "Agent 3" );
			// For agent 3 the first pair is agent 3 itself and the second pair is agent 1's name
			// and ID instead of the caller strings.
			Helper.AssertInboxItem( agent3.Inbox.Items[ 0 ], InboxItemState.AvailableRinging, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 3", "" );

			// Agent 3 accepts the call
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_42, 4 );

			// Verify that the agents are in the proper state
			Assert.AreEqual( 2, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			// After the single event _42, agent 1 holds two items. Index 0 is the original call,
			// still Monitored, and index 1 is a new conference item naming agent 3 first and agent
			// 1 second. The asserts depend on this ordering of Items.
			Helper.AssertAgentState( agent1, AgentStates.Monitored, AgentAvailableState.Busy, "Agent 1" );
			Helper.AssertInboxItem( agent1.Inbox.Items[ 0 ], InboxItemState.AvailableMonitored, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", "" );
			Helper.AssertInboxItem( agent1.Inbox.Items[ 1 ], InboxItemState.AvailableConference, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "" );

			// Events _43 and _44 move agent 3 from Ringing to OnCallActive, while its item keeps
			// agent 1 in the second pair.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_43, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_44, 4 );

			// Verify the state of agent 3
			Helper.AssertAgentState( agent3, AgentStates.OnCallActive, AgentAvailableState.Busy, "Agent 3" );
			Helper.AssertInboxItem( agent3.Inbox.Items[ 0 ], InboxItemState.AvailableMonitoring, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 3", "" );

			// Agent 1 hangs up after transfer
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_45, 4 );
			// Events _45 and _46 clear both of agent 1's items at once and return it to Ready and
			// Available.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_46, 4 );

			// Assert that agent 1 has no inbox items and is available
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			Helper.AssertAgentState( agent1, AgentStates.Ready, AgentAvailableState.Available, "Agent 1" );
			Helper.AssertAgentState( agent2, AgentStates.Monitoring, AgentAvailableState.Busy, "Agent 2" );
			// The same events also change agent 2's item to AvailableConference with agent 3's
			// name but the endpoint number "3000" in the ID slot, not agent 3's ID.
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ], InboxItemState.AvailableConference, agent3.Name, "3000", agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2", "" );
			Helper.AssertAgentState( agent3, AgentStates.OnCallActive, AgentAvailableState.Busy, "Agent 3" );
			// Agent 3's item now shows the caller strings in its second pair, where before it
			// showed agent 1.
			Helper.AssertInboxItem( agent3.Inbox.Items[ 0 ], InboxItemState.AvailableMonitoring, agent3.Name, agent3.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 3", "" );

			// Events _47 and _48 update only agent 2's item. The agent state stays Monitoring.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_47, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_48, 4 );

			// Verify the state of agent 2
			Helper.AssertAgentState( agent2, AgentStates.Monitoring, AgentAvailableState.Busy, "Agent 2" );
			// After these events agent 2's item carries agent 3's own ID in place of "3000", and
			// the caller strings in place of agent 1.
			Helper.AssertInboxItem( agent2.Inbox.Items[ 0 ], InboxItemState.AvailableConference, agent3.Name, agent3.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 2", "" );

			// Agent 2 hangs up the call
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_49, 4 );
			// Events _49 to _51 end agent 2's part. Only agent 2 is checked afterwards.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_50, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_51, 4 );

			// Verify that all agents are in proper state
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
			Helper.AssertAgentState( agent2, AgentStates.Ready, AgentAvailableState.Available, "Agent 2" );

			// End Agent 3's Call
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_52, 4 );
			// Events _52 to _58 end agent 3's call and are checked only as a group.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_53, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_54, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_55, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_56, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_57, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_58, 4 );

			// Verify that all agents are in proper state
			Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );
			Helper.AssertAgentState( agent3, AgentStates.Ready, AgentAvailableState.Available, "Agent 3" );

			// Events _59 to _63 take all three agents back from Ready to NotReady, matching the
			// baseline at the start.
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_59, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_60, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_61, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_62, 4 );
			InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndNativeSupervisedTransfer_63, 4 );

			// Assert agnets are in the proper state
			Helper.AssertAgentState( agent1, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 1" );
			Helper.AssertAgentState( agent2, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 2" );
			Helper.AssertAgentState( agent3, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 3" );
			// The final inbox checks confirm that no item from the call, the monitor, the transfer
			// or the conference is left behind for any agent.
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
			Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );
		}
	}
}
