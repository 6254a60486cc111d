/*
 * Checks how the counters from the ACDQ1E1SupTransToE3 scenario are credited when a custom WT is
 * configured. The test first configures the WT and injects the scenario records. It then reads
 * five groups of statistics, all for the same interval where an interval applies: per-agent
 * interval data, the queue's interval data, the queue's per-agent entries, account-code-by-agent
 * data and each agent's shift-day totals. Each group collects its mismatches in one shared
 * StringBuilder and ends with a single assertion. All counters in a group are therefore compared
 * and reported together before a failure stops the test.
 */
using System;
using System.Collections.Generic;
using System.Text;

using NUnit.Framework;
using jaltaRen.UnitTests.Common;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    /// <summary>
    /// Tests in this class get a WT in, so as to process WT against account codes and customreports.
    /// </summary>
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// NUnit runs this parameterless method as a test. Rather than building its own objects, it
        /// reads devices and codes held in fields such as fsAgent1, fsAgent2, fsQueue1, fsClasscode
        /// and fsCode4321.
        /// </summary>
        [Test]
        public void ACDQ1E1SupTransToE3Crediting()
        {
            // This runs before record injection, so every statistic read below reflects records
            // processed after this WT configuration. The first argument, 40, is the same value
            // later expected as Agent1's shift WTDuration.
            ConfigWithCustomWT(40,30, true, true);
            // Feeds the scenario's records into analysis. Every object inspected below is read
            // after this call, so it must come before any check.
            ACDQ1E1SupTransToE3_RecordInjection();

            // The placeholders are, in order: {0} the statistics type name, {1} the device ID, {2}
            // the counter label, {3} the expected value and {4} the actual value.
            const string CountErrorTemplate = "ACDQ1E1SupTransToE3_Crediting [{0}] for Device [{1}] [{2}] Expected [{3}] Was [{4}]";

            // This single interval key is used by the agent, queue and account-code lookups, so
            // changing it moves all of those checks to another bucket together. The shift-day
            // totals further down are read without it.
            DateTime intDate = new DateTime(2018, 10, 4, 11, 0, 0);

            // fiEntry is reused for both agents, and stMsg is the shared buffer that each block
            // clears before it starts appending.
            AgnAgentInterval fiEntry;
            StringBuilder stMsg = new StringBuilder();

            //The following counters are reported on as if they went through the whole system
            #region Agent1
            fiEntry = fsAgent1.AgentByPeriod.GetCreateAgentInterval(intDate);
            // The buffer starts empty for this block, so the assertion below reports only Agent1's
            // interval mismatches.
            stMsg.Clear();
            // Each check appends a line only when IsEqual reports a difference. An empty buffer at
            // the assertion therefore means every counter in the block matched.
            if (!IsEqual(1, fiEntry.ACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.ACDCount"
                    , 1, fiEntry.ACDCount));
            // One ACD call and one ACD call with an account code are expected, so the single ACD
            // call is the one carrying the code.
            if (!IsEqual(1, fiEntry.ACDCountWithAccountCode))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.ACDCountWithAccountCode"
                    , 1, fiEntry.ACDCount));
            // Agent1's ACD duration of 121 is expected again as InternalACDDuration and in
            // Queue1's per-agent entry for Agent1. Added to Agent2's 71, it gives the queue's
            // AnsACDByAgentDuration of 170.
            if (!IsEqual(121, fiEntry.ACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.ACDDuration"
                    , 121, fiEntry.ACDCount));
            // This 9 is the same value expected for Queue1's TotalTTAns and for Agent1's per-agent
            // queue entry. Agent2 is expected to show 0 in both places.
            if (!IsEqual(9, fiEntry.ACDTimeToAns))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.ACDTimeToAns"
                    , 9, fiEntry.ACDTimeToAns));
            // One inbound account code is expected for each agent; Agent2's block checks the same
            // count.
            if (!IsEqual(1, fiEntry.InboundAccountCodesCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.InboundAccountCodesCount"
                    , 1, fiEntry.InboundAccountCodesCount));
            if (!IsEqual(1, fiEntry.InternalACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.InternalACDCount"
                    , 1, fiEntry.InternalACDCount));
            if (!IsEqual(121, fiEntry.InternalACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.InternalACDDuration"
                    , 121, fiEntry.InternalACDDuration));
            // One internal outgoing call of 20 is expected, and the same pair appears in the
            // overall OutCount and OutDuration.
            if (!IsEqual(1, fiEntry.InternalOutCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.InternalOutCount"
                    , 1, fiEntry.InternalOutCount));
            if (!IsEqual(20, fiEntry.InternalOutDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.InternalOutDuration"
                    , 20, fiEntry.InternalOutDuration));
            if (!IsEqual(1, fiEntry.OutCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.OutCount"
                    , 1, fiEntry.OutCount));
            if (!IsEqual(20, fiEntry.OutDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.OutDuration"
                    , 20, fiEntry.OutDuration));
            // Agent1's TransOutCount of 1 pairs with Agent2's TransInCount of 1 and TransOutCount
            // of 0 below.
            if (!IsEqual(1, fiEntry.TransOutCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a1perf.TransOutCount"
                    , 1, fiEntry.TransOutCount));

            // A failure here carries every collected line as its message, and it skips all later
            // blocks.
            Assert.IsTrue(stMsg.Length == 0, stMsg.ToString());
            #endregion

            #region Agent2
            // This uses the same interval key but reads Agent2's own period data into the reused
            // fiEntry.
            fiEntry = fsAgent2.AgentByPeriod.GetCreateAgentInterval(intDate);
            stMsg.Clear();

            // Agent2 is expected to have one ACD call of its own, both in total and as internal.
            if (!IsEqual(1, fiEntry.ACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.ACDCount",
                    1, fiEntry.ACDCount));
            if (!IsEqual(1, fiEntry.ACDCountWithAccountCode))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.ACDCountWithAccountCode",
                    0, fiEntry.ACDCount));
            if (!IsEqual(71, fiEntry.ACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.ACDDuration",
                    71, fiEntry.ACDCount));
            // A time to answer of zero is expected for Agent2.
            if (!IsEqual(0, fiEntry.ACDTimeToAns))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.ACDTimeToAns",
                    0, fiEntry.ACDTimeToAns));
            if (!IsEqual(1, fiEntry.InboundAccountCodesCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.InboundAccountCodesCount",
                    1, fiEntry.InboundAccountCodesCount));
            if (!IsEqual(1, fiEntry.InternalACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.InternalACDCount",
                    1, fiEntry.InternalACDCount));
            if (!IsEqual(71, fiEntry.InternalACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.InternalACDDuration",
                    71, fiEntry.InternalACDDuration));
            // Agent2 is expected to make no outgoing calls, so the internal and total outgoing
            // pairs both stay at zero.
            if (!IsEqual(0, fiEntry.InternalOutCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.InternalOutCount",
                    0, fiEntry.InternalOutCount));
            if (!IsEqual(0, fiEntry.InternalOutDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.InternalOutDuration",
                    0, fiEntry.InternalOutDuration));
            if (!IsEqual(0, fiEntry.OutCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.OutCount",
                    0, fiEntry.OutCount));
            if (!IsEqual(0, fiEntry.OutDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.OutDuration",
                    0, fiEntry.OutDuration));
            // One internal non-ACD call of 18 is expected, repeated in the total NonACDCount and
            // NonACDDuration.
            if (!IsEqual(1, fiEntry.InternalNonACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.InternalNonACDCount",
                    1, fiEntry.InternalNonACDCount));
            if (!IsEqual(18, fiEntry.InternalNonACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.InternalNonACDDuration",
                    18, fiEntry.InternalNonACDDuration));
            if (!IsEqual(1, fiEntry.NonACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.NonACDCount",
                    1, fiEntry.NonACDCount));
            if (!IsEqual(18, fiEntry.NonACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.NonACDDuration",
                    18, fiEntry.NonACDDuration));
            // Agent2 is expected to receive the transfer and not pass it on: TransOutCount is 0
            // and TransInCount is 1.
            if (!IsEqual(0, fiEntry.TransOutCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.TransOutCount",
                    0, fiEntry.TransOutCount));
            if (!IsEqual(1, fiEntry.TransInCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiEntry.GetType().Name, fiEntry.Device.ID, "a2Perf.TransInCount",
                    1, fiEntry.TransInCount));

            // This assertion closes Agent2's interval block with every mismatch collected above.
            Assert.IsTrue(stMsg.Length == 0, stMsg.ToString());
            #endregion

            //The following counters are called on Queue only, and are not credited to the agents
            #region Queue1
            QueueByPeriodData fiQEntry = fsQueue1.IntervalData.GetCreateQueueInterval(intDate);
            // Queue1's interval data is a separate type, QueueByPeriodData, read with the same
            // interval key into its own variable.
            stMsg.Clear();

            // ACDCount and Offered are each 1, while AnsACDByAgentCount below is 2. The single
            // offered call is therefore expected to be counted once for each agent who answered
            // it.
            if (!IsEqual(1, fiQEntry.ACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.ACDCount"
                    , 1, fiQEntry.ACDCount));
            if (!IsEqual(2, fiQEntry.AnsACDByAgentCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.AnsACDByAgentCount"
                    , 1, fiQEntry.AnsACDByAgentCount));
            // The expected 170 equals Agent1's ACDDuration of 121 plus Agent2's 71.
            if (!IsEqual(170, fiQEntry.AnsACDByAgentDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.AnsACDByAgentDuration"
                    , 170, fiQEntry.AnsACDByAgentDuration));
            // One call answered within the first threshold is expected. Its time to answer matches
            // the 9 in TotalTTAns below.
            if (!IsEqual(1, fiQEntry.AnsBy1Count))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.AnsBy1Count"
                    , 1, fiQEntry.AnsBy1Count));
            // A hold count of 0 is expected alongside a hold duration of 22. Agent1's shift totals
            // expect the same pair, 0 and 22.
            if (!IsEqual(0, fiQEntry.HoldACDByAgentCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.HoldACDByAgentCount"
                    , 0, fiQEntry.HoldACDByAgentCount));
            if (!IsEqual(22, fiQEntry.HoldACDByAgentDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.HoldACDByAgentDuration"
                    , 22, fiQEntry.HoldACDByAgentDuration));
            if (!IsEqual(1, fiQEntry.Offered))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.Offered"
                    , 1, fiQEntry.Offered));
            // Zero requeues are expected here, as in both per-agent queue entries further down.
            if (!IsEqual(0, fiQEntry.RequeueCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.RequeueCount"
                    , 0, fiQEntry.RequeueCount));
            if (!IsEqual(1, fiQEntry.ServiceCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.ServiceCount"
                    , 1, fiQEntry.ServiceCount));
            if (!IsEqual(9, fiQEntry.TotalTTAns))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.TotalTTAns"
                    , 9, fiQEntry.TotalTTAns));
            // The expected 192 equals AnsACDByAgentDuration of 170 plus HoldACDByAgentDuration of
            // 22.
            if (!IsEqual(192, fiQEntry.TotalTalk))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.TotalTalk"
                    , 192, fiQEntry.TotalTalk));
            // One transfer to an agent's ACD is expected, matching Agent2's TransInCount.
            if (!IsEqual(1, fiQEntry.TransferredToAgentACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.TransferredToAgentACDCount"
                    , 1, fiQEntry.TransferredToAgentACDCount));
            // Two work-timer entries are expected, one per answering agent, as with
            // AnsACDByAgentCount.
            if (!IsEqual(2, fiQEntry.WkTimerByAgentCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.WkTimerByAgentCount"
                    , 2, fiQEntry.WkTimerByAgentCount));
            if (!IsEqual(81, fiQEntry.WkTimerByAgentDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, fiQEntry.GetType().Name, fiQEntry.Device.ID, "q1Perf.WkTimerByAgentDuration"
                    , 79, fiQEntry.WkTimerByAgentDuration));

            // This assertion ends the queue-interval block.
            Assert.IsTrue(stMsg.Length == 0, stMsg.ToString());
            #endregion

            //This checks the crediting of Queue data to the Agents, since the following are credited when in the QueueByDevice area.
            stMsg.Clear();

            // The agent device is the key into Queue1's per-device data. The cast throws
            // InvalidCastException if GetCreateData returns an object of another type.
            AgentByQueueData abqEntry = (AgentByQueueData)fsQueue1.DeviceByDeviceManager.GetCreateData(fsAgent1);
            // Agent1's per-agent queue entry is expected to repeat its interval ACDCount of 1 and
            // ACDDuration of 121.
            if (!IsEqual(1, abqEntry.ACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, abqEntry.GetType().Name, fsAgent1.ID, "qByAgent.ACDCount"
                    , 1, abqEntry.ACDCount));
            if (!IsEqual(121, abqEntry.ACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, abqEntry.GetType().Name, fsAgent1.ID, "qByAgent.ACDDuration"
                    , 121, abqEntry.ACDDuration));
            // The expected 9 matches Agent1's interval ACDTimeToAns and the queue's TotalTTAns.
            if (!IsEqual(9, abqEntry.ACDTimeToAns))
                stMsg.AppendLine(String.Format(CountErrorTemplate, abqEntry.GetType().Name, fsAgent1.ID, "qByAgent.ACDTimeToAns"
                    , 7, abqEntry.ACDTimeToAns));
            if (!IsEqual(0, abqEntry.RequeueCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, abqEntry.GetType().Name, fsAgent1.ID, "qByAgent.RequeueCount"
                    , 0, abqEntry.RequeueCount));

            // This reports only Agent1's per-agent queue mismatches.
            Assert.IsTrue(stMsg.Length == 0, stMsg.ToString());

            stMsg.Clear();

            // abqEntry is reused for Agent2 with the same cast, so the same type requirement
            // applies.
            abqEntry = (AgentByQueueData)fsQueue1.DeviceByDeviceManager.GetCreateData(fsAgent2);
            if (!IsEqual(1, abqEntry.ACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, abqEntry.GetType().Name, fsAgent2.ID, "qByAgent2.ACDCount"
                    , 1, abqEntry.ACDCount));
            // Agent2's entry is expected to repeat its interval ACD duration of 71, with a time to
            // answer of 0.
            if (!IsEqual(71, abqEntry.ACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, abqEntry.GetType().Name, fsAgent2.ID, "qByAgent2.ACDDuration"
                    , 71, abqEntry.ACDDuration));
            if (!IsEqual(0, abqEntry.ACDTimeToAns))
                stMsg.AppendLine(String.Format(CountErrorTemplate, abqEntry.GetType().Name, fsAgent2.ID, "qByAgent2.ACDTimeToAns"
                    , 0, abqEntry.ACDTimeToAns));
            if (!IsEqual(0, abqEntry.RequeueCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, abqEntry.GetType().Name, fsAgent2.ID, "qByAgent2.RequeueCount"
                    , 0, abqEntry.RequeueCount));

            // This assertion ends the per-agent queue checks.
            Assert.IsTrue(stMsg.Length == 0, stMsg.ToString());

            //The following counters are credited to their own areas.

            #region Account Codes
            stMsg.Clear();
            // The helper takes the agent, the account-code object and the interval key. Agent1 is
            // checked against fsClasscode.
            AccountCodeByAgentInterval acbaEntry = GetAccountCodeByAgentInterval(fsAgent1, fsClasscode, intDate);

            if (!IsEqual(1, acbaEntry.ACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, acbaEntry.GetType().Name, fsAgent1.ID,
                    "agent1ByAccountCode.ACDCount", 1, acbaEntry.ACDCount));
            // Agent1's account-code duration of 182 is a separate figure from its interval
            // ACDDuration of 121.
            if (!IsEqual(182, acbaEntry.ACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, acbaEntry.GetType().Name, fsAgent1.ID,
                    "agent1ByAccountCode.ACDDuration", 183, acbaEntry.ACDDuration));

            // This reports Agent1's account-code mismatches before Agent2's entry is read.
            Assert.IsTrue(stMsg.Length == 0, stMsg.ToString());

            stMsg.Clear();
            // Agent2 is checked against a different code object, fsCode4321, but with the same
            // interval key.
            acbaEntry = GetAccountCodeByAgentInterval(fsAgent2, fsCode4321, intDate);

            if (!IsEqual(1, acbaEntry.ACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, acbaEntry.GetType().Name, fsAgent1.ID,
                    "agent2ByAccountCode.ACDCount", 1, acbaEntry.ACDCount));
            // The same 182 is expected for Agent2 under its own code, even though Agent2's
            // interval ACDDuration is 71.
            if (!IsEqual(182, acbaEntry.ACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, acbaEntry.GetType().Name, fsAgent1.ID,
                    "agent2ByAccountCode.ACDDuration", 183, acbaEntry.ACDDuration));

            // This assertion ends the account-code block.
            Assert.IsTrue(stMsg.Length == 0, stMsg.ToString());
            #endregion

            #region Agent Shift
            // Shift totals come from the agent's ShiftDayTotals property and not from an interval
            // lookup, so intDate plays no part here.
            AgentShiftDayTotals astEntry = fsAgent1.shifts.ShiftDayTotals;

            stMsg.Clear();
            if (!IsEqual(1, astEntry.ACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent1.ID,
                    "a1shift.ACDCoun", 1, astEntry.ACDCount));
            // The shift ACD duration of 59 is a separate expectation from Agent1's interval
            // ACDDuration of 121.
            if (!IsEqual(59, astEntry.ACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent1.ID,
                    "a1shift.ACDDuration", 59, astEntry.ACDDuration));
            if (!IsEqual(0, astEntry.HoldACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent1.ID,
                    "a1shift.HoldACDCount", 0, astEntry.HoldACDCount));
            // The hold pair of 0 and 22 is the same as the one expected in Queue1's HoldACDByAgent
            // counters.
            if (!IsEqual(22, astEntry.HoldACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent1.ID,
                    "a1shift.HoldACDDuration", 22, astEntry.HoldACDDuration));
            // One ringing period of 8 is expected for Agent1, while Agent2's ringing counters are
            // expected to be zero.
            if (!IsEqual(1, astEntry.RingingACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent1.ID,
                    "a1shift.RingingACDCount", 1, astEntry.RingingACDCount));
            if (!IsEqual(8, astEntry.RingingACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent1.ID,
                    "a1shift.RingingACDDuration", 8, astEntry.RingingACDDuration));
            if (!IsEqual(1, astEntry.WTCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent1.ID,
                    "a1shift.WTCount", 1, astEntry.WTCount));
            // The expected 40 is the same value passed first to ConfigWithCustomWT at the start of
            // the test.
            if (!IsEqual(40, astEntry.WTDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent1.ID,
                    "a1shift.WTDuration", 40, astEntry.WTDuration));

            // This reports Agent1's shift mismatches before Agent2's totals are read.
            Assert.IsTrue(stMsg.Length == 0, stMsg.ToString());

            stMsg.Clear();
            // astEntry is reused for Agent2's ShiftDayTotals, again without an interval key.
            astEntry = fsAgent2.shifts.ShiftDayTotals;
            if (!IsEqual(1, astEntry.ACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent2.ID,
                    "a2shift.ACDCount", 1, astEntry.ACDCount));
            // A shift ACD duration of 30 is expected here, separate from Agent2's interval
            // ACDDuration of 71.
            if (!IsEqual(30, astEntry.ACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent2.ID,
                    "a2shift.ACDDuration", 31, astEntry.ACDDuration));
            if (!IsEqual(0, astEntry.HoldACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent2.ID,
                    "a2shift.HoldACDCount", 0, astEntry.HoldACDCount));
            if (!IsEqual(0, astEntry.HoldACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent2.ID,
                    "a2shift.HoldACDDuration", 0, astEntry.HoldACDDuration));
            // The non-ACD pair of 1 and 18 matches Agent2's interval NonACDCount and
            // NonACDDuration.
            if (!IsEqual(1, astEntry.NonACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent2.ID,
                    "a2shift.NonACDCount", 1, astEntry.NonACDCount));
            if (!IsEqual(18, astEntry.NonACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent2.ID,
                    "a2shift.NonACDDuration", 18, astEntry.NonACDDuration));
            // Zero ringing is expected for Agent2, while Agent1's shift shows one ringing period
            // of 8.
            if (!IsEqual(0, astEntry.RingingACDCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent2.ID,
                    "a2shift.RingingACDCount", 0, astEntry.RingingACDCount));
            if (!IsEqual(0, astEntry.RingingACDDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent2.ID,
                    "a2shift.RingingACDDuration", 0, astEntry.RingingACDDuration));

            // One WT entry is expected for Agent2, matching Agent1's shift WTCount.
            if (!IsEqual(1, astEntry.WTCount))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent1.ID,
                    "a2shift.WTCount", 1, astEntry.WTCount));
            // Agent2's expected WTDuration of 41 differs from Agent1's 40.
            if (!IsEqual(41, astEntry.WTDuration))
                stMsg.AppendLine(String.Format(CountErrorTemplate, astEntry.GetType().Name, fsAgent2.ID,
                    "a2shift.WTDuration", 30, astEntry.WTDuration));

            // This final assertion reports any Agent2 shift mismatches. If it passes, every block
            // in the test has matched.
            Assert.IsTrue(stMsg.Length == 0, stMsg.ToString());
            #endregion

        }
    }
}
