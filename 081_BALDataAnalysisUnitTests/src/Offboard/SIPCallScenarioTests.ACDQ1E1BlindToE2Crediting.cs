/*
 * Tests how one inbound ACD call is credited after being offered once to queue 1, answered by
 * agent 1 and transferred on to agent 2. The expected values show queue 1 crediting both agents
 * for it. The test applies a configuration, injects the scenario's records, then reads agent
 * intervals, queue intervals, per-agent queue data, account-code intervals and shift totals for
 * one timestamp. Each group of checks collects every mismatch into one buffer and then makes a
 * single assertion, so a failure reports all wrong fields in that group. Groups run in order, and
 * the first failing group stops the test.
 */
using System;
using NUnit.Framework;
using System.Text;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using Csla;

using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// The test depends on the base class's device fields (fsAgent1, fsAgent2, fsQueue1,
        /// fsClasscode, fsCode4321) being populated by the configuration and injection steps. Every
        /// later lookup reads statistics those steps produced.
        /// </summary>
        [Test]
        public void ACDQ1E1BlindToE2Crediting ()
        {
            #region Rest of Config
            // Configuration is applied before any records are injected, so the injected records
            // are analysed under it. The expected wrap-time figures in the shift checks depend on
            // these arguments, so change them together.
            ConfigWithCustomWT(40, 30, true, true);
            #endregion

            #region Setup Records

            // Feeds the scenario's call records into the analysis. Every expected number in the
            // checks below is derived from these records, so altering the injected timings means
            // recomputing the expectations.
            ACDQ1E1BlindToE2_RecordInjection();

            #endregion

            #region Test cases
            // Takes five placeholders, in this order: the statistics object's type name, the
            // device ID, a label for the field, the expected value and the actual value. Each
            // failure line therefore identifies which object and field diverged.
            string exp = "ACD_Q1E1_BlindTo_Q2E2_Crediting [{0}] for Device [{1}] [{2}] Expected [{3}] Was [{4}]";
            // This fixed timestamp is used for every interval lookup, so agent, queue and
            // account-code figures all come from the same interval. It must fall inside the
            // interval the injected records land in, or the lookups return intervals without this
            // call's data.
            DateTime now = new DateTime(2018, 10, 4, 10, 15, 0);
            // One builder is reused by every group. Each group clears it first so earlier groups'
            // messages never leak into a later assertion.
            StringBuilder sb = new StringBuilder();

            #region Agent1 Performance

            // Gets the interval for agent 1 that contains the timestamp. Agent 1 answered the call
            // from the queue, so the checks expect one ACD call of 88 with time to answer 7.
            AgentInterval agent1Intv = fsAgent1.AgentByPeriod.GetCreateAgentInterval(now);
            sb.Clear();

            if (!IsEqual(1, agent1Intv.ACDCount))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.ACDCount", 1, agent1Intv.ACDCount));
            }
            if (!IsEqual(1, agent1Intv.ACDCountWithAccountCode))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.ACDCountWithAccountCod", 1, agent1Intv.ACDCountWithAccountCode));
            }
            if (!IsEqual(88, agent1Intv.ACDDuration))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.ACDDuration", 88, agent1Intv.ACDDuration));
            }
            if (!IsEqual(7, agent1Intv.ACDTimeToAns))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.ACDTimeToAns", 7, agent1Intv.ACDTimeToAns));
            }
            if (!IsEqual(1, agent1Intv.InboundAccountCodesCount))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.InboundAccountCodesCount", 1, agent1Intv.InboundAccountCodesCount));
            }
            // The call is expected to count as internal as well as ACD. That is why
            // InternalACDCount and InternalACDDuration repeat the ACDCount and ACDDuration figures
            // of 1 and 88.
            if (!IsEqual(1, agent1Intv.InternalACDCount))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.InternalACDCount", 1, agent1Intv.InternalACDCount));
            }
            if (!IsEqual(88, agent1Intv.InternalACDDuration))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.InternalACDDuration", 88, agent1Intv.InternalACDDuration));
            }
            if (!IsEqual(0, agent1Intv.InternalOutCount))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.InternalOutCount", 0, agent1Intv.InternalOutCount));
            }
            if (!IsEqual(0, agent1Intv.InternalOutDuration))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.InternalOutDuration", 0, agent1Intv.InternalOutDuration));
            }
            // Agent 1 made no outbound call of its own in this scenario. Both the internal and the
            // plain outbound counters must stay at zero, even though it passed the call on.
            if (!IsEqual(0, agent1Intv.OutCount))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.OutCount", 0, agent1Intv.OutCount));
            }
            if (!IsEqual(0, agent1Intv.OutDuration))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.OutDuration", 0, agent1Intv.OutDuration));
            }
            // A transfer out of 1 is the only outbound-type credit agent 1 should receive. It
            // marks agent 1 as the side that handed the call to agent 2.
            if (!IsEqual(1, agent1Intv.TransOutCount))
            {
                sb.AppendLine(string.Format(exp, agent1Intv.GetType().Name, agent1Intv.Device.ID, "a1perf.TransOutCount", 1, agent1Intv.TransOutCount));
            }
            // The assertion message is the accumulated text, so a failure lists every mismatched
            // agent 1 field at once. An empty builder means all checks passed.
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            #endregion //Agent1 Performance

            #region Agent2 Performance

            // Agent 2 is read from the same timestamp. It is expected to hold its own ACD credit
            // for the call, with duration 85 and time to answer 4, separate from agent 1's.
            AgentInterval agent2Intv = fsAgent2.AgentByPeriod.GetCreateAgentInterval(now);
            sb.Clear();

            if (!IsEqual(1, agent2Intv.ACDCount))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.ACDCount", 1, agent2Intv.ACDCount));
            }
            if (!IsEqual(1, agent2Intv.ACDCountWithAccountCode))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.ACDCountWithAccountCode", 0, agent2Intv.ACDCountWithAccountCode));
            }
            if (!IsEqual(85, agent2Intv.ACDDuration))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.ACDDuration", 85, agent2Intv.ACDDuration));
            }
            if (!IsEqual(4, agent2Intv.ACDTimeToAns))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.ACDTimeToAns", 4, agent2Intv.ACDTimeToAns));
            }
            if (!IsEqual(1, agent2Intv.InboundAccountCodesCount))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.InboundAccountCodesCount", 1, agent2Intv.InboundAccountCodesCount));
            }
            if (!IsEqual(1, agent2Intv.InternalACDCount))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.InternalACDCount", 1, agent2Intv.InternalACDCount));
            }
            if (!IsEqual(85, agent2Intv.InternalACDDuration))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.InternalACDDuration", 85, agent2Intv.InternalACDDuration));
            }
            if (!IsEqual(0, agent2Intv.InternalOutCount))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.InternalOutCount", 0, agent2Intv.InternalOutCount));
            }
            if (!IsEqual(0, agent2Intv.InternalOutDuration))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.InternalOutDuration", 0, agent2Intv.InternalOutDuration));
            }
            if (!IsEqual(0, agent2Intv.OutCount))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.OutCount", 0, agent2Intv.OutCount));
            }
            if (!IsEqual(0, agent2Intv.OutDuration))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.OutDuration", 0, agent2Intv.OutDuration));
            }
            // Agent 2 must not show a transfer out. The call ended with it, so only the receiving
            // side of the transfer is credited.
            if (!IsEqual(0, agent2Intv.TransOutCount))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.TransOutCount", 0, agent2Intv.TransOutCount));
            }
            // TransInCount is checked only for agent 2. Its value of 1 pairs with agent 1's
            // TransOutCount of 1, so the transfer is counted once on each end.
            if (!IsEqual(1, agent2Intv.TransInCount))
            {
                sb.AppendLine(string.Format(exp, agent2Intv.GetType().Name, agent2Intv.Device.ID, "a2Perf.TransInCount", 1, agent2Intv.TransInCount));
            }
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            #endregion //Agent2 Performance

            #region Queue1 Performance

            // Reads queue 1's interval for the same timestamp. The queue is expected to see the
            // call as a single offer, while recording answers by both agents.
            QueueByPeriodData q1qAD = fsQueue1.IntervalData.GetCreateQueueInterval(now);
            sb.Clear();

            if (!IsEqual(1, q1qAD.ACDCount))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.ACDCount", 1, q1qAD.ACDCount));
            }
            // Two answered-by-agent credits for one offered call. The queue counts agent 1's
            // answer and agent 2's answer separately, while Offered and ACDCount stay at 1.
            if (!IsEqual(2, q1qAD.AnsACDByAgentCount))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.AnsACDByAgentCount", 1, q1qAD.AnsACDByAgentCount));
            }
            if (!IsEqual(171, q1qAD.AnsACDByAgentDuration))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.AnsACDByAgentDuration", 171, q1qAD.AnsACDByAgentDuration));
            }
            if (!IsEqual(1, q1qAD.AnsBy1Count))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.AnsBy1Count", 1, q1qAD.AnsBy1Count));
            }
            if (!IsEqual(1, q1qAD.HoldACDByAgentCount))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.HoldACDByAgentCount", 1, q1qAD.HoldACDByAgentCount));
            }
            // The hold duration of 2 matches agent 1's shift HoldACDDuration of 2. Agent 2's shift
            // shows no hold, so all of the queue's hold time comes from agent 1.
            if (!IsEqual(2, q1qAD.HoldACDByAgentDuration))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.HoldACDByAgentDuration", 2, q1qAD.HoldACDByAgentDuration));
            }
            if (!IsEqual(1, q1qAD.Offered))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.Offered", 1, q1qAD.Offered));
            }
            if (!IsEqual(0, q1qAD.RequeueCount))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.RequeueCount", 0, q1qAD.RequeueCount));
            }
            if (!IsEqual(0, q1qAD.ServiceCount))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.ServiceCount", 0, q1qAD.ServiceCount));
            }
            // Total time to answer is 11, which is agent 1's 7 plus agent 2's 4. If either agent's
            // ACDTimeToAns expectation changes, this total must change with it.
            if (!IsEqual(11, q1qAD.TotalTTAns))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.TotalTTAns", 11, q1qAD.TotalTTAns));
            }
            // Total talk of 173 equals agent 1's ACDDuration of 88 plus agent 2's 85.
            if (!IsEqual(173, q1qAD.TotalTalk))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.TotalTalk", 173, q1qAD.TotalTalk));
            }
            // The transfer to another agent is counted on the queue once. This matches the single
            // TransOutCount on agent 1 and TransInCount on agent 2.
            if (!IsEqual(1, q1qAD.TransferredToAgentACDCount))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.TransferredToAgentACDCount", 1, q1qAD.TransferredToAgentACDCount));
            }
            // Wrap-timer count of 2 equals the two agents' shift WTCount values of 1 each. The
            // duration check below likewise equals agent 1's WTDuration of 39 plus agent 2's 40,
            // giving 79.
            if (!IsEqual(2, q1qAD.WkTimerByAgentCount))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.WkTimerByAgentCount", 2, q1qAD.WkTimerByAgentCount));
            }
            if (!IsEqual(79, q1qAD.WkTimerByAgentDuration))
            {
                sb.AppendLine(string.Format(exp, q1qAD.GetType().Name, q1qAD.Device.ID, "q1Perf.WkTimerByAgentDuration", 79, q1qAD.WkTimerByAgentDuration));
            }
            // No queue checks run past this point if any queue field differs, so the per-agent
            // queue groups below are only reached once the queue totals are right.
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            #endregion //Queue1 Performance

            #region Queue1 By Agent 1

            sb.Clear();
            // The cast is explicit, so if the manager returns an object of another type for this
            // agent, the test throws InvalidCastException instead of reporting field mismatches.
            // The figures expected here repeat agent 1's interval values of 1, 88 and 7.
            AgentByQueueData qByAgentAD = (AgentByQueueData)fsQueue1.DeviceByDeviceManager.GetCreateData(fsAgent1);
            if (!IsEqual(1, qByAgentAD.ACDCount))
            {
                // These messages report fsAgent1.ID rather than the data object's own device. The
                // output names the agent whose share of queue 1 is being checked.
                sb.AppendLine(string.Format(exp, qByAgentAD.GetType().Name, fsAgent1.ID, "qByAgent.ACDCount", 1, qByAgentAD.ACDCount));
            }
            if (!IsEqual(88, qByAgentAD.ACDDuration))
            {
                sb.AppendLine(string.Format(exp, qByAgentAD.GetType().Name, fsAgent1.ID, "qByAgent.ACDDuration", 88, qByAgentAD.ACDDuration));
            }
            if (!IsEqual(7, qByAgentAD.ACDTimeToAns))
            {
                sb.AppendLine(string.Format(exp, qByAgentAD.GetType().Name, fsAgent1.ID, "qByAgent.ACDTimeToAns", 7, qByAgentAD.ACDTimeToAns));
            }
            if (!IsEqual(0, qByAgentAD.RequeueCount))
            {
                sb.AppendLine(string.Format(exp, qByAgentAD.GetType().Name, fsAgent1.ID, "qByAgent.RequeueCount", 0, qByAgentAD.RequeueCount));
            }
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            #endregion //Queue1 By Agent 1

            #region Queue1 By Agent 2

            sb.Clear();
            // Uses the same per-device lookup on queue 1, this time keyed by agent 2. The expected
            // values of 1, 85 and 4 mirror agent 2's interval figures, so each agent's share of
            // the queue matches what that agent recorded.
            AgentByQueueData qByAgentAD2 = (AgentByQueueData)fsQueue1.DeviceByDeviceManager.GetCreateData(fsAgent2);
            if (!IsEqual(1, qByAgentAD2.ACDCount))
            {
                sb.AppendLine(string.Format(exp, qByAgentAD2.GetType().Name, fsAgent2.ID, "qByAgent2.ACDCount", 1, qByAgentAD2.ACDCount));
            }
            if (!IsEqual(85, qByAgentAD2.ACDDuration))
            {
                sb.AppendLine(string.Format(exp, qByAgentAD2.GetType().Name, fsAgent2.ID, "qByAgent2.ACDDuration", 85, qByAgentAD2.ACDDuration));
            }
            if (!IsEqual(4, qByAgentAD2.ACDTimeToAns))
            {
                sb.AppendLine(string.Format(exp, qByAgentAD2.GetType().Name, fsAgent2.ID, "qByAgent2.ACDTimeToAns", 4, qByAgentAD2.ACDTimeToAns));
            }
            if (!IsEqual(0, qByAgentAD2.RequeueCount))
            {
                sb.AppendLine(string.Format(exp, qByAgentAD2.GetType().Name, fsAgent2.ID, "qByAgent2.RequeueCount", 0, qByAgentAD2.RequeueCount));
            }
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            #endregion //Queue1 By Agent 2

            #region Call 1 Classification Code

            sb.Clear();

            // Looks up agent 1's figures for the fsClasscode account code at the same timestamp.
            // The expected duration of 173 is the call's combined talk (88 + 85), not agent 1's
            // own 88.
            AccountCodeByAgentInterval a1ByAccountCode = GetAccountCodeByAgentInterval(fsAgent1, fsClasscode, now);            

            if (!IsEqual(1, a1ByAccountCode.ACDCount))
            {
                sb.AppendLine(string.Format(exp, a1ByAccountCode.GetType().Name, fsAgent1.ID, "agent1ByAccountCode.ACDCount", 1, a1ByAccountCode.ACDCount));
            }
            if (!IsEqual(173, a1ByAccountCode.ACDDuration))
            {
                sb.AppendLine(string.Format(exp, a1ByAccountCode.GetType().Name, fsAgent1.ID, "agent1ByAccountCode.ACDDuration", 173, a1ByAccountCode.ACDDuration));
            }

            Assert.IsTrue(sb.Length == 0, sb.ToString());
            #endregion //Call 1 Classification Code

            #region Call 1 1234 Account Code

            sb.Clear();

            // Agent 2 is checked against fsCode4321 rather than fsClasscode. Its expected
            // ACDDuration is also 173, equal to the queue's TotalTalk.
            AccountCodeByAgentInterval a2ByAccountCode = GetAccountCodeByAgentInterval(fsAgent2, fsCode4321, now);
            if (!IsEqual(1, a2ByAccountCode.ACDCount))
            {
                sb.AppendLine(string.Format(exp, a2ByAccountCode.GetType().Name, fsAgent2.ID, "agent2ByAccountCode.ACDCount", 1, a2ByAccountCode.ACDCount));
            }
            if (!IsEqual(173, a2ByAccountCode.ACDDuration))
            {
                sb.AppendLine(string.Format(exp, a2ByAccountCode.GetType().Name, fsAgent2.ID, "agent2ByAccountCode.ACDDuration", 173, a2ByAccountCode.ACDDuration));
            }

            Assert.IsTrue(sb.Length == 0, sb.ToString());

            #endregion //Call 1 1234 Account Code

            #region Shifts

            #region Shift1

            sb.Clear();
            // Shift totals are read from the agent's shift data without the timestamp, so these
            // checks cover the agent's day totals rather than the single interval used above.
            AgentShiftDayTotals a1Shift1 = fsAgent1.shifts.ShiftDayTotals;

            if (!IsEqual(1, a1Shift1.ACDCount))
            {
                sb.AppendLine(string.Format(exp, a1Shift1.GetType().Name, fsAgent1.ID, "a1shift.ACDCount", 1, a1Shift1.ACDCount));
            }
            // Shift ACDDuration is 47 here, against 88 in agent 1's interval. The two statistics
            // are expected to measure the call differently, so each value must be kept in step
            // with its own injected timings.
            if (!IsEqual(47, a1Shift1.ACDDuration))
            {
                sb.AppendLine(string.Format(exp, a1Shift1.GetType().Name, fsAgent1.ID, "a1shift.ACDDuration", 47, a1Shift1.ACDDuration));
            }            
            if (!IsEqual(1, a1Shift1.HoldACDCount))
            {
                sb.AppendLine(string.Format(exp, a1Shift1.GetType().Name, fsAgent1.ID, "a1shift.HoldACDCount", 1, a1Shift1.HoldACDCount));
            }
            if (!IsEqual(2, a1Shift1.HoldACDDuration))
            {
                sb.AppendLine(string.Format(exp, a1Shift1.GetType().Name, fsAgent1.ID, "a1shift.HoldACDDuration", 2, a1Shift1.HoldACDDuration));
            }
            if (!IsEqual(1, a1Shift1.HoldACDCount))
            {
                sb.AppendLine(string.Format(exp, a1Shift1.GetType().Name, fsAgent1.ID, "a1shift.HoldACDCount", 0, a1Shift1.HoldACDCount));
            }
            // Ringing count and duration (1 and 5) describe how long the call rang at agent 1
            // before being answered.
            if (!IsEqual(1, a1Shift1.RingingACDCount))
            {
                sb.AppendLine(string.Format(exp, a1Shift1.GetType().Name, fsAgent1.ID, "a1shift.RingingACDCount", 1, a1Shift1.RingingACDCount));
            }
            if (!IsEqual(5, a1Shift1.RingingACDDuration))
            {
                sb.AppendLine(string.Format(exp, a1Shift1.GetType().Name, fsAgent1.ID, "a1shift.RingingACDDuration", 5, a1Shift1.RingingACDDuration));
            }
            // One wrap-time period of 39 for agent 1. It contributes to queue 1's
            // WkTimerByAgentDuration of 79 together with agent 2's 40.
            if (!IsEqual(1, a1Shift1.WTCount))
            {
                sb.AppendLine(string.Format(exp, a1Shift1.GetType().Name, fsAgent1.ID, "a1shift.WTCount", 1, a1Shift1.WTCount));
            }
            if (!IsEqual(39, a1Shift1.WTDuration))
            {
                sb.AppendLine(string.Format(exp, a1Shift1.GetType().Name, fsAgent1.ID, "a1shift.WTDuration", 39, a1Shift1.WTDuration));
            }

            Assert.IsTrue(sb.Length == 0, sb.ToString());

            #endregion //Shift1

            #region Shift2

            sb.Clear();
            // Agent 2's shift totals follow the same layout as agent 1's. Hold is expected to be
            // zero, and ringing is expected to be 3 rather than 5.
            AgentShiftDayTotals a2Shift2 = fsAgent2.shifts.ShiftDayTotals;

            if (!IsEqual(1, a2Shift2.ACDCount))
            {
                sb.AppendLine(string.Format(exp, a2Shift2.GetType().Name, fsAgent2.ID, "a2shift.ACDCount", 1, a2Shift2.ACDCount));
            }
            // Shift ACDDuration is 45, against 85 in agent 2's interval, the same kind of gap as
            // agent 1's 47 against 88.
            if (!IsEqual(45, a2Shift2.ACDDuration))
            {
                sb.AppendLine(string.Format(exp, a2Shift2.GetType().Name, fsAgent2.ID, "a2shift.ACDDuration", 45, a2Shift2.ACDDuration));
            }
            if (!IsEqual(0, a2Shift2.HoldACDCount))
            {
                sb.AppendLine(string.Format(exp, a2Shift2.GetType().Name, fsAgent2.ID, "a2shift.HoldACDCount", 0, a2Shift2.HoldACDCount));
            }
            if (!IsEqual(0, a2Shift2.HoldACDDuration))
            {
                sb.AppendLine(string.Format(exp, a2Shift2.GetType().Name, fsAgent2.ID, "a2shift.HoldACDDuration", 0, a2Shift2.HoldACDDuration));
            }
            if (!IsEqual(0, a2Shift2.HoldACDCount))
            {
                sb.AppendLine(string.Format(exp, a2Shift2.GetType().Name, fsAgent2.ID, "a2shift.HoldACDCount", 0, a2Shift2.HoldACDCount));
            }
            if (!IsEqual(1, a2Shift2.RingingACDCount))
            {
                sb.AppendLine(string.Format(exp, a2Shift2.GetType().Name, fsAgent2.ID, "a2shift.RingingACDCount", 1, a2Shift2.RingingACDCount));
            }
            if (!IsEqual(3, a2Shift2.RingingACDDuration))
            {
                sb.AppendLine(string.Format(exp, a2Shift2.GetType().Name, fsAgent2.ID, "a2shift.RingingACDDuration", 3, a2Shift2.RingingACDDuration));
            }
            if (!IsEqual(1, a2Shift2.WTCount))
            {
                sb.AppendLine(string.Format(exp, a2Shift2.GetType().Name, fsAgent2.ID, "a2shift.WTCount", 1, a2Shift2.WTCount));
            }
            // Agent 2's wrap time is checked against 40. Together with agent 1's 39, this accounts
            // for queue 1's wrap-timer duration of 79.
            if (!IsEqual(40, a2Shift2.WTDuration))
            {
                sb.AppendLine(string.Format(exp, a2Shift2.GetType().Name, fsAgent2.ID, "a2shift.WTDuration", 30, a2Shift2.WTDuration));
            }           

            // Last assertion of the test. Once it passes, every agent, queue, account-code and
            // shift expectation for this scenario has been met.
            Assert.IsTrue(sb.Length == 0, sb.ToString());

            #endregion //Shift2

            #endregion //Shifts

            #endregion //Test cases
        }
    }
}
