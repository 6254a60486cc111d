/*
 * Configures a FreeSwitch media node, agent and queue, injects recorded events keyed by the test
 * method's name, waits for buffered events to be processed, then checks conversation summaries and
 * queue interval statistics. The helper asserts one queue's counters for a single fixed interval.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.UnitTests.Common;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace BAL.DataAnalysis.UnitTests2
{    
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        void CDR_OnlyHasQueueEvent_QueuePerf(string methodName, ConvQueue queue1)
        {
            //Expect that the first interval will have values
            DateTime theInterval = new DateTime(2021, 3, 9, 8, 0, 0);

            // Every assert below reads this one interval object, fetched with false as the second
            // argument.
            QueueByPeriodData qStats1 = queue1.IntervalData.GetCreateInterval(theInterval, false) as QueueByPeriodData;
            Assert.IsTrue(qStats1.ACDCount == 1, string.Format("Expected queue1 [ACDCount == 1] was [{0}]", qStats1.ACDCount));
            // The agent-side answered duration (419) differs from the external ACD duration and
            // total talk (884) asserted below.
            Assert.IsTrue(qStats1.AnsACDByAgentDuration == 419, string.Format("Expected queue1 [AnsACDByAgentDuration == 419] was [{0}]", qStats1.AnsACDByAgentDuration));
            Assert.IsTrue(qStats1.ExternalACDCount == 1, string.Format("Expected queue1 [ExternalACDCount == 1] was [{0}]", qStats1.ExternalACDCount));
            Assert.IsTrue(qStats1.ExternalACDDuration == 884, string.Format("Expected queue1 [ExternalACDDuration == 884] was [{0}]", qStats1.ExternalACDDuration));
            Assert.IsTrue(qStats1.Offered == 1, string.Format("Expected queue1 [Offered == 1] was [{0}]", qStats1.Offered));
            Assert.IsTrue(qStats1.ServiceCount == 1, string.Format("Expected queue1 [ServiceCount== 1] was [{0}]", qStats1.ServiceCount));
            Assert.IsTrue(qStats1.TotalTTAns == 4, string.Format("Expected queue1 [TotalTTAns == 4] was [{0}]", qStats1.TotalTTAns));
            Assert.IsTrue(qStats1.TotalTalk == 884, string.Format("Expected queue1 [TotalTalk == 884] was [{0}]", qStats1.TotalTalk));
        }

        [Test()]
        public void CDR_ShowsAsAbn_PerfNothing()
        {
            // Local numbers of 7 to 10 digits with outbound prefix "9" match the values passed to
            // UseNodeAs below.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = PbxType.FreeSwitch;

            //(nodeid, abn = fsabn, localphoneLen, minLen, maxLen
            UseNodeAs((short)2, "10.53.0.47", "9", 7, 10);
            // Passed by ref, so the fsAgent1 field itself is replaced with the configured agent.
            SetCurrentAgentAs(ref fsAgent1, "1362", "1362", "1362", "1362");
            SetCurrentQueueAs(ref fsQueue1, "8763", "8763", true);
            // Loaded only after the agent and queue are set, so the load sees this configuration.
            mStats.Load();

            string methodName = MethodBase.GetCurrentMethod().Name;
            // The method name selects which stored records are injected.
            InjectRecords(methodName, 2);
            // Waits 300 ms past the event buffer's due time so buffered events are handled before
            // results are read.
            Thread.Sleep(fsMedia1.EventBufferDueTime + 300);

            var firstk = GetConversationSummary();
            Trace.WriteLine(firstk.Count());

            CDR_ShowsAsAbn_PerfNothing_CDRValidation(methodName, firstk);
            CDR_ShowsAsAbn_PerfNothing_QueuePerf(methodName,fsQueue1);
        }
    }
}
