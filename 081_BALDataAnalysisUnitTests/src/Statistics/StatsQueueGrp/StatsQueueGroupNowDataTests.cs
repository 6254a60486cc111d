/*
 * Checks the live closed state of a queue group with two member queues. The group should report
 * closed only after DND is set on both queues, and open again once DND is removed from both. Each
 * change is injected through the inherited InjectRecord as a request record followed by the
 * matching set or remove record.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;
using System;

namespace BAL.DataAnalysis.UnitTests.Statistics.StatsQueueGrp
{
    [TestFixture]
    class StatsQueueGroupNowDataTests : StatisticTesterBase
    {
        [SetUp]
        public override void Init()
        {
            base.Init();
        }

        [Test]
        public void QueueGroupIsClosedThenAllQueueMembersIsClosed()
        {
            // Global switch, set before any record is injected; the test does not clear it
            // afterwards.
            Global.IsRunningInLiveRealtimeMode = true;
            string iPAddreaa = "1.1.1.1";
            string nodeName = "server";
            DateTime now = DateTime.Now;
            var date = now.Date;
            // Every record below carries the same time, one second past 08:00 today, so only the
            // injection order separates them.
            var date1 = date.AddHours(8);
            
            base.InjectRecord(sim.CreateMiTAIPathSetDNDRequest(date1.AddSeconds(1), queue.ID, queue.Dialable, iPAddreaa, nodeName));
            base.InjectRecord(sim.CreateMiTAIPathSetDND(date1.AddSeconds(1), queue.ID, queue.Dialable, iPAddreaa, nodeName));
            // DND is set on queue alone while queue2 is still open, so the group must not be
            // closed yet.
            Assert.AreEqual(false, queueGroup.QueueGroupNow.IsClosed, "Queue Group is closed then only one queue is closed");
            base.InjectRecord(sim.CreateMiTAIPathSetDNDRequest(date1.AddSeconds(1), queue2.ID, queue2.Dialable, iPAddreaa, nodeName));
            base.InjectRecord(sim.CreateMiTAIPathSetDND(date1.AddSeconds(1), queue2.ID, queue2.Dialable, iPAddreaa, nodeName));
            Assert.AreEqual(true, queueGroup.QueueGroupNow.IsClosed, "Queue Group is not closed then all the queues are closed");

            base.InjectRecord(sim.CreateMiTAIPathRemoveDNDRequest(date1.AddSeconds(1), queue.ID, queue.Dialable, iPAddreaa, nodeName));
            base.InjectRecord(sim.CreateMiTAIPathRemoveDND(date1.AddSeconds(1), queue.ID, queue.Dialable, iPAddreaa, nodeName));
            base.InjectRecord(sim.CreateMiTAIPathRemoveDNDRequest(date1.AddSeconds(1), queue2.ID, queue2.Dialable, iPAddreaa, nodeName));
            base.InjectRecord(sim.CreateMiTAIPathRemoveDND(date1.AddSeconds(1), queue2.ID, queue2.Dialable, iPAddreaa, nodeName));
            // No check is made after only one queue has DND removed; this assert covers only the
            // state after both removals.
            Assert.AreEqual(false, queueGroup.QueueGroupNow.IsClosed, "Queue Group is closed then all the queues are not closed");

        }
    }
}
