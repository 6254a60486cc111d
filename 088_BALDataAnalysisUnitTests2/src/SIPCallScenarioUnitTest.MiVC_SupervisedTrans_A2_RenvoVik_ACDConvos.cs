/*
 * Runs one recorded call scenario through the media server and checks the agent statistics it
 * produces. The test method sets the media node's regional settings and PBX type, registers two
 * agents and two queues, and injects records under the test's own name. It then sleeps until the
 * event buffer is due and fetches the conversation summary. Each helper then reads one view of the
 * resulting statistics for one agent (shift totals or per-interval performance) and asserts exact
 * counts and durations for two adjacent quarter-hour intervals. The order matters: statistics are
 * read only after the injected records have had time to be processed, and the agent fields must
 * already have been set by SetCurrentAgentAs.
 */
using System;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace BAL.DataAnalysis.UnitTests2
{
	public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {

        #region Add Your Test Cases Below This !!!!!          
    
        #region Media1-1 FIP SetHold, UnSetHold, DTMF, TransferInit, TransferCmp, BlindTransfer, ConferenceInit, ConferenceCmp (1m20s) (57217)

        /// <summary>
        /// Setup, injection, wait and assertions run in one fixed sequence inside this single test,
        /// and every helper reads statistics built from the same injected records, so the helpers
        /// only make sense after GetConversationSummary has run.
        /// </summary>
        [Test]
        public void MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos()
        {
            // first build the UseNodeAs to overwrite local numbers and PBX type used
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType.MiVC;
            // The "9", 7 and 10 passed here repeat the prefix and length bounds just assigned to
            // fsMedia1, so change both sets together or the two configurations will disagree.
            UseNodeAs(2, "10.46.56.38", "9", 7, 10);

            // set up test agents, need to use agents not already built in server so do not conflict with ConvAgent already created
            SetCurrentAgentAs(ref fsAgent1, "123", "123", "Alex", "Tester");
            // Both agents are passed by ref, so SetCurrentAgentAs can replace the fsAgent1 and
            // fsAgent2 fields, and the helpers called later receive whatever objects these calls
            // leave in the fields.
            SetCurrentAgentAs(ref fsAgent2, "162", "162", "Jordan", "Tester");

            // set up test queues, need to use queues not already built in server so do not conflict with ConvQueue already created
            SetCurrentQueueAs(ref fsQueue1, "3300", "3300", true);
            // Queues are passed by ref for the same reason as the agents, so the queue checks at
            // the end see the objects this call stores in fsQueue1 and fsQueue2.
            SetCurrentQueueAs(ref fsQueue2, "3301", "3301", true);

            // setup to inject records
            string tsMethod = MethodBase.GetCurrentMethod().Name;

            // inject recs
            InjectRecords(tsMethod, 2);
            
            // wait for proc to finish
            System.Threading.Thread.Sleep(((jaltaRen.BAL.DataAnalysis.Devices.MediaServer)fsMedia1).EventBufferDueTime + 300);
            
            // InjectRecords is given this method's name, taken by reflection, so renaming the test
            // changes the name it receives. The Thread.Sleep before this call waits
            // EventBufferDueTime plus 300, which Thread.Sleep reads as milliseconds, so the
            // summary is requested only after the buffered events should have been handled. A
            // shorter wait can leave the statistics partly filled, and the exact-value asserts
            // below would then fail.
            GetConversationSummary();

            string tsTestCaseName = string.Format("SIPCallScenarioUnitTests.{0}", tsMethod);

            // Each helper takes its agent as a parameter, so the expected numbers are tied to the
            // object passed in. Swapping fsAgent1 and fsAgent2 here would fail at the first count
            // that differs between the two agents.
            MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Agent1_ShiftData(fsAgent1);
            MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Agent2_ShiftData(fsAgent2);
            // The performance helpers have no null check, unlike the shift helpers, so a null
            // agent here throws NullReferenceException instead of being skipped.
            MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Agent1_PerfData(fsAgent1);
            MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Agent2_PerfData(fsAgent2);
            MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Queue1_PerfData(fsQueue1);
            MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Queue2_PerfData(fsQueue2);
        }

        /// <summary>
        /// Checks agent one's shift view at three levels: current shift, day totals expected to
        /// match it field for field, and two adjacent intervals. The interval ACDDuration values 41
        /// and 63 add up to the shift's 104, so the single ACD call is counted only in the earlier
        /// interval while its talk time is split across both.
        /// </summary>
        private void MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Agent1_ShiftData(ConvAgent fsAgent)
        {
            // With a null agent every shift assertion is skipped and the method returns as though
            // it passed.
            if (fsAgent == null)
                return;

            // check the properties
            AgentShift currentShift = fsAgent.ShiftStats.CurrentShift;
            Assert.IsTrue(currentShift.ACDCount == 1, String.Format("Agent [{0}] CurrentShift ACDCount == 1 Was [{1}]", fsAgent.ID, currentShift.ACDCount));
            Assert.IsTrue(currentShift.ACDDuration == 104, String.Format("Agent [{0}] CurrentShift ACDDuration == 104 Was [{1}]", fsAgent.ID, currentShift.ACDDuration));
            // The expected average of 119 equals ACDDuration 104 plus WTDuration 15 for an
            // ACDCount of 1, so changing either duration in the scenario also moves this value.
            Assert.IsTrue(currentShift.AvgACDDuration == 119, String.Format("Agent [{0}] CurrentShift AvgACDDuration == 119 Was [{1}]", fsAgent.ID, currentShift.AvgACDDuration));
            Assert.IsTrue(currentShift.RingingACDCount == 1, String.Format("Agent [{0}] CurrentShift RingingACDCount == 1 Was [{1}]", fsAgent.ID, currentShift.RingingACDCount));
            Assert.IsTrue(currentShift.RingingACDDuration == 3, String.Format("Agent [{0}] CurrentShift ACDCount == 3 Was [{1}]", fsAgent.ID, currentShift.RingingACDCount));
            Assert.IsTrue(currentShift.WTCount == 1, String.Format("Agent [{0}] CurrentShift ACDCount == 1 Was [{1}]", fsAgent.ID, currentShift.WTCount));
            Assert.IsTrue(currentShift.WTDuration == 15, String.Format("Agent [{0}] CurrentShift ACDCount == 15 Was [{1}]", fsAgent.ID, currentShift.WTCount));

            // check the totals it right too
            AgentShiftDayTotals totalsShift = fsAgent.ShiftStats.ShiftDayTotals;
            // The day totals repeat the current-shift values exactly, so when the scenario
            // changes, both blocks of expected numbers must be updated together.
            Assert.IsTrue(totalsShift.ACDCount == 1, String.Format("Agent [{0}] totalsShift ACDCount == 1 Was [{1}]", fsAgent.ID, totalsShift.ACDCount));
            Assert.IsTrue(totalsShift.ACDDuration == 104, String.Format("Agent [{0}] totalsShift ACDDuration == 104 Was [{1}]", fsAgent.ID, totalsShift.ACDDuration));
            Assert.IsTrue(totalsShift.AvgACDDuration == 119, String.Format("Agent [{0}] totalsShift AvgACDDuration == 119 Was [{1}]", fsAgent.ID, totalsShift.AvgACDDuration));
            Assert.IsTrue(totalsShift.RingingACDCount == 1, String.Format("Agent [{0}] totalsShift RingingACDCount == 1 Was [{1}]", fsAgent.ID, totalsShift.RingingACDCount));
            Assert.IsTrue(totalsShift.RingingACDDuration == 3, String.Format("Agent [{0}] totalsShift ACDCount == 3 Was [{1}]", fsAgent.ID, totalsShift.RingingACDCount));
            Assert.IsTrue(totalsShift.WTCount == 1, String.Format("Agent [{0}] totalsShift ACDCount == 1 Was [{1}]", fsAgent.ID, totalsShift.WTCount));
            Assert.IsTrue(totalsShift.WTDuration == 15, String.Format("Agent [{0}] totalsShift ACDCount == 15 Was [{1}]", fsAgent.ID, totalsShift.WTCount));

            // check interval data
            // check the interval contains the correct data, we know where it should be, so test it, bad or empty interval IsBad = true
            DateTime testInterval = new DateTime(2021, 7, 9, 8, 45, 0);
            // The second argument is false here and in every shift-interval lookup in this file.
            // The result is cast with as, so a lookup that returns another type gives null, and
            // the next property read throws NullReferenceException instead of failing an assert.
            AgentShiftInterval agentInterval = fsAgent.ShiftStats.ShiftIntervalData.GetCreateInterval(testInterval, false) as AgentShiftInterval;
            Assert.IsTrue(agentInterval.ACDCount == 1, String.Format("Agent [{0}] interval ACDCount == 1 Was [{1}]", fsAgent.ID, agentInterval.ACDCount));
            Assert.IsTrue(agentInterval.ACDDuration == 41, String.Format("Agent [{0}] interval ACDDuration == 41 Was [{1}]", fsAgent.ID, agentInterval.ACDDuration));
            Assert.IsTrue(agentInterval.Shift == 288, String.Format("Agent [{0}] interval Shift == 288 Was [{1}]", fsAgent.ID, agentInterval.Shift));

            // check next interval
            // check the interval contains the correct data, we know where it should be, so test it, bad or empty interval IsBad = true
            testInterval = new DateTime(2021, 7, 9, 9, 0, 0);
            // The next interval expects ACDCount 0 but ACDDuration 63: the call is already counted
            // in the earlier interval, and only its remaining talk time lands here, together with
            // the 15 of wrap time that the shift level also reports.
            agentInterval = fsAgent.ShiftStats.ShiftIntervalData.GetCreateInterval(testInterval, false) as AgentShiftInterval;
            Assert.IsTrue(agentInterval.ACDCount == 0, String.Format("Agent [{0}] interval ACDCount == 0 Was [{1}]", fsAgent.ID, agentInterval.ACDCount));
            Assert.IsTrue(agentInterval.ACDDuration == 63, String.Format("Agent [{0}] interval ACDDuration == 63 Was [{1}]", fsAgent.ID, agentInterval.ACDDuration));
            Assert.IsTrue(agentInterval.Shift == 78, String.Format("Agent [{0}] interval Shift == 78 Was [{1}]", fsAgent.ID, agentInterval.Shift));
            Assert.IsTrue(agentInterval.WTCount == 1, String.Format("Agent [{0}] interval ACDCount == 1 Was [{1}]", fsAgent.ID, agentInterval.WTCount));
            Assert.IsTrue(agentInterval.WTDuration == 15, String.Format("Agent [{0}] interval ACDCount == 15 Was [{1}]", fsAgent.ID, agentInterval.WTCount));
        }

        /// <summary>
        /// Checks agent two the same way as agent one, adding hold time and, at day-total level,
        /// external ACD and external non-ACD figures. Hold time is the split traced here: 47 in the
        /// first interval plus 2 in the next gives the shift HoldACDDuration of 49. All 23 of ACD
        /// time stays in the first interval.
        /// </summary>
        private void MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Agent2_ShiftData(ConvAgent fsAgent)
        {
            if (fsAgent == null)
                return;

            // check the properties
            AgentShift currentShift = fsAgent.ShiftStats.CurrentShift;
            Assert.IsTrue(currentShift.ACDCount == 1, String.Format("Agent [{0}] CurrentShift ACDCount == 1 Was [{1}]", fsAgent.ID, currentShift.ACDCount));
            Assert.IsTrue(currentShift.ACDDuration == 23, String.Format("Agent [{0}] CurrentShift ACDDuration == 23 Was [{1}]", fsAgent.ID, currentShift.ACDDuration));
            // The expected average of 34 equals ACDDuration 23 plus WTDuration 11 for one ACD
            // call, the same relation as agent one's 104 + 15 = 119.
            Assert.IsTrue(currentShift.AvgACDDuration == 34, String.Format("Agent [{0}] CurrentShift AvgACDDuration == 34 Was [{1}]", fsAgent.ID, currentShift.AvgACDDuration));
            Assert.IsTrue(currentShift.HoldACDDuration == 49, String.Format("Agent [{0}] CurrentShift HoldACDDuration == 49 Was [{1}]", fsAgent.ID, currentShift.HoldACDDuration));
            Assert.IsTrue(currentShift.RingingACDCount == 1, String.Format("Agent [{0}] CurrentShift RingingACDCount == 1 Was [{1}]", fsAgent.ID, currentShift.RingingACDCount));
            Assert.IsTrue(currentShift.RingingACDDuration == 3, String.Format("Agent [{0}] CurrentShift ACDCount == 3 Was [{1}]", fsAgent.ID, currentShift.RingingACDCount));
            Assert.IsTrue(currentShift.WTCount == 1, String.Format("Agent [{0}] CurrentShift ACDCount == 1 Was [{1}]", fsAgent.ID, currentShift.WTCount));
            Assert.IsTrue(currentShift.WTDuration == 11, String.Format("Agent [{0}] CurrentShift ACDCount == 11 Was [{1}]", fsAgent.ID, currentShift.WTCount));

            // check the totals it right too
            AgentShiftDayTotals totalsShift = fsAgent.ShiftStats.ShiftDayTotals;
            Assert.IsTrue(totalsShift.ACDCount == 1, String.Format("Agent [{0}] totalsShift ACDCount == 1 Was [{1}]", fsAgent.ID, totalsShift.ACDCount));
            Assert.IsTrue(totalsShift.ACDDuration == 23, String.Format("Agent [{0}] totalsShift ACDDuration == 104 Was [{1}]", fsAgent.ID, totalsShift.ACDDuration));
            Assert.IsTrue(totalsShift.AvgACDDuration == 34, String.Format("Agent [{0}] totalsShift AvgACDDuration == 119 Was [{1}]", fsAgent.ID, totalsShift.AvgACDDuration));
            Assert.IsTrue(totalsShift.RingingACDCount == 1, String.Format("Agent [{0}] totalsShift RingingACDCount == 1 Was [{1}]", fsAgent.ID, totalsShift.RingingACDCount));
            Assert.IsTrue(totalsShift.RingingACDDuration == 3, String.Format("Agent [{0}] totalsShift ACDCount == 3 Was [{1}]", fsAgent.ID, totalsShift.RingingACDCount));
            Assert.IsTrue(totalsShift.WTCount == 1, String.Format("Agent [{0}] totalsShift ACDCount == 1 Was [{1}]", fsAgent.ID, totalsShift.WTCount));
            Assert.IsTrue(totalsShift.WTDuration == 11, String.Format("Agent [{0}] totalsShift ACDCount == 15 Was [{1}]", fsAgent.ID, totalsShift.WTCount));
            // These four external figures are asserted only at day-total level. The 72 and 48
            // reappear in the performance view as this agent's ExternalACDDuration and its
            // outbound durations.
            Assert.IsTrue(totalsShift.ExternalACDCount == 1, String.Format("Agent [{0}] totalsShift ExternalACDCount == 1 Was [{1}]", fsAgent.ID, totalsShift.ExternalACDCount));
            Assert.IsTrue(totalsShift.ExternalACDDuration == 72, String.Format("Agent [{0}] totalsShift ExternalACDDuration == 72 Was [{1}]", fsAgent.ID, totalsShift.ExternalACDDuration));
            Assert.IsTrue(totalsShift.ExternalNonACDCount == 1, String.Format("Agent [{0}] totalsShift ExternalNonACDCount == 1 Was [{1}]", fsAgent.ID, totalsShift.ExternalNonACDCount));
            Assert.IsTrue(totalsShift.ExternalNonACDDuration == 48, String.Format("Agent [{0}] totalsShift ExternalNonACDDuration == 48 Was [{1}]", fsAgent.ID, totalsShift.ExternalNonACDDuration));

            // check interval data
            // check the interval contains the correct data, we know where it should be, so test it, bad or empty interval IsBad = true
            DateTime testInterval = new DateTime(2021, 7, 9, 8, 45, 0);
            AgentShiftInterval agentInterval = fsAgent.ShiftStats.ShiftIntervalData.GetCreateInterval(testInterval, false) as AgentShiftInterval;
            Assert.IsTrue(agentInterval.ACDCount == 1, String.Format("Agent [{0}] interval ACDCount == 1 Was [{1}]", fsAgent.ID, agentInterval.ACDCount));
            Assert.IsTrue(agentInterval.ACDDuration == 23, String.Format("Agent [{0}] interval ACDDuration == 41 Was [{1}]", fsAgent.ID, agentInterval.ACDDuration));
            Assert.IsTrue(agentInterval.HoldACDDuration == 47, String.Format("Agent [{0}] interval HoldACDDuration == 47 Was [{1}]", fsAgent.ID, agentInterval.HoldACDDuration));
            Assert.IsTrue(agentInterval.Shift == 288, String.Format("Agent [{0}] interval Shift == 288 Was [{1}]", fsAgent.ID, agentInterval.Shift));

            // check next interval
            // check the interval contains the correct data, we know where it should be, so test it, bad or empty interval IsBad = true
            testInterval = new DateTime(2021, 7, 9, 9, 0, 0);
            agentInterval = fsAgent.ShiftStats.ShiftIntervalData.GetCreateInterval(testInterval, false) as AgentShiftInterval;
            Assert.IsTrue(agentInterval.ACDCount == 0, String.Format("Agent [{0}] interval ACDCount == 0 Was [{1}]", fsAgent.ID, agentInterval.ACDCount));
            Assert.IsTrue(agentInterval.ACDDuration == 0, String.Format("Agent [{0}] interval ACDDuration == 0 Was [{1}]", fsAgent.ID, agentInterval.ACDDuration));
            // This 2 plus the 47 asserted in the earlier interval must add up to the shift
            // HoldACDDuration of 49.
            Assert.IsTrue(agentInterval.HoldACDDuration == 2, String.Format("Agent [{0}] interval HoldACDDuration == 47 Was [{1}]", fsAgent.ID, agentInterval.HoldACDDuration));
            Assert.IsTrue(agentInterval.Shift == 13, String.Format("Agent [{0}] interval Shift == 13 Was [{1}]", fsAgent.ID, agentInterval.Shift));
            Assert.IsTrue(agentInterval.WTCount == 1, String.Format("Agent [{0}] interval ACDCount == 1 Was [{1}]", fsAgent.ID, agentInterval.WTCount));
            Assert.IsTrue(agentInterval.WTDuration == 11, String.Format("Agent [{0}] interval ACDCount == 11 Was [{1}]", fsAgent.ID, agentInterval.WTCount));
        }

        /// <summary>
        /// Checks agent one's performance view, read through GetCreateAgentInterval, which takes no
        /// flag, unlike the shift lookups. The whole 104 of ACD time is expected in the first
        /// interval rather than split 41 and 63 as in the shift view. The following interval holds
        /// only 15, equal to the shift wrap time, reported as InternalACDDuration with ACDCount 0.
        /// </summary>
        private void MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Agent1_PerfData(ConvAgent fsAgent)
        {
            // check interval data
            // check the interval contains the correct data, we know where it should be, so test it, bad or empty interval IsBad = true
            DateTime testInterval = new DateTime(2021, 7, 9, 8, 45, 0);
            AgnAgentInterval agentInterval = fsAgent.AgentByPeriod.GetCreateAgentInterval(testInterval);
            Assert.IsTrue(agentInterval.ACDCount == 1, String.Format("Agent [{0}] perf1 ACDCount == 1 Was [{1}]", fsAgent.ID, agentInterval.ACDCount));
            Assert.IsTrue(agentInterval.ACDDuration == 104, String.Format("Agent [{0}] perf1 ACDDuration == 104 Was [{1}]", fsAgent.ID, agentInterval.ACDDuration));
            Assert.IsTrue(agentInterval.ACDTimeToAns == 4, String.Format("Agent [{0}] perf1 ACDTimeToAns == 104 Was [{1}]", fsAgent.ID, agentInterval.ACDTimeToAns));
            Assert.IsTrue(agentInterval.ExternalACDCount == 1, String.Format("Agent [{0}] perf1 ExternalACDCount == 1 Was [{1}]", fsAgent.ID, agentInterval.ExternalACDCount));
            // ExternalACDCount and ExternalACDDuration repeat ACDCount 1 and ACDDuration 104, so
            // the only ACD call in this interval is expected to be external.
            Assert.IsTrue(agentInterval.ExternalACDDuration == 104, String.Format("Agent [{0}] perf1 ExternalACDDuration == 104 Was [{1}]", fsAgent.ID, agentInterval.ExternalACDDuration));

            // check next interval
            // check the interval contains the correct data, we know where it should be, so test it, bad or empty interval IsBad = true
            testInterval = new DateTime(2021, 7, 9, 9, 0, 0);
            agentInterval = fsAgent.AgentByPeriod.GetCreateAgentInterval(testInterval);
            Assert.IsTrue(agentInterval.ACDCount == 0, String.Format("Agent [{0}] perf2 ACDCount == 0 Was [{1}]", fsAgent.ID, agentInterval.ACDCount));
            // ACDDuration and InternalACDDuration are both 15 here, so the whole of this
            // interval's ACD time is expected to be internal.
            Assert.IsTrue(agentInterval.ACDDuration == 15, String.Format("Agent [{0}] perf2 ACDDuration == 15 Was [{1}]", fsAgent.ID, agentInterval.ACDDuration));
            Assert.IsTrue(agentInterval.InternalACDDuration == 15, String.Format("Agent [{0}] perf2 InternalACDDuration == 15 Was [{1}]", fsAgent.ID, agentInterval.InternalACDDuration));
        }

        /// <summary>
        /// Checks agent two's performance view. The ACD call's 72 sits wholly in the first interval
        /// and matches the day-total ExternalACDDuration from the shift check. One outbound call of
        /// 48 is expected in both the internal-out and overall out counters, agreeing with the
        /// day-total ExternalNonACD figures of 1 and 48. The second interval again holds only the
        /// 11 of wrap time, as internal ACD duration.
        /// </summary>
        private void MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Agent2_PerfData(ConvAgent fsAgent)
        {
            // check interval data
            // check the interval contains the correct data, we know where it should be, so test it, bad or empty interval IsBad = true
            DateTime testInterval = new DateTime(2021, 7, 9, 8, 45, 0);
            AgnAgentInterval agentInterval = fsAgent.AgentByPeriod.GetCreateAgentInterval(testInterval);
            Assert.IsTrue(agentInterval.ACDCount == 1, String.Format("Agent [{0}] perf1 ACDCount == 1 Was [{1}]", fsAgent.ID, agentInterval.ACDCount));
            Assert.IsTrue(agentInterval.ACDDuration == 72, String.Format("Agent [{0}] perf1 ACDDuration == 104 Was [{1}]", fsAgent.ID, agentInterval.ACDDuration));
            Assert.IsTrue(agentInterval.ACDTimeToAns == 5, String.Format("Agent [{0}] perf1 ACDTimeToAns == 104 Was [{1}]", fsAgent.ID, agentInterval.ACDTimeToAns));
            Assert.IsTrue(agentInterval.ExternalACDCount == 1, String.Format("Agent [{0}] perf1 ExternalACDCount == 1 Was [{1}]", fsAgent.ID, agentInterval.ExternalACDCount));
            Assert.IsTrue(agentInterval.ExternalACDDuration == 72, String.Format("Agent [{0}] perf1 ExternalACDDuration == 104 Was [{1}]", fsAgent.ID, agentInterval.ExternalACDDuration));
            // The same outbound call is counted twice in this interval, once under InternalOut and
            // once under Out, so both pairs must read 1 and 48.
            Assert.IsTrue(agentInterval.InternalOutCount == 1, String.Format("Agent [{0}] perf1 InternalOutCount == 1 Was [{1}]", fsAgent.ID, agentInterval.InternalOutCount));
            Assert.IsTrue(agentInterval.InternalOutDuration == 48, String.Format("Agent [{0}] perf1 InternalOutDuration == 48 Was [{1}]", fsAgent.ID, agentInterval.InternalOutDuration));
            Assert.IsTrue(agentInterval.OutCount == 1, String.Format("Agent [{0}] perf1 OutCount == 1 Was [{1}]", fsAgent.ID, agentInterval.OutCount));
            Assert.IsTrue(agentInterval.OutDuration == 48, String.Format("Agent [{0}] perf1 OutDuration == 48 Was [{1}]", fsAgent.ID, agentInterval.OutDuration));

            // check next interval
            // check the interval contains the correct data, we know where it should be, so test it, bad or empty interval IsBad = true
            testInterval = new DateTime(2021, 7, 9, 9, 0, 0);
            agentInterval = fsAgent.AgentByPeriod.GetCreateAgentInterval(testInterval);
            Assert.IsTrue(agentInterval.ACDCount == 0, String.Format("Agent [{0}] perf2 ACDCount == 1 Was [{1}]", fsAgent.ID, agentInterval.ACDCount));
            // The 11 here equals agent two's shift WTDuration, the same way agent one's second
            // perf interval carries its 15 of wrap time.
            Assert.IsTrue(agentInterval.ACDDuration == 11, String.Format("Agent [{0}] perf2 ACDDuration == 11 Was [{1}]", fsAgent.ID, agentInterval.ACDDuration));
            Assert.IsTrue(agentInterval.InternalACDDuration == 11, String.Format("Agent [{0}] perf2 InternalACDDuration == 11 Was [{1}]", fsAgent.ID, agentInterval.InternalACDDuration));
        }
        #endregion

        #endregion
    }
}
