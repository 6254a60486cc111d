using BAL.DataAnalysis.UnitTests.Offboard;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using System;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;


namespace BAL.DataAnalysis.UnitTests.Offboard
{
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		/// <summary>
		/// <para>Test Summary              : To Verify Instance processes for the Agent's Request Help</para>
		/// </summary>
		[Test]
		public void ACDCallWithRequestHelp()
		{
			// The server key is shared by the endpoint and all three queues, so the injected
			// events are resolved against this one server.
			VoiceMediaServer avSrv = CreateSipMediaServer( 4, "10.47.32.159" );
			string ivrEP = CreateEndPoint( avSrv.PKey, "IVR", "3000" );

			Agent agent1 = CreateAgent( 4, 4010, "4010", "Alan", "Parker" );
			Agent agent2 = CreateAgent( 4, 4011, "4011", "Chris", "Dalton" );
			Agent agent3 = CreateAgent( 4, 4012, "4012", "Dana", "Fisher" );
			
			// Each group holds exactly one agent and each queue one group, so every queue maps to
			// exactly one agent.
			AgentGrp ag1 = CreateAgentGroup( new Guid( "3901A951-763E-405C-A2C9-066E898AD53B" ), 4, "001", "ag1", agent1 );
			AgentGrp ag2 = CreateAgentGroup( new Guid( "A84E88DA-5411-47DA-B6A0-2BD4957DA2C9" ), 4, "002", "ag2", agent2 );
			AgentGrp ag3 = CreateAgentGroup( new Guid( "7A924EF8-DA84-4974-9056-CA1BE2BD57B1" ), 4, "003", "ag3", agent3 );

			ConvQueue Q1 = CreateQueue( avSrv.PKey, "3001", "3001", "Q1", ag1 );
			// Q2 gets a work timer of 60 while Q1 and Q3 get 30, so agent 2's queue is set up
			// differently from the other two. EnableWorkTimer takes the queue by ref and may
			// replace the local reference, so use Q1 after this call, not a copy taken before it.
			EnableWorkTimer( ref Q1, 30 );
			ConvQueue Q2 = CreateQueue( avSrv.PKey, "3002", "3002", "Q2", ag2 );
			EnableWorkTimer( ref Q2, 60 );
			ConvQueue Q3 = CreateQueue( avSrv.PKey, "3003", "3003", "Q3", ag3 );
			EnableWorkTimer( ref Q3, 30 );

			// This is the baseline before any event is injected. The same triple check at the end
			// proves the whole sequence returns every agent to this state.
			Helper.AssertAgentState( agent1, AgentStates.NotReady, AgentAvailableState.Ready, "Agent 1" );
			Helper.AssertAgentState( agent2, AgentStates.NotReady, AgentAvailableState.Ready, "Agent 2" );
			Helper.AssertAgentState( agent3, AgentStates.NotReady, AgentAvailableState.Ready, "Agent 3" );

			// Inboxes must start empty so that the later counts of 1 come only from the injected
			// events.
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
			Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_0, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_1, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_2, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_3, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_4, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_5, 4 );

			// After the first six events all three agents are Reserved / Ringing, yet no inbox
			// item exists yet. Ringing alone must not create an inbox item.
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			Helper.AssertAgentState( agent1, AgentStates.Reserved, AgentAvailableState.Ringing, "Agent 1" );
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
			Helper.AssertAgentState( agent2, AgentStates.Reserved, AgentAvailableState.Ringing, "Agent 2" );
			Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );
			Helper.AssertAgentState( agent3, AgentStates.Reserved, AgentAvailableState.Ringing, "Agent 3" );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_6, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_7, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_8, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_9, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_10, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_11, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_12, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_13, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_14, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_15, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_16, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_17, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_18, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_19, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_20, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_21, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_22, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_23, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_24, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_25, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_26, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_27, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_28, 4 );

			// Every assertion block checks the state after an exact prefix of the numbered events,
			// so events must stay in resource order. Inserting or reordering an event shifts which
			// state each block sees.
			Assert.AreEqual( 1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			// After event 28 agent 1 holds exactly one item in the Offered state and is in Help /
			// Idle. The 0 and false arguments and the empty last string must match that item as
			// created from the injected events.
			Helper.AssertAgentState( agent1, AgentStates.Help, AgentAvailableState.Idle, "Agent 1" );
			Helper.AssertInboxItem( agent1.Inbox.Items[0], InboxItemState.Offered, agent1.Name, agent1.ID, "Max Power", "8000", Q1.PKey, 0, false, "Agent 1", "" );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_29, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_30, 4 );

			// The count is not asserted again here, so indexing item 0 relies on the single item
			// from the previous block still being there. Events 29 and 30 move it from Offered to
			// Question without adding a second item.
			Helper.AssertInboxItem( agent1.Inbox.Items[0], InboxItemState.Question, agent1.Name, agent1.ID, "Max Power", "8000", Q1.PKey, 0, false, "Agent 1", "" );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_31, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_32, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_33, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_34, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_35, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_36, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_37, 4 );

			Assert.AreEqual( 1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
			Helper.AssertAgentState( agent2, AgentStates.Help, AgentAvailableState.Idle, "Agent 2" );
			// The item in agent 2's inbox still carries agent 1's name and ID, because it is the
			// help request raised by agent 1 and not a call of agent 2's own. The queue key is
			// also Q1's, even though agent 2 is served through Q2.
			Helper.AssertInboxItem( agent2.Inbox.Items[0], InboxItemState.Offered, agent1.Name, agent1.ID, "Max Power", "8000", Q1.PKey, 0, false, "Agent 2", "" );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_38, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_39, 4 );

			// Agent 2 is already InWork / InACDCall while its item has only reached Question. The
			// agent state and the inbox item state move on their own, so a change that ties them
			// together would break this check.
			Helper.AssertAgentState( agent2, AgentStates.InWork, AgentAvailableState.InACDCall, "Agent 2" );
			Helper.AssertInboxItem( agent2.Inbox.Items[0], InboxItemState.Question, agent1.Name, agent1.ID, "Max Power", "8000", Q1.PKey, 0, false, "Agent 2", "" );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_40, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_41, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_42, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_43, 4 );

			// Agent 2's help item is removed and the agent is back to Reserved / Ringing while
			// agent 1's item still exists. Ending the helper side must not wait for the asking
			// agent's conversation to end.
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
			Helper.AssertAgentState( agent2, AgentStates.Reserved, AgentAvailableState.Ringing, "Agent 2" );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_44, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_45, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_46, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_47, 4 );

			// Agent 1 reaches After / Disistered while its inbox item is still present. The item
			// is only checked as Endeed after the next three events.
			Helper.AssertAgentState( agent1, AgentStates.After, AgentAvailableState.Disistered, "Agent 1" );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_48, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_49, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_50, 4 );

			// The item stays in the inbox in the Endeed state rather than being removed at once.
			// Removal is checked separately after two more events.
			Helper.AssertInboxItem( agent1.Inbox.Items[0], InboxItemState.Ended, agent1.Name, agent1.ID, "Max Power", "8000", Q1.PKey, 0, false, "Agent 1", "" );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_51, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_52, 4 );

			// Only after events 51 and 52 is agent 1's inbox empty again and the agent back to
			// Reserved / Ringing.
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			Helper.AssertAgentState( agent1, AgentStates.Reserved, AgentAvailableState.Ringing, "Agent 1" );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_53, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_54, 4 );

			//INJECT, see test/log for details.
			InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithRequestHelp_55, 4 );

			// Events 53 to 55 return all three agents to NotReady / Ready, the same as the
			// starting state.
			Helper.AssertAgentState( agent1, AgentStates.NotReady, AgentAvailableState.Ready, "Agent 1" );
			Helper.AssertAgentState( agent2, AgentStates.NotReady, AgentAvailableState.Ready, "Agent 2" );
			Helper.AssertAgentState( agent3, AgentStates.NotReady, AgentAvailableState.Ready, "Agent 3" );

			// No inbox item may be left over on any agent once the help request has ended.
			Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
			Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );
		}
	}
}
