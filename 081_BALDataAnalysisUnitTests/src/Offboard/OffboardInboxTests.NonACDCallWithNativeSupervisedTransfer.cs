/*
 * An NUnit test replays a numbered series of conversation events from the resources through
 * InjectConversationEvent. It runs against one SIP media server, an IVR endpoint and three agents,
 * each alone in its own group and queue. After chosen events it checks each agent's state,
 * AgentNow call details and inbox items, and at the end it checks interval and shift-day
 * statistics. Control runs straight through six phases, and all state builds up in the agent
 * objects, so each check reflects every event injected before it. The same value 4 is passed to
 * the server, agents, groups and every injection.
 */
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;
using System;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	public partial class OffboardInboxTests:GenericSipTestBase
	{
		/// <summary>
		/// The whole scenario lives in this one test method. A failing assertion therefore stops
		/// all later phases from being checked, including the statistics at the end.
		/// </summary>
		[Test]
		public void NonACDCallWithNativeSupervisedTransfer()
		{
			#region Setup test environment
			// The server's PKey ties the IVR endpoint and all three queues to this server.
			var sip = CreateSipMediaServer(4, "10.47.32.159");
			CreateEndPoint(sip.PKey, "IVR", "9913000");
			//AGENTS
			var ag1 = CreateAgent(4, 4010, "4010", "Alan", "Ashford");
			// Later checks read ag2.Name, ag2.ID and ag2.Employee.LineUri rather than literal
			// strings, so they follow whatever CreateAgent builds from these arguments.
			var ag2 = CreateAgent(4, 4011, "4011", "Beth", "Brennan");
			var ag3 = CreateAgent(4, 4012, "4012", "Carl", "Corwin");

			//AGENT GROUPS/TEAMS
			var ag1ST1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", ag1);
			// Each group holds exactly one agent under a fixed GUID, so each queue created below
			// reaches a single agent.
			var ag2ST1 = CreateAgentGroup(new Guid("a84e88da-5411-47da-b6a0-2bd4957da2c9"), 4, "002", "ag2", ag2);
			var ag3ST1 = CreateAgentGroup(new Guid("7a924ef8-da84-4974-9056-ca1be2bd57b1"), 4, "003", "ag3", ag3);

			// Each queue maps to one group. The statistics checks expect every ACD field to stay
			// zero, so no injected event is expected to count as queue traffic.
			CreateQueue(sip.PKey, "3001", "3001", "Q1", ag1ST1);
			CreateQueue(sip.PKey, "3002", "3002", "Q2", ag2ST1);
			CreateQueue(sip.PKey, "3003", "3003", "Q3", ag3ST1);
			#endregion

			//-----------------------------------------
			#region Phase 1: Initial events
			//-----------------------------------------
			Helper.AssertAgentState(ag1, AgentStates.Waiting, AgentAvailableState.Available, "Agent 1");
			Helper.AssertAgentState(ag2, AgentStates.Waiting, AgentAvailableState.Available, "Agent 2");
			Helper.AssertAgentState(ag3, AgentStates.Waiting, AgentAvailableState.Available, "Agent 3");

			// The inboxes start empty. The later Count checks and the Items[0]/Items[1] indexing
			// rely on this baseline.
			Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items" );
			Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items" );
			Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items" );

            // Events are replayed strictly in resource-suffix order. Each later assertion reflects
            // the state built by every earlier event, so moving, dropping or adding one changes
            // what all following checks see.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_0, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_1, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_2, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_3, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_4, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_5, 4);

			// After the first six events, all three agents have moved from Waiting/Available to
			// Idle with ACD availability, and their inboxes are still empty.
			Helper.AssertAgentState(ag1, AgentStates.Idle, AgentAvailableState.ACD, "Agent 1");
			Helper.AssertAgentState(ag2, AgentStates.Idle, AgentAvailableState.ACD, "Agent 2");
			Helper.AssertAgentState(ag3, AgentStates.Idle, AgentAvailableState.ACD, "Agent 3");

			Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
			#endregion

			//-----------------------------------------
			#region Phase 2: Intercom call from ag1 to ag2
			//-----------------------------------------
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_6, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_7, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_8, 4);
			// Events 6 to 8 open ag1's first inbox item. Before the far party is known, the item
			// is expected with empty name and URI fields and with ag1.ID in two places.
			Assert.AreEqual(1, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(ag1, AgentStates.MakingIntercom, AgentAvailableState.NotReady, "Agent 1");
			// AgentNow is still empty here even though ag1's state is already MakingIntercom.
			Helper.AssertAgentNowCallDetails(ag1.AgentNow, String.Empty, String.Empty, String.Empty, "Agent 1");
			Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.MakingIntercom, string.Empty, string.Empty, ag1.ID, ag1.ID,null, 0, false, "Agent 1");

			// The run of events 9 to 36 has no checks in between. A wrong state partway through
			// therefore shows up only in the checks that follow the whole run.
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_9, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_10, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_11, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_12, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_13, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_14, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_15, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_16, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_17, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_18, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_19, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_20, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_21, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_22, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_23, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_24, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_25, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_26, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_27, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_28, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_29, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_30, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_31, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_32, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_33, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_34, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_35, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_36, 4);

			// After the run, ag1's AgentNow and inbox item name ag2 and ag2's LineUri, where the
			// same item was expected with empty strings before. The item itself stays in
			// MakingIntercom.
			Helper.AssertAgentNowCallDetails(ag1.AgentNow, ag2.Name, ag2.Employee.LineUri, ag2.Employee.LineUri, "Agent 1");
			Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.MakingIntercom, ag2.Name, ag2.Employee.LineUri, ag1.Name, ag1.ID, null, 0, false, "Agent 1");

			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_37, 4);

			// Event 37 on its own gives ag2 its own inbox item in GettingIntercom. ag2's AgentNow
			// is still empty at this point, even though the item already names ag1.
			Assert.AreEqual(1, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(ag2, AgentStates.GettingIntercom, AgentAvailableState.NotReady, "Agent 2");
			Helper.AssertAgentNowCallDetails(ag2.AgentNow, String.Empty, String.Empty, String.Empty, "Agent 2");
			Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.GettingIntercom, ag2.Name, ag2.Employee.LineUri, ag1.Name, ag1.ID, null, 0, false, "Agent 2");

			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_38, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_39, 4);
			// Events 38 and 39 move ag2 to IntercomParked and fill its AgentNow with ag1's name
			// and line URI. In the item, the ag1 field switches from ag1.ID to
			// ag1.Employee.LineUri.
			Helper.AssertAgentState(ag2, AgentStates.IntercomParked, AgentAvailableState.NotReady, "Agent 2");
			Helper.AssertAgentNowCallDetails(ag2.AgentNow, ag1.Name, ag1.Employee.LineUri, ag2.Employee.LineUri, "Agent 2");
			Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.IntercomParked, ag2.Name, ag2.Employee.LineUri, ag1.Name, ag1.Employee.LineUri, null, 0, false, "Agent 2");

			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_40, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_41, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_42, 4);
			// After events 40 to 42, ag1 is IntercomTalking while its first item reads
			// IntercomCompleted. ag2 drops to InlineIdle, and its item is IntercomDisconnected but
			// still present.
			Helper.AssertAgentState(ag1, AgentStates.IntercomTalking, AgentAvailableState.NotReady, "Agent 1");
			Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.IntercomCompleted, ag2.Name, ag2.Employee.LineUri, ag1.Name, ag1.ID, null, 0, false, "Agent 1");

			Helper.AssertAgentState(ag2, AgentStates.InlineIdle, AgentAvailableState.NotReady, "Agent 2");
			Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.IntercomDisconnected, ag2.Name, ag2.Employee.LineUri, ag1.Name, ag1.Employee.LineUri, null, 0, false, "Agent 2");
			#endregion

			//-----------------------------------------
			#region Phase 3: Intercom call from ag1 to ag3
			//-----------------------------------------
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_43, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_44, 4);

			// Events 43 and 44 start ag3's item in GettingIntercom. Unlike ag2's item at the same
			// step, ag3's item already carries ag1's LineUri rather than ag1.ID.
			Assert.AreEqual(1, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(ag3, AgentStates.GettingIntercom, AgentAvailableState.NotReady, "Agent 3");
			Helper.AssertAgentNowCallDetails(ag3.AgentNow, String.Empty, String.Empty, String.Empty, "Agent 3");
			Helper.AssertInboxItem(ag3.Inbox.Items[0], InboxItemState.GettingIntercom, ag3.Name, ag3.Employee.LineUri, ag1.Name, ag1.Employee.LineUri, null, 0, false, "Agent 3");

			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_45, 4);

			// Event 45 adds a second item to ag1's inbox. The completed ag2 item stays at index 0
			// and the new MakingIntercom item for ag3 is expected at index 1, so these checks
			// depend on that order.
			Assert.AreEqual(2, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			// ag1's AgentNow now names ag3 and ag3's LineUri where it named ag2 before.
			Helper.AssertAgentNowCallDetails(ag1.AgentNow, ag3.Name, ag3.Employee.LineUri, ag3.Employee.LineUri, "Agent 1");
			Helper.AssertInboxItem(ag1.Inbox.Items[0], InboxItemState.IntercomCompleted, ag2.Name, ag2.Employee.LineUri, ag1.Name, ag1.ID, null, 0, false, "Agent 1");
			Helper.AssertInboxItem(ag1.Inbox.Items[1], InboxItemState.MakingIntercom, ag3.Name,ag3.Employee.LineUri, ag1.Name, ag1.ID, null, 0, false, "Agent 1");

			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_46, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_47, 4);

			// After events 46 and 47, ag3's item is IntercomParked. ag3's AgentNow is expected
			// with ag1's name and the ID values of ag1 and ag3.
			Helper.AssertAgentNowCallDetails(ag3.AgentNow, ag1.Name, ag1.ID, ag3.ID, "Agent 3");
			Helper.AssertInboxItem(ag3.Inbox.Items[0], InboxItemState.IntercomParked, ag3.Name, ag3.Employee.LineUri, ag1.Name, ag1.Employee.LineUri, null, 0, false, "Agent 3");

			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_48, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_49, 4);

			// Events 48 and 49 rewrite both ag2's and ag3's items to name ag3 on one side and ag2
			// with its LineUri on the other. ag1 no longer appears in either item, and both items
			// are IntercomParked.
			Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.IntercomParked, ag3.Name, ag3.Employee.LineUri, ag2.Name, ag2.Employee.LineUri, null, 0, false, "Agent 2");
			Helper.AssertInboxItem(ag3.Inbox.Items[0], InboxItemState.IntercomParked, ag3.Name, ag3.Employee.LineUri, ag2.Name, ag2.Employee.LineUri, null, 0, false, "Agent 3");

			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_50, 4);

			// Event 50 removes both of ag1's items at once and returns ag1 to Idle/ACD with empty
			// AgentNow. The ag2 and ag3 items are expected to be unchanged by it.
			Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(ag1, AgentStates.Idle, AgentAvailableState.ACD, "Agent 1");
			Helper.AssertAgentNowCallDetails(ag1.AgentNow, String.Empty, String.Empty, String.Empty, "Agent 1");

			Helper.AssertInboxItem(ag2.Inbox.Items[0], InboxItemState.IntercomParked, ag3.Name, ag3.Employee.LineUri, ag2.Name, ag2.Employee.LineUri, null, 0, false, "Agent 2");
			Helper.AssertInboxItem(ag3.Inbox.Items[0], InboxItemState.IntercomParked, ag3.Name, ag3.Employee.LineUri, ag2.Name, ag2.Employee.LineUri, null, 0, false, "Agent 3");
			#endregion

			//-----------------------------------------
			#region Phase 4: Logout
			//-----------------------------------------
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_51, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_52, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_53, 4);

			// Events 51 to 53 clear ag2 alone. ag3 keeps its item until event 54, which is why the
			// two agents are checked at separate points.
			Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(ag2, AgentStates.Idle, AgentAvailableState.ACD, "Agent 2");
			Helper.AssertAgentNowCallDetails(ag2.AgentNow, String.Empty, String.Empty, String.Empty, "Agent 2");

            // Event 54 on its own clears ag3's item and returns ag3 to Idle/ACD with empty
            // AgentNow.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_54, 4);

			Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(ag3, AgentStates.Idle, AgentAvailableState.ACD, "Agent 3");
			Helper.AssertAgentNowCallDetails(ag3.AgentNow, String.Empty, String.Empty, String.Empty, "Agent 3");
			#endregion

			//-----------------------------------------
			#region Phase 5: Login
			//-----------------------------------------
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_55, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_56, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_57, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_58, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeSupervisedTransfer_59, 4);

			// Events 55 to 59 bring all three agents back to Waiting/Available with empty inboxes,
			// the same baseline checked before the first event.
			Helper.AssertAgentState(ag1, AgentStates.Waiting, AgentAvailableState.Available, "Agent 1");
			Helper.AssertAgentState(ag2, AgentStates.Waiting, AgentAvailableState.Available, "Agent 2");
			Helper.AssertAgentState(ag3, AgentStates.Waiting, AgentAvailableState.Available, "Agent 3");

			Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");

            Helper.AssertAgentState(ag1, AgentStates.Waiting, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(ag2, AgentStates.Waiting, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(ag3, AgentStates.Waiting, AgentAvailableState.Available, "Agent 3");

            Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
			#endregion

			//-----------------------------------------
			#region Phase 6: Check Stats
			//-----------------------------------------

			mTestInterval = new DateTime(2018, 4, 24, 19, 40, 00).ToLocalTime();
			// mTestInterval is built from a fixed timestamp passed through ToLocalTime, so the
			// interval read from each AgentByPeriod is keyed in local time. All three agents are
			// read at that same interval.
			var a1 = ag1.AgentByPeriod.GetCreateAgentInterval(mTestInterval);
			var a2 = ag2.AgentByPeriod.GetCreateAgentInterval(mTestInterval);
			var a3 = ag3.AgentByPeriod.GetCreateAgentInterval(mTestInterval);
			// Only the nonzero expected values carry the scenario. ag1 gets one internal outbound
			// call of duration 34, counted both in the InternalOut fields and in the overall Out
			// fields, plus TransOutCount 1, which no other agent gets.
			Helper.AssertVoiceAgentInterval(new AgentInterval(ag1, mTestInterval)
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
				InternalNonACDCount = 0,
				InternalNonACDDuration = 0,
				InternalOutCount = 1,
				InternalOutDuration = 34,
				NonACDCount = 0,
				NonACDDuration = 0,
				OutCount = 1,
				OutDuration = 34,
				OutboundAccountCodesCount = 0,
				RequeueCount = 0,
				ShortOutCount = 0,
				TotalTTAbd = 0,
				TransInCount = 0,
				TransOutCount = 1
			}, a1, "Agent 1");
			// ag2 is expected with one internal non-ACD call of duration 59, mirrored in
			// NonACDCount and NonACDDuration. It has no outbound counts and no TransInCount.
			Helper.AssertVoiceAgentInterval(new AgentInterval(ag2, mTestInterval)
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
				InternalNonACDDuration = 59,
				InternalOutCount = 0,
				InternalOutDuration = 0,
				NonACDCount = 1,
				NonACDDuration = 59,
				OutCount = 0,
				OutDuration = 0,
				OutboundAccountCodesCount = 0,
				RequeueCount = 0,
				ShortOutCount = 0,
				TotalTTAbd = 0,
				TransInCount = 0,
				TransOutCount = 0
			}, a2, "Agent 2");
			// ag3 follows ag2's pattern with duration 40. Neither receiving agent is expected to
			// have TransInCount or TransOutCount set.
			Helper.AssertVoiceAgentInterval(new AgentInterval(ag3, mTestInterval)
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
				InternalNonACDDuration = 40,
				InternalOutCount = 0,
				InternalOutDuration = 0,
				NonACDCount = 1,
				NonACDDuration = 40,
				OutCount = 0,
				OutDuration = 0,
				OutboundAccountCodesCount = 0,
				RequeueCount = 0,
				ShortOutCount = 0,
				TotalTTAbd = 0,
				TransInCount = 0,
				TransOutCount = 0
			}, a3, "Agent 3");

			// The shift totals split ag1's call: OutDuration 32 plus HoldOutDuration 2 gives 34.
			// That equals Occupancy and the interval's OutDuration, so changing one of these
			// expected numbers means re-checking the others.
			Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals()
			{
				ACDCount = 0,
				ACDDuration = 0,
				AvgACDDuration = 0.0d,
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
				HoldOutCount = 1,
				HoldOutDuration = 2,
				LastCreditedDuration = 0,
				LoggedInNotPresentDuration = 0,
				MKBCount = 0,
				MKBDuration = 0,
				NonACDCount = 0,
				NonACDDuration = 0,
				Occupancy = 34,
				OutCount = 1,
				OutDuration = 32,
				RequeueCount = 0,
				RingingACDCount = 0,
				RingingACDDuration = 0,
				ShiftDuration = 91,
				ShortACDCount = 0,
				WTCount = 0,
				WTDuration = 0
			}, ag1.ShiftStats.ShiftDayTotals, "Agent 1");
			// For ag2, NonACDDuration 44 plus HoldNonACDDuration 15 gives 59, which matches both
			// Occupancy and the interval's InternalNonACDDuration. ag2's ShiftDuration of 91 is
			// the same as ag1's.
			Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals()
			{
				ACDCount = 0,
				ACDDuration = 0,
				AvgACDDuration = 0.0d,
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
				HoldNonACDDuration = 15,
				HoldOutCount = 0,
				HoldOutDuration = 0,
				LastCreditedDuration = 0,
				LoggedInNotPresentDuration = 0,
				MKBCount = 0,
				MKBDuration = 0,
				NonACDCount = 1,
				NonACDDuration = 44,
				Occupancy = 59,
				OutCount = 0,
				OutDuration = 0,
				RequeueCount = 0,
				RingingACDCount = 0,
				RingingACDDuration = 0,
				ShiftDuration = 91,
				ShortACDCount = 0,
				WTCount = 0,
				WTDuration = 0
			}, ag2.ShiftStats.ShiftDayTotals, "Agent 2");
			// ag3 has no hold, so NonACDDuration 40 equals Occupancy 40 and the interval value.
			// Its ShiftDuration is 90, one less than the other two agents.
			Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals()
			{
				ACDCount = 0,
				ACDDuration = 0,
				AvgACDDuration = 0.0d,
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
				NonACDCount = 1,
				NonACDDuration = 40,
				Occupancy = 40,
				OutCount = 0,
				OutDuration = 0,
				RequeueCount = 0,
				RingingACDCount = 0,
				RingingACDDuration = 0,
				ShiftDuration = 90,
				ShortACDCount = 0,
				WTCount = 0,
				WTDuration = 0
			}, ag3.ShiftStats.ShiftDayTotals, "Agent 3");
			#endregion
		}

	}
}
