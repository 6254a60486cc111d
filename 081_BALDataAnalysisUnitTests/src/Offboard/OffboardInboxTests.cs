/*
 * Replays recorded conversation events through the SIP test base and checks that two agents'
 * states, live call details and inbox items follow those events, then checks the interval and
 * shift-day statistics the run leaves behind. The single test builds a media server and two
 * agents, then feeds numbered resource payloads in index order through InjectConversationEvent.
 * Each assertion block reads the state left by the events injected before it, so injections and
 * assertions must keep their relative order. Statistics are read only after both agents are back
 * to NotLoggedIn, from the interval keyed by mTestInterval.
 */
namespace BAL.DataAnalysis.UnitTests.Offboard {
    using BAL.DataAnalysis.UnitTests.Properties;
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.Interfaces;
    using jaltaRen.UnitTests.Common;
    using jaltaRen.UnitTests.Common.TestDevices;

    using System;
    using System.ComponentModel;

    [Localizable(true)]
    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        #region Members

        /// <summary>
        /// Interval start used both to fetch each agent's recorded interval through
        /// GetCreateAgentInterval and to build the expected AgentInterval objects. It is assigned
        /// only after every event has been injected, so both agents' statistics are looked up with
        /// the same value.
        /// </summary>
        DateTime mTestInterval;

        #endregion Members

        #region Test Methods

        #region NonAcdCallFromAgentToAgent

        /// <summary>
        /// Events are consumed strictly in resource index order, from 0 to 49. Inserting, removing
        /// or reordering a payload shifts every state and statistic asserted after that point, so
        /// the expected values below belong to this exact sequence.
        /// </summary>
        [Test]
        public void NonAcdCallFromAgentToAgent()
        {
            // The value 4 passed here is repeated in both CreateAgent calls and in every
            // InjectConversationEvent call. If it changes, keep all of these uses consistent.
            CreateSipMediaServer(4, "10.47.26.79");

            // Each agent gets a numeric id and a "+"-prefixed line string. The names given here
            // come back later through agent.Name and are compared in the inbox and AgentNow
            // assertions.
            AgAgent agent1 = base.CreateAgent(4, 2001, "+2001", "Alex", "Sample");
            AgAgent agent2 = base.CreateAgent(4, 1797, "+1797", "Jamie", "Tester");

            // Validate Initial States
            Helper.AssertAgentState(agent1, AgentStates.NotLoggedIn, AgentAvailableState.NotApplicable, "Agent 1");
            // Baseline before any event: both agents are NotLoggedIn with availability
            // NotApplicable.
            Helper.AssertAgentState(agent2, AgentStates.NotLoggedIn, AgentAvailableState.NotApplicable, "Agent 2");

            // Validate Initial Inbox
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // Both inboxes start empty, so the counts of 1 asserted later can only come from
            // injected events and not from creating the agents.
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");

            // Start Conversation 1
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_0, 4);
            // Events 0 to 6 move both agents to Ready/Idle. The checks that follow show this
            // change of state adds nothing to either inbox.
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_1, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_2, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_3, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_4, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_5, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_6, 4);
            Helper.AssertAgentState(agent1, AgentStates.Ready, AgentAvailableState.Idle, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Ready, AgentAvailableState.Idle, "Agent 2");

            // Being Ready does not create an inbox item; both counts are still 0 here.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");

            // Agent-2 Calls Agent-1
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_7, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_8, 4);
            // After event 9, agent 1 holds one inbox item. Agent 2's inbox is not checked at this
            // point.
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_9, 4);
            // Started

            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");

            // The ringing item exists before any caller details arrive. AgentNow's three fields
            // are empty, the item's from name and line are empty, and both "to" slots hold agent
            // 1's LineUri. The trailing null Guid, 0 and false match every other inbox assertion
            // in this test.
            Helper.AssertAgentState(agent1, AgentStates.NotReady, AgentAvailableState.Ringing, "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Ringing, string.Empty, string.Empty, agent1.Employee.LineUri, agent1.Employee.LineUri, default(Guid?), 0, false, "Agent 1", "");

            // Events 10 to 35 fill in the call's parties without changing the item's Ringing
            // state. After them, agent 1's item shows agent 2's name and line as the from party
            // and agent 1's name and line as the to party.
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_10, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_11, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_12, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_13, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_14, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_15, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_16, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_17, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_18, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_19, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_20, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_21, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_22, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_23, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_24, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_25, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_26, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_27, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_28, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_29, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_30, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_31, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_32, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_33, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_34, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_35, 4);

            // AgentNow for agent 1 now carries agent 2's name, and agent 2's LineUri in both line
            // fields.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, agent2.Name, agent2.Employee.LineUri, agent2.Employee.LineUri, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Ringing, agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, default(Guid?), 0, false, "Agent 1", "");

            // Event 36 alone gives agent 2 its inbox item. Before this event agent 2's count was
            // last asserted as 0.
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_36, 4);

            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");

            // Agent 2 is asserted as OutboundAndOnHold with availability Ringing, while its inbox
            // item is Queued rather than Ringing. Its AgentNow is still empty at this stage, as
            // agent 1's was when its item first appeared.
            Helper.AssertAgentState(agent2, AgentStates.OutboundAndOnHold, AgentAvailableState.Ringing, "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Queued, agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, default(Guid?), 0, false, "Agent 2", "");

            // Events 37 to 39 move agent 2's item from Queued to Dialing and fill agent 2's
            // AgentNow with agent 1's name and LineUri followed by agent 2's own LineUri. Agent
            // 1's item is checked again and remains Ringing with the same parties.
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_37, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_38, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_39, 4);

            Helper.AssertAgentNowCallDetails(agent2.AgentNow, agent1.Name, agent1.Employee.LineUri, agent2.Employee.LineUri, "Agent 2");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Ringing, agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, default(Guid?), 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Dialing, agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, default(Guid?), 0, false, "Agent 2", "");

            // Events 40 to 43 clear agent 2's side first. Agent 2 returns to Ready/Idle and its
            // inbox empties, while agent 1 is only checked after event 44.
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_40, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_41, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_42, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_43, 4);
            // Agent-2 to Agent-1 Call Ended

            Helper.AssertAgentState(agent2, AgentStates.Ready, AgentAvailableState.Idle, "Agent 2");

            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");

            // Event 44 alone returns agent 1 to Ready/Idle and removes its inbox item.
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_44, 4);
            // Agent-1 Call Ended

            Helper.AssertAgentState(agent1, AgentStates.Ready, AgentAvailableState.Idle, "Agent 1");

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");

            // Events 45 to 49 return both agents to NotLoggedIn/NotApplicable with empty inboxes.
            // All statistics below are read after this final state.
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_45, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_46, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_47, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_48, 4);
            this.InjectConversationEvent(Resources.OffboardInboxTests_NonAcdCallFromAgentToAgent_49, 4);
            // Agent-1 and Agent-2 logged out

            Helper.AssertAgentState(agent1, AgentStates.NotLoggedIn, AgentAvailableState.NotApplicable, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.NotLoggedIn, AgentAvailableState.NotApplicable, "Agent 2");
            Helper.AssertAgentState(agent1, AgentStates.NotLoggedIn, AgentAvailableState.NotApplicable, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.NotLoggedIn, AgentAvailableState.NotApplicable, "Agent 2");

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");

            // Data
            mTestInterval = new DateTime(2018, 1, 25, 16, 0, 0).ToLocalTime();

            // Assert Agent 1 Statistics
            var agent1Stats = ((ConvAgent)agent1).AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            // Every counter is listed explicitly so the expected interval states the full outcome.
            // For agent 1 only the internal outbound counters are non-zero. The totals match the
            // internal plus external parts: OutCount 1 = InternalOutCount 1 + ExternalOutCount 0,
            // and OutDuration 63 = InternalOutDuration 63 + ExternalOutDuration 0.
            var dt1 = new AgentInterval(agent1, mTestInterval)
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
                InternalOutDuration = 63,
                NonACDCount = 0,
                NonACDDuration = 0,
                OutCount = 1,
                OutDuration = 63,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0
            };
            // The cast requires the returned object to be an AgentInterval; any other runtime type
            // throws InvalidCastException before the comparison runs.
            Helper.AssertVoiceAgentInterval(dt1, (AgentInterval)agent1Stats, "Agent 1");

            // Assert Agent 2 Statistics
            var agent2Stats = ((ConvAgent)agent2).AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            // Agent 2's single call is counted under non-ACD rather than outbound. NonACDCount 1
            // equals InternalNonACDCount 1 + ExternalNonACDCount 0, and NonACDDuration 52 equals
            // InternalNonACDDuration 52 + ExternalNonACDDuration 0.
            var dt2 = new AgentInterval(agent2, mTestInterval)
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
                InternalNonACDDuration = 52,
                InternalOutCount = 0,
                InternalOutDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 52,
                OutCount = 0,
                OutDuration = 0,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0
            };
            // Same comparison and cast as for agent 1, using agent 2's interval for the same
            // mTestInterval key.
            Helper.AssertVoiceAgentInterval(dt2, (AgentInterval)agent2Stats, "Agent 2");

            // Validate Agent Shift Daytotals

            // Assert Agent 1 Shift Daytotals
            var at1 = new TestAgentShiftDayTotals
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
                LastCreditedDuration = 20,
                LoggedInNotPresentDuration = 35,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 0,
                NonACDDuration = 0,
                Occupancy = 63,
                OutCount = 1,
                OutDuration = 63,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 98,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0
            };

            // Agent 1's shift-day totals repeat its interval figures: OutCount 1 and OutDuration
            // 63. Occupancy is expected to be 63, the same as OutDuration, because no other
            // activity counter is non-zero. The shift totals are reached through two casts,
            // ConvAgent and then AgentShifts, and either throws InvalidCastException if the
            // runtime type differs.
            Helper.AssertAgentShiftDayTotals(at1, ((AgentShifts)((ConvAgent)agent1).ShiftStats).ShiftDayTotals, "Agent 1");

            // Assert Agent 2 Shift Daytotals
            var at2 = new TestAgentShiftDayTotals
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
                LastCreditedDuration = 25,
                LoggedInNotPresentDuration = 43,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 52,
                Occupancy = 52,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 99,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0
            };

            // Agent 2's expected totals mirror its interval figures: NonACDCount 1 and
            // NonACDDuration 52, with Occupancy 52 equal to NonACDDuration because all other
            // activity counters are zero. ShiftDuration, LastCreditedDuration and
            // LoggedInNotPresentDuration differ from agent 1's values because they depend on when
            // each agent's events arrive in the sequence.
            Helper.AssertAgentShiftDayTotals(at2, ((AgentShifts)((ConvAgent)agent2).ShiftStats).ShiftDayTotals, "Agent 2");
            #endregion NonAcdCallFromAgentToAgent

            #endregion Test Methods
        }
    }
}
