/*
 * Two NUnit call-scenario tests that share the same sequence. Each one configures the PBX type,
 * node, agents and queues on the base fixture, then calls mStats.Load(), then injects the event
 * records named after the test method. It waits for the media event buffer to flush, reads the
 * agent and queue interval objects at a fixed timestamp, and asserts their counters.
 */
using System;
using System.Threading;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;
using jaltaRen.Configuration.BusinessObjects.SIP;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        [Test]
        public void A1Q1BlindTransferQ2CallerAbandonWhileRingingA2()
        {
            // This test runs against an Asterisk PBX, and the setup must finish before
            // mStats.Load() so the statistics load with these agents and queues.
            fsMedia1.PBXType = PbxType.Asterisk;
            UseNodeAs(2, "10.46.76.176", "961", 15, 15);
            UseAgentAs(fsAgent1,"10005", "+1613123420005");
            UseAgentAs(fsAgent2, "10011", "+1613123420011");
            // Both queues are set up here because the call moves from queue 3105 to queue 3111
            // through the blind transfer.
            SetCurrentQueueAs(ref fsQueue1, "3105", "3105",true,30);
            SetCurrentQueueAs(ref fsQueue2, "3111", "3111", true, 30);
            mStats.Load();
            // The test method's own name is the key passed to InjectRecords, so renaming a test
            // changes what it injects.
            var lInjectRecords = MethodBase.GetCurrentMethod().Name;
            InjectRecords(lInjectRecords , 2);
            // The wait is the event buffer due time plus a 300 margin, which lets the buffered
            // events be processed before the intervals are read.
            Thread.Sleep((int)fsMedia1.EventBufferDueTime + 300);
            // This timestamp picks the interval that holds the injected call, and both agents and
            // queues are read at it.
            var lDate = new DateTime(2024, 7, 15, 10, 45, 0);
            AgnAgentInterval lAgentI1 = fsAgent1.AgentByPeriod.GetCreateAgentInterval(lDate);
            AgnAgentInterval lAgentI21 = fsAgent2.AgentByPeriod.GetCreateAgentInterval(lDate);

            QueueByPeriodData lQInterval1 = fsQueue1.IntervalData.GetCreateInterval(lDate, false) as QueueByPeriodData;
            QueueByPeriodData lQInterval2 = fsQueue2.IntervalData.GetCreateInterval(lDate, false) as QueueByPeriodData;

            Assert.IsTrue(lQInterval1.ACDCount == 1, String.Format("Expected q1Perf.ACDCount == 1 was [{0}]", lQInterval1.ACDCount));
            Assert.IsTrue(lQInterval1.Offered == 1, String.Format("Expected q1Perf.Offered == 1 was [{0}]", lQInterval1.Offered));
            // Agent 1 answered the call from queue 1 and transferred it out, so it gets one ACD
            // call of 51 and one transfer out.
            Assert.IsTrue(lAgentI1.ACDCount == 1, String.Format("Expected a1.ACDCount == 1 Was [{0}]", lAgentI1.ACDCount));
            Assert.IsTrue(lAgentI1.ACDDuration == 51, String.Format("Expected a1.ACDDuration == 51 Was [{0}]", lAgentI1.ACDDuration ));
            Assert.IsTrue(lAgentI1.TransOutCount == 1, String.Format("Expected a1.TransOutCount == 1 Was [{0}]", lAgentI1.TransOutCount));

            Assert.IsTrue(lQInterval2.Offered == 1, String.Format("Expected q2Perf.Offered == 1 was [{0}]", lQInterval2.Offered));
            Assert.IsTrue(lQInterval2.AbandonCount == 1, String.Format("Expected q2Perf.AbandonCount == 1 was [{0}]", lQInterval2.AbandonCount));
            // The caller hung up while agent 2 was still ringing, so agent 2 has no ACD call and
            // one abandon, which matches queue 2's one offer and one abandon.
            Assert.IsTrue(lAgentI21.ACDCount == 0, String.Format("Expected a2.ACDCount == 0 Was [{0}]", lAgentI21.ACDCount));
            Assert.IsTrue(lAgentI21.ACDDuration == 0, String.Format("Expected a2.ACDDuration == 0 Was [{0}]", lAgentI21.ACDDuration));
            Assert.IsTrue(lAgentI21.AbandonCount == 1, String.Format("Expected a2.AbandonCount == 1 Was [{0}]", lAgentI21.AbandonCount));
        }

        [Test]
        public void Q1A1ConsultA2CompleteTransfer()
        {
            // This test runs against an Avaya PBX, and this scenario configures only queue 1.
            fsMedia1.PBXType = PbxType.Avaya;
            UseNodeAs(2, "10.46.56.38", "", 0, 0);

            UseAgentAs(fsAgent1, "149", "149");
            UseAgentAs(fsAgent2, "132", "132");
            SetCurrentQueueAs(ref fsQueue1, "621", "621", false);
            mStats.Load();
            var lInjectRecords = MethodBase.GetCurrentMethod().Name;
            InjectRecords(lInjectRecords, 2);
            Thread.Sleep((int)fsMedia1.EventBufferDueTime + 300);
            var lDate = new DateTime(2024, 9, 12, 16, 30, 0);
            AgnAgentInterval lAgentI1 = fsAgent1.AgentByPeriod.GetCreateAgentInterval(lDate);
            AgnAgentInterval lAgentI21 = fsAgent2.AgentByPeriod.GetCreateAgentInterval(lDate);

           
            Assert.IsTrue(lAgentI1.ACDCount == 1, String.Format("Expected a1.ACDCount == 1 Was [{0}]", lAgentI1.ACDCount));
            Assert.IsTrue(lAgentI1.ACDDuration == 24, String.Format("Expected a1.ACDDuration == 24 Was [{0}]", lAgentI1.ACDDuration));
            // Besides its ACD call of 24, agent 1 is counted for one outgoing call, which is the
            // consult to agent 2, and for one transfer out.
            Assert.IsTrue(lAgentI1.OutCount == 1, String.Format("Expected a1.OutCount == 1 Was [{0}]", lAgentI1.OutCount));
            Assert.IsTrue(lAgentI1.TransOutCount == 1, String.Format("Expected a1.TransOutCount == 1 Was [{0}]", lAgentI1.TransOutCount));

            Assert.IsTrue(lAgentI21.ACDCount == 1, String.Format("Expected a2.ACDCount == 1 Was [{0}]", lAgentI21.ACDCount));
            Assert.IsTrue(lAgentI21.ACDDuration == 18, String.Format("Expected a2.ACDDuration == 18 Was [{0}]", lAgentI21.ACDDuration));
            // Agent 2 is counted for both an ACD call of 18 and a non-ACD call, and also for one
            // transfer in.
            Assert.IsTrue(lAgentI21.NonACDCount == 1, String.Format("Expected a2.NonACDCount == 1 Was [{0}]", lAgentI21.NonACDCount));
            Assert.IsTrue(lAgentI21.TransInCount == 1, String.Format("Expected a2.TransInCount == 1 Was [{0}]", lAgentI21.TransInCount));
        }

    }
}
