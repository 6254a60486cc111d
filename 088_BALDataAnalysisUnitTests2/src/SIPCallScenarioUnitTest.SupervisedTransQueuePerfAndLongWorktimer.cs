/*
 * Checks the queue statistics and conversation records that the data-analysis engine builds from
 * injected call records. Two helper methods each take a queue that must already hold processed
 * data, fetch its per-period statistics for the intervals starting at 08:45 and 09:00, and assert
 * fixed counts and durations, naming the queue ID and the actual value in every failure message.
 * The test sets the media's regional dialing rules and PBX type, binds a node, an agent and a
 * queue, injects records keyed by the test's own name, waits out the event buffer, and then hands
 * the conversation summary to a validation method.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        #region MiVC_Perf_SupervisedTrans_AgentAndInBetweenACDRecords HELPER METHODS
        /// <summary>
        /// Expected values for the first queue. The 08:45 interval carries one answered external
        /// ACD call, and the 09:00 interval carries an internal portion plus a work timer.
        /// </summary>
        void MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Queue1_PerfData(ConvQueue fsQueue)
        {
            DateTime tempDateTime = new DateTime(2021, 7, 9, 8, 45, 0);
            // The "as" cast yields null if the interval object is not a QueueByPeriodData, so the
            // next line would throw a NullReferenceException rather than fail an assertion.
            QueueByPeriodData qbpData = fsQueue.IntervalData.GetCreateInterval(tempDateTime, false) as QueueByPeriodData;
            Assert.IsTrue(qbpData.ACDCount == 1, string.Format("Queue [{0}] perf1 ACDCount == 1 Was [{1}]", fsQueue.ID, qbpData.ACDCount));
            Assert.IsTrue(qbpData.AnsACDByAgentCount == 1, string.Format("Queue [{0}] perf1 AnsACDByAgentCount == 1 Was [{1}]", fsQueue.ID, qbpData.AnsACDByAgentCount));
            Assert.IsTrue(qbpData.AnsACDByAgentDuration == 23, string.Format("Queue [{0}] perf1 AnsACDByAgentDuration == 23 Was [{1}]", fsQueue.ID, qbpData.AnsACDByAgentDuration));
            Assert.IsTrue(qbpData.ExternalACDCount == 1, string.Format("Queue [{0}] perf1 ExternalACDCount == 1 Was [{1}]", fsQueue.ID, qbpData.ExternalACDCount));
            Assert.IsTrue(qbpData.ExternalACDDuration == 72, string.Format("Queue [{0}] perf1 ExternalACDDuration == 72 Was [{1}]", fsQueue.ID, qbpData.ExternalACDDuration));
            Assert.IsTrue(qbpData.HoldACDByAgentDuration == 47, string.Format("Queue [{0}] perf1 HoldACDByAgentDuration== 47 Was [{1}]", fsQueue.ID, qbpData.HoldACDByAgentDuration));
            Assert.IsTrue(qbpData.ServiceCount == 1, string.Format("Queue [{0}] perf1 ServiceCount == 1 Was [{1}]", fsQueue.ID, qbpData.ServiceCount));
            Assert.IsTrue(qbpData.TotalTTAns == 5, string.Format("Queue [{0}] perf1 TotalTTAns== 5 Was [{1}]", fsQueue.ID, qbpData.TotalTTAns));
            // TotalTalk is expected to equal ExternalACDDuration (72), and the hold duration (47)
            // is asserted separately from both.
            Assert.IsTrue(qbpData.TotalTalk == 72, string.Format("Queue [{0}] perf1 TotalTalk == 72 Was [{1}]", fsQueue.ID, qbpData.TotalTalk));
            Assert.IsTrue(qbpData.TransferredToNotAgentCount == 1, string.Format("Queue [{0}] perf1 TransferredToNotAgentCount == 1 Was [{1}]", fsQueue.ID, qbpData.TransferredToNotAgentCount));
            // The same variable is reused. Everything below reads only the 09:00 interval, so each
            // bucket is checked on its own.
            tempDateTime = new DateTime(2021, 7, 9, 9, 0, 0);
            qbpData = fsQueue.IntervalData.GetCreateInterval(tempDateTime, false) as QueueByPeriodData;
            Assert.IsTrue(qbpData.AnsACDByAgentDuration == 11, string.Format("Queue [{0}] perf2 AnsACDByAgentDuration  == 11 Was [{1}]", fsQueue.ID, qbpData.AnsACDByAgentDuration));
            Assert.IsTrue(qbpData.InternalACDDuration == 11, string.Format("Queue [{0}] perf2 InternalACDDuration  == 11 Was [{1}]", fsQueue.ID, qbpData.InternalACDDuration));
            Assert.IsTrue(qbpData.HoldACDByAgentDuration == 2, string.Format("Queue [{0}] perf2 HoldACDByAgentDuration  == 2 Was [{1}]", fsQueue.ID, qbpData.HoldACDByAgentDuration));
            // In this interval, InternalACDDuration, TotalTalk and WkTimerByAgentDuration are all
            // expected to be 11.
            Assert.IsTrue(qbpData.TotalTalk == 11, string.Format("Queue [{0}] perf2 TotalTalk  == 11 Was [{1}]", fsQueue.ID, qbpData.TotalTalk));
            Assert.IsTrue(qbpData.WkTimerByAgentCount == 1, string.Format("Queue [{0}] perf2 WkTimerByAgentCount == 1 Was [{1}]", fsQueue.ID, qbpData.WkTimerByAgentCount));
            Assert.IsTrue(qbpData.WkTimerByAgentDuration == 11, string.Format("Queue [{0}] perf2 WkTimerByAgentDuration == 11 Was [{1}]", fsQueue.ID, qbpData.WkTimerByAgentDuration));
        }
        /// <summary>
        /// Expected values for the second queue. This follows the first helper's pattern but skips
        /// the hold and transferred-to-not-agent checks, and in the 08:45 interval it does not
        /// check AnsACDByAgentCount.
        /// </summary>
        void MiVC_SupervisedTrans_A2_RenvoVik_ACDConvos_Queue2_PerfData(ConvQueue fsQueue)
        {
            DateTime tempDateTime = new DateTime(2021, 7, 9, 8, 45, 0);
            QueueByPeriodData qbpData = fsQueue.IntervalData.GetCreateInterval(tempDateTime, false) as QueueByPeriodData;
            Assert.IsTrue(qbpData.ACDCount == 1, string.Format("Queue [{0}] perf1 ACDCount == 1 Was [{1}]", fsQueue.ID, qbpData.ACDCount));
            Assert.IsTrue(qbpData.AnsACDByAgentDuration == 41, string.Format("Queue [{0}] perf1 AnsACDByAgentDuration == 41 Was [{1}]", fsQueue.ID, qbpData.AnsACDByAgentDuration));
            Assert.IsTrue(qbpData.ExternalACDCount == 1, string.Format("Queue [{0}] perf1 ExternalACDCount == 1 Was [{1}]", fsQueue.ID, qbpData.ExternalACDCount));
            // As in the first queue, ExternalACDDuration and TotalTalk are expected to match, here
            // at 104.
            Assert.IsTrue(qbpData.ExternalACDDuration == 104, string.Format("Queue [{0}] perf1 ExternalACDDuration == 104 Was [{1}]", fsQueue.ID, qbpData.ExternalACDDuration));
            Assert.IsTrue(qbpData.ServiceCount == 1, string.Format("Queue [{0}] perf1 ServiceCount == 1 Was [{1}]", fsQueue.ID, qbpData.ServiceCount));
            Assert.IsTrue(qbpData.TotalTTAns == 4, string.Format("Queue [{0}] perf1 TotalTTAns == 4 Was [{1}]", fsQueue.ID, qbpData.TotalTTAns));
            Assert.IsTrue(qbpData.TotalTalk == 104, string.Format("Queue [{0}] perf1 TotalTalk == 104 Was [{1}]", fsQueue.ID, qbpData.TotalTalk));
            tempDateTime = new DateTime(2021, 7, 9, 9, 0, 0);
            qbpData = fsQueue.IntervalData.GetCreateInterval(tempDateTime, false) as QueueByPeriodData;
            Assert.IsTrue(qbpData.AnsACDByAgentCount == 1, string.Format("Queue [{0}] perf2 AnsACDByAgentCount == 1 Was [{1}]", fsQueue.ID, qbpData.AnsACDByAgentCount));
            // Here AnsACDByAgentDuration (78) is expected to differ from TotalTalk and
            // InternalACDDuration (both 15), so agent-answered time is not asserted to equal talk
            // time in this interval.
            Assert.IsTrue(qbpData.AnsACDByAgentDuration == 78, string.Format("Queue [{0}] perf2 AnsACDByAgentDuration  == 78 Was [{1}]", fsQueue.ID, qbpData.AnsACDByAgentDuration));
            Assert.IsTrue(qbpData.InternalACDDuration == 15, string.Format("Queue [{0}] perf2 InternalACDDuration  == 15 Was [{1}]", fsQueue.ID, qbpData.InternalACDDuration));
            Assert.IsTrue(qbpData.TotalTalk == 15, string.Format("Queue [{0}] perf2 TotalTalk  == 15 Was [{1}]", fsQueue.ID, qbpData.TotalTalk));
            Assert.IsTrue(qbpData.WkTimerByAgentCount == 1, string.Format("Queue [{0}] perf2 WkTimerByAgentCount == 1 Was [{1}]", fsQueue.ID, qbpData.WkTimerByAgentCount));
            Assert.IsTrue(qbpData.WkTimerByAgentDuration == 15, string.Format("Queue [{0}] perf2 WkTimerByAgentDuration == 15 Was [{1}]", fsQueue.ID, qbpData.WkTimerByAgentDuration));
        }
        #endregion
        #region Pre 1.1 - Test Cases, or Tests used for troubleshooting new developments
         #region sipDialog_Unique_DomainUrl.pcap IN TESTING 10.53.0.22-MiVoice Dir="Data2/DataAnalysis/SIPDialogue_Unique_DomainUrl.pcap"

        ///////// LongWorktimer
        [Test]
        public void MiVC_Q1A1_LongWorktimer()
        {
            // Local numbers of 7 to 10 digits and the outbound prefix "9" are repeated in the
            // UseNodeAs call below, so the media and the node are set up with the same dialing
            // rules.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = PbxType.AlcatelOmniPCX;

            //10.53.0.30-MiVoice-2021-07-20
            UseNodeAs(2, "10.53.0.30", "9", 7, 10);
            // The agent and queue are passed by ref, so these calls act on the shared fsAgent1 and
            // fsQueue1 fields that later checks read.
            SetCurrentAgentAs(ref fsAgent1, "1199", "1199", "calling", "agent");
            SetCurrentQueueAs(ref fsQueue1, "213", "8731", true);

            // The test method's name is the key passed to InjectRecords and to the validation
            // call, so renaming the test changes which key both of them receive.
            var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            InjectRecords(methodName, 2);
            // Thread.Sleep takes milliseconds. The wait is the media's event buffer due time plus
            // a 300 ms margin, so the summary is read only after that delay has passed.
            Thread.Sleep(fsMedia1.EventBufferDueTime + 300);

            var convs = GetConversationSummary();

            // The same method name and the gathered conversations go to the validation routine for
            // this scenario.
            MiVC_Q1A1_LongWorktimer_CDRValidation(methodName, convs);
        }
        #endregion 
        #endregion
    }
}
