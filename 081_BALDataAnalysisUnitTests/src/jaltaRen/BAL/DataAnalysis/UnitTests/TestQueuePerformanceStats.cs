/*
 * Feeds simulated call records (SMDR) and ACD agent and queue status records into the statistics
 * engine, then checks the per-interval queue figures that result: offered, answered, requeue,
 * interflow, unavailable and abandon counts, talk time, time to answer and to abandon, minimum
 * agents, maximum calls waiting and maximum longest wait. The queue, agents, extensions, record
 * simulator `sim`, `m_stats` and `m_cs` are inherited from `StatisticTesterBase`, since none is
 * declared here; `PostInit` binds this queue's interval and spectrum managers and builds the SMDR
 * simulator. Tests inject records either through `InjectInboundRecord`, which builds, parses and
 * processes one SMDR record, or as raw strings through `InjectSmdrRecord` and `InjectRecord`. They
 * then read the interval containing the record time through `GetCreateQueueInterval`. The
 * state-based min/max tests call `ForceMediaServerTimeUpdate` before injecting, so the media
 * server's notion of time is set first.
 */
using Csla;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Reporting;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Spectrum;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.Data;
using jaltaRen.UnitTests.Common;
using System;
using System.Linq;
using TypeUtil = jaltaRen.Framework.Common.Reflection.TypeUtil;
using jaltaRen.BAL.DataAnalysis.Engine;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    /// <summary>
    /// Every test works on the single queue supplied by the base fixture, so all expected values
    /// assume that queue starts each test with empty interval data.
    /// </summary>
    [TestFixture]
    public class TestQueuePerformanceStats : StatisticTesterBase
    {
        /// <summary>
        /// The queue's interval data manager, cast in `PostInit`; the cast yields null for any
        /// other manager type, which the assertion in `PostInit` catches.
        /// </summary>
        private VoiceQueueIntervalDataMgr intervalData;
        /// <summary>
        /// The queue's spectrum manager, read only by the abandon-time test to compare its
        /// `MaxTimeTo` with the interval total.
        /// </summary>
        private QueueSpectrumDataMgr spectrumData;
        /// <summary>
        /// A record builder that `InjectInboundRecord` resets and refills for every record, so it
        /// carries no state from one record to the next.
        /// </summary>
        private SX2KSMDRSimulationStream_Regular smdrSim555;

        /// <summary>
        /// Test whether inbound calls are handled 
        /// </summary>
        [Test]
        public void TestHandleACD( )
        {
            // All four records use this same timestamp, so they fall into one interval and the
            // counters accumulate across the steps below.
            var now = new DateTime( 2012, 5, 30, 14, 30, 45 );

            // record 1 : 1 ACD call
            InjectInboundRecord( "1", now, TimeSpan.FromMinutes( 1 ), 5, "2000", "T1", "P100 101 101", string.Empty, string.Empty, false, string.Empty, string.Empty );
            // The interval is fetched once and reused; the later assertions rely on this being the
            // same live object that each new record updates.
            var byPeriod = intervalData.GetCreateQueueInterval( now );
            Assert.AreEqual( 1, byPeriod.ACDCount );
            Assert.AreEqual( 1, byPeriod.AnsBy1Count );
            Assert.AreEqual( 1, byPeriod.Offered );
            // A one-minute duration is stored as 60 seconds of talk, and the time to answer of 5
            // is added as given.
            Assert.AreEqual( 60, byPeriod.TotalTalk );
            Assert.AreEqual( 5, byPeriod.TotalTTAns );

            // record 2 : 1 ACD call
            InjectInboundRecord( "1", now, TimeSpan.FromMinutes( 2 ), 10, "2000", "T1", "P100 101 101", string.Empty, string.Empty, false, string.Empty, string.Empty );
            Assert.AreEqual( 2, byPeriod.ACDCount );
            Assert.AreEqual( 2, byPeriod.AnsBy1Count );
            Assert.AreEqual( 2, byPeriod.Offered );
            // The totals accumulate: talk is 60 + 120 = 180 seconds, and time to answer is 5 + 10
            // = 15.
            Assert.AreEqual( 180, byPeriod.TotalTalk );
            Assert.AreEqual( 15, byPeriod.TotalTTAns );

            // record 3 : 1 call carrying an account code
            // - not counted as ACD or offered again, but talk time and time to answer still accumulate
            InjectInboundRecord( "1", now, TimeSpan.FromMinutes( 2 ), 10, "2000", "T1", "P100 101 101", "1", string.Empty, false, string.Empty, string.Empty );
            Assert.AreEqual( 2, byPeriod.ACDCount );
            Assert.AreEqual( 2, byPeriod.AnsBy1Count );
            Assert.AreEqual( 2, byPeriod.Offered );
            // The counts stay at 2, yet talk still grows by 120 seconds to 300 and time to answer
            // by 10 to 25.
            Assert.AreEqual( 300, byPeriod.TotalTalk );
            Assert.AreEqual( 25, byPeriod.TotalTTAns );

            // record 4 : 1 ACD call dialled to the queue's dialable number
            InjectInboundRecord( "1", now, TimeSpan.FromSeconds( 100 ), 5, "2000", "T1", queue.Dialable, string.Empty, string.Empty, false, string.Empty, string.Empty );
            // Dialling the queue's own dialable number counts just like the "P100 101 101" digits,
            // so the counts rise to 3.
            Assert.AreEqual( 3, byPeriod.ACDCount );
            Assert.AreEqual( 3, byPeriod.AnsBy1Count );
            Assert.AreEqual( 3, byPeriod.Offered );
            Assert.AreEqual( 400, byPeriod.TotalTalk );
            // A duration of 100 seconds brings talk to 300 + 100 = 400, and time to answer reaches
            // 25 + 5 = 30.
            Assert.AreEqual( 30, byPeriod.TotalTTAns );
        }

        /// <summary>
        /// Test whether requeued calls are handled 
        /// </summary>
        [Test]
        public void TestRequeue()
        {
            var now = new DateTime( 2012, 5, 30, 14, 30, 45 );
            // A time to answer of -1 together with third party "R" makes `InjectInboundRecord` set
            // the transfer/conference field to 'R'.
            InjectInboundRecord( "1", now, TimeSpan.FromSeconds( 100 ), -1, "2000", "T1", "P100 101", string.Empty, "R", false, string.Empty, string.Empty );
            var byPeriod = intervalData.GetCreateQueueInterval( now );
            Assert.AreEqual( 1, byPeriod.RequeueCount );
        }

        /// <summary>
        /// Test whether interflowed calls are handled 
        /// </summary>
        [Test]
        public void TestInterflow()
        {
            var now = new DateTime( 2012, 5, 30, 14, 30, 45 );
            InjectInboundRecord( "1", now, TimeSpan.FromSeconds( 100 ), -1, "2000", "T1", "P100 101", string.Empty, "I", false, string.Empty, string.Empty );
            var byPeriod = intervalData.GetCreateQueueInterval( now );
            Assert.AreEqual( 1, byPeriod.InterflowCount );
            // For an interflowed call, the whole 100-second duration is booked as time to
            // interflow.
            Assert.AreEqual( 100, byPeriod.TotalTTInt );
            // An interflowed call still counts as offered.
            Assert.AreEqual( 1, byPeriod.Offered );
        }

        /// <summary>
        /// Test for calls where the Queue destination was unavailable
        /// </summary>
        [Test]
        public void TestUnavailable()
        {
            var now = new DateTime( 2012, 5, 30, 14, 30, 45 );
            InjectInboundRecord( "1", now, TimeSpan.FromSeconds( 100 ), -1, "2000", "T1", "P100 101", string.Empty, "U", false, string.Empty, string.Empty );
            // The `as` cast gives null if the interval is of another type, and the assertion below
            // would then fail with a `NullReferenceException`.
            var byPeriod = intervalData.GetCreateQueueInterval( now ) as VoiceQueueByPeriodData;
            Assert.AreEqual( 1, byPeriod.UnavailableCount );
        }

        /// <summary>
        /// Test for a abandoned call
        /// </summary>
        [Test]
        public void TestAbandoned()
        {
            var now = new DateTime( 2012, 5, 30, 14, 30, 45 );
            // No third-party code and a time to answer of -1; the test expects this to count as
            // one abandon.
            InjectInboundRecord( "1", now, TimeSpan.FromSeconds( 100 ), -1, "2000", "T1", "P100 101", string.Empty, string.Empty, false, string.Empty, string.Empty );
            var byPeriod = intervalData.GetCreateQueueInterval( now ) as VoiceQueueByPeriodData;
            Assert.AreEqual( 1, byPeriod.AbandonCount );
            // The 100-second duration becomes the total time to abandon.
            Assert.AreEqual( 100, byPeriod.TotalTTAbd );
        }

        /// <summary>
        /// Test to ensure busy does not come out as abandon
        /// </summary>
        [Test]
        public void TestBusyNotPeggedAsAbandoned()
        {
            DateTime d = new DateTime( 2012, 5, 30, 14, 30, 45 );
            
            // This raw fixed-width record is laid out by `string.Format`: index 0 supplies month,
            // day and time from `d`, and index 1 inserts the queue ID. Field positions depend on
            // the exact spacing, so the spaces must not be edited.
            string record1 = string.Format( " {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:00 X9999   **** {1} 101                  B                                       002   61273                                   A0020001 A                 ", d, queue.ID );
            InjectSmdrRecord( record1, "1" );

            VoiceQueueByPeriodData byPeriod = intervalData.GetCreateQueueInterval( d ) as VoiceQueueByPeriodData;
            // The expected value is zero abandons for this record.
            Assert.AreEqual( 0, byPeriod.AbandonCount );
        }

        /// <summary>
        /// When tta finishes on a line feed digits dialed will match queue extn
        /// </summary>
        [Test]
        public void QueuePerformanceTimeToAbandonLinesUpWithQueueAbdSpectrumMaxTo()
        {
            DateTime d = new DateTime(2013, 11, 01, 08, 00, 00, 00);

            // Both records carry the same timestamp, with durations of 10 and 30 seconds. The
            // second record repeats the queue ID in a later field as well as in the called
            // position.
            string record1 = string.Format(" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:10 X9999   **** {1} 101                                   R 10100                002   61273                                   A0020001 A                 ", d, queue.ID);
            string record2 = string.Format(" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:30 X9999   **** {1} 101                    {1}                                   002   61273                                   A0020001 A                 ", d, queue.ID);
            InjectSmdrRecord(record1, "1");
            InjectSmdrRecord(record2, "1");

            VoiceQueueByPeriodData byPeriod = intervalData.GetCreateQueueInterval(d) as VoiceQueueByPeriodData;
            // Reads the abandoned-time spectrum for the same interval, so the two managers can be
            // compared on one call set.
            var spectrum = spectrumData.GetCreateInterval(d, SpectrumTypes.AbandonedTime) as QueueSpectrumData;

            // Whatever value the interval records as total time to abandon, the abandon spectrum's
            // maximum must be the same number.
            Assert.AreEqual(byPeriod.TotalTTAbd, spectrum.MaxTimeTo);
        }

        /// <summary>
        /// Builds a second media server (switch 4) with its own queue, queue group, agents and
        /// agent group, then replays a mixed stream of raw SMDR, queue/agent status and agent call
        /// records for one answered and transferred call. The queue must end up with no abandon.
        /// </summary>
        [Test]
        public void TestAbandonPegWithAnsweredAndBlindTransferred()
        {
            // Uses the current year because the raw SMDR records below carry only month and day
            // (06/18); the time is 11:53:06 on that day.
            var now = new DateTime(DateTime.Now.Year, 6, 18, 11 , 53 , 06 );
            // Global statistics are loaded before `TestReplace`, so the test settings replace
            // settings that already exist rather than being overwritten by a later load.
            StatisticGlobal.ForceLoad();
            TestSMSettings testSettings = new TestSMSettings();
            testSettings.UseSysIdToLookupDevices = false;

            // Added for the unit test entire abandoned peg or not.
            testSettings.SetHandleInternalAbandonAcdWithFullDigitsDialedAsAnswered(false);
            testSettings.SetLineUpQueueByPeriodWithQueueByAgentForTransConfCalls(true);
          // set buffer timeout to arbitarily long time (20 minutes) so full transfer sequence can occur
          // Without this, Timeout reorder logic incorrectly forces abandoned call count increase for queues.
            testSettings.SMDRReorderBufferReleaseIntervalInSeconds = 1200;
            // The replaced settings are installed before the node, devices and streams are created
            // below, so all of them see these values.
            StatisticGlobal.TestReplace(testSettings);

            // The switch ID doubles as the media ID string "4" that every record injection below
            // uses.
            int mediaServerSwitchID = 4;
            R115.Add3300MiTAINode( Global.YoursiteDS, mediaServerSwitchID, false, this.mediaServer1.Cluster.PKey );
            // Stats are reloaded so that `GetMedia` on the next line can find the node just added
            // to the data source.
            m_stats.Load( );

            MediaServer mediaServer = m_stats.GetMedia( mediaServerSwitchID.ToString() );

            // Adds queue P201 to the new media server; "P201" appears in the raw records below.
            Guid queue1_inner = R115.AddQueueToMedia( Global.YoursiteDS, mediaServer, "P201", "11201" );
            // Queue group "29" contains only the new queue.
            Guid group1151 = R115.AddQueueGrp( Global.YoursiteDS, "29", new Guid[] { queue1_inner } );
            R115.AddAgent( Global.YoursiteDS, 6402, true, true, mediaServerSwitchID.ToString() );
            // Agents 6402 and 6456 match the extensions used in the raw SMDR and agent records.
            R115.AddAgent( Global.YoursiteDS, 6456, true, true, mediaServerSwitchID.ToString() );

            // Agent group 251 matches the "251" digits in `smdrRecord3`.
            Guid agentGroup = R115.AddAgentGroup( Global.YoursiteDS, 251, 0 );

            // Assigns the agent group to the new queue.
            R115.AddAgentGroupToQueue( Global.YoursiteDS, agentGroup, queue1_inner, 1 );


            // A second load picks up the queue, group, agents and agent group added since the
            // first load.
            m_stats.Load();

            m_stats.GetDeviceByPkey( group1151 );

            // The `as` cast gives null if the device is not a `VoiceQueue`; the assertion below
            // checks for that.
            VoiceQueue queue1 = m_stats.GetDeviceByPkey( queue1_inner ) as VoiceQueue;
            // Both the primary and the secondary stream of the linker are registered with its
            // state machine before the linker is added as media.
            var stream = new MediaObjectLinker( mediaServer.PKey, mediaServer.ID, NodeTypes.ICP3300withMiTAI, m_stats, m_cs );
            stream.StateMachine.SetStream( stream.PrimaryStream );
            stream.StateMachine.SetStream( stream.SecondaryStream );
            this.AddMedia( stream );

            // The manager is loaded only after the media and devices exist.
            mgr.Load( null, license, false );

           
            Assert.IsNotNull( queue1, "Secondary media queue is null" );

            // The queue and agent status records are short fixed-width strings; they are injected
            // through `InjectRecord` on media "4", interleaved with the SMDR records.
            string queueLoginRecord = "96T115236P201   6402   00";
            string queueLogoutRecord = "00G115240P201   6402   00";
            string agentRecord   = "12N1152566402   6402   00";
            string agentLoginRecord = "30O1153276402   6402   00";
            string agentLogoutRecord = "36N1153366402   6402   00";
            string agentReasonCodeRecord = "40J1153406402   6402   000";

            // The SMDR timestamps are not in injection order: record 3 (11:52:40) is injected
            // after record 2 (11:53:06). The 1200-second reorder buffer set above is what lets
            // them be processed in time order.
            string smdrRecord1 = " 06/18 11:51:22  0000:01:13 T106    0001 T01632960123 6400 6270      6273           X P201                 001   01632960123          6400               C0012384 A";
            string smdrRecord2 = " 06/18 11:53:06  0000:00:18 6402    **** 6456                      I 6456                                  001";
            string smdrRecord3 = " 06/18 11:52:40  0000:01:00 T106    0005 P201 251 251                6402           X 6456                 001   01632960123          6400               A0017715 A C0012384";
            string smdrRecord4 = " 06/18 11:53:57  0000:00:33 T106    0017 6456 6270                   6272                                  001   01632960123          6400               C0011407 A A0017715";

            // The agent call records are pipe-delimited and refer to agents 6402 and 6456.
            string agentCallRecord1 = "--y115304|85|1|49|6456-|168736556|3010|197|10|448|7|9204|6402|Alex Sample|6456||460|7|9204|||6456||0|7|9204|||||0|6456|94D13500000000A8A6B7|||7|9204|||6456||0";
            string agentCallRecord2 = "--y115319|88|1|49|6456-|168736556|3004|68|6|448|7|9204|6270|voicemail|||0|94D13500000000A8A6B7|||";
            string agentCallRecord3 = "--y115335|93|1|49|6456-|168736556|3010|197|10|470|7|9204|6402|Alex Sample|6456||460|7|9204|||6456||0|7|9204|||||0|6456|94D13500000000A8A9C8|||7|9204|||6456||0|";
            string agentCallRecord4 = "--y115338|95|1|49|6456-|168736556|3010|217|10|470|10|9203|01632960123||226400||319|106||3|7|9204|6402|Alex Sample|226400||0|7|9204|||||0|226400|94D13500000000A8AA21|94D13500000000A8A9C8||7|9204|6402|Alex Sample|226400||0|";

            
            // The injection order below is deliberate, with SMDR and agent records interleaved as
            // they would arrive. Changing it can change how the transfer sequence is matched.
            InjectSmdrRecord( smdrRecord1, "4" );
            InjectSmdrRecord( smdrRecord2, "4" );
            InjectRecord( mediaServerSwitchID.ToString( ), queueLoginRecord );
            InjectRecord( mediaServerSwitchID.ToString( ), queueLogoutRecord );
    
            InjectSmdrRecord( smdrRecord3, "4" );
            InjectRecord( mediaServerSwitchID.ToString( ), agentRecord );

            InjectRecord( mediaServerSwitchID.ToString( ), agentCallRecord1 );
            InjectRecord( mediaServerSwitchID.ToString( ), agentCallRecord2 );
            InjectRecord( mediaServerSwitchID.ToString( ), agentLoginRecord );
            InjectRecord( mediaServerSwitchID.ToString( ), agentLogoutRecord );
            InjectRecord( mediaServerSwitchID.ToString( ), agentCallRecord3 );
            InjectSmdrRecord( smdrRecord4, "4" );

            InjectRecord( mediaServerSwitchID.ToString( ), agentReasonCodeRecord );
            InjectRecord( mediaServerSwitchID.ToString( ), agentCallRecord4 );

            //Get the interval the calls fall into
            VoiceQueueByPeriodData byPeriod = (VoiceQueueByPeriodData)queue1.IntervalData.GetCreateInterval(now, false);

            // With the answered and transferred call matched, no abandon may be counted for the
            // queue.
            Assert.AreEqual( 0, byPeriod.AbandonCount );
        }

        /// <summary>
        /// Tests whether changed in worktimer inclusion UnderScorePrefix_WorkTimers 
        /// can change the statistics produced by TotalTalk
        /// </summary>
        [Test]
        public void MakeBusyTimeNotIncludedInACDHandlingTime()
        {
            // The work timer is included here, yet the expected talk total below is still zero.
            SetIncludeWorkTimer( true );
            // Every state-based test uses 08:00 today, so the records fall at the start of an
            // interval.
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            // The media server time is set before the agent records, so they are not older than
            // its current time.
            ForceMediaServerTimeUpdate( start );
            // The agent logs in, the queue rings at 0 s, the call is answered at 5 s, the agent
            // goes idle at 30 s, sets make busy at 60 s and removes it at 75 s.
            InjectRecord( "1", sim.CreateACDLogin( start, extn.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateACDRinging( start, queue.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateACDAnswerACD( start.AddSeconds( 5 ), queue.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateACDIdle( start.AddSeconds( 30 ), extn.ID, agent.ID, 0,IdleAgentModifier.NoDNDNoMKBSet ) );
            InjectRecord( "1", sim.CreateACDSetMKB( start.AddSeconds( 60 ), extn.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateACDRemoveMKB(start.AddSeconds(75), extn.ID, agent.ID, 0));

            VoiceQueueByPeriodData byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;

            // The 15 seconds of make busy must not show up as queue talk time.
            Assert.AreEqual( 0, byPeriod.TotalTalk );
        }

        /// <summary>
        /// Inject a set of ACD stats records with agent's work timers excluded from queue statistics
        /// </summary>
        [Test]
        public void WorktimerTimeNotIncludedInACDHandlingTimeWhenNotWanted()
        {
            // Same record sequence as the test above, with the work timer excluded.
            SetIncludeWorkTimer(false);
            DateTime start = DateTime.Now.Date.AddHours(8);
            ForceMediaServerTimeUpdate(start);
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDRinging(start, queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDAnswerACD(start.AddSeconds(5), queue.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDIdle(start.AddSeconds(30), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet));
            InjectRecord("1", sim.CreateACDSetMKB(start.AddSeconds(60), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateACDRemoveMKB(start.AddSeconds(75), extn.ID, agent.ID, 0));

            var byPeriod = intervalData.GetCreateQueueInterval(start) as VoiceQueueByPeriodData;

            // With the work timer excluded, talk time for the interval is expected to be zero.
            Assert.AreEqual(0, byPeriod.TotalTalk);
        }

        /// <summary>
        /// Inject a set of ACD stats records that create a situation where agent's work timers are included in queue statistics
        /// </summary>
        [Test]
        public void WorktimerTimeIncludedInACDHandlingTimeWhenWanted()
        {
            // Same sequence with the work timer included, again expecting zero talk.
            SetIncludeWorkTimer( true );
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            ForceMediaServerTimeUpdate( start );
            InjectRecord( "1", sim.CreateACDLogin( start, extn.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateACDRinging( start, queue.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateACDAnswerACD( start.AddSeconds( 5 ), queue.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateACDIdle( start.AddSeconds( 30 ), extn.ID, agent.ID, 0, IdleAgentModifier.NoDNDNoMKBSet ) );
            InjectRecord( "1", sim.CreateACDSetMKB( start.AddSeconds( 60 ), extn.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateACDRemoveMKB(start.AddSeconds(75), extn.ID, agent.ID, 0));

            var byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;

            Assert.AreEqual( 0, byPeriod.TotalTalk );
        }

        #region Min / Max stats

        /// <summary>
        /// Inject nothing, ensure default value is zero
        /// </summary>
        [Test]
        public void MinAgentsDefaultsToZeroWhenNoData()
        {
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            // The time update lands one second before the interval, so the interval is created
            // with no agent state inside it.
            ForceMediaServerTimeUpdate( start.AddSeconds( -1 ) );
            var byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;

            // With no agent or queue records, the interval's minimum agents stays at its default
            // of zero.
            Assert.AreEqual( 0, byPeriod.MinAgents, "Default value should be 0" );
        }

        /// <summary>
        /// Inject queue stats for a queue before interval, then look at stats for interval
        /// </summary>
        [Test]
        public void MinAgentsIsOneWhenQueueStatsComesBeforeInterval()
        {
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            ForceMediaServerTimeUpdate( start.AddSeconds( -1 ) );
            InjectRecord( "1", sim.CreateACDLogin( start.AddSeconds( -1 ), extn.ID, agent.ID, 0 ) );
            // In these tests, the middle count argument of `CreateQueueInfo` is the one
            // `MinAgents` follows; the first drives `MaxCW` and the last `MaxLW`.
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( -1 ), queue.ID, 0, 1, 0 ) );

            var byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;

            // A value reported one second before the interval is carried into it as the starting
            // minimum.
            Assert.AreEqual( 1, byPeriod.MinAgents );
        }

        /// <summary>
        /// Inject queue stats for a queue at the start of the interval, then look at stats for interval
        /// </summary>
        [Test]
        public void MinAgentsIsOneWhenQueueStatsComesAtStartOfInterval()
        {
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            ForceMediaServerTimeUpdate( start );
            InjectRecord( "1", sim.CreateACDLogin( start, extn.ID, agent.ID, 0 ) );
            // A report exactly at the interval start counts for that interval.
            InjectRecord( "1", sim.CreateQueueInfo( start, queue.ID, 0, 1, 0 ) );

            var byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;

            Assert.AreEqual( 1, byPeriod.MinAgents );
        }

        /// <summary>
        /// Inject 1 agent ACD available before interval, then look at stats for interval
        ///  after the agent sets MKB during the interval.
        /// </summary>
        [Test]
        public void MinAgentsIsZeroWhenFirstQueueStatsComesBeforeIntervalAndAgentSetsMakeBusyDuringInterval()
        {
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            ForceMediaServerTimeUpdate( start.AddSeconds( -1 ) );
            InjectRecord( "1", sim.CreateACDLogin( start.AddSeconds( -1 ), extn.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( -1 ), queue.ID, 0, 1, 0 ) );

            // At one second in, the agent sets make busy and the queue reports zero agents, so the
            // minimum for the interval drops to 0.
            InjectRecord( "1", sim.CreateACDSetMKB( start.AddSeconds( 1 ), extn.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( 1 ), queue.ID, 0, 0, 0 ) );

            var byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;

            Assert.AreEqual( 0, byPeriod.MinAgents );
        }

        /// <summary>
        /// Inject 2 agents, where first agent is ACD available and second agent logs in a
        /// bit later on. then look at stats for interval
        /// </summary>
        [Test]
        public void MinAgentsIsOneWhenFirstQueueStatsComesBeforeIntervalAndSecondAgentLogsInDuringInterval()
        {
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            ForceMediaServerTimeUpdate( start.AddSeconds( -1 ) );
            InjectRecord( "1", sim.CreateACDLogin( start.AddSeconds( -1 ), extn.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( -1 ), queue.ID, 0, 1, 0 ) );

            // A second agent on a second extension logs in one second into the interval.
            InjectRecord( "1", sim.CreateACDLogin( start.AddSeconds( 1 ), extn2.ID, agent2.ID, 0 ) );
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( 1 ), queue.ID, 0, 0, 0 ) );

            var byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;

            Assert.AreEqual( 1, byPeriod.MinAgents );
        }

        /// <summary>
        /// Inject queue stats for a queue before interval, then look at stats for the following interval
        /// </summary>
        [Test]
        public void MinAgentsIsOneWhenFirstQueueStatsComesBeforeIntervalAfterTwoIntervals()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);
            ForceMediaServerTimeUpdate(start.AddSeconds(-1));
            InjectRecord("1", sim.CreateACDLogin(start.AddSeconds(-1), extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateQueueInfo(start.AddSeconds(-1), queue.ID, 0, 1, 0));
            // The first interval is created before the next one is requested, so the agent count
            // can carry forward across it.
            intervalData.GetCreateQueueInterval(start);
            // The interval 15 minutes later, which received no new record, is still expected to
            // show 1 agent.
            var byPeriod = intervalData.GetCreateQueueInterval(start.AddMinutes(15)) as VoiceQueueByPeriodData;
            Assert.AreEqual(1, byPeriod.MinAgents);
        }

        /// <summary>
        /// Inject 2 agents ACD available before interval, then agent sets makeBusy on one agent and 
        /// removes it on the other within the interval
        /// </summary>
        [Test]
        public void MinAgentsIsOneWhenTwoAgentsAvailableBeforeIntervalOneAgentSetsMakeBusyRemovesMakeBusyDuringInterval()
        {
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            ForceMediaServerTimeUpdate( start.AddSeconds( -1 ) );
            InjectRecord( "1", sim.CreateACDLogin( start.AddSeconds( -1 ), extn.ID, agent.ID, 0 ) );
            InjectRecord( "1", sim.CreateACDLogin( start.AddSeconds( -1 ), extn2.ID, agent2.ID, 0 ) );
            // Both agents are available before the interval, with a queue count of 2.
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( -1 ), queue.ID, 0, 2, 0 ) );

            // Set MKB on one of 2 agents
            InjectRecord( "1", sim.CreateACDSetMKB( start.AddSeconds( 1 ), extn.ID, agent.ID, 0 ) );
            // Make busy on one agent drops the count to 1 for the next 9 seconds.
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( 1 ), queue.ID, 0, 1, 0 ) );

            // 10 seconds later Remove MKB on beginning agent
            InjectRecord( "1", sim.CreateACDRemoveMKB( start.AddSeconds( 10 ), extn.ID, agent.ID, 0 ) );
            // The count returns to 2 at 10 seconds, but the minimum for the interval keeps the low
            // point of 1.
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( 10 ), queue.ID, 0, 2, 0 ) );


            var byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;


            Assert.AreEqual( 1, byPeriod.MinAgents );
        }
        #endregion


        /// <summary>
        /// Inject queue stats for a queue with one queued call before interval, then look at stats for interval
        /// </summary>
        [Test]
        public void MaxCallsWaitingIsOneWhenOneCallIsWaitingBeforeInterval()
        {
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            ForceMediaServerTimeUpdate( start.AddSeconds( -1 ) );
            // One call waiting before the interval is carried in as the interval's maximum.
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( -1 ), queue.ID, 1, 0, 0 ) );

            var byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;

            Assert.AreEqual( 1, byPeriod.MaxCW );
        }

        
        /// <summary>
        /// Inject queue stats for a queue with 2 queued calls before interval, then a change to 1 queued then look at stats for interval
        /// </summary>
        [Test]
        public void MaxCallsWaitingIsOneWhenTwoCallsWaitingBeforeIntervalDropsToOneAtStartOfInterval()
        {
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            ForceMediaServerTimeUpdate( start.AddSeconds( -1 ) );
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( -1 ), queue.ID, 2, 0, 0 ) );

            ForceMediaServerTimeUpdate( start );
            // The drop from 2 to 1 happens exactly at the interval start, so the 2 from before the
            // start is not counted: the maximum is 1.
            InjectRecord( "1", sim.CreateQueueInfo( start, queue.ID, 1, 0, 0 ) );

            var byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;

            Assert.AreEqual( 1, byPeriod.MaxCW );
        }

        
        /// <summary>
        /// Inject queue stats for a queue with 2 queued calls before interval, then a change to 1 queued at a time during the interval then look at stats for interval
        /// </summary>
        [Test]
        public void MaxCallsWaitingIsTwoWhenTwoCallsWaitingBeforeIntervalDropsToOneDuringInterval()
        {
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            ForceMediaServerTimeUpdate( start.AddSeconds( -1 ) );
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( -1 ), queue.ID, 2, 0, 0 ) );

            ForceMediaServerTimeUpdate( start.AddSeconds( 1 ) );
            // The drop happens one second into the interval, so the value 2 held for that first
            // second and becomes the maximum.
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( 1 ), queue.ID, 1, 0, 0 ) );

            var byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;

            Assert.AreEqual( 2, byPeriod.MaxCW );
        } 
        

        /// <summary>
        /// Inject queue stats for a queue with one queued call before interval, then look at stats for interval
        /// </summary>
        [Test]
        public void MaxLongestWaitingIsOneWhenLongestCallWaitingIsOneBeforeInterval()
        {
            DateTime start = DateTime.Now.Date.AddHours( 8 );
            ForceMediaServerTimeUpdate( start.AddSeconds( -1 ) );
            // The last count argument, 1, is the longest-waiting value that `MaxLW` follows.
            InjectRecord( "1", sim.CreateQueueInfo( start.AddSeconds( -1 ), queue.ID, 1, 0, 1 ) );

            var byPeriod = intervalData.GetCreateQueueInterval( start ) as VoiceQueueByPeriodData;

            Assert.AreEqual( 1, byPeriod.MaxLW );
        } 
        

        /// <summary>
        /// Inject queue stats for a queue with a longest wait of 2 before interval, changing to 1 at the start of the interval, then look at stats for interval
        /// </summary>
        [Test]
        public void MaxLongestWaitingIsOneWhenLongestCallWaitingIsTwoBeforeIntervalChangesToOneAtStartOfInterval()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);
            ForceMediaServerTimeUpdate(start.AddSeconds(-1));
            InjectRecord("1", sim.CreateQueueInfo(start.AddSeconds(-1), queue.ID, 2, 0, 2));

            ForceMediaServerTimeUpdate(start);
            // A longest wait of 2 is replaced by 1 exactly at the interval start, so the maximum
            // is 1.
            InjectRecord("1", sim.CreateQueueInfo(start, queue.ID, 1, 0, 1));

            var byPeriod = intervalData.GetCreateQueueInterval(start) as VoiceQueueByPeriodData;

            Assert.AreEqual(1, byPeriod.MaxLW);
        } 
        
        /// <summary>
        /// Inject queue stats for a queue with a longest wait of 2 before interval, dropping to 1 during the interval, then look at stats for interval
        /// </summary>
        [Test]
        public void MaxLongestWaitingIsTwoWhenTwoCallsWaitingBeforeIntervalDropsToOneDuringInterval()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);
            ForceMediaServerTimeUpdate(start.AddSeconds(-1));
            InjectRecord("1", sim.CreateQueueInfo(start.AddSeconds(-1), queue.ID, 1, 0, 2));

            ForceMediaServerTimeUpdate(start.AddSeconds(1));
            // The longest wait falls from 2 to 1 only one second into the interval, so 2 is kept
            // as the maximum.
            InjectRecord("1", sim.CreateQueueInfo(start.AddSeconds(1), queue.ID, 1, 0, 1));

            var byPeriod = intervalData.GetCreateQueueInterval(start) as VoiceQueueByPeriodData;

            Assert.AreEqual(2, byPeriod.MaxLW);
        }


        #region Helpers
        
        /// <summary>
        /// Force MediaServer Time Update
        /// </summary>
        private void ForceMediaServerTimeUpdate ( DateTime baseTime )
        {
            // this record is processed by a processor in the DataLister that has a way of getting the media server to update its description of the time it's in charge of
            InjectInboundRecord( "1", baseTime.AddSeconds( -1200 ), TimeSpan.FromSeconds( 100 ), -1, "2000", "T1", "P100 101", string.Empty, string.Empty, false, string.Empty, string.Empty );
            // An SMDR record 1200 seconds before `baseTime` is injected first, then a refresh
            // record at `baseTime`. Callers pass one second before the interval start to put the
            // media server just ahead of the records they inject.
            InjectRecord( "1", sim.CreateRefreshRecord( baseTime ) );
        }

        /// <summary>
        /// Sets the queue's `IncludeWorkTimer` by reflection using the property's name as a string,
        /// so renaming the property breaks this only at run time.
        /// </summary>
        private void SetIncludeWorkTimer( bool includeWorkTimer )
        {
            TypeUtil.SetPropertyValue( queue, "IncludeWorkTimer", includeWorkTimer );
        }

        /// <summary>
        /// Builds one SMDR record from the arguments using the shared simulator, parses it with an
        /// `SX200SMDRParser` for the record's year, and passes the result to
        /// `m_cs.ProcessNewRecord`. A `tta` of -1 is passed by the tests whose calls are not
        /// answered.
        /// </summary>
        private void InjectInboundRecord( string mediaID, DateTime time, TimeSpan duration, int tta, string extn,
            string trunk, string dd, string accountCode, string thirdparty, bool acFlag, string ani, string dnis )
        {
            // Clears the previous record's fields so that none leak into this one.
            smdrSim555.ResetSMDRRecord();
            smdrSim555.SetAccountCode( accountCode );
            smdrSim555.SetCallingParty( trunk );
            smdrSim555.SetCalledParty( extn );
            smdrSim555.SetDigitsDialed( dd );
            // Only the hours, minutes and seconds parts of the duration are used; for example, 100
            // seconds is set as 0, 1, 40. Days and fractions of a second are dropped.
            smdrSim555.SetDurationTime( duration.Hours, duration.Minutes, duration.Seconds );
            smdrSim555.SetTimeToAnswer( tta );
            smdrSim555.SetRecordDate( time );
            smdrSim555.SetRecordTime( time );
            smdrSim555.SetThirdParty( thirdparty );
            // The transfer/conference field is set only for a non-empty third party: "R", "I" and
            // "U" pass through as the same character, and any other value becomes 'X'.
            if ( !string.IsNullOrEmpty( thirdparty ) )
            {
                switch (thirdparty)
                {
                    case "R":
                        smdrSim555.SetTransConf('R');
                        break;
                    case "I":
                        smdrSim555.SetTransConf('I');
                        break;
                    case "U":
                        smdrSim555.SetTransConf('U');
                        break;
                    default:
                        smdrSim555.SetTransConf('X');
                        break;
                }
                
            }
            // When `acFlag` is set, the attendant field gets '*'.
            if ( acFlag )
            {
                smdrSim555.SetAttendant( '*' );
            }
            smdrSim555.SetANI( ani );
            smdrSim555.SetDNIS( dnis );

            // The record object is built around the parser before parsing; `Parse` then fills it
            // from the simulator's text.
            SX200SMDRParser parser = new SX200SMDRParser( time.Year );

            SX200SMDRRecord record = new SX200SMDRRecord( m_stats.GetMedia( mediaID ), m_stats,
                m_cs, parser );
            // If the built text fails to parse, the test stops here before anything is processed.
            Assert.IsTrue( parser.Parse( smdrSim555.GetRecordString() ) );

            // Writes the parsed record text to the test output, with trailing spaces trimmed.
            Console.WriteLine( parser.Record.TrimEnd() );
            m_cs.ProcessNewRecord( record );

        }

        /// <summary>
        /// Binds the fixture fields to the base fixture's queue. The SMDR simulator is built here
        /// with an `SX2KSMDRParser` for the current year.
        /// </summary>
        public override void PostInit()
        {
            // DO NOT REMOVE, as it initialized smdrSim555 which is used by these tests.
            smdrSim555 = new SX2KSMDRSimulationStream_Regular("1", new SX2KSMDRParser(DateTime.Now.Year));
            // Both casts give null if the queue uses another manager type; the assertions below
            // stop the run in that case.
            intervalData = queue.IntervalData as VoiceQueueIntervalDataMgr;
            spectrumData = queue.SpectrumDataMgr as QueueSpectrumDataMgr;
            // Sets the private field `m_ReportOutsideBusHours` on the queue to true by reflection,
            // using the field name as a string, so renaming the field breaks this only at run
            // time.
            TypeUtil.SetFieldValue( queue, "m_ReportOutsideBusHours", true );

            Assert.IsNotNull( intervalData );
            Assert.IsNotNull( spectrumData );

        }
        #endregion
    }
}
