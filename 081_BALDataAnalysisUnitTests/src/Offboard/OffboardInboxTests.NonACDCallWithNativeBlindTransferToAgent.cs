/*
 * Drives the offboard inbox analysis through a non-ACD inbound call that ends in a native blind
 * transfer. It builds a media server, three agents each in their own group and queue, then replays
 * recorded conversation events in resource order, _0 through _22. Each injected event changes
 * agent and inbox state that later events build on, so the injection order is part of the
 * scenario. Between injections the test checks agent state, availability and inbox items to pin
 * down the expected state after each step, ending with every agent back to logged in and available
 * with an empty inbox.
 */
using System;
using NUnit.Framework;
using NUnit.Mocks;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Configuration;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using Csla;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		#region NonACDCallWithNativeBlindTransferToAgent
		/*
		ChangeSet: 17019
		Scenario: Non ACD call inbound with native blind transfer
		Steps: Silent t5732 Silent t5733 Silent t5734 t5752
      	Expected Behaviour: extension and caller name are displayed correctly in agent inbox
      										 after transfer the transferee's inbox shows the call connected to the transfer target
      										 after end call all agents are logged in and available
      	Verified Behaviour: same as desired
		*/
		[Test]
		public void NonACDCallWithNativeBlindTransferToAgent()
		{
			#region prepare environment
			// Create Media server/endpoints
			VoiceMediaServer vms = CreateSipMediaServer( 4, "10.47.32.159" );
			// The IVR endpoint sits on the media server created above, whose key also owns the
			// three queues below.
			CreateEndPoint( vms.PKey, "IVR", "3000" );

			// Create agents/GroupAgents/queues
			Agent ag1 = CreateAgent(4, 4010, "4010", "Alex", "Morgan");
			// Each agent is put into a single-member group, and each group into its own queue, so
			// every queue reaches exactly one agent.
			Agent ag2 = CreateAgent(4, 4011, "4011", "Chris", "Taylor");
			Agent ag3 = CreateAgent(4, 4013, "4013", "Jamie", "Parker");
			AgentGrp ag_grp1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new Agent[] { ag1 });
			AgentGrp ag_grp2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new Agent[] { ag2 });
			AgentGrp ag_grp3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new Agent[] { ag3 });

			ConvQueue queue1 = CreateQueue(vms.PKey, "3001", "3001", "Q1", new AgentGrp[] { ag_grp1 });
			// EnableWorkTimer takes the queue by ref, so the local variable may be replaced by the
			// call; queue 2 gets 60 while queues 1 and 3 get 30.
			EnableWorkTimer(ref queue1, 30);
			ConvQueue queue2 = CreateQueue(vms.PKey, "3002", "3002", "Q2", new AgentGrp[] { ag_grp2 });
			EnableWorkTimer(ref queue2, 60);
			ConvQueue queue3 = CreateQueue(vms.PKey, "3003", "3003", "Q3", new AgentGrp[] { ag_grp3 });
			EnableWorkTimer(ref queue3, 30);

			#endregion
			// The expected extension on the transfer leg; the test only compares it as a string in
			// the inbox assertions, where it appears as both name and ID.
			string ag_xfer_ext_num = "4012";
			#region Verify agent's state before call
			// Baseline before any event: logged in, available and no inbox items, so later counts
			// can be compared against zero.
			Helper.AssertAgentState(ag1, AgentStates.LoggedIn, AgentAvailableState.AVAIL, "Agent 1");
			Helper.AssertAgentState(ag2, AgentStates.LoggedIn, AgentAvailableState.AVAIL, "Agent 2");
			Helper.AssertAgentState(ag3, AgentStates.LoggedIn, AgentAvailableState.AVAIL, "Agent 3");
			Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
			#endregion
			#region Connect first participant
			// Events _0 to _5 are injected together with no checks in between; only the combined
			// state they produce is asserted below.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_0, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_1, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_2, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_3, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_4, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_5, 4);
			#endregion
			#region Verify agent's state
			// After the first events every agent is ON_CALL_OUTBOUND and BUSY while all inboxes
			// are still empty, so agent state changes before any inbox item exists.
			Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(ag1, AgentStates.ON_CALL_OUTBOUND, AgentAvailableState.BUSY, "Agent 1");
			Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(ag2, AgentStates.ON_CALL_OUTBOUND, AgentAvailableState.BUSY, "Agent 2");
			Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(ag3, AgentStates.ON_CALL_OUTBOUND, AgentAvailableState.BUSY, "Agent 3");
			#endregion
			#region Ferincall this is a non ACD call scenario
			// Event _6 is the first to create an inbox item, and it appears on agent 2's inbox
			// rather than agent 1's.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_6, 4);
			#endregion
			#region Verify Agent 2 is ringing
			Assert.AreEqual(1, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(ag2, AgentStates.RINGING_FORWARDED, AgentAvailableState.ONCALL, "Agent 2");
			// Agent 2's ringing item pairs agent 2 with agent 1 as the other party; the same
			// argument order is used in agent 1's items, so both sides describe the same two
			// agents.
			Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.Ringing, ag2.Name, ag2.ID,
			                       ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 2", string.Empty);
			#endregion

			#region Verify agent 1 is ringing
			// Only after event _7 does agent 1 get its own item, in Dialing state, matching the
			// waiting outbound state.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_7, 4);
			Assert.AreEqual(1, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(ag1, AgentStates.ON_CALL_OUTBOUND_WAITING, AgentAvailableState.ONCALL, "Agent 1");
			Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.Dialing, ag2.Name, ag2.ID,
			                       ag1.Name, ag1.ID,  Guid.Empty, 0, false, "Agent 1", string.Empty);
			#endregion

			#region Agent 2 answers the non Acd call
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_8, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_9, 4);
			// After _8 and _9 agent 2 moves from RINGING_FORWARDED to ON_CALL_INBOUND, and its
			// existing item is reused at index 0 and becomes Connected.
			Helper.AssertAgentState(ag2, AgentStates.ON_CALL_INBOUND, AgentAvailableState.ONCALL, "Agent 2");
			Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.Connected, ag2.Name, ag2.ID,
			                       ag1.Name, ag1.ID,  Guid.Empty, 0, false, "Agent 2", string.Empty);
			#endregion

			#region make agent 1 answer the non acd call
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_10, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_11, 4);
			// Agent 1's answered side is reported as ON_CALL_OUTBOUND_WORK and ANSWERED, not
			// Connected as on agent 2's side.
			Helper.AssertAgentState(ag1, AgentStates.ON_CALL_OUTBOUND_WORK, AgentAvailableState.ONCALL, "Agent 1");
			Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.ANSWERED, ag2.Name, ag2.ID,
			                       ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1", string.Empty);
			#endregion

			#region Make agent 2 onhold
			// The hold is seen only on agent 2's side; agent 1's state is not rechecked here.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_12, 4);
			Helper.AssertAgentState(ag2, AgentStates.OnHold, AgentAvailableState.ONCALL, "Agent 2");
			Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.OnHold, ag2.Name, ag2.ID,
			                       ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 2", string.Empty);
			#endregion
			#region Agent 1 dial out to the 3rd party
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_13, 4);
			// The consultation dial adds a second item, so agent 1 now holds the answered call at
			// index 0 and the new dial at index 1, with an empty name and the transfer extension
			// as ID.
			Assert.AreEqual(2, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(ag1, AgentStates.ON_CALL_OUTBOUND_WAITING, AgentAvailableState.ONCALL, "Agent 1");
			Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.ANSWERED, ag2.Name, ag2.ID,
			                       ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1", string.Empty);
			Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.Dialing, string.Empty, ag_xfer_ext_num,
			                       ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1", string.Empty);
			#endregion

			#region Do native blind transfer to agent 3
			// Events _14 and _15 complete the blind transfer with no assertion between them.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_14, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_15, 4);
			#endregion

			#region Verify after blind transfer
			// The dialing item is now found at index 0, so the answered item that preceded it must
			// have been removed and the list shifted; the count itself is not asserted here.
			Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.Dialing, string.Empty, ag_xfer_ext_num,
			                       ag1.Name, ag1.ID, Guid.Empty, 0, false, "Agent 1", string.Empty);
			#endregion
			#region Disconnect xferer
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_16, 4);
			// Disconnecting the transferring agent empties its inbox and returns it to
			// ON_CALL_OUTBOUND and BUSY, the same state it had before the call items appeared.
			Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(ag1, AgentStates.ON_CALL_OUTBOUND, AgentAvailableState.BUSY, "Agent 1");

			Helper.AssertAgentState(ag2, AgentStates.ON_CALL_INBOUND, AgentAvailableState.ONCALL, "Agent 2");
			// Agent 2's item is kept but its parties change: the transfer extension now fills the
			// first name and ID slots and agent 2 the second, the reverse of the earlier agent 2
			// checks.
			Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.Connected,
			       ag_xfer_ext_num, ag_xfer_ext_num, ag2.Name, ag2.ID, Guid.Empty, 0, false, "Agent 2", string.Empty);
			#endregion
			#region End call between agent 2 and agent 3
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_17, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_18, 4);
			// Ending the transferred leg clears agent 2's inbox, yet the next check shows agent 2
			// still ON_CALL_OUTBOUND and BUSY rather than available.
			Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			#endregion
			#region agent state check
			Helper.AssertAgentState(ag2, AgentStates.ON_CALL_OUTBOUND, AgentAvailableState.BUSY, "Agent 2");
			#endregion

			#region End call between agent 1 and  3
			// Events _19 to _22 close the remaining legs; only after all four do the final checks
			// expect the logged-in, available state.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_19, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_20, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_21, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeBlindTransferToAgent_22, 4);

			#endregion

			#region Verify agent's state after call
			// Final state mirrors the baseline exactly, so any item or state left over from the
			// transfer would fail here.
			Helper.AssertAgentState(ag1, AgentStates.LoggedIn, AgentAvailableState.AVAIL, "Agent 1");
			Helper.AssertAgentState(ag2, AgentStates.LoggedIn, AgentAvailableState.AVAIL, "Agent 2");
			Helper.AssertAgentState(ag3, AgentStates.LoggedIn, AgentAvailableState.AVAIL, "Agent 3");
			Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
			#endregion
		}


		#endregion

	}
}
