/*
 * Replays a scripted stream of raw event records into the statistics engine to model one queued
 * call that waits and is then dropped unanswered, while an agent logs off and back on around it.
 * Records are injected strictly in the order written, and assertions between them check live agent
 * and queue state at each step. At the end the test compares four accumulated views with
 * hand-written expected values: queue totals, queue per-period data, trunk per-period data and
 * DNIS data. It then cross-checks that trunk, DNIS and queue agree with each other. The shared
 * fields agent1, queue1, trunk1, dnis1 and testInterval tie the injected events to the objects
 * being checked.
 */
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;
using NUnit.Framework;
using System;
using System.Linq;
using System.Collections.Generic;

#region NameSpaces

using Stat = jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;

using Dev = jaltaRen.BAL.DataAnalysis.Devices;

#endregion

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    internal partial class ReportingStatisticsTests : ReportingStatisticsTestBase
    {
        /// <summary>
        /// NUnit test method. Each expected value further down is built by hand from the
        /// single-call scenario, so adding or removing an injected record usually means updating
        /// several expectation blocks together.
        /// </summary>
        [Test]
        public void AcdCallLongAbandon()
        {
            // The same value is passed later to GetCreateQueueInterval, GetCreateTrunkInterval and
            // GetCreateDNISInterval, so all three per-period lookups read the same period that the
            // injected events fall into.
            testInterval = new DateTime(2017, 11, 3, 14, 0, 0);

            // Both setup calls run before any record is injected, so every record below is
            // processed against the configuration and parser state they establish.
            UpdateParserDate();
            BuildCommonConfiguration();
            //162033|3/12/2017 2:03:13 PM|2-10001|Connected to lcs 3505, port num 1, node num 0
            InjectRecord(@"83R14075520171103");

            //1640824|3/3/2017 1:51:35 PM|3-10050|Query Queue Request(Call id:0:00001 Queue Number 3000, DN 10.47.45.25, User system, Role system)
            InjectRecord(@"--d140824P001   3000   10.47.45.25     system          Query Queue Request");
            //164540824|3/3/2017 1:51:35 PM|3-50041|Query Queue(Call id:0:00001 Queue Number 3000) Query Result - Global agent group cannot perform Remove_Path_DND or Remove_Path_Unavail action
            InjectRecord(@"--e140824P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");

            //1640824|3/3/2017 1:51:45 PM|3-10050|Query Queue Request(Call id:0:00002 Queue Number 3001, DN 10.47.45.25, User system, Role system)
            InjectRecord(@"--d140824P002   3001   10.47.45.25     system          Query Queue Request");
            //164540824|3/3/2017 1:51:45 PM|3-50041|Query Queue(Call id:0:00002 Queue Number 3001) Query Result - Global agent group cannot perform Remove_Path_DND or Remove_Path_Unavail action
            InjectRecord(@"--e140824P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");

            //1640824|3/3/2017 1:51:55 PM|3-10050|Query Queue Request(Call id:0:00003 Queue Number 3002, DN 10.47.45.25, User system, Role system)
            InjectRecord(@"--d140824P003   3002   10.47.45.25     system          Query Queue Request");
            //164540824|3/3/2017 1:51:55 PM|3-50041|Query Queue(Call id:0:00003 Queue Number 3002) Query Result - Global agent group cannot perform Remove_Path_DND or Remove_Path_Unavail action
            InjectRecord(@"--e140824P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");

            //1640824|3/3/2017 1:52:30 PM|3-10050|Query Queue Request(Call id:0:00004 Queue Number 3100, DN 10.47.45.25, User system, Role system)
            InjectRecord(@"--d140824P100   3100   10.47.45.25     system          Query Queue Request");
            //164540824|3/3/2017 1:52:30 PM|3-50041|Query Queue(Call id:0:00004 Queue Number 3100) Query Result - Global agent group cannot perform Remove_Path_DND or Remove_Path_Unavail action
            InjectRecord(@"--e140824P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");

            //1640824|3/3/2017 1:52:40 PM|3-10050|Query Queue Request(Call id:0:00005 Queue Number 3101, DN 10.47.45.25, User system, Role system)
            InjectRecord(@"--d140824P101   3101   10.47.45.25     system          Query Queue Request");
            //164540824|3/3/2017 1:52:40 PM|3-50041|Query Queue(Call id:0:00005 Queue Number 3101) Query Result - Global agent group cannot perform Remove_Path_DND or Remove_Path_Unavail action
            InjectRecord(@"--e140824P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");

            //1640824|3/3/2017 1:52:50 PM|3-10050|Query Queue Request(Call id:0:00006 Queue Number 3102, DN 10.47.45.25, User system, Role system)
            InjectRecord(@"--d140824P102   3102   10.47.45.25     system          Query Queue Request");
            //164540824|3/3/2017 1:52:50 PM|3-50041|Query Queue(Call id:0:00006 Queue Number 3102) Query Result - Global agent group cannot perform Remove_Path_DND or Remove_Path_Unavail action
            InjectRecord(@"--e140824P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");

            // Across this block the second pipe-separated field counts up from 01 to 43 with no
            // gaps, and the later records of this shape continue above 43. Keep that progression
            // in mind when inserting records.
            InjectRecord(@"--y140857|01|1|50|3000-|234302900|3016|272|11|0|");
            InjectRecord(@"--y140857|02|1|50|3001-|234307836|3016|272|11|0|");
            InjectRecord(@"--y140857|03|1|50|3002-|234313692|3016|272|11|0|");
            InjectRecord(@"--y140857|04|1|50|3100-|234318628|3016|272|11|0|");
            InjectRecord(@"--y140857|05|1|50|3101-|234327660|3016|272|11|0|");
            InjectRecord(@"--y140857|06|1|50|3102-|234336204|3016|272|11|0|");

            // These records follow the same pipe-separated layout as the block above. Rows whose
            // fourth field is 52 carry more trailing fields than rows whose fourth field is 50.
            InjectRecord(@"--y140857|07|1|50|2000-|234348316|3016|272|11|0|");
            InjectRecord(@"--y140857|08|1|50|2001-|234357116|3016|272|11|0|");
            InjectRecord(@"--y140857|09|1|50|2002-|234360716|3016|272|11|0|");
            InjectRecord(@"--y140857|10|1|50|2003-|234379436|3016|272|11|0|");
            InjectRecord(@"--y140857|11|1|50|2004-|234384060|3016|272|11|0|");
            InjectRecord(@"--y140857|12|1|50|2005-|234387660|3016|272|11|0|");
            InjectRecord(@"--y140857|13|1|50|2006-|234408396|3016|272|11|0|");
            InjectRecord(@"--y140857|14|1|50|2007-|234411996|3016|272|11|0|");
            InjectRecord(@"--y140857|15|1|50|2100-|234415596|3016|272|11|0|");
            InjectRecord(@"--y140857|16|1|50|2101-|234420812|3016|272|11|0|");
            InjectRecord(@"--y140857|17|1|50|2103-|137129220|3016|272|11|0|");
            InjectRecord(@"--y140857|18|1|50|2104-|137132940|3016|272|11|0|");
            InjectRecord(@"--y140857|19|1|50|2105-|137125500|3016|272|11|0|");
            InjectRecord(@"--y140857|20|1|50|2102-|137121780|3016|272|11|0|");
            InjectRecord(@"--y140857|21|1|50|1100-|234466044|3016|272|11|0|");
            InjectRecord(@"--y140857|22|1|50|1101-|234473484|3016|272|11|0|");
            InjectRecord(@"--y140857|23|1|50|1102-|234469764|3016|272|11|0|");
            InjectRecord(@"--y140857|24|1|50|1000-|234451164|3016|272|11|0|");
            // Mixed into the sequence, not grouped, so the original interleaving of the two record
            // shapes is preserved.
            InjectRecord(@"--y140857|25|2|52|2000-|234348316|3033|5|13|1|1||1|");
            InjectRecord(@"--y140857|26|2|52|2002-|234360716|3033|5|13|1|2||1|");
            InjectRecord(@"--y140857|27|1|50|1004-|234462324|3016|272|11|0|");
            InjectRecord(@"--y140857|28|1|50|1103-|234454884|3016|272|11|0|");
            InjectRecord(@"--y140857|29|1|50|1005-|234447444|3016|272|11|0|");
            InjectRecord(@"--y140857|30|2|52|2001-|234357116|3033|5|13|1|1||1|");
            InjectRecord(@"--y140857|31|1|50|1104-|234518116|3016|272|11|0|");
            InjectRecord(@"--y140857|32|2|52|2003-|234379436|3033|5|13|0||0|");
            InjectRecord(@"--y140857|33|2|52|2004-|234384060|3033|5|13|1|2||1|");
            InjectRecord(@"--y140857|34|2|52|2005-|234387660|3033|5|13|1|3||1|");
            InjectRecord(@"--y140857|35|1|50|1105-|234458604|3016|272|11|0|");
            InjectRecord(@"--y140857|36|2|52|2006-|234408396|3033|5|13|0||0|");
            InjectRecord(@"--y140857|37|2|52|2007-|234411996|3033|5|13|0||0|");
            InjectRecord(@"--y140857|38|2|52|2100-|234415596|3033|5|13|1|110||1|");
            InjectRecord(@"--y140857|39|2|52|2101-|234420812|3033|5|13|1|110||1|");
            InjectRecord(@"--y140857|40|2|52|2103-|137129220|3033|5|13|0||0|");
            InjectRecord(@"--y140858|41|2|52|2104-|137132940|3033|5|13|0||0|");
            InjectRecord(@"--y140858|42|2|52|2105-|137125500|3033|5|13|0||0|");
            InjectRecord(@"--y140858|43|2|52|2102-|137121780|3033|5|13|0||0|");

            // Call 234466044, 1100 presented to Q1100 at 14:11:03
            //2341103|11/3/2017 2:11:3 PM|3-10040|Call queued - group(Call id:1:02831  DN 1100, VDN 1100, name Lastname4, Firstname4, phone 234466044, ACD group 1100, Trunk 2030) - Incoming Call - calling device 137129220, 3 phone 7924
            InjectRecord(@"--y141037|44|1|50|1100-|234466044|3015|270|6|0|");// Call Queue
            InjectRecord(@"--y141041|45|2|51|1100-|234466044|3029|1204|12||");// Pre Route back to gateway
            InjectRecord(@"--y141041|46|2|51|1100-|234466044|3029|1203|12||");
            InjectRecord(@"--y141041|47|2|51|1100-|234466044|3029|1201|12||");
            InjectRecord(@"--y141041|48|2|51|1100-|234466044|3029|1202|12||");
            InjectRecord(@"--y141041|49|2|51|1100-|234466044|3029|1200|12||");
            InjectRecord(@"30A1411031100   2100   00");//  142034|11/3/2017 2:11:19 PM|20-231|Extension 1100 ringing
            InjectRecord(@"--y141102|50|2|49|1100-|234466044|3019|1300|13|2100|1100|1|");// Call Alerting to 2100
            InjectRecord(@"--y141102|51|2|49|2100-|234415596|3019|1300|13|2100|1100|1|");
            InjectRecord(@"--y141102|53|1|50|1100-|234466044|3017|278|11|0|");
            InjectRecord(@"--y141102|54|1|50|2100-|234415596|3015|270|6|0|");
            InjectRecord(@"--y141102|55|2|52|2100-|234415596|3033|5|13|1|110||1|");
            InjectRecord(@"--y141102|56|2|52|2100-|234415596|3033|5|13|1|110||1|");
            // This pair comes just before the first checkpoint. The same K-then-Q pairing recurs
            // after every later state change in the test.
            InjectRecord(@"32K14110311000000100000000000");
            InjectRecord(@"33Q1411051000000010000");
            Helper.AssertAgentState((Dev.Agent)agent1, AgentStates.Available, AgentAvailableState.AvailableToDevice, "Agent 1");
            // An idle count of exactly 1 shows agent1 is the only agent counted idle in queue1.
            // That is why MaxAgents is expected to be 1 later.
            Assert.AreEqual(1, ((Dev.Queue)queue1).QueueNow.Idle.Count, "Queue1 Idle");

            InjectRecord(@"--j1411242100   2100   0010.33.28.98:591110               ");
            InjectRecord(@"39E1411262100   2100   00");//  1421126|11/3/2017 2:11:26 PM|20-106|Agent 2100 logged off
            InjectRecord(@"40E1411262100   2100   00");//  1421126|11/3/2017 2:11:26 PM|20-106|Agent 2100 logged off
            // After the logoff the agent is in MKB with NotCompletingCall. This begins the single
            // MKB stretch behind the expected MKBCount of 1.
            Helper.AssertAgentState((Dev.Agent)agent1, AgentStates.MKB, AgentAvailableState.NotCompletingCall, "Agent 1");
            // The agent moves from the idle list to the MKB list: idle goes from 1 to 0 and MKB
            // from 0 to 1. Both counts are checked so a transition that updates only one list
            // fails.
            Assert.AreEqual(0, ((Dev.Queue)queue1).QueueNow.Idle.Count, "Queue1 Idle Count");
            Assert.AreEqual(1, ((Dev.Queue)queue1).QueueNow.MKB.Count, "Queue1 MKB Count");

            InjectRecord(@"42K14112711000000000000000000");
            InjectRecord(@"43Q1411291000000000000");
            // Call load is 0 before the test call arrives. The later load of 1 can then come only
            // from call 234318628.
            Assert.AreEqual(0, ((Dev.Queue)queue1).CallLoad, "Queue1 Call load");

            // Call 234318628, 3100 presented to Q3100 at 14:11:33
            InjectRecord(@"--y141134|61|4|50|3100-|234318628|3030|357|10|893|0|7|9204|4010|Test Caller|3100||892|7|9204|||||0|AD2DB9A735A5074E8AF0|||");// Call Queue

            // 2341137|11/3/2017 2:11:37 PM|3-10041|INBOUND_CALL_TO_EXTENSION: 893 to 3100
            InjectRecord(@"--y141134|62|4|52|3100-|234318628|3030|289|10|893|8|7|9204|110|Agent Group 110|||0|AD2DB9A735A5074E8AF0|||");
            // The next two records follow the call being queued. The assertions after them show
            // the call counted as waiting.
            InjectRecord(@"46Q1411371000010000001");
            InjectRecord(@"48K14113911000100000030000000");
            // One call in load and one call waiting. These match the expected MaxCW of 1 in the
            // per-period data.
            Assert.AreEqual(1, ((Dev.Queue)queue1).CallLoad, "Queue1 Call load");
            Assert.AreEqual(1, ((Dev.Queue)queue1).QueueNow.CW, "Queue1 Calls Waiting");

            InjectRecord(@"49Q1411411000010000005");
            InjectRecord(@"51K14114311000100000070000000");

            InjectRecord(@"52Q1411451000010000009");
            InjectRecord(@"54K14114711000100000110000000");

            InjectRecord(@"55Q1411491000010000013");
            InjectRecord(@"57K14115111000100000150000000");

            InjectRecord(@"58Q1411531000010000017");
            // 17 seconds longest waiting. This is the value expected again as TotalTTAbd, MaxLW,
            // MaxTimeToAbnd and the trunk's TimeToAbd, so changing the wait time here changes all
            // of them.
            Assert.AreEqual(17, ((Dev.Queue)queue1).QueueNow.LW, "Queue1 Longest  Waiting");

            // Call Dropped
            InjectRecord(@"--y141153|63|4|49|3100-|234318628|3030|309|6|893|0|AD2DB9A735A5074E8AF0|||");
            // These follow the drop record so the queue snapshot reflects the call having left.
            InjectRecord(@"60K14115511000000000000000000");
            InjectRecord(@"61Q1411571000000000000");
            // Load and calls waiting are both back to 0, and no agent took the call. The
            // expectations below therefore count it as offered and abandoned, never answered:
            // Offered 1, AbandonCount 1, Answered 0.
            Assert.AreEqual(0, ((Dev.Queue)queue1).CallLoad, "Queue1 Call load");
            Assert.AreEqual(0, ((Dev.Queue)queue1).QueueNow.CW, "Queue1 Calls Waiting");
            // Delivered through InjectSmdrRecord, with an extra "1" argument, rather than through
            // InjectRecord like the other records.
            InjectSmdrRecord(@" 11/03 14:11:36  0000:00:17 T1111   **** P100 110                    P100                                  000   4010                 3100               A0000950 A                                            ", "1");

            // Agent Logs on as Q 2100
            InjectRecord(@"--l1412102100   2100   0010.33.28.98:591110               ");
            // Completes the logon begun by the preceding record. The assertions that follow check
            // its effect.
            InjectRecord(@"65F1412112100   2100   00");
            Helper.AssertAgentState((Dev.Agent)agent1, AgentStates.Available, AgentAvailableState.AvailableToDevice, "Agent 1");
            Assert.AreEqual(1, ((Dev.Queue)queue1).QueueNow.Idle.Count, "Queue1 Idle Count");
            // MKB back to 0 confirms the agent left the MKB list rather than being counted in both
            // lists.
            Assert.AreEqual(0, ((Dev.Queue)queue1).QueueNow.MKB.Count, "Queue1 MKB Count");
            InjectRecord(@"67K14121111000000100000000000");
            InjectRecord(@"68Q1412131000000010000");

            InjectRecord(@"69B1412142100   2100   00");

            // These records share one timestamp and continue the second-field progression from the
            // earlier block.
            InjectRecord(@"--y141213|66|2|49|2100-|234415596|3019|1300|12|2100|1100|1|");
            InjectRecord(@"--y141213|68|2|49|1100-|234466044|3019|1300|12|2100|1100|1|");
            InjectRecord(@"--y141213|69|1|50|2100-|234415596|3017|278|11|0|");
            InjectRecord(@"--y141213|70|1|50|1100-|234466044|3015|270|6|0|");

            // Picked up by Agent 1100
            //2341150|11/3/2017 2:15:0 PM|3-10070|PICKUP: Workstation 2100 to Extension 1100; Ports - 470/426
            InjectRecord(@"--$141214       2100   00workstation1.example                    -110");

            //2341151|11/3/2017 2:15:1 PM|3-10040|Call dropped - party(Call id:1:05005  DN 2100, VDN 2100, name Name1100MainTest, Firstname1100MainTest, phone 234415596, ACD group 2100, Trunk 2030) - Incoming Call - calling device 234466044, 3 phone 7924
            InjectRecord(@"71K14121511000000000000000000");
            InjectRecord(@"72Q1412171000000000000");
            InjectRecord(@"--y141217|71|1|50|1100-|234466044|3017|278|11|0|");

            // Final record before the end-of-test checks. It has the same layout as the first
            // record injected at the start.
            InjectRecord(@"14R14150320171103");

            // Final agent state is LoggedOn/NotAvailable, not Available, and queue1 has no idle
            // agent. This is why MinAgents is expected to be 0.
            Helper.AssertAgentState((Dev.Agent)agent1, AgentStates.LoggedOn, AgentAvailableState.NotAvailable, "Agent 1");
            Assert.AreEqual(0, ((Dev.Queue)queue1).QueueNow.Idle.Count, "Queue1 Idle Count");
            // Expected queue totals for one offered call that was abandoned after 17 seconds.
            // AbandonPercent 100 equals 1 abandoned of 1 offered times 100. AverageAbandon 17
            // equals TotalTTAbd 17 divided by 1 abandon. Every answer, talk and service figure
            // stays 0. The _15Min and _60Min variants expect the same values as the totals.
            TestQueueTotalsData testQueueTotals = new TestQueueTotalsData
            {
                ASA_15Min = 0,
                ASA_60Min = 0,
                AbandonPercent = 100,
                AbandonedCount = 1,
                AbandonedPerc_15Min = 100,
                AbandonedPerc_60Min = 100,
                Abandoned_15Min = 1,
                Abandoned_60Min = 1,
                Ans1Count = 0,
                Ans1Percent = 0,
                Ans2Count = 0,
                Ans2Percent = 0,
                Ans3Count = 0,
                Ans3Percent = 0,
                Ans4Count = 0,
                Ans4Percent = 0,
                AnswerPercent = 0,
                AnswerPercent_15Min = 0,
                AnswerPercent_60Min = 0,
                Answered = 0,
                Answered_15Min = 0,
                Answered_60Min = 0,
                AverageAbandon = 17,
                AverageSpeedOfAnswer = 0,
                AvgAbn_15Min = 17,
                AvgAbn_60Min = 17,
                AvgIntf_15Min = 0,
                AvgIntf_60Min = 0,
                AvgTalkTime = 0,
                AvgTalk_15Min = 0,
                AvgTalk_60Min = 0,
                CurrentUnavailable = 0,
                DialOutOfQueue = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                InterflowAndAcdCount = 0,
                InterflowCount = 0,
                Interflowed_15Min = 0,
                Interflowed_60Min = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                Last15MinutesExternalACDCount = 0,
                Last15MinutesExternalACDDuration = 0,
                Last15MinutesInternalACDCount = 0,
                Last15MinutesInternalACDDuration = 0,
                Last15MinutesServiceCount = 0,
                LastHourExternalACDCount = 0,
                LastHourExternalACDDuration = 0,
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
                TTAns_15Min = 0,
                TTAns_60Min = 0,
                TotalMkb = 45,
                TotalOccupancy = 45,
                TotalTTAbd = 17,
                TotalTTAns = 0,
                TotalTalk = 0,
                TotalUnavailable = 0,
                TotalWorktimer = 0,
                Unavailable_15Min = 0,
                Unavailable_60Min = 0
            };

            // TotalMkb and TotalOccupancy (both 45) are expected only when agent MKB time is
            // credited to all associated queues. With the setting off they drop to 0, so the test
            // passes under either configuration.
            if (!Stat.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
            {
                testQueueTotals.TotalMkb = 0;
                testQueueTotals.TotalOccupancy = 0;
            }

            // Compares every expected field against queue1.QueueTotals. The last argument labels
            // failures.
            Helper.AssertQueueTotals(testQueueTotals, ((Dev.Queue)queue1).QueueTotals, "Queue 1");

            var testQueueByPeriodData = new TestQueueByPeriodData
            {
                ACDCount = 0,
                AbandonCount = 1,
                AnsACDByAgentCount = 0,
                AnsACDByAgentDuration = 0,
                AnsBy1Count = 0,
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
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                HoldACDByAgentCount = 0,
                HoldACDByAgentDuration = 0,
                InterflowCount = 0,
                InterflowDuration = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                LastAgentsAvailable = 0,
                LastCallsWaiting = 0,
                LastLongestWaiting = 0,
                MKBCount = 1,
                MKBDuration = 45,
                MaxAgents = 1,
                MaxCW = 1,
                MaxLW = 17,
                MinAgents = 0,
                NumberOfExtensionAnsweredDIDCalls = 0,
                NumberOfExtensionExternalOutboundCalls = 0,
                Offered = 1,
                Occupancy = 45,
                RequeueCount = 0,
                ServiceCount = 0,
                ShortAbandonCount = 0,
                ShortTalkCount = 0,
                TotalDurationSecsExtensionAnsweredDIDCalls = 0,
                TotalDurationSecsExtensionExternalOutboundCalls = 0,
                TotalTTAbd = 17,
                TotalTTAns = 0,
                TotalTTInt = 0,
                TotalTalk = 0,
                TransferredToAgentACDCount = 0,
                TransferredToAgentACDCountViaACDRT = 0,
                TransferredToAgentACDDuration = 0,
                TransferredToAgentHoldACDByAgentCount = 0,
                TransferredToAgentHoldACDByAgentDuration = 0,
                TransferredToNotAgentCount = 0,
                UnavailableCount = 0,
                WkTimerByAgentCount = 0,
                WkTimerByAgentDuration = 0
            };
            // The same setting gates the per-period MKB figures. Here three fields (MKBCount,
            // MKBDuration and Occupancy) fall to 0, against two in the totals block.
            if (!Stat.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
            {
                testQueueByPeriodData.MKBCount = 0;
                testQueueByPeriodData.MKBDuration = 0;
                testQueueByPeriodData.Occupancy = 0;
            }

            // Looked up with testInterval, so the period read here is the one the trunk and DNIS
            // lookups below also use. The later cross-checks depend on that.
            var queueByPeriodData = ((Dev.Queue)queue1).IntervalData.GetCreateQueueInterval(testInterval);
            Helper.AssertVoiceQueueByPeriodData(testQueueByPeriodData, queueByPeriodData, "Queue 1");

            // Trunk

            var testTrunkByPeriodData = new jaltaRen.BAL.DataAnalysis.Statistics.Trunks.VoiceTrunkByPeriodData((Dev.Trunk)trunk1, testInterval)
            {
                AbandonCount = 1,
                ACDCount = 0,
                ACDDuration = 0,
                ACDTimeToAns = 0,
                BusyPeak1 = 2048,
                NonACDCount = 0,
                NonACDDuration = 0,
                NonACDTimeToAns = 0,
                OutCount = 0,
                OutDuration = 0,
                TimeToAbd = 17
            };

            // Trunk data for the same period should record the abandon, with one AbandonCount and
            // a TimeToAbd of 17, and zero ACD and non-ACD counts, durations and answer times.
            var trunkByPeriodData = trunk1.IntervalData.GetCreateTrunkInterval(testInterval);

            // Compares the expected trunk record field by field with the one the engine built for
            // trunk1.
            Helper.AssertTrunkInterval(testTrunkByPeriodData, trunkByPeriodData, "Trunk 1");

            // DNIS

            var testDnisByQueueData = new TestQueueByDNISData
            {
                AbandonCount = 1,
                ACDCount = 0,
                ACDDuration = 0,
                ACDMaxTimeToAns = 0,
                InterflowCount = 0,
                MaxTimeToAbnd = 17,
                MaxTimeToInterflow = 0,
                Offered = 1,
                RequeueCount = 0,
                ServiceCount = 0,
                ShortAbandonCount = 0,
                TotalTTAbd = 17,
                TotalTTAns = 0,
                TotalTTInt = 0,
                UnavailableCount = 0
            };
            // Uses "as", so if the per-device data for queue1 is a different type, the helper
            // receives null instead of this line throwing.
            var dnisByQueue = ((StatsDNIS)dnis1).DeviceByDevice.GetCreateData((Dev.Device)queue1) as jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.QueueByDNISData;
            // Per-DNIS-per-queue expectations: one offered call, one abandon, and both
            // MaxTimeToAbnd and TotalTTAbd at 17, matching the queue and trunk figures.
            Helper.AssertDnisByQueue(testDnisByQueueData, dnisByQueue, "DNIS 1 Queue 1");

            // DNIS interval expectations are independent of the MKB crediting setting. All MKB and
            // occupancy fields stay 0 here, and no branch adjusts them.
            var testDnisIntervalData = new TestDNISIntervalData
            {
                AbandonCount = 1,
                ACDCount = 0,
                AnsBy1Count = 0,
                AnsBy2Count = 0,
                AnsBy3Count = 0,
                AnsBy4Count = 0,
                InterflowCount = 0,
                IVROffered = 0,
                IVRTerminated = 0,
                IVRTalk = 0,
                MaxAgents = 0,
                MaxCW = 0,
                MaxLW = 0,
                MinAgents = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 0,
                NonACDTalk = 0,
                NonACDTTAns = 0,
                Occupancy = 0,
                Offered = 1,
                RequeueCount = 0,
                ServiceCount = 1,
                ShortACDCount = 0,
                ShortAbandonCount = 0,
                ShortTalkCount = 0,
                TerminatingAutoAtt = 0,
                TerminatingVoiceMail = 0,
                TerminatingAgent = 0,
                TerminatingExtension = 0,
                TotalTalk = 0,
                TotalTTAbd = 17,
                TotalTTAns = 0,
                TotalTTInt = 0,
                UnavailableCount = 0
            };
            // Same testInterval as the queue and trunk lookups, so the cross-checks below compare
            // one period across three views.
            var dnisIntervalData = ((StatsDNIS)dnis1).IntervalData.GetCreateDNISInterval(testInterval);

            // Checks the DNIS interval against its expected values first. The consistency checks
            // after this then hold the views to each other.
            Helper.AssertDnisInterval(testDnisIntervalData, dnisIntervalData, "DNIS 1");


            // Trunk-to-DNIS consistency. Counts must match, and DNIS TotalTalk must equal trunk
            // ACD plus non-ACD duration (0 = 0 + 0 here). These hold for any scenario, so they
            // still apply if the expected blocks above are changed.
            Assert.AreEqual(trunkByPeriodData.ACDCount, dnisIntervalData.ACDCount, "Trunk by Period ACD Count did not equal Dnis By Period ACD Count");
            Assert.AreEqual(trunkByPeriodData.NonACDCount, dnisIntervalData.NonACDCount, "Trunk by Period ACD Count did not equal Dnis By Period NonACD Count");
            Assert.AreEqual(dnisIntervalData.TotalTalk, trunkByPeriodData.ACDDuration + trunkByPeriodData.NonACDDuration, "Trunk by Period NonACD Duration + ACD Duration did not equal Dnis By Period total Talk");
            // DNIS TotalTTAns must equal the sum of trunk ACD and non-ACD time-to-answer. Here
            // that is 0 = 0 + 0 because the call was never answered.
            Assert.AreEqual(dnisIntervalData.TotalTTAns, trunkByPeriodData.ACDTimeToAns + trunkByPeriodData.NonACDTimeToAns, "Trunk by Period NonACD Duration + ACD Duration did not equal Dnis By Period total Talk");
            Assert.AreEqual(trunkByPeriodData.AbandonCount, dnisIntervalData.AbandonCount, "Trunk by Period Abandon Count did not equal Dnis By Period Abandon Count");
            Assert.AreEqual(trunkByPeriodData.TimeToAbd, dnisIntervalData.TotalTTAbd, "Trunk by Period TimeToAbd did not equal Dnis By Period AbandonCount Count");

            // DNIS-to-queue consistency for the same period. The abandon time, answer time,
            // interflow time and talk figures must match between the two views. For this call
            // TotalTTAbd is 17 in both and the rest are 0.
            Assert.AreEqual(dnisIntervalData.ACDCount, queueByPeriodData.ACDCount, "Dnis by period ACD Count did not equal Queue by period ACD Count");
            Assert.AreEqual(dnisIntervalData.TotalTTAbd, queueByPeriodData.TotalTTAbd, "Dnis by period TotalTTAbd did not equal Queue by period TotalTTAbd");
            Assert.AreEqual(dnisIntervalData.TotalTTAns, queueByPeriodData.TotalTTAns, "Dnis by period TotalTTAns did not equal Queue by period TotalTTAns");
            Assert.AreEqual(dnisIntervalData.TotalTTInt, queueByPeriodData.TotalTTInt, "Dnis by period TotalTTInt did not equal Queue by period TotalTTInt");
            Assert.AreEqual(dnisIntervalData.TotalTalk, queueByPeriodData.TotalTalk, "Dnis by period TotalTalk did not equal Queue by period TotalTalk");
        }
    }
}
