/*
 * Sets up node 2 with a media server of PBX type SSW06N, two agents and a queue, then injects the
 * recorded SIP events for this scenario into it. It waits for the media server's event buffer to
 * flush and checks the agent and queue statistics that result. The setup calls run before
 * injection so the events have agents and a queue to land on.
 */
namespace BAL.DataAnalysis.UnitTests2
{
    #region Using Directives

    using System;
    using System.Reflection;

    using NUnit.Framework;

    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    using jaltaRen.Configuration.BusinessObjects.SIP;
    using jaltaRen.UnitTests.Common;

    #endregion
    
    /* This SIPCallScenarioUnitTest Test File will be used to test the functionality and event flow of call scenarios that will be seen in SIP Events. */
    #region "A1Q1_ConsultA2NonACD_A1Retrieves_A1CompleteTransfer"
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        [Test]
        public void A1Q1_ConsultA2NonACD_A1Retrieves_A1CompleteTransfer()
        {
            ((MediaServer)fsMedia1).PBXType = PbxType.SSW06N;

            this.UseNodeAs(2, "10.211.52.81", "", 0, 0);
            
            this.SetCurrentAgentAs(ref fsAgent1, "4303", "4303", "agent1", "agent1");
            this.SetCurrentAgentAs(ref fsAgent2, "4304", "4304", "agent2", "agent2");
            this.SetCurrentQueueAs(ref fsQueue1, "4300", "4300", true);
            
            // The test method's own name is passed to InjectRecords, so renaming the method
            // changes the value it receives.
            string sTestCode = MethodInfo.GetCurrentMethod().Name;

            this.InjectRecords(sTestCode, 2);

            // Sleeps for the buffer due time plus 300 ms so buffered events are handled before the
            // statistics are read.
            System.Threading.Thread.Sleep(((MediaServer)fsMedia1).EventBufferDueTime + 300);

            ////////////////////////////////////////////////////
            //Check Agent
            Int32 acdCount = fsAgent2.ShiftStats.ShiftDayTotals.ACDCount;
            // Only agent2 is expected to hold the single ACD call in its shift totals.
            Assert.IsTrue(acdCount == 1, string.Format("Expected Agent [{0}] CurrentShift ACDCount == 1 Was [{1}]", ((Device)fsAgent2).ID, acdCount));

            DateTime peH = new DateTime(2025, 7, 7, 8, 45, 0);
            AgnAgentInterval a1 = fsAgent1.AgentByPeriod.GetCreateAgentInterval(peH);
            AgnAgentInterval a2 = fsAgent2.AgentByPeriod.GetCreateAgentInterval(peH);
            Assert.IsTrue(a2.ACDCount == 1, string.Format("Expected a2.ACDCount == 1 Was [{0}]", a2.ACDCount));
            Assert.IsTrue(a2.ACDDuration == 25, string.Format("Expected a2.ACDDuration == 25 Was [{0}]", a2.ACDDuration));

            ////////////////////////////////////////////////////
            //Check Queue
            var q1Perf = (((Queue)fsQueue1).IntervalData.GetCreateInterval(peH, false) as QueueByPeriodData);
            Assert.IsTrue(q1Perf.ACDCount == 1, string.Format("Expected q1Perf.ACDCount == 1 was [{0}]", q1Perf.ACDCount));
            Assert.IsTrue(q1Perf.Offered == 1, string.Format("Expected q1Perf.Offered == 1 was [{0}]", q1Perf.Offered));
            // One offered call yields two answered-by-agent entries totalling 53 seconds, and
            // agent2's own interval accounts for 25 of them.
            Assert.IsTrue(q1Perf.AnsACDByAgentCount == 2, string.Format("Expected q1Perf.AnsACDByAgentCount == 2 was [{0}]", q1Perf.AnsACDByAgentCount));
            Assert.IsTrue(q1Perf.AnsACDByAgentDuration == 53, string.Format("Expected q1Perf.AnsACDByAgentDuration == 53 was [{0}]", q1Perf.AnsACDByAgentDuration));

        }
    }
    #endregion

}
