/*
 * Drives the ring group built by RingGroupBase through call events and checks its live queue
 * figures (CW, LW, available devices, unavailable time), its per-interval and total occupancy,
 * per-extension state times, presence and queue totals. Events arrive three ways: inherited
 * helpers such as InjectCallIsWaiting and InjectCallDistributed for the ring-group side, simulator
 * records from sim passed to InjectRecord for the extension side, and raw record strings replayed
 * in order. Time-based figures follow mediaServer1.ACDTime, so tests advance a local dt and assign
 * it to ACDTime before each step; LW and CurrentUnavailbleTime change when only that clock moves.
 * Tests that build dt start at 09:59:10 on the current day, shortly before the interval boundary
 * that RingGroupOccupiedStat crosses.
 */
using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Stream;
using NUnit.Framework;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics {
    /// <summary>
    /// Each sim-built record takes m_NextSequenceNumber++, so records carry increasing sequence
    /// numbers. Extension-side ringing and establishing are each sent as a pair (an Extn variant
    /// and a plain variant), with the pair's order swapped between ringing and established;
    /// clearing is a single record.
    /// </summary>
    [TestFixture]
    public class RingGroupTests : RingGroupBase {

        /// <summary>
        /// Runs two call lifecycles through CW. A caller who hangs up while waiting takes CW from 1
        /// back to 0, and a second call that is distributed and answered three seconds later also
        /// ends at 0. CW is not checked between distribution and answer here; RingGroupCallsWaiting
        /// covers that step.
        /// </summary>
        [ Test]
        public void RingGroupLoad()
        {
            DateTime dtNow = DateTime.Now;
            // Only the date comes from the system clock; the time of day is fixed, so interval
            // placement is the same on every run.
            DateTime dt = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 9, 59, 10);

            int callID = 1000;
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
            this.InjectCallIsWaiting(dt, callID);
            Assert.IsTrue(ringGroup.QueueNow.CW == 1);
            InjectCallWaitingDisconnected(dt, callID);
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
            // The second call needs a new ID (1001) so it is not matched to the call that already
            // left.
            callID++;
            InjectCallIsWaiting(dt, callID);
            Assert.IsTrue(ringGroup.QueueNow.CW == 1);
            InjectCallDistributed(dt, callID);
            dt = dt.AddSeconds(3);
            InjectCallAnswered(dt, callID);
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
        }

        /// <summary>
        /// Exercises CW with overlapping calls to pin down which events change it. Waiting adds
        /// one, and distribution or a waiting disconnect removes one. Answer, and disconnect after
        /// distribution, leave it unchanged.
        /// </summary>
        [ Test]
        public void RingGroupCallsWaiting()
        {
            DateTime dtNow = DateTime.Now;
            DateTime dt = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 9, 59, 10);

            int callID = 1000;
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
            this.InjectCallIsWaiting(dt, callID);
            Assert.IsTrue(ringGroup.QueueNow.CW == 1);
            InjectCallWaitingDisconnected(dt, callID);
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
            callID++;
            dt = dt.AddMinutes(1);
            InjectCallIsWaiting(dt, callID);
            Assert.IsTrue(ringGroup.QueueNow.CW == 1);
            InjectCallDistributed(dt, callID);
            // CW already drops when the call is distributed, before it is answered.
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
            dt = dt.AddSeconds(1);
            InjectCallAnswered(dt, callID);
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
            dt = dt.AddSeconds(30);
            InjectCallDisconnected(dt, callID);
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);

            // callID is now 1002, but the calls below use callID + 1 to callID + 3, that is IDs
            // 1003, 1004 and 1005.
            callID++;
            dt = dt.AddMinutes(1);
            InjectCallIsWaiting(dt, callID + 1);
            Assert.IsTrue(ringGroup.QueueNow.CW == 1);
            InjectCallIsWaiting(dt, callID + 2);
            Assert.IsTrue(ringGroup.QueueNow.CW == 2);
            InjectCallDistributed(dt, callID + 1);
            // Distributing 1003 leaves 1004 waiting, so CW is 1; 1005 then joins to make 2.
            Assert.IsTrue(ringGroup.QueueNow.CW == 1);
            InjectCallIsWaiting(dt, callID + 3);
            Assert.IsTrue(ringGroup.QueueNow.CW == 2);
            dt = dt.AddSeconds(1);
            InjectCallAnswered(dt, callID + 1);
            // Answering the already distributed 1003 does not touch CW; 1004 and 1005 are still
            // the two waiting calls.
            Assert.IsTrue(ringGroup.QueueNow.CW == 2);
            InjectCallWaitingDisconnected(dt, callID + 2);
            Assert.IsTrue(ringGroup.QueueNow.CW == 1);
            dt = dt.AddSeconds(30);
            InjectCallDisconnected(dt, callID + 1);
            // The disconnect of answered call 1003 leaves CW at 1, counting only 1005.
            Assert.IsTrue(ringGroup.QueueNow.CW == 1);
            InjectCallDistributed(dt, callID + 3);
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
            dt = dt.AddSeconds(1);
            InjectCallAnswered(dt, callID + 3);
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
            // A waiting disconnect for 1005, sent after it was distributed and answered, must
            // leave CW at 0 rather than take it below zero.
            InjectCallWaitingDisconnected(dt, callID + 3);
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
        }

        /// <summary>
        /// LW is the age of the oldest call still waiting, measured against mediaServer1.ACDTime
        /// rather than the time of the last event.
        /// </summary>
        [ Test]
        public void RingGroupLongestWaiting()
        {
            DateTime dtNow = DateTime.Now;
            DateTime dt = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 9, 59, 10);
            // ACDTime is set before the first event, so the call's wait starts on the same clock
            // that LW is read against.
            mediaServer1.ACDTime = dt;

            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.Zero.TotalSeconds);

            this.InjectCallIsWaiting(dt, 1000);

            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.Zero.TotalSeconds);
            dt = dt.AddSeconds(3);
            mediaServer1.ACDTime = dt;
            // No event was injected; LW rose from 0 to 3 only because ACDTime moved three seconds.
            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.FromSeconds(3).TotalSeconds);
            dt = dt.AddSeconds(3);
            mediaServer1.ACDTime = dt;
            this.InjectCallIsWaiting(dt, START_EXTENSION);

            // The second call arrives at t0 + 6, but LW still reports the older call 1000: 6
            // seconds.
            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.FromSeconds(6).TotalSeconds);
            dt = dt.AddSeconds(3);
            mediaServer1.ACDTime = dt;
            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.FromSeconds(9).TotalSeconds);

            this.InjectCallDistributed(dt, 1000);
            // Once 1000 is distributed, LW switches to the START_EXTENSION call, which has waited
            // from t0 + 6 to t0 + 9: 3 seconds.
            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.FromSeconds(3).TotalSeconds);
            dt = dt.AddSeconds(1);
            mediaServer1.ACDTime = dt;
            this.InjectCallDistributed(dt, START_EXTENSION);
            // With no call left waiting, LW falls back to 0.
            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.Zero.TotalSeconds);
        }

        /// <summary>
        /// Two calls enter the queue at the same instant; each distribution, three seconds later,
        /// takes CW down by exactly one.
        /// </summary>
        [ Test]
        public void RingGroupSimultaneousCallsWaiting()
        {
            DateTime dtNow = DateTime.Now;
            DateTime dt = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 9, 59, 10);

            mediaServer1.ACDTime = dt;
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
            this.InjectCallIsWaiting(dt, 1000);
            Assert.IsTrue(ringGroup.QueueNow.CW == 1);
            this.InjectCallIsWaiting(dt, START_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.CW == 2);

            dt = dt.AddSeconds(3);
            this.InjectCallDistributed(dt, 1000);
            Assert.IsTrue(ringGroup.QueueNow.CW == 1);
            this.InjectCallDistributed(dt, START_EXTENSION);
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
        }

        /// <summary>
        /// Replays a fixed sequence of raw records for a blind transfer into the ring group, fed
        /// verbatim and in order. Only CW is asserted: one call waiting after the first batch, none
        /// after the final records.
        /// </summary>
        [ Test]
        public void BlindTransferToRingGroupLongDelay()
        {
            InjectRecord("18R13050320150917");
            InjectRecord("--y130757|04|1|50|2202-|212745660|3008|158|7|2831|52E74A07646100546669|||");
            InjectRecord("--y130757|05|1|49|2203-|212768220|3010|197|10|2832|7|9204|2202|Test Hardphone 2202|2203||2831|7|9204|||2203||0|7|9204|||||0|2203|52E74A07646100546669|||7|9204|||2203||0|");
            InjectRecord("--y130757|06|1|49|2202-|212745660|3003|32|1|2831|7|9204|2203|Test Hardphone 2203|2203||2832|7|9204|||2203||0|52E74A07646100546669|||");
            InjectRecord("--y130759|07|1|49|2203-|212768220|3005|78|2|2832|7|9204|2202|Test Hardphone 2202|2203||2831|7|9204|2203|Test Hardphone 2203|2203||0|52E74A07646100546669|||");
            InjectRecord("--y130759|08|1|49|2202-|212745660|3005|73|2|2831|7|9204|2203|Test Hardphone 2203|2203||2832|7|9204|2203|Test Hardphone 2203|2203||2832|52E74A07646100546669|||");
            InjectRecord("--y130801|09|1|50|2202-|212745660|3007|133|5|2831|52E74A07646100546669|||");
            InjectRecord("--y130801|10|1|50|2203-|212768220|3008|150|7|2832|52E74A076461005466BE|52E74A07646100546669||");
            InjectRecord("--y130802|11|1|49|1000-|212802060|3032|169|10|2834|7|9204|2203|Test Hardphone 2203|||2832|52E74A076461005466BE|||");
            InjectRecord("--y130802|12|1|50|2203-|212768220|3009|164|9|2832|7|9204|2900|Test Ring Group 1|||2834|52E74A076461005466BE|52E74A07646100546669||");
            InjectRecord("--y130803|13|1|50|2202-|212745660|3009|173|9|2831|7|9204|2900|Test Ring Group 1|||2834|52E74A076461005466E5|52E74A07646100546669||");
            InjectRecord("--y130803|14|1|50|1000-|212802060|3009|217|10|2834|7|9204|2202|Test Hardphone 2202|2203||2831|52E74A076461005466E5|52E74A076461005466BE||");
            InjectRecord("--y130803|15|1|50|2203-|212768220|3012|238|1|2832|0|52E74A076461005466E5|52E74A07646100546669|52E74A076461005466BE|");
            InjectRecord("--y130803|16|1|50|2203-|212768220|3008|158|7|2832|52E74A076461005466E6|52E74A076461005466E5||");
            InjectRecord("--y130804|17|1|49|2203-|212768220|3001|10|6|2832|0|52E74A076461005466E6|||");
            // After the first fifteen records the ring group must count exactly one waiting call.
            Assert.IsTrue(ringGroup.QueueNow.CW == 1);
            InjectRecord("18R13091720150917");
            // PulseAllMediaServersTime is called through the statistic manager between the two
            // batches, before the last two records that must clear the waiting call.
            ringGroup.StatisticManager.PulseAllMediaServersTime(70);
            InjectRecord("--y130919|18|1|49|2202-|212745660|3001|10|6|2831|0|52E74A076461005466E5|||");
            InjectRecord("--y130919|19|1|49|1000-|212802060|3032|557|6|2834|7|9204|2202|Test Hardphone 2202|||0|52E74A076461005466E5|||");
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
        }

        /// <summary>
        /// Checks occupancy both as a running total (QueueTotals.TotalOccupancy) and per interval
        /// (GetCreateInterval for the time in question). From the asserts, establishing a call
        /// credits the seconds it rang, clearing it credits the seconds since it was established,
        /// and the extension's ACD time counts only the latter. Example: ring at 09:59:10,
        /// establish at 09:59:11 and clear at 09:59:51 give occupancy 1 + 40 = 41 and ACD time 40.
        /// </summary>
        [ Test]
        public void RingGroupOccupiedStat()
        {
            DateTime dtNow = DateTime.Now;
            DateTime dt = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 9, 59, 10);
            // intervalTime keeps 09:59:10, so the first interval can be looked up again after dt
            // has moved on, to confirm that later calls leave it alone.
            DateTime intervalTime = dt;
            mediaServer1.ACDTime = dt;
            InjectCallDistributed(dt, 1000);
            InjectRecord(sim.CreateMiTAIExtnNewCall(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));
            InjectRecord(sim.CreateMiTAINewCall(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));

            // Ringing alone credits nothing yet; the ring time is booked only when the call is
            // established.
            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 0);

            dt = dt.AddSeconds(1);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallEstablished(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));
            InjectRecord(sim.CreateMiTAIExtnCallEstablished(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));

            // Established one second after ringing, so 1 second is credited both to the total and
            // to the interval holding 09:59:11.
            Assert.AreEqual(1, ringGroup.IntervalData.QueueTotals.TotalOccupancy);
            Assert.AreEqual(1, ((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy);
            dt = dt.AddSeconds(40);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallCleared(dt, extns[0].ID, m_NextSequenceNumber++, 1000));

            // 41 is the 1 ringing second plus 40 connected seconds, while GetTimeForState(ACD)
            // reports only the 40.
            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 41);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy == 41);
            Assert.IsTrue(((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.ACD) == 40);

            dt = dt.AddSeconds(60);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAIExtnNewCall(dt, ringGroup.ID, extns[1].ID, m_NextSequenceNumber++, START_EXTENSION));
            InjectRecord(sim.CreateMiTAINewCall(dt, ringGroup.ID, extns[1].ID, m_NextSequenceNumber++, START_EXTENSION));

            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 41);

            dt = dt.AddSeconds(1);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallEstablished(dt, ringGroup.ID, extns[1].ID, m_NextSequenceNumber++, START_EXTENSION));
            InjectRecord(sim.CreateMiTAIExtnCallEstablished(dt, ringGroup.ID, extns[1].ID, m_NextSequenceNumber++, START_EXTENSION));

            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 42);
            // Established at 10:00:52, this call falls in a different interval from the first, so
            // the interval for dt holds only its 1 ringing second while the total grows to 41 + 1
            // = 42.
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy == 1);

            dt = dt.AddSeconds(45);
            mediaServer1.ACDTime = dt;

            InjectRecord(sim.CreateMiTAICallCleared(dt, extns[1].ID, m_NextSequenceNumber++, START_EXTENSION));

            // Clearing at 10:01:37 adds 45 seconds: total 42 + 45 = 87, this interval 1 + 45 = 46.
            // extns[1] has 45 seconds of ACD time while extns[0] keeps its 40.
            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 87);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy == 46);
            Assert.IsTrue(((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.ACD) == 40);
            Assert.IsTrue(((DeviceNowData)extns[1].ExtensionNow).GetTimeForState(AgentStates.ACD) == 45);

            dt = dt.AddMinutes(15);
            mediaServer1.ACDTime = dt;

            InjectRecord(sim.CreateMiTAIExtnNewCall(dt, ringGroup.ID, extns[2].ID, m_NextSequenceNumber++, 1002));
            InjectRecord(sim.CreateMiTAINewCall(dt, ringGroup.ID, extns[2].ID, m_NextSequenceNumber++, 1002));

            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 87);
            // 10:16:37 lies in yet another interval, which starts at 0, while the intervals
            // holding 09:59:10 and 10:14:10 keep 41 and 46.
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy == 0);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime, false)).Occupancy == 41);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime.AddMinutes(15), false)).Occupancy == 46);

            dt = dt.AddSeconds(1);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallEstablished(dt, ringGroup.ID, extns[2].ID, m_NextSequenceNumber++, 1002));
            InjectRecord(sim.CreateMiTAIExtnCallEstablished(dt, ringGroup.ID, extns[2].ID, m_NextSequenceNumber++, 1002));

            // extns[2] rang 1 second before being established: total 87 + 1 = 88, interval 1.
            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 88);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy == 1);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime, false)).Occupancy == 41);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime.AddMinutes(15), false)).Occupancy == 46);

            dt = dt.AddSeconds(10);
            mediaServer1.ACDTime = dt;

            InjectRecord(sim.CreateMiTAIExtnNewCall(dt, ringGroup.ID, extns[3].ID, m_NextSequenceNumber++, 1003));
            InjectRecord(sim.CreateMiTAINewCall(dt, ringGroup.ID, extns[3].ID, m_NextSequenceNumber++, 1003));

            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 88);
            // Ringing on extns[3] books nothing, so the interval stays at 1.
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy == 1);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime, false)).Occupancy == 41);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime.AddMinutes(15), false)).Occupancy == 46);

            dt = dt.AddSeconds(1);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallEstablished(dt, ringGroup.ID, extns[3].ID, m_NextSequenceNumber++, 1003));
            InjectRecord(sim.CreateMiTAIExtnCallEstablished(dt, ringGroup.ID, extns[3].ID, m_NextSequenceNumber++, 1003));

            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 89);
            // Two calls are now connected at once; each establish credited 1 ringing second, so
            // the interval holds 2 and the total 89.
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy == 2);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime, false)).Occupancy == 41);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime.AddMinutes(15), false)).Occupancy == 46);

            dt = dt.AddSeconds(40);
            mediaServer1.ACDTime = dt;

            InjectRecord(sim.CreateMiTAICallCleared(dt, extns[2].ID, m_NextSequenceNumber++, 1002));

            // extns[2] was connected from 10:16:38 to 10:17:29, 51 seconds: total 89 + 51 = 140,
            // interval 2 + 51 = 53.
            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 140);
            Assert.IsTrue(((DeviceNowData)extns[2].ExtensionNow).GetTimeForState(AgentStates.ACD) == 51);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy == 53);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime, false)).Occupancy == 41);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime.AddMinutes(15), false)).Occupancy == 46);

            dt = dt.AddSeconds(45);
            mediaServer1.ACDTime = dt;

            InjectRecord(sim.CreateMiTAICallCleared(dt, extns[3].ID, m_NextSequenceNumber++, 1003));

            // extns[3] was connected from 10:16:49 to 10:18:14, 85 seconds: total 140 + 85 = 225,
            // interval 53 + 85 = 138, with the earlier intervals unchanged.
            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 225);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy == 138);
            Assert.IsTrue(((DeviceNowData)extns[2].ExtensionNow).GetTimeForState(AgentStates.ACD) == 51);
            Assert.IsTrue(((DeviceNowData)extns[3].ExtensionNow).GetTimeForState(AgentStates.ACD) == 85);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime, false)).Occupancy == 41);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime.AddMinutes(15), false)).Occupancy == 46);

            dt = dt.AddMinutes(15);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAIExtnNewCall(dt, ringGroup.ID, extns[4].ID, m_NextSequenceNumber++, 1004));
            InjectRecord(sim.CreateMiTAINewCall(dt, ringGroup.ID, extns[4].ID, m_NextSequenceNumber++, 1004));

            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 225);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime, false)).Occupancy == 41);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime.AddMinutes(15), false)).Occupancy == 46);
            // intervalTime plus 30 minutes is 10:29:10, in the same interval as the two
            // overlapping calls, so it reports their 138.
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(intervalTime.AddMinutes(30), false)).Occupancy == 138);

            dt = dt.AddSeconds(1);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallEstablished(dt, ringGroup.ID, extns[4].ID, m_NextSequenceNumber++, 1004));
            InjectRecord(sim.CreateMiTAIExtnCallEstablished(dt, ringGroup.ID, extns[4].ID, m_NextSequenceNumber++, 1004));

            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 226);
            // The last call is established at 10:33:15 after ringing 1 second, making the total
            // 226.
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy == 1);
            dt = dt.AddMinutes(16);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallCleared(dt, extns[4].ID, m_NextSequenceNumber++, 1004));
            // Cleared 16 minutes later, so 960 connected seconds are added to the total.
            Assert.IsTrue(ringGroup.IntervalData.QueueTotals.TotalOccupancy == 226 + 960);
            int totalEOccupancy = ((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy;
            totalEOccupancy += ((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt.AddMinutes(-15), false)).Occupancy;
            // The two lookups cover the interval of dt (10:49:15) and the one holding 10:34:15;
            // together they must hold 960 + 1 = 961.
            Assert.IsTrue(totalEOccupancy == (16*60) + 1);

            // The extension's ACD time is the 960 connected seconds, without the ringing second.
            Assert.IsTrue(((DeviceNowData)extns[4].ExtensionNow).GetTimeForState(AgentStates.ACD) == totalEOccupancy-1);

            // All 961 seconds are booked to the interval in which the call started, around 10:33.
            // The interval in which it was cleared stays at 0 even though the call ran on into it.
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt, false)).Occupancy == 0);
            Assert.IsTrue(((QueueByPeriodData)ringGroup.IntervalData.GetCreateInterval(dt.AddMinutes(-16), false)).Occupancy == (16*60) + 1);
        }

        /// <summary>
        /// Follows one extension through two ring-group calls and checks that its per-state times
        /// build up across calls. Ringing adds no ACD time, connected time does, and the gap
        /// between calls counts as Available.
        /// </summary>
        [ Test]
        public void RingGroupExtnStateHistory()
        {
            DateTime dtNow = DateTime.Now;
            DateTime dt = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 9, 59, 10);
            mediaServer1.ACDTime = dt;

            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.Zero.TotalSeconds);

            this.InjectCallIsWaiting(dt, 1000);

            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.Zero.TotalSeconds);
            dt = dt.AddSeconds(3);
            mediaServer1.ACDTime = dt;
            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.FromSeconds(3).TotalSeconds);
            dt = dt.AddSeconds(3);
            mediaServer1.ACDTime = dt;
            this.InjectCallIsWaiting(dt, START_EXTENSION);

            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.FromSeconds(6).TotalSeconds);
            dt = dt.AddSeconds(3);
            mediaServer1.ACDTime = dt;
            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.FromSeconds(9).TotalSeconds);
            // After call 1000 is distributed, extns[0] rings and then connects for it one second
            // later.
            this.InjectCallDistributed(dt, 1000);

            // Send extn ring messages
            InjectRecord(sim.CreateMiTAIExtnNewCall(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));
            InjectRecord(sim.CreateMiTAINewCall(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));
            Assert.IsTrue(((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.ACD) == 0, "ACD state should be 0");
            dt = dt.AddSeconds(1);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallEstablished(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));
            InjectRecord(sim.CreateMiTAIExtnCallEstablished(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));
            Assert.IsTrue(((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.ACD) == 0, "ACD state should still be 0, since ringing doesn't count for ACD.");
            // LW now measures the START_EXTENSION call, waiting since t0 + 6 with ACDTime at t0 +
            // 10: 4 seconds.
            Assert.IsTrue(ringGroup.QueueNow.LW == 4);
            dt = dt.AddSeconds(40);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallCleared(dt, extns[0].ID, m_NextSequenceNumber++, 1000));
            Assert.IsTrue(((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.ACD) == 40, "ACD state should be 40");

            dt = dt.AddSeconds(10);
            mediaServer1.ACDTime = dt;
            this.InjectCallDistributed(dt, START_EXTENSION);

            // Send extn ring messages
            InjectRecord(sim.CreateMiTAIExtnNewCall(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, START_EXTENSION));
            InjectRecord(sim.CreateMiTAINewCall(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, START_EXTENSION));
            // The 10 seconds between clearing the first call and ringing the second are booked as
            // Available time.
            Assert.AreEqual(10, ((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.Available), "Idle state should be 10 seconds.");
            // With the START_EXTENSION call distributed nothing is waiting, so both LW and CW are
            // 0.
            Assert.IsTrue(ringGroup.QueueNow.LW == 0);
            Assert.IsTrue(ringGroup.QueueNow.CW == 0);
            dt = dt.AddSeconds(1);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallEstablished(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, START_EXTENSION));
            InjectRecord(sim.CreateMiTAIExtnCallEstablished(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, START_EXTENSION));
            // Establishing the second call adds nothing yet; ACD time stays at the 40 from the
            // first call until this call clears.
            Assert.IsTrue(((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.ACD) == 40, "ACD state should be 40");
            dt = dt.AddSeconds(50);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallCleared(dt, extns[0].ID, m_NextSequenceNumber++, START_EXTENSION));
            Assert.IsTrue(((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.ACD) == 90, "ACD state should be 90");
        }

        /// <summary>
        /// Checks the queue's unavailable time as extensions go in and out of do-not-disturb. From
        /// the asserts, CurrentUnavailbleTime counts from the moment the last available device goes
        /// away, and TotalUnavailableTime takes in that span only once a device is available again.
        /// </summary>
        [ Test]
        public void RingGroupUnoccupiedTime()
        {
            DateTime dtNow = DateTime.Now;
            DateTime dt = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 9, 59, 10);
            mediaServer1.ACDTime = dt;

            int i;

            // Distribute a call from the ring group to each extn...
            // Queue --> EXT_IDLE --> EXT_TALKING

            for (i = 0; i < extns.Length; i++)
            {
                dt = dt.AddSeconds(3);
                mediaServer1.ACDTime = dt;
                Assert.IsTrue(ringGroup.QueueNow.CurrentUnavailbleTime.TotalSeconds == 0);
                Assert.IsTrue(ringGroup.QueueNow.TotalUnavailableTime.TotalSeconds == 0);
                // Each pass first asserts that there has been no unavailable time so far. It then
                // moves one call from waiting through distribution to connected on extns[i].
                this.InjectCallIsWaiting(dt, 1000 + i);
                dt = dt.AddSeconds(3);
                mediaServer1.ACDTime = dt;
                this.InjectCallDistributed(dt, 1000 + i);

                InjectRecord(sim.CreateMiTAIExtnNewCall(dt, ringGroup.ID, extns[i].ID, m_NextSequenceNumber++, 1000 + i));
                InjectRecord(sim.CreateMiTAINewCall(dt, ringGroup.ID, extns[i].ID, m_NextSequenceNumber++, 1000 + i));
                dt = dt.AddSeconds(1);
                mediaServer1.ACDTime = dt;
                InjectRecord(sim.CreateMiTAICallEstablished(dt, ringGroup.ID, extns[i].ID, m_NextSequenceNumber++, 1000 + i));
                InjectRecord(sim.CreateMiTAIExtnCallEstablished(dt, ringGroup.ID, extns[i].ID, m_NextSequenceNumber++, 1000 + i));
                Assert.IsTrue(((DeviceNowData)extns[i].ExtensionNow).GetTimeForState(AgentStates.ACD) == 0, "ACD state should be 0 since call was just established");
            }

            // After one call per extension the asserts expect ten available devices and no current
            // unavailable time.
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.CurrentUnavailbleTime.TotalSeconds == 0);

            // Disconnect all...  EXT_IDLE -->EXT_IDLE
            for (i = 0; i < extns.Length; i++)
            {
                dt = dt.AddSeconds(10);
                mediaServer1.ACDTime = dt;
                // Each call is cleared ten seconds after the previous one, and clearing does not
                // take the extension out of DevicesAvailable.
                InjectRecord(sim.CreateMiTAICallCleared(dt, extns[i].ID, m_NextSequenceNumber++, 1000 + i));
            }

            // The queue stays the same...
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 10);
            Assert.IsTrue(ringGroup.QueueNow.CurrentUnavailbleTime.TotalSeconds == 0);

            // Now Send Extensions Busy's EXT_IDLE --> EXT_UNAVAILABLE...
            for (i = 0; i < extns.Length; i++)
            {
                dt = dt.AddSeconds(1);
                mediaServer1.ACDTime = dt;
                // Do-not-disturb is applied one extension per second; the group becomes
                // unavailable only when the last one is applied.
                InjectRecord(sim.CreateMiTAIExtnDoNotDisturb(dt, extns[i].ID, m_NextSequenceNumber++));
            }

            // All should be unavailable.
            Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == 0);
            // The unavailable span has only just begun, so it still reads 0.
            Assert.IsTrue(ringGroup.QueueNow.CurrentUnavailbleTime.TotalSeconds == 0);

            dt = dt.AddSeconds(10);
            mediaServer1.ACDTime = dt;
            // they have been unavailable for ten seconds...
            Assert.IsTrue(ringGroup.QueueNow.CurrentUnavailbleTime.TotalSeconds == 10);
            // TotalUnavailableTime stays 0 while the span is still open; only the current figure
            // grows.
            Assert.IsTrue(ringGroup.QueueNow.TotalUnavailableTime.TotalSeconds == 0);

            dt = dt.AddSeconds(20);
            mediaServer1.ACDTime = dt;

            // They have been unavailable for 30 seconds...
            Assert.IsTrue(ringGroup.QueueNow.CurrentUnavailbleTime.TotalSeconds == 0 + (10*3));
            Assert.IsTrue(ringGroup.QueueNow.TotalUnavailableTime.TotalSeconds == 0);

            // Remove em all... this should reset QueueNow.UnavailableTime to 0
            for (i = 0; i < extns.Length; i++)
            {
                dt = dt.AddSeconds(1);
                mediaServer1.ACDTime = dt;
                InjectRecord(sim.CreateMiTAIExtnDoNotDisturbRemove(dt, extns[i].ID, m_NextSequenceNumber++));
                // The first removal comes 31 seconds after the last do-not-disturb (10 + 20 + 1)
                // and closes the span. Later removals do not extend it, so the total stays the
                // same while DevicesAvailable grows by one per step.
                Assert.IsTrue(ringGroup.QueueNow.DevicesAvailable.Count == i + 1);
                Assert.IsTrue(ringGroup.QueueNow.CurrentUnavailbleTime.TotalSeconds == 0);
                // the queue should have been unavailable for 31 seconds
                Assert.IsTrue(ringGroup.QueueNow.TotalUnavailableTime.TotalSeconds == 31);
            }

        }

        /// <summary>
        /// Checks that presence between the ring group and each extension is kept on both sides, in
        /// the ring group's QueueNow and in the extension's ExtnPresenceData. Each change must
        /// leave exactly one item in that extension's Delta.
        /// </summary>
        [ Test]
        public void RingGroupPresence()
        {
            DateTime dtNow = DateTime.Now;
            DateTime dt = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 9, 59, 10);
            mediaServer1.ACDTime = dt;

            for (int i = 0; i < extns.Length; i++)
            {
                extns[i].ExtnPresenceData.SetPresence(ringGroup, true);
                ringGroup.QueueNow.SetPresence(extns[i], true);
                // ResetDelta follows the setup, so the later Delta checks see only changes caused
                // by the injected records.
                extns[i].ExtnPresenceData.ResetDelta();
            }

            for (int j = 0; j < extns.Length; j++)
            {
                // Placeholders: {0} is the time as HHmmss, {1} the extension ID, {2} the ring
                // group ID and {3} the next sequence number. From the asserts, this record with
                // 1008 removes the extension from the group.
                String record = String.Format("--y{0}|{3}|2|52|{1}-|227314980|3033|1008|13|1|{2}|{1}|0|",
                    dt.ToString("HHmmss"), extns[j].ID, ringGroup.ID, m_NextSequenceNumber++);
                InjectRecord(record);

                // only the ones not yet removed should be present
                for (int k = 0; k < extns.Length; k++)
                {
                    // Removals build up: extensions up to index j are gone on both sides, and the
                    // rest are still present.
                    if (k <= j)
                    {
                        Assert.IsFalse(ringGroup.QueueNow.IsPresent(extns[k]), "Extension {0} should not be present", extns[k]);
                        Assert.IsFalse(extns[k].ExtnPresenceData.IsPresent(ringGroup));
                    }
                    else
                    {
                        Assert.IsTrue(ringGroup.QueueNow.IsPresent(extns[k]), "Extension {0} should be present", extns[k]);
                        Assert.IsTrue(extns[k].ExtnPresenceData.IsPresent(ringGroup));
                    }
                }
            }

            for (int j = 0; j < extns.Length; j++)
            {
                // Each extension saw exactly one change in this pass, its own removal, so its
                // Delta holds one item until it is reset.
                Assert.IsTrue(extns[j].ExtnPresenceData.Delta.Items.Count == 1);
                extns[j].ExtnPresenceData.ResetDelta();
                Assert.IsTrue(extns[j].ExtnPresenceData.Delta.Items.Count == 0);
            }

            //Add all ring group extensions back
            for (int i = 0; i < extns.Length; i++)
            {
                // Same record layout with 1007 in place of 1008; from the asserts, it restores the
                // extension's presence.
                String record = String.Format("--y{0}|{3}|2|52|{1}-|227314980|3033|1007|13|1|{2}|{1}|0|",
                    dt.ToString("HHmmss"), extns[i].ID, ringGroup.ID, m_NextSequenceNumber++);
                InjectRecord(record);

                for (int k = 0; k < extns.Length; k++)
                {
                    if (k <= i)
                    {
                        Assert.IsTrue(ringGroup.QueueNow.IsPresent(extns[k]), "Extension {0} should be present", extns[k]);
                        Assert.IsTrue(extns[k].ExtnPresenceData.IsPresent(ringGroup));
                    }
                    else
                    {
                        Assert.IsFalse(ringGroup.QueueNow.IsPresent(extns[k]), "Extension {0} should not be present", extns[k]);
                        Assert.IsFalse(extns[k].ExtnPresenceData.IsPresent(ringGroup));
                    }
                }
            }

            for (int j = 0; j < extns.Length; j++)
            {
                // Restoring also leaves exactly one Delta item per extension.
                Assert.IsTrue(extns[j].ExtnPresenceData.Delta.Items.Count == 1);
                extns[j].ExtnPresenceData.ResetDelta();
                Assert.IsTrue(extns[j].ExtnPresenceData.Delta.Items.Count == 0);
            }
        }

        /// <summary>
        /// Uses extns[0] first as a ring-group extension, then logs an agent in on it. The agent's
        /// queue call must be counted in mQueue's totals and must not add to the extension's
        /// ring-group ACD time.
        /// </summary>
        [ Test]
        public void AgentOnRingGroupExtn()
        {

            DateTime dtNow = DateTime.Now;
            DateTime dt = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 9, 59, 10);

            // Put every extn but the first on do not disturb...

            for (int i = 1; i < extns.Length; i++)
            {
                // Every extension but extns[0] goes into do-not-disturb, one second apart, so
                // extns[0] is the only one left available in the ring group.
                dt = dt.AddSeconds(1);
                mediaServer1.ACDTime = dt;
                InjectRecord(sim.CreateMiTAIExtnDoNotDisturb(dt, extns[i].ID, m_NextSequenceNumber++));
            }

            // ACDTime is set to the time of the last do-not-disturb, so LW starts from the moment
            // the call enters the queue.
            mediaServer1.ACDTime = dt;
            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.Zero.TotalSeconds);

            this.InjectCallIsWaiting(dt, 1000);

            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.Zero.TotalSeconds);
            dt = dt.AddSeconds(6);
            mediaServer1.ACDTime = dt;
            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.FromSeconds(6).TotalSeconds);
            dt = dt.AddSeconds(3);
            mediaServer1.ACDTime = dt;
            Assert.IsTrue(ringGroup.QueueNow.LW == TimeSpan.FromSeconds(9).TotalSeconds);
            this.InjectCallDistributed(dt, 1000);

            // Send extn ring messages
            InjectRecord(sim.CreateMiTAIExtnNewCall(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));
            InjectRecord(sim.CreateMiTAINewCall(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));
            Assert.IsTrue(((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.ACD) == 0, "ACD state should be 0");
            dt = dt.AddSeconds(1);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallEstablished(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));
            InjectRecord(sim.CreateMiTAIExtnCallEstablished(dt, ringGroup.ID, extns[0].ID, m_NextSequenceNumber++, 1000));
            Assert.IsTrue(((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.ACD) == 0, "ACD state should still be 0, since ringing doesn't count for ACD.");
            // Call 1000 was the only waiting call, so once it is connected LW is back to 0.
            Assert.IsTrue(ringGroup.QueueNow.LW == 0);
            dt = dt.AddSeconds(20);
            mediaServer1.ACDTime = dt;
            InjectRecord(sim.CreateMiTAICallCleared(dt, extns[0].ID, m_NextSequenceNumber++, 1000));
            Assert.IsTrue(((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.ACD) == 20, "ACD state should be 20");

            //  agent logs on.
            InjectRecord("1", ((BaseACDSimulationStream)sim).CreateACDLogin(dt, extns[0].ID, mAgent.ID, 0));

            // After the login, extns[0] must not report IsRingGroupExtn. mAgent must be logged in,
            // valid, in service and available to the queue, and mQueue must count exactly one
            // available device.
            Assert.False(extns[0].IsRingGroupExtn);
            Assert.True(mAgent.LoggedIn);
            Assert.True(mAgent.IsValid);
            Assert.IsTrue(mAgent.IsAvailableToQueue);
            Assert.IsTrue(mAgent.InService);
            Assert.IsTrue(mQueue.QueueNow.DevicesAvailable.Count == 1);
            Assert.IsTrue(mQueue.Agents.ContainsValue(mAgent));

            // The QueueTotals reference is taken here, before the queue call; the asserts at the
            // end read this same reference after the ringing and SMDR records.
            QueueTotalsData previousTotals = mQueue.QueueTotals;

            dt = dt.AddSeconds(20);
            this.InjectRecord(sim.CreateRefreshRecord(dt));
            // A refresh record comes first, then an ACD ringing record for mQueue and mAgent built
            // by the simulator.
            InjectRecord("1", sim.CreateACDRinging(dt, mQueue.ID, mAgent.ID, 0));
            dt = dt.AddSeconds(20);
            // Two SMDR records follow: the first a fixed-width line built from dt, the second
            // built from separate fields 30 minutes later. A refresh record at that later time
            // comes last.
            InjectSmdrRecord(String.Format(" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:10 7104    0005 P900 101 101              I 1001                                  003                                                                                                 ", dt), "1");
            dt = dt.AddMinutes(30);
            InjectSMDRRecord("1", dt, new TimeSpan(10), "1001", "1002", "1002", "", "", 1, "");
            InjectRecord(sim.CreateRefreshRecord(dt));
            Assert.IsNotNull(previousTotals);
            // Expected from the single queue call: one offered and one answered, TotalTalk 10,
            // TotalTTAns 5, TotalMkb 0 and a ServiceCount of 1.
            Assert.AreEqual(1, previousTotals.Answered);
            Assert.AreEqual(1, previousTotals.Offered);
            Assert.AreEqual(10, previousTotals.TotalTalk);
            Assert.AreEqual(5, previousTotals.TotalTTAns);
            Assert.AreEqual(0, previousTotals.TotalMkb);
            Assert.AreEqual(previousTotals.ServiceCount, 1);
            // extns[0] keeps the 20 seconds of ACD time from the ring-group call; the agent's
            // queue call does not add to it.
            Assert.IsTrue(((DeviceNowData)extns[0].ExtensionNow).GetTimeForState(AgentStates.ACD) == 20, "ACD state should be 0");
        }

        /// <summary>
        /// Replays raw records in which a ring-group call arrives while extns[0] is busy on another
        /// call, and mOtherExtn then takes it. The ring group must count the call as offered and
        /// interflowed, not answered.
        /// </summary>
        [ Test]
        public void InterflowDueToExtnBusyOnCall()
        {

            InjectRecord("--y140747|57|1|50|1001-|216862348|3015|270|6|0|");
            InjectRecord("--y140752|58|1|50|7103-|216948876|3015|270|6|0|");

            InjectRecord("25R14150020150731");
            InjectRecord("--y141610|89|1|50|1001-|216862348|3008|158|7|1410|DD383541FC9F01DF683A|||");
            InjectRecord("--y141611|90|1|49|1001-|216862348|3003|32|1|1410|10|9203|8101|Sample1 Agent1|8101||1411|10798|Sample1 Agent1|1|7|9204|||8101||0|DD383541FC9F01DF683A|||");
            InjectRecord("--y141615|91|1|49|1001-|216862348|3005|73|2|1410|10|9203|8101|Sample1 Agent1|8101||1411|10798|Sample1 Agent1|1|10|9203|8101|Sample1 Agent1|8101||1411|10798|Sample1 Agent1|1|DD383541FC9F01DF683A|||");

            // extns[0] must be in the Outbound state before the ring-group call arrives.
            Assert.AreEqual(AgentStates.Outbound, extns[0].GetOverridingState());

            InjectRecord("--y141620|92|1|49|1000-|216832164|3032|169|10|1413|10|9203|5902|B.Sample|||1412|439|B.Sample|3|DD383541FC9F01DF6902|||");
            // The ring-group call is now counted as waiting.
            Assert.AreEqual(1, ringGroup.QueueNow.CW);
            InjectRecord("--y141719|93|1|49|7103-|216948876|3010|189|10|1414|10|9203|5902|B.Sample|1000||1412|439|B.Sample|3|7|9204|1000|Queue - 1000|1000||0|7|9204|||||0|1000|DD383541FC9F01DF6902|||7|9204|1000|Queue - 1000|1000||0|");

            InjectRecord("--y141719|94|1|49|1000-|216832164|3032|553|6|1413|10|9203|5902|B.Sample|||1412|439|B.Sample|3|7|9204|7103||||0|DD383541FC9F01DF6902|||");
            // CW drops back to 0 once the call leaves the queue.
            Assert.AreEqual(0, ringGroup.QueueNow.CW);
            InjectRecord("--y141723|95|1|49|7103-|216948876|3005|78|2|1414|10|9203|5902|B.Sample|1000||1412|439|B.Sample|3|7|9204|7103|jordan smith|1000||0|DD383541FC9F01DF6902|||");
            // mOtherExtn counts the call as NonACD while connected and returns to Available when
            // it clears.
            Assert.AreEqual(AgentStates.NonACD, mOtherExtn.GetOverridingState());
            InjectRecord("--y141737|96|1|49|7103-|216948876|3001|10|6|1414|0|DD383541FC9F01DF6902|||");
            Assert.AreEqual(AgentStates.Available, mOtherExtn.GetOverridingState());

            InjectRecord("26R14180020150731");

            // Neither extension gains an ACD count; mOtherExtn records one non-ACD call lasting 14
            // seconds.
            Assert.AreEqual(((DeviceNowData)extns[0].ExtensionNow).ACDCount, 0, "Scenario should count as one call.");
            Assert.AreEqual(((DeviceNowData)mOtherExtn.ExtensionNow).ACDCount, 0, "Scenario should count no acd.");
            Assert.AreEqual(((DeviceNowData)mOtherExtn.ExtensionNow).NonACDCount, 1, "Scenario should count one non-acd.");
            Assert.AreEqual(((DeviceNowData)mOtherExtn.ExtensionNow).NonACDDuration, 14);

            // The ring-group totals count the call once as offered and once as interflowed. Every
            // answer, ACD, percentage, unavailable, talk and time-to-answer figure stays at 0.
            Assert.IsTrue(ringGroup.QueueNow.ACD.Count == 0);
            Assert.AreEqual(ringGroup.QueueTotals.Answered, 0);
            Assert.AreEqual(ringGroup.QueueTotals.ExternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.InternalACDCount, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AnswerPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.AbandonPercent, 0);
            Assert.AreEqual(ringGroup.QueueTotals.TotalUnavailable, 0);
            Assert.AreEqual(ringGroup.QueueTotals.Offered, 1);
            Assert.AreEqual(ringGroup.QueueTotals.InterflowCount, 1);
            Assert.AreEqual(0, ringGroup.QueueTotals.TotalTalk);
            Assert.AreEqual(0, ringGroup.QueueTotals.InternalACDDuration);
            Assert.AreEqual(0, ringGroup.QueueTotals.ExternalACDDuration);
            Assert.AreEqual(0, ringGroup.QueueTotals.TotalTTAns);
        }

        private void UpdateACDClockAndReorderBuffer(string mediaID, DateTime refreshTime)
        {
            InjectRecord(mediaID, sim.CreateRefreshRecord(refreshTime));
            InjectRecord(mediaID, sim.CreateRefreshRecord(refreshTime.AddSeconds(1)));
        }
    }
}
