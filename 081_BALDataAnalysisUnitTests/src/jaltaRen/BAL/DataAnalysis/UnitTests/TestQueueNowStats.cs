/*
 * Tests the live queue statistics of a Queue. Each test feeds records through InjectRecord, then
 * reads QueueNow. InjectRecord comes from StatisticTesterBase, as do the sim record builder and
 * the queue, queue2, agent and extn2 objects. Each test first asserts zero longest-waiting and
 * calls-waiting. It then alternates injections, PulseTime calls or CalculateEstimateWaitTime calls
 * with checks on QueueNow, on the shared VoiceMediaServer's controller flag and on each queue's
 * InService state. PreInit installs replacement global settings through
 * StatisticGlobal.TestReplace, with one credit option switched off.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using NUnit.Mocks;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;


namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    [TestFixture]
    public class TestQueueNowStats : StatisticTesterBase
    {
        #region Tests

        /// <summary>
        /// Tests whether the QueueStatRecord are stored properly
        /// </summary>
        [Test]
        public void TestValidQueueStatRecord()
        {
            AssertQueueWaitingStats(0, 0);

            // Each queue record replaces the previous values rather than adding to them. Injecting
            // 1,1,1 and then 2,2,2 gives 2 and 2, not 3 and 3, and 0,0,0 clears both back to zero.
            InjectRecord("1", sim.CreateQueueInfo( System.DateTime.Now,  queue.ID, 1, 1, 1));

            AssertQueueWaitingStats(1, 1);

            InjectRecord("1", sim.CreateQueueInfo(DateTime.Now, queue.ID, 2, 2, 2));
            AssertQueueWaitingStats(2,2);

            InjectRecord("1", sim.CreateQueueInfo(DateTime.Now, queue.ID, 0, 0, 0));
            AssertQueueWaitingStats(0, 0);
        }

        [Test]
        public void TestQueueNowPulsingTime()
        {
            AssertQueueWaitingStats(0, 0);

            InjectRecord("1", sim.CreateQueueInfo(System.DateTime.Now, ((Queue)(queue)).ID, 1, 1, 1));

            AssertQueueWaitingStats(1, 1);
            ((Queue)(queue)).PulseTime(10.0);
            // The preceding PulseTime(10.0) adds ten seconds to longest-waiting: 1 + 10 = 11, and
            // the next pulse gives 21, while calls-waiting stays at 1.
            AssertQueueWaitingStats(11, 1);
            ((Queue)(queue)).PulseTime(10.0);
            AssertQueueWaitingStats(21, 1);

            // A new queue record overrides the accumulated time, so longest-waiting drops from 21
            // back to the reported 1.
            InjectRecord("1", sim.CreateQueueInfo(System.DateTime.Now, ((Queue)(queue)).ID, 1, 1, 1));
            AssertQueueWaitingStats(1, 1);

            InjectRecord("1", sim.CreateQueueInfo(System.DateTime.Now, ((Queue)(queue)).ID, 0, 0, 0));
            AssertQueueWaitingStats(0, 0);

            ((Queue)(queue)).PulseTime(10.0);
            // With nothing waiting, the preceding pulse leaves longest-waiting at 0 instead of
            // adding 10.
            AssertQueueWaitingStats(0, 0);
        }

        /// <summary>
        /// Tests whether the QueueStatRecord with a missing 'LW' are ignored
        /// </summary>
        [Test]
        public void TestInValidQueueStatRecordWhereHasCWButNoLW()
        {
            AssertQueueWaitingStats(0, 0);

            InjectRecord("1", sim.CreateQueueInfo(System.DateTime.Now, queue.ID, 0, 0, 0));
            AssertQueueWaitingStats(0, 0);

            // Here only the first of the three counts is nonzero, and both stats stay at zero.
            InjectRecord("1", sim.CreateQueueInfo(System.DateTime.Now, queue.ID, 1, 0, 0));
            AssertQueueWaitingStats(0, 0);
        }

        /// <summary>
        /// Tests whether the QueueStatRecord with a missing 'CW' are ignored
        /// </summary>
        [Test]
        public void TestInValidQueueStatRecordWhereHasLWButNoCW()
        {
            AssertQueueWaitingStats(0, 0);

            InjectRecord("1", sim.CreateQueueInfo(System.DateTime.Now, queue.ID, 0, 0, 0));
            AssertQueueWaitingStats(0, 0);

            // Here only the third count is nonzero, and again both stats stay at zero.
            InjectRecord("1", sim.CreateQueueInfo(System.DateTime.Now, queue.ID, 0, 0, 1));
            AssertQueueWaitingStats(0, 0);
        }


        /// <summary>
        /// Tests whether the QueueStatRecord Invalid records are ignored
        /// </summary>
        [Test]
        public void TestInvalidQueueStatRecordIsIgnored()
        {
            AssertQueueWaitingStats(0, 0);

            // A fixed time of 08:00 today gives every record here the same timestamp, whenever the
            // test runs.
            DateTime dimeTime = DateTime.Now.Date.AddHours(8);
            // set the time
            InjectRecord("1", sim.CreateRefreshRecord(dimeTime));

            InjectRecord("1", sim.CreateQueueInfo(dimeTime, queue.ID, 0, 0, 0));
            AssertQueueWaitingStats(0, 0);

            // The 1,0,1 record is accepted and yields 1 and 1, so a record can be valid with a
            // zero middle count.
            InjectRecord("1", sim.CreateQueueInfo(dimeTime, queue.ID, 1, 0, 1));
            AssertQueueWaitingStats(1, 1);

            // The first count is zero here, so the record does not overwrite the previous 1 and 1;
            // keeping the old values is how the ignored case shows.
            InjectRecord("1", sim.CreateQueueInfo(dimeTime, queue.ID, 0, 0, 2));
            AssertQueueWaitingStats(1, 1);
        }

        [Test]
        public void TestQueueOutOfService()
        {
            // The as cast yields null if the queue's media server is not a VoiceMediaServer, and
            // the flag checks below would then throw.
            VoiceMediaServer server = (queue.MediaServer as VoiceMediaServer);

            AssertQueueWaitingStats(0, 0);

            DateTime dimeTime = DateTime.Now.Date.AddHours(8);
            // set the time
            InjectRecord("1", sim.CreateRefreshRecord(dimeTime));

            InjectRecord("1", sim.CreateQueueInfo(dimeTime, queue.ID, 1, 0, 1));
            AssertQueueWaitingStats(1, 1);

            // Call is not available - controller down    
            InjectRecord("1", String.Format("--y{0:HHmmss}|02|1|50|{1}-|234671852|3017|520|11|0|", dimeTime, ((Queue)(queue)).Dialable));
            // This raw record names only the first queue's dialable number, yet it takes down the
            // shared server flag and both queues. The service state of queue2 follows the server,
            // not its own records.
            Assert.IsFalse(server.MitaiCommsControllerUp);
            Assert.IsFalse(queue.InService);
            Assert.IsFalse(queue2.InService);

            // Going out of service also clears the earlier 1 and 1 waiting stats and empties the
            // list of available devices.
            AssertQueueWaitingStats(0, 0);
            Assert.IsTrue(((Queue)(queue)).QueueNow.DevicesAvailable.Count == 0);

            // The same record for queue2, and then a variant for queue, both leave everything
            // down. Only the next record, which differs in several later fields, brings the
            // controller back.
            InjectRecord("1", String.Format("--y{0:HHmmss}|02|1|50|{1}-|234671852|3017|520|11|0|", dimeTime, ((Queue)(queue2)).Dialable));

            // Call is not available - controller down    
            Assert.IsFalse(server.MitaiCommsControllerUp);
            Assert.IsFalse(queue.InService);
            Assert.IsFalse(queue2.InService);

            InjectRecord("1", String.Format("--y{0:HHmmss}|01|1|50|{1}-|234671852|3016|520|11|0|", dimeTime, ((Queue)(queue)).Dialable));

            // Call is not available - controller down    
            Assert.IsFalse(server.MitaiCommsControllerUp);
            Assert.IsFalse(queue.InService);
            Assert.IsFalse(queue2.InService);

            InjectRecord("1", String.Format("--y{0:HHmmss}|01|1|50|{1}-|233708348|3015|524|6|0|", dimeTime, ((Queue)(queue)).Dialable));

            // This one record restores the controller flag and both queues together.
            Assert.IsTrue(server.MitaiCommsControllerUp);
            Assert.IsTrue(queue.InService);
            Assert.IsTrue(queue2.InService);

            InjectRecord("1", String.Format("--y{0:HHmmss}|01|1|50|{1}-|233708348|3015|524|6|0|", dimeTime, ((Queue)(queue2)).Dialable));
            Assert.IsTrue(server.MitaiCommsControllerUp);
            Assert.IsTrue(queue.InService);
            Assert.IsTrue(queue2.InService);


            // Call is now back in Service    
            InjectRecord("1", String.Format("--y{0:HHmmss}|01|1|50|{1}-|234671852|3016|272|11|0|", dimeTime, ((Queue)(queue)).Dialable));
            InjectRecord("1", String.Format("--y{0:HHmmss}|01|1|50|{1}-|234671852|3016|272|11|0|", dimeTime, ((Queue)(queue2)).Dialable));

            Assert.IsTrue(server.MitaiCommsControllerUp);
            Assert.IsTrue(queue.InService);
            Assert.IsTrue(queue2.InService);

            // Returning to service does not restore the waiting stats cleared earlier, and no
            // device becomes available.
            AssertQueueWaitingStats(0, 0);
            Assert.IsTrue(((Queue)(queue)).QueueNow.DevicesAvailable.Count == 0);

        }

        [Test]
        public void TestQueueInServiceBasedOnQueueStatusRecord()
        {
            VoiceMediaServer server = (queue.MediaServer as VoiceMediaServer);

            AssertQueueWaitingStats(0, 0);

            DateTime dimeTime = DateTime.Now.Date.AddHours(8);
            // set the time
            InjectRecord("1", sim.CreateRefreshRecord(dimeTime));

            InjectRecord("1", sim.CreateQueueInfo(dimeTime, queue.ID, 1, 0, 1));
            AssertQueueWaitingStats(1, 1);

            // Call is not available - controller down    
            InjectRecord("1", String.Format("--y{0:HHmmss}|02|1|50|{1}-|234671852|3017|520|11|0|", dimeTime, ((Queue)(queue)).Dialable));
            Assert.IsFalse(server.MitaiCommsControllerUp);
            Assert.IsFalse(queue.InService);
            Assert.IsFalse(queue2.InService);

            AssertQueueWaitingStats(0, 0);
            Assert.IsTrue(((Queue)(queue)).QueueNow.DevicesAvailable.Count == 0);

            // Unlike the previous test, an ordinary queue statistics record alone restores the
            // controller flag and both queues. It also sets the stats to 1 and 1.
            InjectRecord("1", sim.CreateQueueInfo(dimeTime, queue.ID, 1, 0, 1));
            AssertQueueWaitingStats(1, 1);
            Assert.IsTrue(server.MitaiCommsControllerUp);
            Assert.IsTrue(queue.InService);
            Assert.IsTrue(((Queue)(queue2)).QueueNow.InService);

            InjectRecord("1", String.Format("--y{0:HHmmss}|02|1|50|{1}-|234671852|3017|520|11|0|", dimeTime, ((Queue)(queue)).Dialable));

            Assert.IsFalse(server.MitaiCommsControllerUp);
            Assert.IsFalse(queue.InService);
            Assert.IsFalse(queue2.InService);

            AssertQueueWaitingStats(0, 0);
            Assert.IsTrue(((Queue)(queue)).QueueNow.DevicesAvailable.Count == 0);

            // Even a record whose only nonzero count is the middle one brings the controller and
            // both queues back into service. The waiting stats are not checked after it.
            InjectRecord("1", sim.CreateQueueInfo(dimeTime, queue.ID, 0, 3, 0));
            Assert.IsTrue(server.MitaiCommsControllerUp);
            Assert.IsTrue(queue.InService);
            Assert.IsTrue(queue2.InService);
        }

        [Test]
        public void TestEstimatedWaitTime()
        {
            VoiceMediaServer server = (queue.MediaServer as VoiceMediaServer);

            AssertQueueWaitingStats(0, 0);

            // Midnight today keeps the agent event offsets of up to 35 seconds on the same date.
            DateTime dimeTime = DateTime.Now.Date.AddHours(0);
            // set the time
            InjectRecord("1", sim.CreateRefreshRecord(dimeTime));

            InjectRecord("1", sim.CreateQueueInfo(dimeTime, queue.ID, 2, 1, 1));
            ((Queue)(queue)).PulseTime(10.0);
            ((Queue)(queue)).QueueNow.CalculateEstimateWaitTime(30, 3);

            // After the 2,1,1 record and a ten-second pulse, CalculateEstimateWaitTime(30, 3) must
            // give 3 seconds.
            Assert.AreEqual(new TimeSpan(0, 0, 3), ((Queue)(queue)).QueueNow.EstimatedWaitTime);
            InjectRecord("1", sim.CreateACDAnswerACD(dimeTime.AddSeconds(10), queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDSetMKB(dimeTime.AddSeconds(25), extn2.ID, agent.ID, 0));
            queue.Flush();
            ((Queue)(queue)).QueueNow.CalculateEstimateWaitTime(60, 3);
            // The agent has answered and then had MKB set on extn2, followed by a Flush. Raising
            // the first argument from 30 to 60 still gives 3 seconds, so in this state the
            // estimate does not scale with that argument.
            Assert.AreEqual(new TimeSpan(0, 0, 3), ((Queue)(queue)).QueueNow.EstimatedWaitTime);
            InjectRecord("1", sim.CreateACDRemoveMKB(dimeTime.AddSeconds(35), extn2.ID, agent.ID, 0));
            ((Queue)(queue)).QueueNow.CalculateEstimateWaitTime(30, 3);
            // Once MKB is removed, the same arguments as the first calculation, 30 and 3, now give
            // 30 seconds instead of 3.
            Assert.AreEqual(new TimeSpan(0, 0, 30), ((Queue)(queue)).QueueNow.EstimatedWaitTime);

            InjectRecord("1", sim.CreateACDWorktimer(dimeTime.AddSeconds(25), extn2.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDRemoveWorktimer(dimeTime.AddSeconds(26), extn2.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDIdle(dimeTime.AddSeconds(27), extn2.ID, agent.ID, 0, IdleAgentModifier.WhenCallEnds));
            queue.Flush();
            ((Queue)(queue)).QueueNow.CalculateEstimateWaitTime(30, 3);
            // The work-timer and idle events are stamped earlier than the MKB removal. After them
            // and a second Flush, the estimate stays at 30 seconds.
            Assert.AreEqual(new TimeSpan(0, 0, 30), ((Queue)(queue)).QueueNow.EstimatedWaitTime);
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Casts the inherited queue to Queue and compares QueueNow.LW, then QueueNow.CW, with the
        /// expected values, longest-waiting first. The messages show which of the two failed.
        /// </summary>
        private void AssertQueueWaitingStats(int expectedLongestWaiting, int expectedCallsWaiting)
        {
            Assert.AreEqual(expectedLongestWaiting, ((Queue)(queue)).QueueNow.LW, "Longest Waiting was incorrect");
            Assert.AreEqual(expectedCallsWaiting, ((Queue)(queue)).QueueNow.CW, "Calls Waiting was incorrect");
        }

        /// <summary>
        /// Builds a TestSMSettings with CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue set to false
        /// and passes it to StatisticGlobal.TestReplace.
        /// </summary>
        private static void SetupRegKeys()
        {
            jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.TestSMSettings testData = new jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.TestSMSettings();
            testData.SetCreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue(false);
            jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.TestReplace(testData);
        }

        #endregion
       
        #region StatisticTesterBase Members

        /// <summary>
        /// Overrides the StatisticTesterBase hook so that the replacement settings are installed
        /// through SetupRegKeys.
        /// </summary>
        public override void PreInit()
        {
            SetupRegKeys();
        }

        #endregion
    }
}
