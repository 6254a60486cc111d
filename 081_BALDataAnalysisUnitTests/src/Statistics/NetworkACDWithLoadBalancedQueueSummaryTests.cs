/*
 * Checks that a call passing through a queue group spread over two media servers is counted once,
 * on the node 4 queue, and never on its partner queue on node 5. Each test builds the same layout
 * through SetupLoadBalancedQueues. It then injects ACD records on the media stream whose ID the
 * helper returns (5) and SMDR records tagged "4" or "5". Next it moves the ACD clock forward with
 * UpdateACDClockAndReorderBuffer so that buffered records are released. Only after that does it
 * read queue totals, agent-by-queue and agent-by-group data, and interval data.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Stream;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// Shares setup with the other statistics tests through StatisticTesterBase, which supplies
    /// m_stats, sim, yf, mgr and the Inject helpers used here.
    /// </summary>
    [TestFixture]
    class NetworkACDWithLoadBalancedQueueSummaryTests : StatisticTesterBase
    {
        /// <summary>
        /// PreInit sets this to the current time; only the first test overwrites it with 08:30
        /// today. The other tests use it only for the MM/dd date prefix of their SMDR records.
        /// </summary>
        private DateTime baseTime;
        /// <summary>
        /// Set as a side effect of SetupLoadBalancedQueues: the agent on extension 5001, which is
        /// added on media 5.
        /// </summary>
        private VoiceAgent agent4;
        /// <summary>
        /// Set by SetupLoadBalancedQueues: agent group 306, which is linked to the node 4 queue
        /// only.
        /// </summary>
        private StatisticsAgentGrp agentGroup4;
        /// <summary>
        /// Assigned only in the first test, from the node 4 queue's interval data.
        /// </summary>
        private StatsQueueIntervalDataMgr intervalData;

        public override void PreInit()
        {
            // Turns on on-demand summarize mode, and with it the summary counting these tests
            // assert on.
            Global.IsOnDemandSummarizeMode = true;
            // With sys-id lookup on, records are matched to nodes through m_stats.MediaBySysId,
            // which SetupLoadBalancedQueues fills with "004" and "005".
            StatisticGlobal.Settings.UseSysIdToLookupDevices = true;
            // 1200 seconds is 20 minutes. Each test's refresh time lies past that window, e.g.
            // 08:32:42 + 1200 s = 08:52:42, before the 08:53 refresh in the route optimization
            // test.
            StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds = 1200;
            baseTime = DateTime.Now;

        }


        [Test]
        public void QueueDoesNotDoublePegInSummaryWhereQueueGroupQueuesExistOnAgentController()
        {
            // Pinned to 08:30 today so the interval lookup near the end of the test falls in the
            // same bucket as the 08:3x records and shares their date prefix.
            baseTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 30, 0);            

            // Despite its name, this receives 5, the media5ID out value of
            // SetupLoadBalancedQueues, so every InjectRecord below goes to media "5".
            int tempMedia4ID;
            VoiceQueue tempQueue4;
            VoiceQueue tempQueue5;
            SetupLoadBalancedQueues(out tempMedia4ID, out tempQueue4, out tempQueue5);
            
            //Yearly Appearance Logon                
            string tls49Q00 = "29A0830217466   5001   00";
            
            //Assergment of queue 1818*01 as substitute on extn 3306
            string goo3c00 = "03T083253P400   5001   00";
            
            //Redirect on No Ans
            string rednoans = "12S083303P400   5001   00";
            
            //Local Queue addition that references the master queue
            string tls01 = "10J0834237466   5001   000";

            
            //I suppose that this is the duration of the call, not external talk time. 20011817306 is two staffed queues.

            string external = string.Format(" {0} 08:31:49  0000:00:54 T4002   0001 T6098805245 2321 1100 9999 S1949           X P400                 004   6098805245           2321               C0048237 A", baseTime.ToString("MM'/'dd"));
            string lastLegInternal = string.Format(" {0} 08:33:03  0000:01:55 T4002   0020 P400 305 306 306            X9999                                 004   6098805245           2321               G0042665 A C0048237", baseTime.ToString("MM'/'dd"));
            string ringQueue = string.Format(" {0} 08:33:03  0000:01:55 T4002        T6098805245 20011817306   A X9999                                 004   6098805245                              G0042665 B", baseTime.ToString("MM'/'dd"));
            string ringQueue2 = string.Format(" {0} 08:33:03  0000:01:20 X9999   0010 T6098805245 P400 200118173  5001                                  005   6098805245           1817306            G0042665 C", baseTime.ToString("MM'/'dd"));
            
            // ACD records go in first, then the SMDR legs, then the last ACD record; the order
            // matches the times on the records.
            InjectRecord( tempMedia4ID.ToString(), tls49Q00 );
            InjectRecord( tempMedia4ID.ToString(), goo3c00 );
            InjectRecord( tempMedia4ID.ToString(), rednoans );

            // The second argument matches the media IDs 4 and 5, placing the legs on the two
            // nodes.
            InjectSmdrRecord(external, "4");
            InjectSmdrRecord(lastLegInternal, "4");
            InjectSmdrRecord(ringQueue, "4");
            InjectSmdrRecord(ringQueue2, "5");

            InjectRecord(tempMedia4ID.ToString(), tls01);

            DateTime dt2 = new DateTime(baseTime.Year, baseTime.Month, baseTime.Day, 8, 55, 0);
            // 08:55 is more than 1200 s after the latest record time in this test, so the reorder
            // buffer releases everything before the totals are read.
            UpdateACDClockAndReorderBuffer(tempMedia4ID.ToString(), dt2);            

            QueueTotalsData totals1818 = tempQueue4.QueueTotals;
            QueueTotalsData totals1817 = tempQueue5.QueueTotals;                           

            // Both "as" casts yield null if the data object has another type, which the NotNull
            // asserts below catch.
            AgentByQueueData a2q = tempQueue4.DeviceByDeviceManager.GetCreateData(agent4) as AgentByQueueData;
            AgentByAgentGroup a2g = agentGroup4.DeviceByDeviceMgr.GetCreateData(agent4) as AgentByAgentGroup;                        
            
            intervalData = tempQueue4.IntervalData;
            VoiceQueueByPeriodData queueByPeriodData = intervalData.GetCreateQueueInterval(baseTime ) as VoiceQueueByPeriodData;
            
            Assert.NotNull(a2q);
            Assert.AreEqual(a2q.ACDCount, 1);
            // 80 matches the 0000:01:20 duration on ringQueue2: 1 minute 20 seconds is 80 seconds.
            Assert.AreEqual(a2q.ACDDuration, 80);
            Assert.AreEqual(a2q.ACDTimeToAns, 10);

            Assert.NotNull(a2g);

            Assert.AreEqual(a2g.ACDCount, 1);
            Assert.AreEqual(a2g.ACDDuration, 80);
            Assert.AreEqual(a2g.ACDTimeToAns, 10);


            // The core check: node 5 received SMDR legs too, yet only the node 4 queue counts an
            // offer.
            Assert.AreEqual(1, totals1818.Offered);
            Assert.AreEqual(0, totals1817.Offered);

            Assert.NotNull(queueByPeriodData);
            Assert.AreEqual(queueByPeriodData.ACDCount, 1);
            Assert.AreEqual(queueByPeriodData.ExternalACDDuration, 80);
            Assert.AreEqual(queueByPeriodData.AnsBy1Count, 1);
            Assert.AreEqual(queueByPeriodData.AnsBy2Count, 0);
            Assert.AreEqual(queueByPeriodData.AbandonCount, 0);
            Assert.AreEqual(queueByPeriodData.Offered, 1);
            Assert.AreEqual(queueByPeriodData.TotalTTAns, 20);
            Assert.AreEqual(queueByPeriodData.ACDCount, 1);


        }


        /// <summary>
        /// The empty Ignore reason still makes NUnit skip this test.
        /// </summary>
        [Test]
        [Ignore("")]
        public void QueueDoesNotDoublePegInSummaryWithLoadBalancedQueueAndCallIDNodeIsIncorrect()
        {
            int tempMedia4ID;
            VoiceQueue tempQueue4;
            VoiceQueue tempQueue5;
            SetupLoadBalancedQueues(out tempMedia4ID, out tempQueue4, out tempQueue5);

            string sc = "65T114030P400   5001   00";
            string tls47c00 = "70S114034P400   5001   00";
            string x08 = "74E1150285001   5001   00";
            string t08 = "76J1150305001   5001   002";

            // This test does not reset baseTime, so the date prefix comes from the PreInit value,
            // today.
            string publish = string.Format("-{0} 11:40:34  0000:09:56 X9999   0033 P400 401 401                X9999                                 004   8033251145                              I0056587 B", baseTime.ToString("MM'/'dd"));
            string rq = string.Format("-{0} 11:40:34  0000:09:56 X9999        T8033251145 21011847301   A X9999                                 004   46355                                   I0056587 C", baseTime.ToString("MM'/'dd"));
            string rq1817 = string.Format("-{0} 11:40:34  0000:09:56 X9999   0004 T8033251145 P400 210118473  5001                                  005   8033251145           1847301            I0056587 D", baseTime.ToString("MM'/'dd"));

            InjectRecord(tempMedia4ID.ToString(), sc);
            InjectRecord(tempMedia4ID.ToString(), tls47c00);
            InjectRecord(tempMedia4ID.ToString(), x08 );
            InjectRecord(tempMedia4ID.ToString(), t08 );
            
            InjectSmdrRecord(publish, "4");
            InjectSmdrRecord(rq, "4");
            InjectSmdrRecord(rq1817, "5");

            // 11:40:34 + 1200 s = 12:00:34, so the 12:11 refresh falls after the reorder window.
            DateTime dt2 = new DateTime(baseTime.Year, baseTime.Month, baseTime.Day, 12, 11, 0);
            UpdateACDClockAndReorderBuffer(tempMedia4ID.ToString(), dt2);                        

            QueueTotalsData totals1818 = tempQueue4.QueueTotals;
            QueueTotalsData totals1817 = tempQueue5.QueueTotals; 

            Assert.AreEqual(1, totals1818.Offered);
            Assert.AreEqual(0, totals1817.Offered);

        }

        /// <summary>
        /// Test Routing optimization in the CC space
        /// </summary>
        [Test]
        public void QueueDoesNotDoublePegInSummaryWithLoadBalancedQueueAndRouteOptimization()
        {            
            int tempMedia4ID;
            VoiceQueue tempQueue4;
            VoiceQueue tempQueue5;
            SetupLoadBalancedQueues(out tempMedia4ID, out tempQueue4, out tempQueue5);
            
            string sc = "47A08151818*01295001   00";
            string tls47c00 = "59T083236P400   5001   00";
            string x08 = "61S083242P400   5001   00";
            string t08 = "01J0838555001   5001   000";

            string publish = string.Format(" {0} 08:32:41  0000:00:11 X9999   0006 P400 302 302                X9999                                 004   143639                                  U0044342 A W0146858", baseTime.ToString("MM'/'dd"));
            string rq = string.Format(" {0} 08:32:41  0000:00:11 88003        88003 7016*1302           A X9999                                 004   19888003                                O0040658 A U1984342", baseTime.ToString("MM'/'dd"));
            string rq1817 = string.Format(" {0} 08:32:42  0000:00:10 X9999   0007 3639 P400 7016*1302         5001           T 3639                r005   19888003                                O0040658 B", baseTime.ToString("MM'/'dd"));
            string rq1817reopt = string.Format("-{0} 08:32:42  0000:06:12 3639    0007 3639 P400 7016*1302       I 5001           T 3639                R005   19888003                                O0040658 B", baseTime.ToString("MM'/'dd"));

            InjectRecord(tempMedia4ID.ToString(), sc);
            InjectRecord(tempMedia4ID.ToString(), tls47c00);
            InjectRecord(tempMedia4ID.ToString(), x08);
            
            InjectSmdrRecord(publish, "4");
            InjectSmdrRecord(rq, "4");
            InjectSmdrRecord(rq1817, "5");
            // Two legs arrive on node 5 for this call, and queue 5 must still count no offer.
            InjectSmdrRecord(rq1817reopt, "5");

            InjectRecord(tempMedia4ID.ToString(), t08);

            
            // 08:53 is more than 1200 s past the 08:32:42 SMDR records.
            DateTime dt2 = new DateTime(baseTime.Year, baseTime.Month, baseTime.Day, 8, 53, 0);
            UpdateACDClockAndReorderBuffer(tempMedia4ID.ToString(), dt2);

            QueueTotalsData totals1818 = tempQueue4.QueueTotals;
            QueueTotalsData totals1817 = tempQueue5.QueueTotals;

            Assert.AreEqual(1, totals1818.Offered);
            Assert.AreEqual(0, totals1817.Offered);

        }

        /// <summary>
        /// Injects a refresh record at refreshTime and a second one a second later onto the given
        /// media stream. The tests call it last, before reading any statistics.
        /// </summary>
        private void UpdateACDClockAndReorderBuffer(string mediaID, DateTime refreshTime)
        {
            InjectRecord(mediaID, sim.CreateRefreshRecord(refreshTime));
            InjectRecord(mediaID, sim.CreateRefreshRecord(refreshTime.AddSeconds(1))); 
        }

        

        /// <summary>
        /// Builds two 3300 MiTAI nodes, 4 and 5, in mediaServer1's cluster, each with a P400 queue,
        /// and joins both queues in queue group "29". It adds agent 5001 on node 5 inside agent
        /// group 306, which serves only the node 4 queue. It returns 5 through media5ID, plus the
        /// node 4 and node 5 queues, and sets agent4 and agentGroup4.
        /// </summary>
        private void SetupLoadBalancedQueues(out int media5ID, out VoiceQueue queue4, out VoiceQueue queue5)
        {
            int media4ID = 4;
            media5ID = 5;

            Guid media4 = yf.Add3300MiTAINode(Global.YoursiteDS, media4ID, false, mediaServer1.Cluster.PKey );
            Guid media5 = yf.Add3300MiTAINode(Global.YoursiteDS, media5ID, false, mediaServer1.Cluster.PKey );

            // This first load lets GetMedia return the new nodes, which are later entered into
            // MediaBySysId.
            m_stats.Load();

            MediaServer m4 = m_stats.GetMedia(media4ID.ToString());
            MediaServer m5 = m_stats.GetMedia(media5ID.ToString());

            Guid q1 = yf.AddQueueToMedia(Global.YoursiteDS, media4, "P400", "11400");
            Guid q2 = yf.AddQueueToMedia(Global.YoursiteDS, media5, "P400", "11500");

            yf.AddQueueGrp(Global.YoursiteDS, "29", new Guid[2]{q1, q2});

            //Agent is on 1817306
            Guid extn = yf.AddAgent(Global.YoursiteDS, 5001, true, true, media5ID.ToString() );
            
            Guid ag1 = yf.AddAgentGroup(Global.YoursiteDS, 306, 1817306 );

            yf.AddAgentToAgentGroup(Global.YoursiteDS, extn, ag1);


            // Links the agent group to q1 only, so queue 5 has no agent group of its own.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, ag1, q1, 1 );

            // This second load picks up the queues, agent and group so GetDeviceByPkey can find
            // them.
            m_stats.Load();

            queue4 = m_stats.GetDeviceByPkey(q1) as VoiceQueue;
            queue5 = m_stats.GetDeviceByPkey(q2) as VoiceQueue;
            agent4 = m_stats.GetDeviceByPkey(extn) as VoiceAgent;
            agentGroup4 = m_stats.GetDeviceByPkey(ag1) as StatisticsAgentGrp;



            MediaObjectLinker toplevel = new MediaObjectLinker(media4, media4ID.ToString(), NodeTypes.ICP3300withMiTAI, m_stats, m_cs);
            // Both the primary and secondary streams are set on each node's state machine.
            toplevel.StateMachine.SetStream(toplevel.PrimaryStream);
            toplevel.StateMachine.SetStream(toplevel.SecondaryStream);

            MediaObjectLinker toplevel5 = new MediaObjectLinker(media5, media5ID.ToString(), NodeTypes.ICP3300withMiTAI, m_stats, m_cs);
            toplevel5.StateMachine.SetStream(toplevel5.PrimaryStream);
            toplevel5.StateMachine.SetStream(toplevel5.SecondaryStream);

            AddMedia(toplevel);
            AddMedia(toplevel5);

            // The linkers must already be added through AddMedia before this load.
            mgr.Load(null, license, false);
            

            // These keys are the lookup table used when UseSysIdToLookupDevices is on.
            m_stats.MediaBySysId.Add("004", m4);
            m_stats.MediaBySysId.Add("005", m5);
            
            Assert.IsNotNull(queue4, "Secondary media queue is null");
            Assert.IsNotNull(queue5, "Secondary media queue is null");
        }

        
    }
}
