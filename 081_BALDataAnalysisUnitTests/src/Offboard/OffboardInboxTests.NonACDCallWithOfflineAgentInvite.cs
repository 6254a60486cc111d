/*
 * Replays a recorded sequence of conversation events against agents, groups and queues built on
 * one SIP media server, then checks agent state, inbox items and statistics after each step. The
 * test method builds the configuration through the helpers of the partial fixture and its base
 * class, then feeds each numbered resource to InjectConversationEvent strictly in order.
 * Assertions between batches pin the intermediate states, so every event batch depends on the ones
 * before it. The final checks read the per-interval and shift-day statistics accumulated for
 * agents 1 and 2.
 */
using System;
using System.ComponentModel;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// The event resources are numbered 0 to 48 and must be injected in ascending order,
        /// because each batch builds on the conversation state left by the previous one. Moving an
        /// event across an assertion block changes what that block observes.
        /// </summary>
        [Test]
        public void NonACDCallWithOfflineAgentInvite()
        {
            //1. Create group/Queue and Agents, state is Idle
            VoiceMediaServer voiceMediaServer = CreateSipMediaServer(4, "10.47.32.159");
            // The returned path is kept because agent 1's call details are later expected to carry
            // it, once the call is connected through this endpoint.
            string voiceMediaServerInQueuePath = CreateEndPoint(voiceMediaServer.PKey, "IVR", "9913000");

            // Agent 1 is the only agent whose inbox, call details and statistics are checked in
            // every phase of the scenario.
            AgAgent agent1 = CreateAgent( 4, 4010, "4010", "Tom", "Baker");
            AgAgent agent2 = CreateAgent( 4, 4011, "4011", "Sam", "Fisher");   // needed for agent group
            AgAgent agent3 = CreateAgent(4, 4012, "4012", "Lee", "Carter");   // needed for agent group

            // Each group gets a fixed Guid and holds exactly one agent, so queue membership maps
            // one to one onto agents.
            AgentGrp agentGrp1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"),
                                                  4, "001", "ag1", agent1);
            AgentGrp agentGrp2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"),
                                                  4, "002", "ag2", agent2);
            AgentGrp agentGrp3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3",
                                     agent3);

            // Q1 is served by agentGrp1, the group that holds agent 1.
            CreateQueue(voiceMediaServer.PKey, "3001", "3001", "Q1", agentGrp1);
            CreateQueue(voiceMediaServer.PKey, "3002", "3002", "Q2", agentGrp2); // needed for agent group
            CreateQueue(voiceMediaServer.PKey, "3003", "3003", "Q3", agentGrp3); // needed for agent group

            // Before any event both agents must be Idle and Available with empty inboxes. Agent 3
            // is created but never asserted.
            Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.Available, "Agent 2");

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");

            //2. Non-Acd Call a 2nd Agent1 when 2nd agent unavailable
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_0, 4);
            // The first two events leave agent 1 ringing while agent 2 is untouched.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_1, 4);

            // Ringing alone does not create an inbox item, so agent 1's inbox still has zero items
            // here.
            Helper.AssertAgentState(agent1, AgentStates.Ringing, AgentAvailableState.Ringing, "Agent 1");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");

            // Agent 2 keeps Idle and Available and an empty inbox, so the first invite touches
            // agent 1 only.
            Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.Available, "Agent 2");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");

            // Events 2 to 18 carry the call to the point where agent 1 gets exactly one inbox
            // item.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_2, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_3, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_4, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_5, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_6, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_7, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_8, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_9, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_10, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_11, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_12, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_13, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_14, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_15, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_16, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_17, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_18, 4);

            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // The expected state combines the Ringing and ACTIVE flags with the DND availability,
            // not a single state value.
            Helper.AssertAgentState(agent1, AgentStates.Ringing|AgentStates.ACTIVE, AgentAvailableState.DND, "Agent 1");
            // The three empty strings show that the call details are still unset while the inbox
            // item already exists.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            // The item starts in InboxItemState.None and names the other party by the literal
            // values shown, not through another agent object.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.None, agent1.Name,
                                   agent1.ID, "Max Power", "8000", null, 0,
                                   false, "Agent 1");

            // Events 19 to 21 fill in agent 1's call details, and the third expected value is the
            // endpoint path saved when the configuration was built.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_19, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_20, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_21, 4);

            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Max Power", "8000", voiceMediaServerInQueuePath, "Agent 1"); 

            // The same inbox item moves from None to DND, and its party fields do not change.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.DND, agent1.Name, agent1.ID,
                                   "Max Power", "8000", null, 0, false, "Agent 1");
                                   
            // Events 22 to 28 bring agent 2 into the call while it is offline.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_22, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_23, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_24, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_25, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_26, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_27, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_28, 4);

            // Agent 2 now has one inbox item, yet its agent state stays Idle and Available with
            // empty call details, unlike agent 1's earlier ringing state.
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");
            // Here both parties come from the agent objects, agent 2 by Employee.LineUri and agent
            // 1 as the other party, instead of the literal values used for agent 1's item.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.None, agent2.Name,
                                   agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0,
                                   false, "Agent 2");

            // Events 29 and 30 move agent 2's item from None to DND with the same parties.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_29, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_30, 4);

            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.DND, agent2.Name,
                       agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0,
                       false, "Agent 2");
                       
            // Events 31 to 34 turn the call into a conference, and both inbox items take the
            // Helper.Conf(3) form.
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_31, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_32, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_33, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_34, 4);

            // Agent 1 still has exactly one item, so the change to a conference updates the
            // existing item and adds no new one.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // This overload takes Helper.Conf(3) in place of the four party name and line
            // arguments used elsewhere.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.DND, Helper.Conf(3), null, 0,
                                   false, "Agent 1");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.DND, Helper.Conf(3), null, 0,
                                   false, "Agent 2");

            // After event 35 both items list agent 1 first and agent 2 second, the same order in
            // each inbox.
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_35, 4);

            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.DND, agent1.Name,
                       agent1.Employee.LineUri, agent2.Name, agent2.Employee.LineUri, null, 0,
                       false, "Agent 1");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.DND, agent1.Name,
                       agent1.Employee.LineUri, agent2.Name, agent2.Employee.LineUri, null, 0,
                       false, "Agent 2");

            // Events 36 to 44 clear agent 1's inbox.
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_36, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_37, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_38, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_39, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_40, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_41, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_42, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_43, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_44, 4);

            // With no item left, agent 1 returns to plain Ringing with empty call details, the
            // same state it had after the first two events.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Ringing, AgentAvailableState.Ringing, "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");

            // Events 45 and 46 clear agent 2's item, and agent 2 stays Idle and Available
            // throughout.
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_45, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_46, 4);

            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");

            // After the last two events both agents are Idle and Available with empty inboxes, the
            // same state as before the first event.
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_47, 4);
            InjectConversationEvent( Resources.OffboardInboxTests_NonACDCallWithOfflineAgentInvite_48, 4);

            Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.Available, "Agent 2");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");

            // The Unspecified-kind value is treated as UTC by ToLocalTime, so the interval key is
            // shifted into the machine's local zone before the lookup. The field is written here
            // and used by both interval lookups below.
            mTestInterval = new DateTime(2018, 4, 27, 13, 45, 0).ToLocalTime();
            // The cast to ConvAgent throws if the agent is of another type, since AgentByPeriod is
            // reached only through that type.
            AgnAgentInterval agent1Interval = ((ConvAgent)agent1).AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            // Only the conference and internal non-ACD fields are non-zero. NonACDCount and
            // NonACDDuration equal the internal counterparts, 1 call and 78, because the only
            // non-ACD call was internal.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent1, mTestInterval)
            {
                ACDCount = 0,
                ACDCountWithAccountCode = 0,
                ACDDuration = 0,
                ACDTimeToAns = 0,
                AbandonCount = 0,
                ConfCount = 1,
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
                InternalNonACDDuration = 78,
                InternalOutCount = 0,
                InternalOutDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 78,
                OutCount = 0,
                OutDuration = 0,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0
            }, agent1Interval, "Agent 1");

            // The same interval key is used for agent 2, so both agents' statistics must fall into
            // one interval.
            AgnAgentInterval agent2Interval = ((ConvAgent)agent2).AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            // Agent 2 also records one internal non-ACD call, lasting 49, but ConfCount is 0,
            // unlike agent 1's 1.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent2, mTestInterval)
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
                InternalNonACDDuration = 49,
                InternalOutCount = 0,
                InternalOutDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 49,
                OutCount = 0,
                OutDuration = 0,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0
            }, agent2Interval, "Agent 2");

            // For agent 1, Occupancy equals NonACDDuration at 78 because no ACD, outbound, wrap or
            // hold time was counted. ShiftDuration is 314, larger than the 78 seconds on the call.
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
                HoldNonACDCount = 0,
                HoldNonACDDuration = 0,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 78,
                Occupancy = 78,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 314,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0
            }, ((AgentShifts)((ConvAgent)agent1).ShiftStats).ShiftDayTotals, "Agent 1");

            // Agent 2's shift-day totals are all zero, even though its interval above records one
            // internal non-ACD call of 49.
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
                Occupancy = 0,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 0,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0
            }, ((AgentShifts)((ConvAgent)agent2).ShiftStats).ShiftDayTotals, "Agent 2");
        }
    }
}
