/*
 * Replays one ACD call through the statistics engine by injecting raw records in time order, then
 * checks the resulting live state and stored interval totals. The records first log two agents
 * into queue1 and then log them out. A call then waits in the queue. Agent 2100 logs back in,
 * answers it, enters work timer and becomes available again. After a second interval record,
 * expected objects for the agent, account code, queue, shift, agent-by-queue, trunk and DNIS views
 * are built and compared through the shared Helper methods, and the views are then checked against
 * each other. Each InjectRecord call mutates shared engine state, so the order of the records is
 * part of what is tested.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.Framework.Configuration;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;
using System;
using System.Collections;


namespace BAL.DataAnalysis.UnitTests.Statistics
{
    partial class ReportingStatisticsTests : ReportingStatisticsTestBase
    {
        /// <summary>
        /// NUnit test in the partial ReportingStatisticsTests class that relies on inherited fields
        /// such as agent1, agent2, queue1, trunk1, dnis1, extn1, accountCode and testInterval. The
        /// expected values assume that every record below arrives within the single interval fixed
        /// at the start.
        /// </summary>
        [Test()]
        public void AcdCallToQueueWithAccountCode()
        {
            // The interval start is assigned before the parser date is updated and the common
            // configuration is built. Every by-period lookup at the end (GetCreateAgentInterval,
            // GetCreateQueueInterval, GetCreateTrunkInterval, GetCreateDNISInterval and the
            // account-code helpers) keys on this same value.
            testInterval = new DateTime(2017, 10, 25, 15, 15, 0);
            UpdateParserDate();
            BuildCommonConfiguration();

            // These locals copy the class-level static values and shadow them, so the call-detail
            // and inbox assertions below compare against the same caller name and number as the
            // shared setup.
            string callerName = ReportingStatisticsTests.callerName;
            string callerNumber = ReportingStatisticsTests.callerNumber;

            // interval record to track timing
            InjectRecord("57R15134320171025");

            // Queue 2101 logs in
            InjectRecord("60B1513552101   2101   00");
            // Agent state timer (in)
            InjectRecord("--y151354|51|1|50|2101-|225241132|3017|278|11|0|");
            // Agent IF RRR
            InjectRecord("62K15135511000000100000000000");
            // Queue IF RRR C0000003E000000
            InjectRecord("63Q1513571000000010000");

            // These records come in d/e pairs, one pair per device ID, all with the same
            // timestamp. None of the assertions below refers to these devices.
            InjectRecord("--d151451P001   3000   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151451P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d151451P002   3001   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151451P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d151451P003   3002   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151451P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d151451P100   3100   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151451P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d151451P101   3101   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151451P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d151451P102   3102   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151451P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");

            // The second login sequence is for 2100, the device that later answers the call as
            // agent1.
            InjectRecord("80B1515002100   2100   00");
            // Agent state timer (in)
            InjectRecord("--y151500|52|1|50|2100-|225222532|3017|278|11|0|");
            // Agent IF RRR
            InjectRecord("81Q1515011000000000000");
            // Queue IF RRR
            InjectRecord("--y151502|53|1|50|1100-|123425820|3015|270|6|0|");
            // Queue down to 1	Agent 2101 set to available running
            InjectRecord("83K15150311000000000000000000");

            // Agent extensions set to available running
            InjectRecord("--y151505|54|2|51|1100-|123425820|3029|1204|12||");
            // The same record is repeated for several extension IDs with consecutive sequence
            // numbers, so each extension gets its own timer update rather than a shared one.
            InjectRecord("--y151505|55|2|51|1100-|123425820|3029|1203|12||");
            InjectRecord("--y151505|56|2|51|1100-|123425820|3029|1201|12||");
            InjectRecord("--y151505|57|2|51|1100-|123425820|3029|1202|12||");
            InjectRecord("--y151505|58|2|51|1100-|123425820|3029|1200|12||");

            // This record is followed at once by timer records for both 1100 and 2100, which share
            // the same transfer target values in their last fields.
            InjectRecord("87A1515161100   2100   00");
            // Log agent out
            InjectRecord("--y151516|59|2|49|1100-|123425820|3019|1300|13|2100|1100|1|");
            // It mirrors the preceding record for the other device ID. Both must arrive before the
            // timers restart below.
            InjectRecord("--y151516|60|2|49|2100-|225222532|3019|1300|13|2100|1100|1|");
            // restart Agent avail timers
            InjectRecord("--y151516|62|1|50|1100-|123425820|3017|278|11|0|");
            // The timer restart for 2100 uses the same field values as the earlier 2101 record,
            // differing only in sequence number and device.
            InjectRecord("--y151516|63|1|50|2100-|225222532|3015|270|6|0|");
            // Agent extensions set to available running
            InjectRecord("--y151516|64|2|52|2100-|225222532|3033|5|13|1|110||1|");
            // A duplicate of the previous record, including the sequence-specific fields after the
            // sequence number. The assertions below depend on the engine state after both records.
            InjectRecord("--y151516|65|2|52|2100-|225222532|3033|5|13|1|110||1|");

            // Agent 1101 and 2101 avail. Queue 2 drops to 1 MKB+
            InjectRecord("88Q1515171000000010000");
            // It comes right after the matching Q record, and the pair together moves the queue
            // counts stated in the comment above.
            InjectRecord("90K15151911000000100000000000");

            // Agent use time -allow Idle and MKB count on Queue3 to drop
            InjectRecord("--y151522|66|1|50|1101-|123433260|3015|270|6|0|");

            // WkTimer
            InjectRecord("95A1515371101   2101   00");
            // out of interval
            InjectRecord("96A1515371100   2100   00");

            // Agent xfer to 2101 starts timers
            InjectRecord("--y151537|67|2|49|1101-|123433260|3019|1300|13|2101|1101|1|");
            // It mirrors the 1101 record above for 2101. The availability records that follow
            // depend on both transfer timers having started.
            InjectRecord("--y151537|68|2|49|2101-|225241132|3019|1300|13|2101|1101|1|");
            // Agent 1101 Avail
            InjectRecord("--y151537|70|1|50|1101-|123433260|3017|278|11|0|");
            // Agent 2101 Not Avail
            InjectRecord("--y151537|71|1|50|2101-|225241132|3015|270|6|0|");
            // new login restart in use timers
            InjectRecord("--y151537|72|2|52|2101-|225241132|3033|5|13|1|110||1|");
            // A duplicate in-use record for 2101. It mirrors the earlier pair sent for 2100.
            InjectRecord("--y151537|73|2|52|2101-|225241132|3033|5|13|1|110||1|");

            // queue login - avail down to 1 Idle and MKB++ Rpt down to 2, also log xfer AW 2101
            InjectRecord("97K15153911000000200000000000");
            // Queue IF RRR
            InjectRecord("98Q1515411000000020000");

            // logout 2100 2101 ans by any
            InjectRecord("--j1515552100   2100   0010.33.28.98:632340               ");
            // This logout-style record for 2101 matches the one for 2100 above. Both are sent
            // before the first live-state checks.
            InjectRecord("--j1515552101   2101   0010.33.28.98:632340               ");


            // The first checkpoint is reached before any call enters queue1. There is no call
            // load, and the two idle entries match the two agents asserted as available next.
            Assert.AreEqual(0, queue1.CallLoad,
                "queue1 CallLoad");
            // An idle count of 2 is the starting point for the drop to 0 after the logout records
            // below.
            Assert.AreEqual(2, queue1.QueueNow.Idle.Count,
               "queue1 Idle");
            // Both agents must be available here. Otherwise the logout records that follow would
            // not move them to NotLoggedIn from a known state.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Avail, "Agent 1");
            // agent2 is checked at this point and again after logout only. Every later assertion
            // concerns agent1 alone.
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Avail, "Agent 2");

            // logout - decrement In Use timers -no logout indicator until end of call given logins in use.
            InjectRecord("03E1515552100   2100   00");
            // This repeats the previous record for 2100 with the next sequence prefix.
            InjectRecord("04E1515552100   2100   00");
            // This is the first of the two logout records for 2101.
            InjectRecord("05E1515552101   2101   00");
            // This is the second logout record for 2101. The state checks follow it.
            InjectRecord("06E1515552101   2101   00");

            // After logout both agents have no available sub-state (Null), not just a changed main
            // state.
            Helper.AssertAgentState(agent1, AgentStates.NotLoggedIn, AgentAvailableState.Null, "Agent 1");
            // agent2 stays logged out for the rest of the test. That is why queue1 later shows
            // only one idle agent.
            Helper.AssertAgentState(agent2, AgentStates.NotLoggedIn, AgentAvailableState.Null, "Agent 2");

            // The idle entries move out of the idle list while the MKB list holds two entries, one
            // per agent. These are the MinAgents 0 and MaxAgents 2 bounds expected in the queue
            // period data.
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count,
               "queue1 Idle");
            // The MKB count of 2 checked here falls to 1 once only 2100 logs back in.
            Assert.AreEqual(2, queue1.QueueNow.MKB.Count,
               "queue1 MKB");

            //Queue IF RRR
            InjectRecord("07Q1515571000000000000");
            // This closes the idle period before the call arrives. The queue record above and this
            // K record reset the queue counters.
            InjectRecord("09K15155911000000000000000000");

            // The call-arrival records carry the caller and account-code fields of the call that
            // is later answered. After the following Q/K pair the queue reports one call waiting.
            InjectRecord("--y151618|82|4|50|3100-|225172420|3030|357|10|831|0|7|9204|4010|Dana Whitfield|3100||830|7|9204|||||0|AD2DB9A735A506626C68|||");
            // It has the same call identifier as the previous record but a different group target.
            // Both are needed before the queue reports the waiting call.
            InjectRecord("--y151618|83|4|52|3100-|225172420|3030|289|10|831|8|7|9204|110|Agent Group 110|||0|AD2DB9A735A506626C68|||");
            // It is the first of a series of Q records with rising trailing values, each followed
            // by a K record. They advance the waiting state of the one queued call.
            InjectRecord("15Q1516211000010000001");
            // Each K record follows its Q record. The CW check below runs only after this first
            // pair.
            InjectRecord("17K15162311000100000030000000");
            // CW is 1 here, and the period data later expects MaxCW 1, so the later Q/K pairs must
            // not add waiting calls.
            Assert.AreEqual(1, queue1.QueueNow.CW, "queue1 Calls Waiting");

            // Each following Q/K pair repeats the same pattern with a larger trailing value. The
            // largest one reached is what the LW assertion checks.
            InjectRecord("18Q1516251000010000005");
            // This is the K record that pairs with the Q record above.
            InjectRecord("20K15162711000100000070000000");

            // This is the next Q record in the series.
            InjectRecord("21Q1516291000010000009");
            // This is the K record that pairs with it.
            InjectRecord("23K15163111000100000110000000");

            // This Q record continues the same series.
            InjectRecord("24Q1516331000010000013");
            // This is its matching K record.
            InjectRecord("26K15163511000100000150000000");

            // This Q record continues the series.
            InjectRecord("27Q1516371000010000017");
            // This is its matching K record.
            InjectRecord("29K15163911000100000190000000");

            // This Q record continues the series.
            InjectRecord("30Q1516411000010000021");
            // This is its matching K record.
            InjectRecord("32K15164311000100000230000000");

            // This Q record continues the series.
            InjectRecord("33Q1516451000010000025");
            // This is its matching K record.
            InjectRecord("35K15164711000100000270000000");

            // The last Q record in the series has no K partner before the agent logs in.
            InjectRecord("36Q1516491000010000029");

            //agent 2100 login
            InjectRecord("--l1516492100   2100   0010.33.28.98:632340               ");
            // After this login record only agent1 (2100) is back, so Idle and MKB each hold one
            // entry, not the two seen before logout.
            InjectRecord("37F1516492100   2100   00");

            // agent1 must be available before the call is routed to it. The ACD assertion below
            // depends on this state.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Avail, "Agent 1");
            // The idle count of 1 is the one agent back from logout.
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count,
              "queue1 Idle");
            // The MKB count of 1 is left over from the two seen after logout.
            Assert.AreEqual(1, queue1.QueueNow.MKB.Count,
              "queue1 MKB");
            
            // This record and the two timer records after it route the waiting call to 2100. They
            // arrive before the longest-waiting check so that it sees the final wait value.
            InjectRecord("38T151649P100   2100   00");
            // This timer record for 2100 carries the caller, queue and agent-group fields together
            // with the same call identifier as the arrival records.
            InjectRecord("--y151649|86|1|49|2100-|225222532|3010|385|10|831|7|9204|4010|Dana Whitfield|3100||830|7|9204|3100|Queue 3100|3100||0|7|9204|110|Agent Group 110|3100||0|3100|AD2DB9A735A506626C68|||7|9204|3100|Queue 3100|3100||0|");
            // This queue-side record names Agent 2100 as the target of the same call identifier.
            InjectRecord("--y151649|87|4|53|3100-|225172420|3030|293|6|831|0|7|9204|110|Agent Group 110|||0|7|9204|2100|Agent 2100|||831|AD2DB9A735A506626C68|||");

            // The wait value of 29 seen here is the same one later expected as MaxLW in the queue
            // period data.
            Assert.AreEqual(29, queue1.QueueNow.LW, "queue1 Longest Waiting");
            // These two queue and agent updates lead up to the record that puts the agent on the
            // call.
            InjectRecord("40K15165111000000100000000000");
            InjectRecord("41Q1516531000000010000");
            // After this record agent1 is on ACD. Its live call details must show the caller name
            // and number and queue1's dialable number.
            InjectRecord("43G151655P100   2100   00");
            // Both the main state and the available sub-state are checked. An agent marked ACD
            // without OnACD would fail here.
            Helper.AssertAgentState(agent1, AgentStates.ACD, AgentAvailableState.OnACD, "Agent 1");
            // The queue is identified by its Dialable value here, but by its PKey in the inbox
            // assertion below.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, queue1.Dialable, "Agent 1");

            // Exactly one inbox item exists. Every later inbox check reads index 0, so an extra
            // item would move which entry is tested.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent Inbox items");
            // The item starts in the ACD state with the queue PKey and 0 in the numeric argument.
            // It has no conference display and an empty reason code.
            Helper.AssertInboxItem(
                               agent1.Inbox.Items[0], 
                               InboxItemState.ACD, 
                               agent1.Name, 
                               agent1.ID, 
                               callerName, 
                               callerNumber,
                               queue1.PKey, 
                               0, 
                               displayConference: false, 
                               stateDisplay: "Agent 1",
                               reasonCode: "");

            // Before the ring record the client info carries the agent and extension IDs, and its
            // last string argument is null.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, null, "Agent 1");

            // The queue moves the agent from its idle list into its ACD list, so the two counts
            // shift by one each, from Idle 1 to ACD 1 with Idle 0.
            Assert.AreEqual(1, queue1.QueueNow.ACD.Count, "Queue1 ACD");
            // The idle list must be empty while the agent handles the call.
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle");

            //FirstRing
            InjectRecord("--y151654|88|1|49|2100-|225222532|3005|78|2|831|7|9204|4010|Dana Whitfield|3100||830|7|9204|2100|Agent 2100|3100||0|AD2DB9A735A506626C68|||");
            // After the first-ring record the same inbox item changes from ACD to Ringing. All
            // other fields keep the same values as before.
            Helper.AssertInboxItem(
                       agent1.Inbox.Items[0],
                       InboxItemState.Ringing,
                       agent1.Name,
                       agent1.ID,
                       callerName,
                       callerNumber,
                       queue1.PKey,
                       0,
                       displayConference: false,
                       stateDisplay: "Agent 1",
                       reasonCode: "");

            // The ring record fills the last client-info string. That string is the agent ID and
            // the caller number, each followed by a pipe, so for an agent ID 7 and caller 4010 it
            // reads "7|4010|".
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, $"{agent1.ID}|{callerNumber}|", "Agent 1");

            //second ring
            InjectRecord("--y151716|89|1|49|2100-|225222532|3022|394|2|831|1|0|");

            //agent break
            InjectSmdrRecord(" 10/25 15:16:55  0000:00:22 T1111   0035 P100 110 110                2100                                  000   4010                 3100               A0000862 A                                            ", "1");

            //agent back - call ends
            InjectSmdrRecord(" 10/25 15:17:17  0000:01:41 T1111   0000 P100 110 110                2100                                1 000   4010                 3100               A0000862 A                                            ", "1");
            // It follows the two SMDR records. After this record the agent is in Worktimer with a
            // Null sub-state, and the period data later counts one work-timer session of 31.
            InjectRecord("74L1518582100   2100   00");
            // This work-timer state comes before the WrapUp check. The inbox item state changes
            // only after the next timer record.
            Helper.AssertAgentState(agent1, AgentStates.Worktimer, AgentAvailableState.Null, "Agent 1");

            //MKB+ - 74 ends ans removes from Not Ans
            InjectRecord("--y151858|90|1|49|2100-|225222532|3001|10|6|831|1|AD2DB9A735A506626C68|||");
            // The inbox item is still present but in WrapUp. It is removed only once the agent
            // becomes available again.
            Assert.AreEqual(InboxItemState.WrapUp, agent1.Inbox.Items[0].State, "agent1 Inbox Item State");

            InjectRecord("--m1519282100   2100   00                                User Action");
            // This record, together with the user-action record above, returns agent1 to Available
            // with the Avail sub-state.
            InjectRecord("83M1519292100   2100   00");
            // The agent is available again before the timer record that clears the inbox.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Avail, "Agent 1");

            // this makes Q available again
            InjectRecord("--y151929|91|1|50|2100-|225222532|3018|322|6|0|");
            // After this timer record the inbox is empty, so the item is only removed after the
            // agent is fully available again.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "agent1 Inbox Items");

            // The queue counts return to one idle and one MKB entry, matching the state before the
            // call was routed.
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "queue1 Idle");
            // The MKB entry here is agent2's, which stayed logged out.
            Assert.AreEqual(1, queue1.QueueNow.MKB.Count, "queue1 MKB");

            // A second record of the same kind as the opening interval record is sent before any
            // stored interval data is read. The assertions below therefore check the totals as
            // they stand after it.
            InjectRecord("92R15200320171025");

            // The expected agent interval for the same start time holds one external ACD call with
            // an account code, 123 of talk and 35 to answer. Every other counter is zero.
            AgentInterval agentPerfExpected = new AgentInterval(agent1, testInterval);
            agentPerfExpected.ACDCount = 1;
            // The single ACD call is also the single account-coded call, which is why
            // InboundAccountCodesCount below is 1 as well.
            agentPerfExpected.ACDCountWithAccountCode = 1;
            // The value of 123 recurs as the talk duration in the queue, shift, trunk and DNIS
            // expectations below.
            agentPerfExpected.ACDDuration = 123;
            agentPerfExpected.ACDTimeToAns = 35;
            agentPerfExpected.AbandonCount = 0;
            agentPerfExpected.ConfCount = 0;
            // The call counts as external, so the external ACD figures equal the overall ACD
            // figures: 1 call, 123 seconds.
            agentPerfExpected.ExternalACDCount = 1;
            agentPerfExpected.ExternalACDDuration = 123;
            agentPerfExpected.ExternalNonACDCount = 0;
            agentPerfExpected.ExternalNonACDDuration = 0;
            agentPerfExpected.ExternalOutCount = 0;
            agentPerfExpected.ExternalOutDuration = 0;
            // The account code is counted as inbound, while OutboundAccountCodesCount stays zero.
            agentPerfExpected.InboundAccountCodesCount = 1;
            agentPerfExpected.InternalACDCount = 0;
            agentPerfExpected.InternalACDDuration = 0;
            agentPerfExpected.InternalNonACDCount = 0;
            agentPerfExpected.InternalNonACDDuration = 0;
            agentPerfExpected.InternalOutCount = 0;
            agentPerfExpected.InternalOutDuration = 0;
            agentPerfExpected.NonACDCount = 0;
            agentPerfExpected.NonACDDuration = 0;
            agentPerfExpected.OutCount = 0;
            agentPerfExpected.OutDuration = 0;
            agentPerfExpected.OutboundAccountCodesCount = 0;
            agentPerfExpected.RequeueCount = 0;
            agentPerfExpected.ShortOutCount = 0;
            agentPerfExpected.TotalTTAbd = 0;
            agentPerfExpected.TransInCount = 0;
            agentPerfExpected.TransOutCount = 0;

            // GetCreateAgentInterval fetches the stored interval for testInterval, or creates one.
            // A wrong interval key would therefore compare against an empty record rather than
            // fail the lookup.
            var agentInFactPerf = agent1.AgentByPeriod.GetCreateAgentInterval(testInterval);
            Helper.AssertVoiceAgentInterval(agentPerfExpected, agentInFactPerf, "Agent 1");

            // The account-code-by-agent figures expect 101 for duration, not the 123 used for the
            // agent and queue talk totals. These two durations are not required to match.
            AccountCodeByAgentInterval aa1ExpectedV = new AccountCodeByAgentInterval(testInterval, accountCode, agent1);
            aa1ExpectedV.ACDCount = 1;
            aa1ExpectedV.ACDDuration = 101;
            // The actual record is found by agent, account code and interval together.
            AccountCodeByAgentInterval aa1ActV = Helper.GetAccountCodeByAgentInterval(agent1, accountCode, testInterval);
            Helper.AssertAccountCodeByAgentInterval(aa1ExpectedV, aa1ActV, "Agent 1 Account Code 1");

            // The account-code-by-queue figures mirror the by-agent ones: 1 call, 101 seconds.
            // Time to answer here is 0 even though the agent interval records 35.
            AccountCodeByQueueInterval aq1ExpectedV = new AccountCodeByQueueInterval(testInterval, accountCode, queue1);
            aq1ExpectedV.ACDCount = 1;
            aq1ExpectedV.ACDDuration = 101;
            aq1ExpectedV.ACDTimeToAns = 0;
            aq1ExpectedV.RequeueCount = 0;
            // The cross-checks at the end compare this record's count and duration with the
            // by-agent record.
            AccountCodeByQueueInterval aq1ActV = Helper.GetAccountCodeByQueueInterval(queue1, accountCode, testInterval);
            Helper.AssertAccountCodeByQueueInterval(aq1ExpectedV, aq1ActV, "Queue 1 Account Code 1");


            // The expected queue totals are built from one answered call. TotalOccupancy 208 =
            // TotalTalk 123 + TotalMkb 54 + TotalWorktimer 31. AvgTalkTime 123 = 123 / 1 answered.
            // ASA 35 = TotalTTAns 35 / 1. Ans1Percent 100 because the one answered call falls in
            // the first answer band.
            TestQueueTotalsData q1ExpectedVoice = new TestQueueTotalsData
            {
                Abandoned_15Min = 0,
                Abandoned_60Min = 0,
                ASA_15Min = 35,
                ASA_60Min = 35,
                AbandonPercent = 0,
                AbandonedCount = 0,
                AbandonedPerc_15Min = 0,
                AbandonedPerc_60Min = 0,
                Ans1Count = 1,
                Ans1Percent = 100,
                Ans2Count = 0,
                Ans2Percent = 0,
                Ans3Count = 0,
                Ans3Percent = 0,
                Ans4Count = 0,
                Ans4Percent = 0,
                AnswerPercent = 100,
                AnswerPercent_15Min = 100,
                AnswerPercent_60Min = 100,
                Answered = 1,
                Answered_15Min = 1,
                Answered_60Min = 1,
                AverageAbandon = 0,
                AverageSpeedOfAnswer = 35,
                AvgAbn_15Min = 0,
                AvgAbn_60Min = 0,
                AvgIntf_15Min = 0,
                AvgIntf_60Min = 0,
                AvgTalkTime = 123,
                AvgTalk_15Min = 123,
                AvgTalk_60Min = 123,
                CurrentUnavailable = 0,
                DialOutOfQueue = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 123,
                InterflowAndAcdCount = 0,
                InterflowCount = 0,
                Interflowed_15Min = 0,
                Interflowed_60Min = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                Last15MinutesExternalACDCount = 1,
                Last15MinutesExternalACDDuration = 123,
                Last15MinutesInternalACDCount = 0,
                Last15MinutesInternalACDDuration = 0,
                Last15MinutesServiceCount = 0,
                LastHourExternalACDCount = 1,
                LastHourExternalACDDuration = 123,
                LastHourInternalACDCount = 0,
                LastHourInternalACDDuration = 0,
                LastHourServiceCount = 0,
                Offered = 1,
                Offered_15Min = 1,
                Offered_60Min = 1,
                ReQueued_15Min = 0,
                ReQueued_60Min = 0,
                RequeueCount = 0,
                ServiceCount = 0,
                ServicePercent = 0,
                ServicePercent_15Min = 0,
                ServicePercent_60Min = 0,
                ShortAbandonedCount = 0,
                ShortTalkCount = 0,
                TTAns_15Min = 35,
                TTAns_60Min = 35,
                TotalMkb = 54,
                TotalOccupancy = 208,
                TotalTTAbd = 0,
                TotalTTAns = 35,
                TotalTalk = 123,
                TotalUnavailable = 0,
                TotalWorktimer = 31,
                Unavailable_15Min = 0,
                Unavailable_60Min = 0
            };
            // with new bug fix for ccctti 133419 clearing Mkb to queue totals - this test and others draw on mkb and occ from q totals if CREDITAGENTSHIFTMKBDNDTOALLASSOCQUEUES is off
            if (!StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
            {
                // With the setting off, MKB is not credited to the queue totals.
                q1ExpectedVoice.TotalMkb = 0;
                // Occupancy drops by the 54 of MKB it no longer includes: 123 talk + 31 work timer
                // = 154.
                q1ExpectedVoice.TotalOccupancy = 154;
            }
            // The totals are compared against the live QueueTotals object, not an interval record.
            Helper.AssertQueueTotals(q1ExpectedVoice, queue1.QueueTotals, "Queue 1");


            // The expected queue period data uses the same 123/35/54/31 figures. MaxAgents 2 and
            // MinAgents 0 come from the two logins and the later logouts. MaxCW 1 and MaxLW 29
            // match the live checks made while the call waited.
            TestQueueByPeriodData q1PerfExpectedVoice = new TestQueueByPeriodData()
            {
                ACDCount = 1,
                AbandonCount = 0,
                AnsACDByAgentCount = 1,
                AnsACDByAgentDuration = 123,
                AnsBy1Count = 1,
                AnsBy2Count = 0,
                AnsBy3Count = 0,
                AnsBy4Count = 0,
                AnsweredByNotAnAgentInDB = 0,
                CallbackAbandoned = 0,
                CallbackAnswered = 0,
                CallbackHandled = 0,
                CallbackMaxRetriesExceeded = 0,
                CallbackNew = 0,
                CallbackOffered = 0,
                CallbackRejected = 0,
                CallbackRequeued = 0,
                CallbackShortAbandon = 0,
                CallbackTotalTalkTime = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 123,
                HoldACDByAgentCount = 0,
                HoldACDByAgentDuration = 0,
                InterflowCount = 0,
                InterflowDuration = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                LastAgentsAvailable = 1,
                LastCallsWaiting = 0,
                LastLongestWaiting = 0,
                MKBCount = 1,
                MKBDuration = 54,
                MaxAgents = 2,
                MaxCW = 1,
                MaxLW = 29,
                MinAgents = 0,
                NumberOfExtensionAnsweredDIDCalls = 0,
                NumberOfExtensionExternalOutboundCalls = 0,
                Offered = 1,
                Occupancy = 208,
                RequeueCount = 0,
                ServiceCount = 0,
                ShortAbandonCount = 0,
                ShortTalkCount = 0,
                TotalDurationSecsExtensionAnsweredDIDCalls = 0,
                TotalDurationSecsExtensionExternalOutboundCalls = 0,
                TotalTTAbd = 0,
                TotalTTAns = 35,
                TotalTTInt = 0,
                TotalTalk = 123,
                TransferredToAgentACDCount = 0,
                TransferredToAgentACDCountViaACDRT = 0,
                TransferredToAgentACDDuration = 0,
                TransferredToAgentHoldACDByAgentCount = 0,
                TransferredToAgentHoldACDByAgentDuration = 0,
                TransferredToNotAgentCount = 0,
                UnavailableCount = 0,
                WkTimerByAgentCount = 1,
                WkTimerByAgentDuration = 31
            };
            // with new bug fix for ccctti 133419 clearing Mkb to queue by period - this test and others draw on mkb and occ from q totals if CREDITAGENTSHIFTMKBDNDTOALLASSOCQUEUES is off
            if (!StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
            {
                // The same rule applies to the period data: with the setting off, the MKB count
                // and duration are cleared.
                q1PerfExpectedVoice.MKBCount = 0;
                // Clearing the MKB duration removes the 54 seconds.
                q1PerfExpectedVoice.MKBDuration = 0;
                // Occupancy falls to 154, as in the totals: 208 − 54.
                q1PerfExpectedVoice.Occupancy = 154;
            }

            // The stored queue interval for testInterval is fetched or created, in the same way as
            // the agent interval.
            var q1InFactVPerf = queue1.IntervalData.GetCreateQueueInterval(testInterval);
            // This compared record is reused by the DNIS and agent cross-checks further down.
            Helper.AssertVoiceQueueByPeriodData(q1PerfExpectedVoice, q1InFactVPerf, "Queue 1");

            // Shift day totals are expected whatever the setting, so MKB 54 and occupancy 208 stay
            // here even when the queue figures are cleared. WTDuration and LastCreditedDuration
            // are both 31, from the single work-timer session.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals()
            {
                ACDCount = 1,
                ACDDuration = 123,
                AvgACDDuration = 123,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 123,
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
                LastCreditedDuration = 31,
                LoggedInNotPresentDuration = 0,
                MKBCount = 1,
                MKBDuration = 54,
                NonACDCount = 0,
                NonACDDuration = 0,
                Occupancy = 208,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 253,
                ShortACDCount = 0,
                WTCount = 1,
                WTDuration = 31
            }, ((AgentShifts)agent1.ShiftStats).ShiftDayTotals, "Agent 1");

            // Agent-by-queue data for agent1 in queue1 records the one call with 123 of talk and
            // 35 to answer.
            AgentByQueueData ab1ByQVoice =
                new AgentByQueueData(agent1, queue1);
            ab1ByQVoice.ACDCount = 1;
            ab1ByQVoice.ACDDuration = 123;
            ab1ByQVoice.ACDTimeToAns = 35;
            ab1ByQVoice.RequeueCount = 0;
            // The `as` cast yields null if GetData returns a different type, and that null is then
            // passed to the helper.
            AgentByQueueData ab1ByQVoiceAct =
                queue1.DeviceByDeviceManager.GetData(agent1) as AgentByQueueData;

            // The actual record is compared here, and at the end also against the queue period
            // data.
            Helper.AssertAgentByQueue(ab1ByQVoice, ab1ByQVoiceAct, "Queue 1 Agent 1");


            // The trunk interval holds the same one ACD call, 123 seconds and 35 to answer. It has
            // no non-ACD, outbound or abandoned traffic.
            VoiceTrunkByPeriodData tI1ExpectedVoice = new VoiceTrunkByPeriodData(trunk1, this.testInterval);
            tI1ExpectedVoice.AbandonCount = 0;
            tI1ExpectedVoice.ACDCount = 1;
            tI1ExpectedVoice.ACDDuration = 123;
            tI1ExpectedVoice.ACDTimeToAns = 35;
            // BusyPeak1 is checked as a fixed expected value. It has no counterpart in the other
            // views.
            tI1ExpectedVoice.BusyPeak1 = 14;
            tI1ExpectedVoice.NonACDCount = 0;
            tI1ExpectedVoice.NonACDDuration = 0;
            tI1ExpectedVoice.NonACDTimeToAns = 0;
            tI1ExpectedVoice.OutCount = 0;
            tI1ExpectedVoice.OutDuration = 0;
            tI1ExpectedVoice.TimeToAbd = 0;
            // The trunk interval is fetched or created for testInterval.
            VoiceTrunkByPeriodData tI1ActVoice = trunk1.IntervalData.GetCreateTrunkInterval(testInterval);

            // The trunk figures are later summed and compared with the DNIS interval.
            Helper.AssertTrunkInterval(tI1ExpectedVoice, tI1ActVoice, "Trunk 1");

            // The DNIS-by-queue expectation holds one offered and answered call. With only one
            // call, the maximum time to answer equals the total time to answer, 35.
            TestQueueByDNISData qD1ExpectedVoice = new TestQueueByDNISData();
            qD1ExpectedVoice.AbandonCount = 0;
            qD1ExpectedVoice.ACDCount = 1;
            qD1ExpectedVoice.ACDDuration = 123;
            qD1ExpectedVoice.ACDMaxTimeToAns = 35;
            qD1ExpectedVoice.InterflowCount = 0;
            qD1ExpectedVoice.MaxTimeToAbnd = 0;
            qD1ExpectedVoice.MaxTimeToInterflow = 0;
            qD1ExpectedVoice.Offered = 1;
            qD1ExpectedVoice.RequeueCount = 0;
            qD1ExpectedVoice.ServiceCount = 0;
            qD1ExpectedVoice.ShortAbandonCount = 0;
            qD1ExpectedVoice.TotalTTAbd = 0;
            qD1ExpectedVoice.TotalTTAns = 35;
            qD1ExpectedVoice.TotalTTInt = 0;
            qD1ExpectedVoice.UnavailableCount = 0;
            // The record is fetched or created from dnis1 with queue1 as the key. The `as` cast
            // yields null if another data type is stored there.
            QueueByDNISData qDNI1ActVoice = dnis1.DeviceByDevice.GetCreateData(queue1) as QueueByDNISData;

            // The helper receives the expected and actual DNIS-by-queue records.
            Helper.AssertDnisByQueue(qD1ExpectedVoice, qDNI1ActVoice, "DNIS 1 Queue 1");

            // The DNIS interval expects the call counts and times but zero for the staffing
            // figures (MKB, occupancy, agent and waiting peaks). Those figures are only expected
            // at queue and shift level.
            TestDNISIntervalData tIVoice = new TestDNISIntervalData();
            tIVoice.AbandonCount = 0;
            tIVoice.ACDCount = 1;
            tIVoice.AnsBy1Count = 1;
            tIVoice.AnsBy2Count = 0;
            tIVoice.AnsBy3Count = 0;
            tIVoice.AnsBy4Count = 0;
            tIVoice.InterflowCount = 0;
            tIVoice.IVROffered = 0;
            tIVoice.IVRTerminated = 0;
            tIVoice.IVRTalk = 0;
            tIVoice.MaxAgents = 0;
            tIVoice.MaxCW = 0;
            tIVoice.MaxLW = 0;
            tIVoice.MinAgents = 0;
            tIVoice.MKBCount = 0;
            tIVoice.MKBDuration = 0;
            tIVoice.NonACDCount = 0;
            tIVoice.NonACDTalk = 0;
            tIVoice.NonACDTTAns = 0;
            tIVoice.Occupancy = 0;
            tIVoice.Offered = 1;
            tIVoice.RequeueCount = 0;
            tIVoice.ServiceCount = 0;
            tIVoice.ShortACDCount = 0;
            tIVoice.ShortAbandonCount = 0;
            tIVoice.ShortTalkCount = 0;
            tIVoice.TerminatingAutoAtt = 0;
            tIVoice.TerminatingVoiceMail = 0;
            tIVoice.TerminatingAgent = 0;
            tIVoice.TerminatingExtension = 0;
            tIVoice.TotalTalk = 123;
            tIVoice.TotalTTAbd = 0;
            tIVoice.TotalTTAns = 35;
            tIVoice.TotalTTInt = 0;
            tIVoice.UnavailableCount = 0;
            // The DNIS interval is fetched or created for testInterval.
            DNISIntervalData d1InFactVoice = dnis1.IntervalData.GetCreateDNISInterval(testInterval);

            // This record is also used in the cross-checks with the trunk and queue views below.
            Helper.AssertDnisInterval(tIVoice, d1InFactVoice, "DNIS 1");


            // The cross-checks below compare actual values only, so they hold whatever the
            // expected numbers are. Here the account-code records by agent and by queue must agree
            // on the count.
            Assert.AreEqual(aa1ActV.ACDCount, aq1ActV.ACDCount, "Agent1 By Account Code is not equal to Queue1 by Account Code Acd Count");
            // They must also agree on duration, here 101 on both sides.
            Assert.AreEqual(aa1ActV.ACDDuration, aq1ActV.ACDDuration, "Agent1 By Account Code is not equal to Queue1 by Account Code Acd Duration");
            // Trunk and DNIS intervals must agree on the ACD call count.
            Assert.AreEqual(tI1ActVoice.ACDCount, d1InFactVoice.ACDCount, "Trunk by Period ACD Count did not equal Dnis By Period ACD Count");
            // They must also agree on the non-ACD call count.
            Assert.AreEqual(tI1ActVoice.NonACDCount, d1InFactVoice.NonACDCount, "Trunk by Period ACD Count did not equal Dnis By Period NonACD Count");
            // DNIS total talk must equal trunk ACD plus non-ACD duration: 123 + 0 = 123.
            Assert.AreEqual(d1InFactVoice.TotalTalk, tI1ActVoice.ACDDuration + tI1ActVoice.NonACDDuration
                , "Trunk by Period NonACD Duration + ACD Duration did not equal Dnis By Period total Talk");
            // DNIS total time to answer must equal trunk ACD plus non-ACD time to answer: 35 + 0 =
            // 35.
            Assert.AreEqual(d1InFactVoice.TotalTTAns, tI1ActVoice.ACDTimeToAns + tI1ActVoice.NonACDTimeToAns
            , "Trunk by Period NonACD Duration + ACD Duration did not equal Dnis By Period total Talk");

            // Trunk and DNIS must agree on the abandon count.
            Assert.AreEqual(tI1ActVoice.AbandonCount, d1InFactVoice.AbandonCount, "Trunk by Period Abandon Count did not equal Dnis By Period Abandon Count");
            // Trunk TimeToAbd must match DNIS TotalTTAbd, both 0 here.
            Assert.AreEqual(tI1ActVoice.TimeToAbd, d1InFactVoice.TotalTTAbd, "Trunk by Period TimeToAbd did not equal Dnis By Period AbandonCount Count");


            // The DNIS interval and the queue interval must agree on the ACD count.
            Assert.AreEqual(d1InFactVoice.ACDCount, q1InFactVPerf.ACDCount,
                       "Dnis by period ACD Count did not equal Queue by period ACD Count");
            // They must agree on total time to abandon.
            Assert.AreEqual(d1InFactVoice.TotalTTAbd, q1InFactVPerf.TotalTTAbd,
                "Dnis by period TotalTTAbd did not equal Queue by period TotalTTAbd");
            // They must agree on total time to answer.
            Assert.AreEqual(d1InFactVoice.TotalTTAns, q1InFactVPerf.TotalTTAns,
                "Dnis by period TotalTTAns did not equal Queue by period TotalTTAns");
            // They must agree on total time to interflow.
            Assert.AreEqual(d1InFactVoice.TotalTTInt, q1InFactVPerf.TotalTTInt,
                "Dnis by period TotalTTInt did not equal Queue by period TotalTTInt");
            // They must agree on total talk, here 123 on both sides.
            Assert.AreEqual(d1InFactVoice.TotalTalk, q1InFactVPerf.TotalTalk,
               "Dnis by period TotalTalk did not equal Queue by period TotalTalk");


            // The helper compares the queue period record with the agent period record.
            Helper.AssertQueuePerfAndAgentPerf(q1InFactVPerf, agentInFactPerf, "Queue 1 By Period Agent 1 By Period");
            // The helper compares the queue period record with the agent-by-queue record.
            Helper.AssertQueuePerfAndByMember(q1InFactVPerf, ab1ByQVoiceAct, "Queue 1 by Period Agent 1 By Queue 1");
        }
    }
}
