/*
 * Runs one NUnit scenario test that sets up the analysis, injects a recorded call sequence, and
 * then checks the statistics produced for two agents and two queues. After setup and injection, it
 * reads the interval data for each agent and queue, the queue-by-agent breakdowns, agent 1's
 * account-code interval and each agent's shift totals. All interval lookups use one shared
 * interval start. Each group of checks appends one formatted line per mismatch to a shared
 * StringBuilder, and a single assertion then fails the group with every collected line. The
 * builder is cleared before the next group. The configuration, injection and comparison helpers
 * and the device fields used here are members of this partial class or its base.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Text;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : jaltaRen.UnitTests.Common.OffboardTesterBase
    {
        /// <summary>
        /// Configuration runs before injection, and every statistic is read after injection,
        /// because all checked values come from the records injected in that one call. Each group
        /// is asserted before the next is read. A failure therefore names only the first failing
        /// group's mismatches, and later groups are not evaluated.
        /// </summary>
        [Test]
        public void ACDQ1E1BlindToQ2E2Crediting()
        {

            // The analysis is configured with these two numbers and two flags before any record
            // arrives. Changing them can move many expected values below, most visibly the WT and
            // WkTimer counts and durations checked for both queues and both agents' shifts.
            ConfigWithCustomWT(40, 30, true, true);

            // Feeds the scenario's records into the analysis. Every figure asserted afterwards is
            // produced by this call, so a change to the injected records means revisiting all the
            // expected numbers that follow.
            ACDQ1E1BlindToQ2E2_RecordInjection();

            // Placeholders are filled in this order: {0} the statistics type name, {1} the device
            // ID, {2} the checked field label, {3} the expected value and {4} the actual value. A
            // mismatch therefore reads as one self-describing line.
            string message = "ACD_Q1E1_BlindTo_Q2E2_Crediting [{0}] for Device [{1}] [{2}] Expected [{3}] Was [{4}]";
            // This interval start is shared by every interval lookup below. The injected records
            // must fall in this interval, otherwise the interval read back would not hold the
            // non-zero counts and durations expected here.
            DateTime fts = new DateTime(2018, 10, 04, 09, 00, 00);
            // Agent 1 is expected to show one ACD call, counted both as ACD and as internal ACD.
            // The call has duration 176, time to answer 9 and an account code. There is one
            // transfer out and no outbound or internal outbound calls.
            var a1perf = fsAgent1.AgentByPeriod.GetCreateAgentInterval(fts);
            StringBuilder sb = new StringBuilder();
            sb.Clear();
            if (!IsEqual(1, a1perf.ACDCount)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.ACDCount", 1, a1perf.ACDCount));
            }
            if (!IsEqual(1, a1perf.ACDCountWithAccountCode)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.ACDCountWithAccountCode", 1, a1perf.ACDCountWithAccountCode));
            }
            if (!IsEqual(176, a1perf.ACDDuration)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.ACDDuration", 176, a1perf.ACDDuration));
            }
            if (!IsEqual(9, a1perf.ACDTimeToAns)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.ACDTimeToAns", 9, a1perf.ACDTimeToAns));
            }
            if (!IsEqual(1, a1perf.InboundAccountCodesCount)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.InboundAccountCodesCount", 1, a1perf.InboundAccountCodesCount));
            }
            if (!IsEqual(1, a1perf.InternalACDCount)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.InternalACDCount", 1, a1perf.InternalACDCount));
            }
            if (!IsEqual(176, a1perf.InternalACDDuration)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.InternalACDDuration", 176, a1perf.InternalACDDuration));
            }
            if (!IsEqual(0, a1perf.InternalOutCount)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.InternalOutCount", 0, a1perf.InternalOutCount));
            }
            if (!IsEqual(0, a1perf.InternalOutDuration)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.InternalOutDuration", 0, a1perf.InternalOutDuration));
            }
            if (!IsEqual(0, a1perf.OutCount)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.OutCount", 0, a1perf.OutCount));
            }
            if (!IsEqual(0, a1perf.OutDuration)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.OutDuration", 0, a1perf.OutDuration));
            }
            // TransOutCount is 1 only for agent 1. Agent 2 expects 0 further down, so only the
            // first agent is credited with the transfer out.
            if (!IsEqual(1, a1perf.TransOutCount)) {
                sb.AppendLine(string.Format(message, a1perf.GetType().Name, a1perf.Device.ID, "a1perf.TransOutCount", 1, a1perf.TransOutCount));
            }
            // Assert.IsTrue throws on failure, so the test stops here if any check in this group
            // mismatched. The message lists every mismatch in the group, not just the first,
            // because the lines were only collected until now.
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            // Agent 2 is expected to show one ACD call, again counted as internal ACD, with
            // duration 72 and time to answer 5. It has no account code, no outbound calls and
            // neither transfer counter.
            var a2Perf = fsAgent2.AgentByPeriod.GetCreateAgentInterval(fts);
            sb.Clear();
            if (!IsEqual(1, a2Perf.ACDCount)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.ACDCount", 1, a2Perf.ACDCount));
            }
            if (!IsEqual(0, a2Perf.ACDCountWithAccountCode)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.ACDCountWithAccountCode", 0, a2Perf.ACDCountWithAccountCode));
            }
            if (!IsEqual(72, a2Perf.ACDDuration)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.ACDDuration", 72, a2Perf.ACDDuration));
            }
            if (!IsEqual(5, a2Perf.ACDTimeToAns)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.ACDTimeToAns", 5, a2Perf.ACDTimeToAns));
            }
            if (!IsEqual(0, a2Perf.InboundAccountCodesCount)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.InboundAccountCodesCount", 0, a2Perf.InboundAccountCodesCount));
            }
            if (!IsEqual(1, a2Perf.InternalACDCount)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.InternalACDCount", 1, a2Perf.InternalACDCount));
            }
            if (!IsEqual(72, a2Perf.InternalACDDuration)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.InternalACDDuration", 72, a2Perf.InternalACDDuration));
            }
            if (!IsEqual(0, a2Perf.InternalOutCount)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.InternalOutCount", 0, a2Perf.InternalOutCount));
            }
            if (!IsEqual(0, a2Perf.InternalOutDuration)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.InternalOutDuration", 0, a2Perf.InternalOutDuration));
            }
            if (!IsEqual(0, a2Perf.OutCount)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.OutCount", 0, a2Perf.OutCount));
            }
            if (!IsEqual(0, a2Perf.OutDuration)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.OutDuration", 0, a2Perf.OutDuration));
            }
            if (!IsEqual(0, a2Perf.TransOutCount)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.TransOutCount", 0, a2Perf.TransOutCount));
            }
            // Agent 2 is the only device whose TransInCount is checked, and it is expected to stay
            // 0 together with TransOutCount.
            if (!IsEqual(0, a2Perf.TransInCount)) {
                sb.AppendLine(string.Format(message, a2Perf.GetType().Name, a2Perf.Device.ID, "a2Perf.TransInCount", 0, a2Perf.TransInCount));
            }
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            // Queue 1 expects one offered, answered and serviced call answered by one agent. The
            // talk is split into 174 answered plus 2 on hold, which adds up to the expected
            // TotalTalk of 176, the same figure as agent 1's ACDDuration.
            var q1Perf = fsQueue1.IntervalData.GetCreateQueueInterval(fts);
            sb.Clear();
            if (!IsEqual(1, q1Perf.ACDCount)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.ACDCount", 1, q1Perf.ACDCount));
            }
            if (!IsEqual(1, q1Perf.AnsACDByAgentCount)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.AnsACDByAgentCount", 1, q1Perf.AnsACDByAgentCount));
            }
            if (!IsEqual(174, q1Perf.AnsACDByAgentDuration)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.AnsACDByAgentDuration", 174, q1Perf.AnsACDByAgentDuration));
            }
            if (!IsEqual(1, q1Perf.AnsBy1Count)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.AnsBy1Count", 1, q1Perf.AnsBy1Count));
            }
            if (!IsEqual(1, q1Perf.HoldACDByAgentCount)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.HoldACDByAgentCount", 1, q1Perf.HoldACDByAgentCount));
            }
            if (!IsEqual(2, q1Perf.HoldACDByAgentDuration)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.HoldACDByAgentDuration", 2, q1Perf.HoldACDByAgentDuration));
            }
            if (!IsEqual(1, q1Perf.Offered)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.Offered", 1, q1Perf.Offered));
            }
            // RequeueCount is expected to be 0 for both queues and in both queue-by-agent
            // breakdowns, so the call is never counted as re-queued.
            if (!IsEqual(0, q1Perf.RequeueCount)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.RequeueCount", 0, q1Perf.RequeueCount));
            }
            if (!IsEqual(1, q1Perf.ServiceCount)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.ServiceCount", 1, q1Perf.ServiceCount));
            }
            if (!IsEqual(9, q1Perf.TotalTTAns)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.TotalTTAns", 9, q1Perf.TotalTTAns));
            }
            if (!IsEqual(176, q1Perf.TotalTalk)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.TotalTalk", 176, q1Perf.TotalTalk));
            }
            // Queue 1 expects one transfer to a non-agent target, while queue 2 expects none. This
            // is the queue-side counterpart of agent 1's single TransOutCount.
            if (!IsEqual(1, q1Perf.TransferredToNotAgentCount)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.TransferredToNotAgentCount", 1, q1Perf.TransferredToNotAgentCount));
            }
            if (!IsEqual(1, q1Perf.WkTimerByAgentCount)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.WkTimerByAgentCount", 1, q1Perf.WkTimerByAgentCount));
            }
            // Queue 1's work-timer duration of 39 is the same figure later expected for agent 1's
            // shift WTDuration.
            if (!IsEqual(39, q1Perf.WkTimerByAgentDuration)) {
                sb.AppendLine(string.Format(message, q1Perf.GetType().Name, q1Perf.Device.ID, "q1Perf.WkTimerByAgentDuration", 39, q1Perf.WkTimerByAgentDuration));
            }
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            // Queue 2 repeats queue 1's checks with agent 2's figures: 72 answered plus 0 on hold
            // gives the expected TotalTalk of 72, and the time to answer is 5. These match agent
            // 2's interval values checked above.
            var q2Perf = fsQueue2.IntervalData.GetCreateQueueInterval(fts);
            sb.Clear();
            if (!IsEqual(1, q2Perf.ACDCount)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.ACDCount", 1, q2Perf.ACDCount));
            }
            if (!IsEqual(1, q2Perf.AnsACDByAgentCount)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.AnsACDByAgentCount", 1, q2Perf.AnsACDByAgentCount));
            }
            if (!IsEqual(72, q2Perf.AnsACDByAgentDuration)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.AnsACDByAgentDuration", 72, q2Perf.AnsACDByAgentDuration));
            }
            if (!IsEqual(1, q2Perf.AnsBy1Count)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.AnsBy1Count", 1, q2Perf.AnsBy1Count));
            }
            // Queue 2 expects no hold at all, while queue 1 expects one hold lasting 2.
            if (!IsEqual(0, q2Perf.HoldACDByAgentCount)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.HoldACDByAgentCount", 0, q2Perf.HoldACDByAgentCount));
            }
            if (!IsEqual(0, q2Perf.HoldACDByAgentDuration)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.HoldACDByAgentDuration", 0, q2Perf.HoldACDByAgentDuration));
            }
            if (!IsEqual(1, q2Perf.Offered)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.Offered", 1, q2Perf.Offered));
            }
            if (!IsEqual(0, q2Perf.RequeueCount)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.RequeueCount", 0, q2Perf.RequeueCount));
            }
            if (!IsEqual(1, q2Perf.ServiceCount)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.ServiceCount", 1, q2Perf.ServiceCount));
            }
            if (!IsEqual(5, q2Perf.TotalTTAns)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.TotalTTAns", 5, q2Perf.TotalTTAns));
            }
            if (!IsEqual(72, q2Perf.TotalTalk)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.TotalTalk", 72, q2Perf.TotalTalk));
            }
            if (!IsEqual(0, q2Perf.TransferredToNotAgentCount)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.TransferredToNotAgentCount", 0, q2Perf.TransferredToNotAgentCount));
            }
            if (!IsEqual(1, q2Perf.WkTimerByAgentCount)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.WkTimerByAgentCount", 1, q2Perf.WkTimerByAgentCount));
            }
            // Queue 2's work-timer duration of 31 is the same figure later expected for agent 2's
            // shift WTDuration.
            if (!IsEqual(31, q2Perf.WkTimerByAgentDuration)) {
                sb.AppendLine(string.Format(message, q2Perf.GetType().Name, q2Perf.Device.ID, "q2Perf.WkTimerByAgentDuration", 31, q2Perf.WkTimerByAgentDuration));
            }
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            sb.Clear();
            // The explicit cast throws InvalidCastException if the object returned for this queue
            // and agent pair is not an AgentByQueueData. In that case the test fails with that
            // exception instead of a mismatch message.
            var qByAgent = (jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.AgentByQueueData)fsQueue1.DeviceByDeviceManager.GetCreateData(fsAgent1);
            if (!IsEqual(1, qByAgent.ACDCount)) {
                // The device column in these messages comes from q1Perf and shows queue 1's ID,
                // not agent 1's. The expected values (1, 176, 9) repeat agent 1's interval ACD
                // figures.
                sb.AppendLine(string.Format(message, qByAgent.GetType().Name, q1Perf.Device.ID, "qByAgent.ACDCount", 1, qByAgent.ACDCount));
            }
            if (!IsEqual(176, qByAgent.ACDDuration)) {
                sb.AppendLine(string.Format(message, qByAgent.GetType().Name, q1Perf.Device.ID, "qByAgent.ACDDuration", 176, qByAgent.ACDDuration));
            }
            if (!IsEqual(9, qByAgent.ACDTimeToAns)) {
                sb.AppendLine(string.Format(message, qByAgent.GetType().Name, q1Perf.Device.ID, "qByAgent.ACDTimeToAns", 9, qByAgent.ACDTimeToAns));
            }
            if (!IsEqual(0, qByAgent.RequeueCount)) {
                sb.AppendLine(string.Format(message, qByAgent.GetType().Name, q1Perf.Device.ID, "qByAgent.RequeueCount", 0, qByAgent.RequeueCount));
            }
            Assert.IsTrue(sb.Length == 0, sb.ToString());


            sb.Clear();
            // Same breakdown for queue 2 and agent 2. The messages show queue 2's ID, and the
            // expected 1, 72 and 5 repeat agent 2's interval ACD figures.
            var qByAgent2 = (jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.AgentByQueueData)fsQueue2.DeviceByDeviceManager.GetCreateData(fsAgent2);
            if (!IsEqual(1, qByAgent2.ACDCount)) {
                sb.AppendLine(string.Format(message, qByAgent2.GetType().Name, q2Perf.Device.ID, "qByAgent2.ACDCount", 1, qByAgent2.ACDCount));
            }
            if (!IsEqual(72, qByAgent2.ACDDuration)) {
                sb.AppendLine(string.Format(message, qByAgent2.GetType().Name, q2Perf.Device.ID, "qByAgent2.ACDDuration", 72, qByAgent2.ACDDuration));
            }
            if (!IsEqual(5, qByAgent2.ACDTimeToAns)) {
                sb.AppendLine(string.Format(message, qByAgent2.GetType().Name, q2Perf.Device.ID, "qByAgent2.ACDTimeToAns", 5, qByAgent2.ACDTimeToAns));
            }
            if (!IsEqual(0, qByAgent2.RequeueCount)) {
                sb.AppendLine(string.Format(message, qByAgent2.GetType().Name, q2Perf.Device.ID, "qByAgent2.RequeueCount", 0, qByAgent2.RequeueCount));
            }
            Assert.IsTrue(sb.Length == 0, sb.ToString());


            sb.Clear();
            // Reads agent 1's interval for the account-code device fsClasscode at the same
            // interval start. The expected count 1 and duration 176 equal agent 1's interval
            // totals. No such check is made for agent 2, whose interval expects no account-coded
            // call.
            var agent1ByAccountCode = GetAccountCodeByAgentInterval(fsAgent1, fsClasscode, fts);
            if (!IsEqual(1, agent1ByAccountCode.ACDCount)) {
                sb.AppendLine(string.Format(message, agent1ByAccountCode.GetType().Name, fsAgent1.ID, "agent1ByAccountCode.ACDCount", 1, agent1ByAccountCode.ACDCount));
            }
            if (!IsEqual(176, agent1ByAccountCode.ACDDuration)) {
                sb.AppendLine(string.Format(message, agent1ByAccountCode.GetType().Name, fsAgent1.ID, "agent1ByAccountCode.ACDDuration", 176, agent1ByAccountCode.ACDDuration));
            }
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            sb.Clear();
            // Shift totals are read from the agent's shift day rather than by interval, so the
            // interval start plays no part in the checks that follow.
            var a1shift = fsAgent1.shifts.ShiftDayTotals;
            if (!IsEqual(1, a1shift.ACDCount)) {
                sb.AppendLine(string.Format(message, a1shift.GetType().Name, fsAgent1.ID, "a1shift.ACDCount", 1, a1shift.ACDCount));
            }
            // Agent 1's shift ACDDuration of 135 differs from the 176 expected in its interval
            // data, so the shift and interval totals are separate figures. Changing one
            // expectation does not imply the same change in the other.
            if (!IsEqual(135, a1shift.ACDDuration)) {
                sb.AppendLine(string.Format(message, a1shift.GetType().Name, fsAgent1.ID, "a1shift.ACDDuration", 135, a1shift.ACDDuration));
            }
            if (!IsEqual(1, a1shift.HoldACDCount)) {
                sb.AppendLine(string.Format(message, a1shift.GetType().Name, fsAgent1.ID, "a1shift.HoldACDCount", 1, a1shift.HoldACDCount));
            }
            if (!IsEqual(2, a1shift.HoldACDDuration)) {
                sb.AppendLine(string.Format(message, a1shift.GetType().Name, fsAgent1.ID, "a1shift.HoldACDDuration", 2, a1shift.HoldACDDuration));
            }
            if (!IsEqual(1, a1shift.HoldACDCount)) {
                sb.AppendLine(string.Format(message, a1shift.GetType().Name, fsAgent1.ID, "a1shift.HoldACDCount", 1, a1shift.HoldACDCount));
            }
            // Ringing durations are expected to be 8 for agent 1 and 4 for agent 2. These are one
            // less than their interval time-to-answer values of 9 and 5.
            if (!IsEqual(1, a1shift.RingingACDCount)) {
                sb.AppendLine(string.Format(message, a1shift.GetType().Name, fsAgent1.ID, "a1shift.RingingACDCount", 1, a1shift.RingingACDCount));
            }
            if (!IsEqual(8, a1shift.RingingACDDuration)) {
                sb.AppendLine(string.Format(message, a1shift.GetType().Name, fsAgent1.ID, "a1shift.RingingACDDuration", 8, a1shift.RingingACDDuration));
            }
            if (!IsEqual(1, a1shift.WTCount)) {
                sb.AppendLine(string.Format(message, a1shift.GetType().Name, fsAgent1.ID, "a1shift.WTCount", 1, a1shift.WTCount));
            }
            if (!IsEqual(39, a1shift.WTDuration)) {
                sb.AppendLine(string.Format(message, a1shift.GetType().Name, fsAgent1.ID, "a1shift.WTDuration", 39, a1shift.WTDuration));
            }
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            sb.Clear();
            // Agent 2's shift totals have the same shape as agent 1's but with no hold, ringing 4
            // and work time 31.
            var a2shift = fsAgent2.shifts.ShiftDayTotals;
            if (!IsEqual(1, a2shift.ACDCount)) {
                sb.AppendLine(string.Format(message, a2shift.GetType().Name, fsAgent2.ID, "a2shift.ACDCount", 1, a2shift.ACDCount));
            }
            // 41 differs from agent 2's interval ACDDuration of 72. Together with agent 1's shift
            // figure, the expected shift durations sum to 135 + 41 = 176.
            if (!IsEqual(41, a2shift.ACDDuration)) {
                sb.AppendLine(string.Format(message, a2shift.GetType().Name, fsAgent2.ID, "a2shift.ACDDuration", 41, a2shift.ACDDuration));
            }
            if (!IsEqual(0, a2shift.HoldACDCount)) {
                sb.AppendLine(string.Format(message, a2shift.GetType().Name, fsAgent2.ID, "a2shift.HoldACDCount", 0, a2shift.HoldACDCount));
            }
            if (!IsEqual(0, a2shift.HoldACDDuration)) {
                sb.AppendLine(string.Format(message, a2shift.GetType().Name, fsAgent2.ID, "a2shift.HoldACDDuration", 0, a2shift.HoldACDDuration));
            }
            if (!IsEqual(0, a2shift.HoldACDCount)) {
                sb.AppendLine(string.Format(message, a2shift.GetType().Name, fsAgent2.ID, "a2shift.HoldACDCount", 0, a2shift.HoldACDCount));
            }
            if (!IsEqual(1, a2shift.RingingACDCount)) {
                sb.AppendLine(string.Format(message, a2shift.GetType().Name, fsAgent2.ID, "a2shift.RingingACDCount", 1, a2shift.RingingACDCount));
            }
            if (!IsEqual(4, a2shift.RingingACDDuration)) {
                sb.AppendLine(string.Format(message, a2shift.GetType().Name, fsAgent2.ID, "a2shift.RingingACDDuration", 4, a2shift.RingingACDDuration));
            }
            if (!IsEqual(1, a2shift.WTCount)) {
                sb.AppendLine(string.Format(message, a2shift.GetType().Name, fsAgent2.ID, "a2shift.WTCount", 1, a2shift.WTCount));
            }
            if (!IsEqual(31, a2shift.WTDuration)) {
                sb.AppendLine(string.Format(message, a2shift.GetType().Name, fsAgent2.ID, "a2shift.WTDuration", 31, a2shift.WTDuration));
            }
            // This is the final group: the test passes only if every group above and this one
            // report no mismatch.
            Assert.IsTrue(sb.Length == 0, sb.ToString());
        }

    }
}
