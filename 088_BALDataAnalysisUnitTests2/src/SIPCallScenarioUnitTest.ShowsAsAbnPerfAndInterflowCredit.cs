/*
 * NUnit scenario tests that set up a Cisco SIP media node, an agent and a queue, reload
 * statistics, inject the call records for the running test, and then check queue interval
 * statistics. The order of steps matters: configure first, then call mStats.Load, then
 * InjectRecords, then sleep past the event buffer delay, and only then read the interval data. A
 * shared helper checks one queue's 08:30 interval.
 */
using System;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;

using Configuration = jaltaRen.Configuration;
using BALCallRec = jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using BALQueSt = jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using BallAgtSt = jaltaRen.BAL.DataAnalysis.Statistics.Agents;


namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        #region extn utility functions
        /// <summary>
        /// Asserts that the 08:30 interval on 2021-03-09 holds exactly one short abandon, zero
        /// offered calls and a total abandon time of zero.
        /// </summary>
        void CDR_ShowsAsAbn_PerfNothing_QueuePerf(string methodName, BALQueSt.ConvQueue queue1)
        {
            DateTime dt = new DateTime(2021, 3, 9, 8, 30, 0);
            BALQueSt.QueueByPeriodData dataSlice = queue1.IntervalData.GetCreateInterval(dt, false) as BALQueSt.QueueByPeriodData;
            Assert.IsTrue(dataSlice.ShortAbandonCount == 1, string.Format("Expected queue1 [ShortAbandonCount == 1] was [{0}]", dataSlice.ShortAbandonCount));
            Assert.IsTrue(dataSlice.Offered == 0, string.Format("Expected queue1 [Offered == 0] was [{0}]", dataSlice.Offered));
            Assert.IsTrue(dataSlice.TotalTTAbd == 0, string.Format("Expected queue1 [TotalTTAbd == 0] was [{0}]", dataSlice.TotalTTAbd));
        }

        #endregion //utility functions

        #region interflow credit

        [Test]
        public void Q1A1_CreditQInterflowOnFwd()
        {
            // Local numbers are 7 to 10 digits long with outbound prefix "9", and UseNodeAs
            // repeats the same values.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = Configuration.BusinessObjects.SIP.PbxType.Cisco;
            this.UseNodeAs(2, "10.53.0.47", "9", 7, 10);
            this.SetCurrentAgentAs(ref fsAgent1, "2314", "2314", "2314", "2314");
            this.SetCurrentQueueAs(ref fsQueue1, "8763", "8763", true);

            // This runs after the agent and queue setters so the values they set are part of the
            // reload.
            mStats.Load(); // Recompute / re-categorize resources used by all back end code
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            // The running test's method name is passed so the matching records are injected.
            InjectRecords(methodName, 2);
            Thread.Sleep(fsMedia1.EventBufferDueTime + 300); // Allow to buffer wait through a semaphore timeout
            DateTime dt = new DateTime(2021, 3, 9, 10, 15, 0);
            // The 10:15 interval is expected to show one offered call that was credited as a
            // single interflow lasting 35.
            BALQueSt.QueueByPeriodData dataSlice = fsQueue1.IntervalData.GetCreateInterval(dt, false) as BALQueSt.QueueByPeriodData;
            Assert.IsTrue(dataSlice.InterflowCount == 1, string.Format("Expected queue1 [v == 1] was [{0}]", dataSlice.InterflowCount));
            Assert.IsTrue(dataSlice.Offered == 1, string.Format("Expected queue1 [Offered == 1] was [{0}]", dataSlice.Offered));
            Assert.IsTrue(dataSlice.InterflowDuration == 35, string.Format("Expected queue1 [InterflowDuration == 35] was [{0}]", dataSlice.InterflowDuration));
        }

        [Test]
        public void OutToQueue_DoubleQueuedEvents()
        {
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = Configuration.BusinessObjects.SIP.PbxType.Cisco;
            this.UseNodeAs(2, "10.53.0.47", "9", 7, 10);
            this.SetCurrentAgentAs(ref fsAgent1, "1273", "1273", "1273", "1273");
            // The same fsAgent1 reference is passed to each of the three agent setups.
            this.SetCurrentAgentAs(ref fsAgent1, "1387", "1387", "1387", "1387");
            this.SetCurrentAgentAs(ref fsAgent1, "3748", "3748", "3748", "3748");
            this.SetCurrentQueueAs(ref fsQueue1, "8756", "8756", true);

            mStats.Load(); // Recompute / re-categorize resources used by all back end code
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            InjectRecords(methodName, 2);
            Thread.Sleep(fsMedia1.EventBufferDueTime + 300); // Allow to buffer wait through a semaphore timeout
            // This test makes no assertions and only traces how many conversations were summarised
            // after the double-queued events.
            Trace.WriteLine(GetConversationSummary().Count());
        }
        #endregion
    }
}
