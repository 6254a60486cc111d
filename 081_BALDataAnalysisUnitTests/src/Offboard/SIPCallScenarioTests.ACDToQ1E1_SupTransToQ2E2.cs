/*
 * Checks how one injected SIP record is credited across two agents and two queues. After
 * configuring custom wrap timing and injecting the record, it reads each agent's and each queue's
 * interval statistics at 10:15, the queue-by-agent data for Q1 with agent 1 and Q2 with agent 2,
 * and each agent's shift-day totals. Each block collects every mismatch in one shared
 * StringBuilder and then asserts it is empty. A failing block therefore reports all of its wrong
 * fields at once, and no later block runs. The expected numbers repeat and add up across blocks,
 * so changing one usually means rechecking others.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics;
using System.Text;
using jaltaRen.UnitTests.Common;
using int32 = System.Int32;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        [Test]
        public void ACDToQ1E1_SupTransToQ2E2()
        {
            // The second argument, 30, is the value that every WTDuration and
            // WkTimerByAgentDuration check below expects, so changing it means rechecking those
            // expectations.
            ConfigWithCustomWT(40, 30, supTransUsesCustWT: true, treatSupTransAsInternal: true);
            // Every check below reads state held by fsAgent1, fsAgent2, fsQueue1 and fsQueue2
            // after this injection, so it must stay ahead of all of them.
            InjectRecordSIP_ACDSupTransToQ2_DataCrediting();

            // Placeholders are the statistics type name, the device ID, a field label, the
            // expected value and the actual value. For example, a wrong agent ACDCount of 2 yields
            // "... for Device [id] [a1perf.ACDCount] Expected [1] Was [2]".
            const string FormatNoDiff = "CheckingCreditingOnSupTrans [{0}] for Device [{1}] [{2}] Expected [{3}] Was [{4}]";
            // The same time keys all four interval lookups below; the queue-by-agent data and the
            // shift totals further down are read without it.
            DateTime openInterval = new DateTime(2018, 10, 2, 10, 15, 00);

            // The cast to AgnAgentInterval is what exposes the agent counters checked in this
            // block, and it throws if the interval object is of another type.
            AgnAgentInterval aAP = (AgnAgentInterval)fsAgent1.AgentByPeriod.GetCreateAgentInterval(openInterval);
            // One builder serves every block. Each block clears it first so that its assert
            // reports only that block's mismatches.
            StringBuilder strBldr = new StringBuilder();
            strBldr.Clear();
            // Agent 1 is expected to have one ACD call with an account code and one outbound call,
            // and it is expected to have made the single outbound transfer.
            if (!IsEqual(1, aAP.ACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.ACDCount", 1, aAP.ACDCount));
            if (!IsEqual(1, aAP.ACDCountWithAccountCode)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.ACDCountWithAccountCode", 1, aAP.ACDCountWithAccountCode));
            // The 145 recurs as Q1's TotalTalk and as the Q1-by-agent-1 ACDDuration. It also
            // equals agent 1's shift parts: 77 ACD, plus 38 hold, plus 30 wrap, gives 145.
            if (!IsEqual(145, aAP.ACDDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.ACDDuration", 145, aAP.ACDDuration));
            // The 5 matches Q1's TotalTTAns and the Q1-by-agent-1 ACDTimeToAns further down.
            if (!IsEqual(5, aAP.ACDTimeToAns)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.ACDTimeToAns", 5, aAP.ACDTimeToAns));
            if (!IsEqual(1, aAP.InboundAccountCodesCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.InboundAccountCodesCount", 1, aAP.InboundAccountCodesCount));
            // With internal-treatment enabled in the configuration, the internal ACD figures are
            // expected to equal the overall ACD figures exactly: 1 and 145.
            if (!IsEqual(1, aAP.InternalACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.InternalACDCount", 1, aAP.InternalACDCount));
            if (!IsEqual(145, aAP.InternalACDDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.InternalACDDuration", 145, aAP.InternalACDDuration));
            // Likewise, the internal outbound figures are expected to equal the overall outbound
            // ones: 1 call and 37 seconds.
            if (!IsEqual(1, aAP.InternalOutCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.InternalOutCount", 1, aAP.InternalOutCount));
            if (!IsEqual(37, aAP.InternalOutDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.InternalOutDuration", 37, aAP.InternalOutDuration));
            if (!IsEqual(1, aAP.OutCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.OutCount", 1, aAP.OutCount));
            if (!IsEqual(37, aAP.OutDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.OutDuration", 37, aAP.OutDuration));
            // TransOutCount is 1 here but 0 for agent 2, so the transfer is credited to agent 1
            // only.
            if (!IsEqual(1, aAP.TransOutCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP.GetType().Name, aAP.Device.ID, "a1perf.TransOutCount", 1, aAP.TransOutCount));

            // The message lists every mismatched agent 1 field, one per line. An empty builder
            // means all checks in this block held.
            Assert.IsTrue(strBldr.Length == 0, strBldr.ToString());

            // Agent 2 is read at the same interval start time as agent 1.
            AgnAgentInterval aAP2 = (AgnAgentInterval)fsAgent2.AgentByPeriod.GetCreateAgentInterval(openInterval);

            strBldr.Clear();
            // Agent 2 is expected to have one ACD call without an account code and no outbound or
            // transfer activity.
            if (!IsEqual(1, aAP2.ACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.ACDCount", 1, aAP2.ACDCount));
            if (!IsEqual(0, aAP2.ACDCountWithAccountCode)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.ACDCountWithAccountCode", 0, aAP2.ACDCountWithAccountCode));
            // The 85 recurs as Q2's TotalTalk and AnsACDByAgentDuration and as the Q2-by-agent-2
            // ACDDuration. It also equals agent 2's shift ACD of 55 plus the 30 wrap.
            if (!IsEqual(85, aAP2.ACDDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.ACDDuration", 85, aAP2.ACDDuration));
            // The 4 matches Q2's TotalTTAns and the Q2-by-agent-2 ACDTimeToAns.
            if (!IsEqual(4, aAP2.ACDTimeToAns)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.ACDTimeToAns", 4, aAP2.ACDTimeToAns));
            if (!IsEqual(0, aAP2.InboundAccountCodesCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.InboundAccountCodesCount", 0, aAP2.InboundAccountCodesCount));
            // As with agent 1, the internal ACD figures are expected to equal the overall ones: 1
            // and 85.
            if (!IsEqual(1, aAP2.InternalACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.InternalACDCount", 1, aAP2.InternalACDCount));
            if (!IsEqual(85, aAP2.InternalACDDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.InternalACDDuration", 85, aAP2.InternalACDDuration));
            if (!IsEqual(0, aAP2.InternalOutCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.InternalOutCount", 0, aAP2.InternalOutCount));
            if (!IsEqual(0, aAP2.InternalOutDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.InternalOutDuration", 0, aAP2.InternalOutDuration));
            if (!IsEqual(0, aAP2.OutCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.OutCount", 0, aAP2.OutCount));
            if (!IsEqual(0, aAP2.OutDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.OutDuration", 0, aAP2.OutDuration));
            if (!IsEqual(0, aAP2.TransOutCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.TransOutCount", 0, aAP2.TransOutCount));
            // TransInCount is checked only for agent 2 and is expected to be zero.
            if (!IsEqual(0, aAP2.TransInCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, aAP2.GetType().Name, aAP2.Device.ID, "a2Perf.TransInCount", 0, aAP2.TransInCount));

            Assert.IsTrue(strBldr.Length == 0, strBldr.ToString());


            // Q1 is cast to the concrete Queue type to reach its interval data, looked up at the
            // same start time as the agents.
            QueueByPeriodData extInterval = ((jaltaRen.BAL.DataAnalysis.Devices.Queue) fsQueue1).IntervalData.GetCreateQueueInterval(openInterval);
            strBldr.Clear();
            // Q1 is expected to have offered one call, answered it through one agent, and then
            // transferred it to a non-agent, with no requeue.
            if (!IsEqual(1, extInterval.ACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.ACDCount", 1, extInterval.ACDCount));
            if (!IsEqual(1, extInterval.AnsACDByAgentCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.AnsACDByAgentCount", 1, extInterval.AnsACDByAgentCount));
            // In the expected figures, 107 answered plus 38 hold makes up the 145 expected for
            // TotalTalk below.
            if (!IsEqual(107, extInterval.AnsACDByAgentDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.AnsACDByAgentDuration", 107, extInterval.AnsACDByAgentDuration));
            if (!IsEqual(1, extInterval.AnsBy1Count)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.AnsBy1Count", 1, extInterval.AnsBy1Count));
            if (!IsEqual(0, extInterval.HoldACDByAgentCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.HoldACDByAgentCount", 0, extInterval.HoldACDByAgentCount));
            // The hold count is expected to be 0 even though the hold duration is expected to be
            // 38. The same 38 reappears as agent 1's shift HoldACDDuration.
            if (!IsEqual(38, extInterval.HoldACDByAgentDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.HoldACDByAgentDuration", 38, extInterval.HoldACDByAgentDuration));
            if (!IsEqual(1, extInterval.Offered)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.Offered", 1, extInterval.Offered));
            if (!IsEqual(0, extInterval.RequeueCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.RequeueCount", 0, extInterval.RequeueCount));
            if (!IsEqual(1, extInterval.ServiceCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.ServiceCount", 1, extInterval.ServiceCount));
            // Matches agent 1's ACDTimeToAns of 5.
            if (!IsEqual(5, extInterval.TotalTTAns)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.TotalTTAns", 5, extInterval.TotalTTAns));
            if (!IsEqual(145, extInterval.TotalTalk)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.TotalTalk", 145, extInterval.TotalTalk));
            // Expected as 1 here but 0 for Q2, which lines up with TransOutCount being 1 for agent
            // 1 only.
            if (!IsEqual(1, extInterval.TransferredToNotAgentCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.TransferredToNotAgentCount", 1, extInterval.TransferredToNotAgentCount));
            if (!IsEqual(1, extInterval.WkTimerByAgentCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.WkTimerByAgentCount", 1, extInterval.WkTimerByAgentCount));
            // The 30 equals the second ConfigWithCustomWT argument. It matches both agents' shift
            // WTDuration.
            if (!IsEqual(30, extInterval.WkTimerByAgentDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval.GetType().Name, extInterval.Device.ID, "q1Perf.WkTimerByAgentDuration", 30, extInterval.WkTimerByAgentDuration));
            Assert.IsTrue(strBldr.Length == 0, strBldr.ToString());

            // Q2 is read the same way as Q1 and at the same interval start time.
            QueueByPeriodData extInterval2 = ((jaltaRen.BAL.DataAnalysis.Devices.Queue) fsQueue2).IntervalData.GetCreateQueueInterval(openInterval);
            strBldr.Clear();
            // Q2 is expected to have offered one call and answered it through one agent, with no
            // hold, no requeue and no transfer to a non-agent.
            if (!IsEqual(1, extInterval2.ACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.ACDCount", 1, extInterval2.ACDCount));
            if (!IsEqual(1, extInterval2.AnsACDByAgentCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.AnsACDByAgentCount", 1, extInterval2.AnsACDByAgentCount));
            // With no hold expected, the whole 85 is answered time, so it equals TotalTalk below.
            if (!IsEqual(85, extInterval2.AnsACDByAgentDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.AnsACDByAgentDuration", 85, extInterval2.AnsACDByAgentDuration));
            if (!IsEqual(1, extInterval2.AnsBy1Count)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.AnsBy1Count", 1, extInterval2.AnsBy1Count));
            if (!IsEqual(0, extInterval2.HoldACDByAgentCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.HoldACDByAgentCount", 0, extInterval2.HoldACDByAgentCount));
            if (!IsEqual(0, extInterval2.HoldACDByAgentDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.HoldACDByAgentDuration", 0, extInterval2.HoldACDByAgentDuration));
            if (!IsEqual(1, extInterval2.Offered)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.Offered", 1, extInterval2.Offered));
            if (!IsEqual(0, extInterval2.RequeueCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.RequeueCount", 0, extInterval2.RequeueCount));
            if (!IsEqual(1, extInterval2.ServiceCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.ServiceCount", 1, extInterval2.ServiceCount));
            // Matches agent 2's ACDTimeToAns of 4.
            if (!IsEqual(4, extInterval2.TotalTTAns)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.TotalTTAns", 4, extInterval2.TotalTTAns));
            if (!IsEqual(85, extInterval2.TotalTalk)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.TotalTalk", 85, extInterval2.TotalTalk));
            if (!IsEqual(0, extInterval2.TransferredToNotAgentCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.TransferredToNotAgentCount", 0, extInterval2.TransferredToNotAgentCount));
            if (!IsEqual(1, extInterval2.WkTimerByAgentCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.WkTimerByAgentCount", 1, extInterval2.WkTimerByAgentCount));
            // The same 30-second wrap expected for Q1 is expected for Q2.
            if (!IsEqual(30, extInterval2.WkTimerByAgentDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, extInterval2.GetType().Name, extInterval2.Device.ID, "q2Perf.WkTimerByAgentDuration", 30, extInterval2.WkTimerByAgentDuration));
            Assert.IsTrue(strBldr.Length == 0, strBldr.ToString());


            strBldr.Clear();

            // This is the per-pair data for Q1 with agent 1. The cast to AgentByQueueData exposes
            // the counters checked here, and it throws if the object is of another type.
            var abQ1E1 = (AgentByQueueData)((jaltaRen.BAL.DataAnalysis.Devices.Queue) fsQueue1).DeviceByDeviceManager.GetCreateData(fsAgent1);
            // These four expectations mirror agent 1's interval figures: one call, 145 duration, 5
            // time to answer, and no requeue.
            if (!IsEqual(1, abQ1E1.ACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, abQ1E1.GetType().Name, extInterval2.Device.ID, "qByAgent.ACDCount", 1, abQ1E1.ACDCount));
            if (!IsEqual(145, abQ1E1.ACDDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, abQ1E1.GetType().Name, extInterval2.Device.ID, "qByAgent.ACDDuration", 145, abQ1E1.ACDDuration));
            if (!IsEqual(5, abQ1E1.ACDTimeToAns)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, abQ1E1.GetType().Name, extInterval2.Device.ID, "qByAgent.ACDTimeToAns", 5, abQ1E1.ACDTimeToAns));
            if (!IsEqual(0, abQ1E1.RequeueCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, abQ1E1.GetType().Name, extInterval2.Device.ID, "qByAgent.RequeueCount", 0, abQ1E1.RequeueCount));
            Assert.IsTrue(strBldr.Length == 0, strBldr.ToString());


            strBldr.Clear();
            // This is the per-pair data for Q2 with agent 2, read the same way as the Q1 pair
            // above.
            var abQ2E2 = (AgentByQueueData)((jaltaRen.BAL.DataAnalysis.Devices.Queue) fsQueue2).DeviceByDeviceManager.GetCreateData(fsAgent2);
            // These expectations mirror agent 2's interval figures: one call, 85 duration, 4 time
            // to answer, and no requeue.
            if (!IsEqual(1, abQ2E2.ACDCount))
                    strBldr.AppendLine(string.Format(FormatNoDiff, abQ2E2.GetType().Name, extInterval2.Device.ID, "qByAgent2.ACDCount", 1, abQ2E2.ACDCount));
            if (!IsEqual(85, abQ2E2.ACDDuration))
                                strBldr.AppendLine(string.Format(FormatNoDiff, abQ2E2.GetType().Name, extInterval2.Device.ID, "qByAgent2.ACDDuration", 85, abQ2E2.ACDDuration));
            if (!IsEqual(4, abQ2E2.ACDTimeToAns))
                                strBldr.AppendLine(string.Format(FormatNoDiff, abQ2E2.GetType().Name, extInterval2.Device.ID, "qByAgent2.ACDTimeToAns", 4, abQ2E2.ACDTimeToAns));
            if (!IsEqual(0, abQ2E2.RequeueCount)) 
                                strBldr.AppendLine(string.Format(FormatNoDiff, abQ2E2.GetType().Name, extInterval2.Device.ID, "qByAgent2.RequeueCount", 0, abQ2E2.RequeueCount));
            Assert.IsTrue(strBldr.Length == 0, strBldr.ToString());

            strBldr.Clear();
            // Shift-day totals come from the concrete Agent type and are not tied to the interval
            // time used above.
            var asTotalAg1 =((jaltaRen.BAL.DataAnalysis.Devices.Agent) fsAgent1).shifts.ShiftDayTotals;
            if (!IsEqual(1, asTotalAg1.ACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotalAg1.GetType().Name, fsAgent1.ID, "a1shift.ACDCount", 1, asTotalAg1.ACDCount));
            // The 77 here is smaller than the interval ACDDuration of 145. Adding the 38 hold and
            // the 30 wrap expected below gives 77 + 38 + 30 = 145.
            if (!IsEqual(77, asTotalAg1.ACDDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotalAg1.GetType().Name, fsAgent1.ID, "a1shift.ACDDuration", 77, asTotalAg1.ACDDuration));
            if (!IsEqual(0, asTotalAg1.HoldACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotalAg1.GetType().Name, fsAgent1.ID, "a1shift.HoldACDCount", 0, asTotalAg1.HoldACDCount));
            // The hold count is expected to be 0 while the hold duration is expected to be 38, the
            // same pairing expected in Q1's interval data.
            if (!IsEqual(38, asTotalAg1.HoldACDDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotalAg1.GetType().Name, fsAgent1.ID, "a1shift.HoldACDDuration", 38, asTotalAg1.HoldACDDuration));
            if (!IsEqual(0, asTotalAg1.HoldACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotalAg1.GetType().Name, fsAgent1.ID, "a1shift.HoldACDCount", 0, asTotalAg1.HoldACDCount));
            if (!IsEqual(1, asTotalAg1.RingingACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotalAg1.GetType().Name, fsAgent1.ID, "a1shift.RingingACDCount", 1, asTotalAg1.RingingACDCount));
            // Agent 1's ringing duration is expected to be 4, although its ACDTimeToAns above is
            // 5. For agent 2, both values are expected to be 4.
            if (!IsEqual(4, asTotalAg1.RingingACDDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotalAg1.GetType().Name, fsAgent1.ID, "a1shift.RingingACDDuration", 4, asTotalAg1.RingingACDDuration));
            if (!IsEqual(1, asTotalAg1.WTCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotalAg1.GetType().Name, fsAgent1.ID, "a1shift.WTCount", 1, asTotalAg1.WTCount));
            // The 30 equals the second ConfigWithCustomWT argument.
            if (!IsEqual(30, asTotalAg1.WTDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotalAg1.GetType().Name, fsAgent1.ID, "a1shift.WTDuration", 30, asTotalAg1.WTDuration));
            Assert.IsTrue(strBldr.Length == 0, strBldr.ToString());


            strBldr.Clear();
            // Agent 2's shift-day totals are read through the same cast as agent 1's.
            var asTotal2Ag2 = ((jaltaRen.BAL.DataAnalysis.Devices.Agent) fsAgent2).shifts.ShiftDayTotals;
            if (!IsEqual(1, asTotal2Ag2.ACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotal2Ag2.GetType().Name, fsAgent2.ID, "a2shift.ACDCount", 1, asTotal2Ag2.ACDCount));
            // The 55 plus the 30 wrap expected below gives the 85 interval ACDDuration, since
            // agent 2 is expected to have no hold time.
            if (!IsEqual(55, asTotal2Ag2.ACDDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotal2Ag2.GetType().Name, fsAgent2.ID, "a2shift.ACDDuration", 55, asTotal2Ag2.ACDDuration));
            if (!IsEqual(0, asTotal2Ag2.HoldACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotal2Ag2.GetType().Name, fsAgent2.ID, "a2shift.HoldACDCount", 0, asTotal2Ag2.HoldACDCount));
            if (!IsEqual(0, asTotal2Ag2.HoldACDDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotal2Ag2.GetType().Name, fsAgent2.ID, "a2shift.HoldACDDuration", 0, asTotal2Ag2.HoldACDDuration));
            if (!IsEqual(0, asTotal2Ag2.HoldACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotal2Ag2.GetType().Name, fsAgent2.ID, "a2shift.HoldACDCount", 0, asTotal2Ag2.HoldACDCount));
            // Agent 2 is expected to have one ringing ACD call lasting 4, the same as its
            // ACDTimeToAns.
            if (!IsEqual(1, asTotal2Ag2.RingingACDCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotal2Ag2.GetType().Name, fsAgent2.ID, "a2shift.RingingACDCount", 1, asTotal2Ag2.RingingACDCount));
            if (!IsEqual(4, asTotal2Ag2.RingingACDDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotal2Ag2.GetType().Name, fsAgent2.ID, "a2shift.RingingACDDuration", 4, asTotal2Ag2.RingingACDDuration));
            if (!IsEqual(1, asTotal2Ag2.WTCount)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotal2Ag2.GetType().Name, fsAgent2.ID, "a2shift.WTCount", 1, asTotal2Ag2.WTCount));
            // Both agents are expected to get the same 30-second wrap.
            if (!IsEqual(30, asTotal2Ag2.WTDuration)) 
                strBldr.AppendLine(string.Format(FormatNoDiff, asTotal2Ag2.GetType().Name, fsAgent2.ID, "a2shift.WTDuration", 30, asTotal2Ag2.WTDuration));
            // Last block: it passes only if every agent 2 shift field matched.
            Assert.IsTrue(strBldr.Length == 0, strBldr.ToString());

        }
    }
}
