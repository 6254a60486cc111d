/*
 * Two NUnit scenario tests that share one flow: configure the media's regional dialing rules and
 * PBX type, register a node, agents and a queue, then inject records keyed by the test's own
 * method name. Each test then sleeps past the event buffer and checks the outcome. The first
 * checks one queue interval's counters, and the second passes the conversation summaries to a
 * validation helper.
 */
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using System;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        [Test]
        public void QueuePerfAnswerByNotAgent()
        {
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType.Asterisk;
            // The prefix and the 7 and 10 length arguments repeat the regional settings set just
            // above.
            UseNodeAs(2, "10.53.0.30", "9", 7, 10);
            SetCurrentAgentAs(ref fsAgent1, "1620", "1620", "agent1", "agent1");
            SetCurrentQueueAs(ref fsQueue1, "205", "8730", true);

            // The method name selects which stored records are injected, so renaming the test
            // changes its input.
            var strtest = MethodBase.GetCurrentMethod().Name;
            var recordsProcces = 2;
            InjectRecords(strtest, recordsProcces);
            // Waits the buffer's due time plus a 300 ms margin so injected events are processed
            // before the assertions read the results.
            System.Threading.Thread.Sleep(fsMedia1.EventBufferDueTime + 300);

            DateTime forPeriod = new DateTime(2021, 3, 8, 8, 0, 0);
            // Passing false to GetCreateInterval and casting with "as" gives null for any other
            // type, so the next assertion would throw rather than fail.
            jaltaRen.BAL.DataAnalysis.Statistics.Queues.QueueByPeriodData Queue1Rec = fsQueue1.IntervalData.GetCreateInterval(forPeriod, false) as jaltaRen.BAL.DataAnalysis.Statistics.Queues.QueueByPeriodData;
            Assert.IsTrue(Queue1Rec.Offered == 1, string.Format("Expected queue1 [Offered == 1] was [{0}]", Queue1Rec.Offered));
            Assert.IsTrue(Queue1Rec.InterflowCount == 1, string.Format("Expected queue1 [InterflowCount == 1] was [{0}]", Queue1Rec.InterflowCount));
            Assert.IsTrue(Queue1Rec.TotalTTInt == 18, string.Format("Expected queue1 [TotalTTAns == 18] was [{0}]", Queue1Rec.TotalTTAns));

        }

        [Test]
        public void A1ToQ1ToA2_CDR()
        {
            string strtest;
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType.Asterisk;
            UseNodeAs(2, "10.53.0.30", "9", 7, 10);
            SetCurrentAgentAs(ref fsAgent1, "2315", "2315", "calling", "agent");
            SetCurrentAgentAs(ref fsAgent2, "1387", "1387", "answering", "agent");
            SetCurrentQueueAs(ref fsQueue1, "202", "8763", true);

            strtest = MethodBase.GetCurrentMethod().Name;
            var recordsProcces = 2;
            InjectRecords(strtest, recordsProcces);
            System.Threading.Thread.Sleep(fsMedia1.EventBufferDueTime + 300);

            var firstcall = GetConversationSummary();
            var strsummary = string.Format("SIPCallScenarioUnitTests.{0}", strtest);
            dynamic item = new System.Dynamic.ExpandoObject();
            var i = 0;
            var output = firstcall.ElementAt(i).ToDictionary(); item = new System.Dynamic.ExpandoObject();
            // The helper receives the test name and every summary, and does all the checking of
            // the result for this test.
            A1ToQ1ToA2_CDR_CDRValidation(strtest, firstcall);
        }
    }
}
