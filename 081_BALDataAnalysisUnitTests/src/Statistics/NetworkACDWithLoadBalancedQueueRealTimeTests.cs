/*
 * Checks real-time statistics for two voice queues that share the queue name P400 on two MiTAI
 * media nodes and belong to one queue group, so that a call is pegged on only one of them. Each
 * test first calls SetupLoadBalancedQueues, which builds the nodes, queues, group, agent and agent
 * group in the data store, reloads the statistics manager, wires a media linker per node and maps
 * system ids to media. The test then feeds raw records in a fixed order, some by media id and some
 * through InjectSmdrRecord. Last, it reads the queue totals, interval data and device-by-device
 * data the statistics manager built from them.
 */
using System;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture]
    class NetworkACDWithLoadBalancedQueueRealTimeTests : StatisticTesterBase
    {
        /// <summary>
        /// Starts as the default DateTime and is reset to now in PreInit; the tests use it for the
        /// month/day part of the connection records and to pick the interval to check.
        /// </summary>
        DateTime baseTime = new DateTime();
        /// <summary>
        /// agent4 and agentGroup4 are filled by SetupLoadBalancedQueues and stay null until it has
        /// run.
        /// </summary>
        VoiceAgent agent4;
        StatisticsAgentGrp agentGroup4;
        /// <summary>
        /// Only the first test assigns this, from queue 4's interval data.
        /// </summary>
        VoiceQueueIntervalDataMgr intervalData = null;

        /// <summary>
        /// Sets the global modes that record processing reads, before any media or device is
        /// loaded.
        /// </summary>
        public override void PreInit()
        {
            // run in realtime, not OnDemand
            Global.IsOnDemandSummarizeMode = false;
            // Reorder buffer release interval, in seconds.
            StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds = 5;

            baseTime = DateTime.Now;

            // With this on, devices are found by system id, which is why SetupLoadBalancedQueues
            // fills MediaBySysId with "004" and "005".
            StatisticGlobal.Settings.UseSysIdToLookupDevices = true;
        }

        [TearDown]
        public void MyTestCleanup()
        {
            
        }

        [Test]
        public void QueueDoesNotDoublePegInRealTimeWhereQueueGroupQueuesExistOnAgentController()
        {
            // Pins the time to 08:30:00 today so that GetCreateQueueInterval(baseTime) below asks
            // for the interval starting at 08:30, the one the records fall into.
            baseTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 30, 00);

            int media5ID;
            VoiceQueue queue4;
            VoiceQueue queue5;

            // Returns media id 5 and the two P400 queues, and also sets agent4 and agentGroup4.
            SetupLoadBalancedQueues(out media5ID, out queue4, out queue5);

            // Create deliver call events             
            // Deliver call to the QueueGroup

            string smdrQueueGroupDelv = string.Format("03T083253P400   5001   00", baseTime);
            // The format string has no placeholder, so baseTime does not change these media
            // records; only the connection records below take the date.
            string smdrAgntDelv = string.Format("12S083303P400   5001   00", baseTime);
            string smdrMedia5QueueDelv = string.Format("10J0834237466   5001   000", baseTime);

            // baseTime.ToString("MM'/'dd") supplies the month/day field, so the records carry
            // today's date and match the interval checked later.
            string queueGroupConnRec = string.Format(" {0} 08:31:49  0000:00:54 T4002   0001 T6098805245 2321 1100 9999 S1949           X P400                 004   6098805245           2321               C0048237 A", baseTime.ToString("MM'/'dd"));
            string queue4ConnRec = string.Format(" {0} 08:33:03  0000:01:55 T4002   0020 P400 305 306 306            X9999                                 004   6098805245           2321               G0042665 A C0048237", baseTime.ToString("MM'/'dd"));
            string agntConnRec = string.Format(" {0} 08:33:03  0000:01:55 T4002        T6098805245 20011817306   A X9999                                 004   6098805245                              G0042665 B", baseTime.ToString("MM'/'dd"));
            string media5QueueConnRec = string.Format(" {0} 08:33:03  0000:01:20 X9999   0010 T6098805245 P400 200118173  5001                                  005   6098805245           1817306            G0042665 C", baseTime.ToString("MM'/'dd"));

            // Its clock time, 08:35:00, is later than that of every other record in this test.
            string q4AbandRec = string.Format("-{0} 08:35:00  0000:10:00 X9999   0004 1234                        1000                                  001                                           O0011234 A", baseTime.ToString("MM'/'dd"));

            // The first media record is passed inline, ahead of the named records, and all media
            // records go to media 5.
            InjectRecord(media5ID.ToString(), "29A0830217466   5001   00");
            InjectRecord(media5ID.ToString(), smdrQueueGroupDelv);
            InjectRecord(media5ID.ToString(), smdrAgntDelv);

            // The order matters: the connection records for the queue group, queue 4 and the agent
            // come before the media 5 queue record and its connection record, and the record sent
            // with "1" comes last.
            InjectSmdrRecord(queueGroupConnRec, "4");
            InjectSmdrRecord(queue4ConnRec, "4");
            InjectSmdrRecord(agntConnRec, "4");
            InjectRecord(media5ID.ToString(), smdrMedia5QueueDelv);
            InjectSmdrRecord(media5QueueConnRec, "5");
            InjectSmdrRecord(q4AbandRec, "1");

            QueueTotalsData queue4Totals = queue4.QueueTotals;
            QueueTotalsData queue5Totals = queue5.QueueTotals;
            // The as-casts give null if the data has another type, which the NotNull asserts below
            // report.
            AgentByQueueData queue4AgentData = queue4.DeviceByDeviceManager.GetCreateData(agent4) as AgentByQueueData;
            AgentByAgentGroup agntGrpAgentData = agentGroup4.DeviceByDeviceMgr.GetCreateData(agent4) as AgentByAgentGroup;
            // The cast is needed because GetCreateQueueInterval is called on
            // VoiceQueueIntervalDataMgr.
            intervalData = queue4.IntervalData as VoiceQueueIntervalDataMgr;

            Assert.NotNull(intervalData);

            QueueByPeriodData queue4Data = intervalData.GetCreateQueueInterval(baseTime);

            Assert.NotNull(queue4AgentData);
            // Queue 4, through the agent group linked to it, is expected to record one ACD call of
            // 80 seconds with 10 seconds to answer for the agent.
            Assert.AreEqual(queue4AgentData.ACDCount, 1);
            Assert.AreEqual(queue4AgentData.ACDDuration, 80);
            Assert.AreEqual(queue4AgentData.ACDTimeToAns, 10);

            // The agent group's view of the same agent must show the same counts as the queue's
            // view, so the call is counted once on each side.
            Assert.NotNull(agntGrpAgentData);
            Assert.AreEqual(agntGrpAgentData.ACDCount, 1);
            Assert.AreEqual(agntGrpAgentData.ACDDuration, 80);
            Assert.AreEqual(agntGrpAgentData.ACDTimeToAns, 10);

            // Both queues are in one group with the same name; the call must be offered to queue 4
            // only and not pegged again on queue 5.
            Assert.AreEqual(1, queue4Totals.Offered);
            Assert.AreEqual(0, queue5Totals.Offered);

            Assert.AreEqual(queue4Data.ACDCount, 1);
            Assert.AreEqual(queue4Data.ExternalACDDuration, 80);
            Assert.AreEqual(0, queue4Data.InternalACDCount);
            Assert.AreEqual(0, queue4Data.InternalACDDuration);
            Assert.AreEqual(queue4Data.AnsBy1Count, 1);
            Assert.AreEqual(queue4Data.AnsBy2Count, 0);
            Assert.AreEqual(queue4Data.AbandonCount, 0);
            Assert.AreEqual(queue4Data.Offered, 1);     // all loadbalanced queues pull back 1    
            // Total time to answer on the queue interval is expected to be 20, while the per-agent
            // time to answer above is 10.
            Assert.AreEqual(queue4Data.TotalTTAns, 20); 
            Assert.AreEqual(queue4Data.ACDCount, 1);
        }



        /// <summary>
        /// NUnit skips this test while the Ignore attribute stands.
        /// </summary>
        [Test]
        [Ignore("Needs investigation")]
        public void QueueDoesNotDoublePegInRealTimeWithLoadBalancedQueueAndCallIDNodeIsIncorrect()
        {

            int media5ID;
            VoiceQueue queue4;
            VoiceQueue queue5;

            // baseTime keeps the value PreInit gave it, the current time, so the records below
            // carry today's date.
            SetupLoadBalancedQueues(out media5ID, out queue4, out queue5);

            // Create deliver call events            
            string q4DelvMedia4 = string.Format("65T114030P400   5001   00", baseTime);
            string q4MediaWriteMedia4 = string.Format("70S114034P400   5001   00", baseTime);
            string q5DelvMedia5 = string.Format("74E1150285001   5001   00", baseTime);            

            string q5ConnMed4 = string.Format("76J1150305001   5001   002", baseTime);

            string q4ConnMed4 = string.Format("-{0} 11:40:34  0000:09:56 X9999   0033 P400 401 401                X9999                                 004   8033251145                              I0056587 B", baseTime.ToString("MM'/'dd")); 

            string q5QueueMed5 = string.Format("-{0} 11:40:34  0000:09:56 X9999        T8033251145 21011847301   A X9999                                 004   46355                                   I0056587 C", baseTime.ToString("MM'/'dd")); 
            string agntConnQ5Med5 = string.Format("-{0} 11:40:34  0000:09:56 X9999   0004 T8033251145 P400 210118473  5001                                  005   8033251145           1847301            I0056587 D", baseTime.ToString("MM'/'dd"));

            string smdrRec = string.Format("-{0} 11:41:34  0000:10:00 X9999   0004 1234                        1000                                  001                                           O0011234 A", baseTime.ToString("MM'/'dd")); 

            InjectRecord(media5ID.ToString(), q4DelvMedia4);
            InjectRecord(media5ID.ToString(), q4MediaWriteMedia4);
            // Three media records go to media 5 before any SMDR record; one more media record is
            // sent only after all SMDR records.
            InjectRecord(media5ID.ToString(), q5DelvMedia5);            

            //media 4 - agent connection
            InjectSmdrRecord(q4ConnMed4, "4");
            // Both queue-related SMDR records are sent with "4", and the agent connection record
            // with "5".
            InjectSmdrRecord(q5QueueMed5, "4");
            InjectSmdrRecord(agntConnQ5Med5, "5");
            InjectSmdrRecord(smdrRec, "1");

            InjectRecord(media5ID.ToString(), q5ConnMed4);

            QueueTotalsData queue4Totals = queue4.QueueTotals;
            QueueTotalsData queue5Totals = queue5.QueueTotals;

            // Reads the 11:30 interval on baseTime's date, where the 11:40 records fall, through
            // the general GetCreateInterval call with false as its second argument.
            QueueByPeriodData queue4Data = (QueueByPeriodData)queue4.IntervalData.GetCreateInterval(new DateTime(baseTime.Year, baseTime.Month, baseTime.Day, 11, 30, 0), false);
            Assert.AreEqual(1, queue4Data.ACDCount);
            Assert.AreEqual(1, queue4Totals.Offered);
            Assert.AreEqual(0, queue5Totals.Offered);
            
        }




        [Test]
        public void QueueDoesNotDoublePegInRealTimeWithLoadBalancedQueueAndRouteOptimization()
        {

            int media5ID;
            VoiceQueue queue4;
            VoiceQueue queue5;

            // Here the records carry a switch-route record from a gateway node, and the agent
            // connection record is sent with "5" though the queue record went with "4".
            SetupLoadBalancedQueues(out media5ID, out queue4, out queue5);

            // Create deliver call events            
            string q4DelvMedia4 = string.Format("47A08151818*01295001   00", baseTime);
            string q4MediaWriteMedia4 = string.Format("59T083236P400   5001   00", baseTime);
            string q5DelvMedia5 = string.Format("61S083242P400   5001   00", baseTime);

            string q4ConnMed4 = string.Format("01J0838555001   5001   000", baseTime);

            string q4QueueMed4 = string.Format(" {0} 08:32:41  0000:00:11 X9999   0006 P400 302 302                X9999                                 004   143639                                  U0044342 A W0146858", baseTime.ToString("MM'/'dd"));
            string q4SwitchRouteMed88003Gateway = string.Format(" {0} 08:32:41  0000:00:11 88003        88003 7016*1302           A X9999                                 004   19888003                                O0040658 A U0044342", baseTime.ToString("MM'/'dd"));
            string agntConnQ4Med4 = string.Format(" {0} 08:32:42  0000:00:10 X9999   0007 3639 P400 7016*1302         5001           T 3639                r005   19888003                                O0040658 B", baseTime.ToString("MM'/'dd"));
            string abandonQ4Med4 = string.Format("-{0} 08:32:42  0000:06:12 3639    0007 3639 P400 7016*1302       I 5001           T 3639                R005   19888003                                O0040658 B", baseTime.ToString("MM'/'dd"));

            string smdrRec = string.Format("-{0} 08:41:34  0000:10:00 X9999   0004 1234                        1000                                  001                                           O0011234 A", baseTime.ToString("MM'/'dd"));

            InjectRecord(media5ID.ToString(), q4DelvMedia4);
            InjectRecord(media5ID.ToString(), q4MediaWriteMedia4);
            InjectRecord(media5ID.ToString(), q5DelvMedia5);

            //media 4 - agent connection
            InjectSmdrRecord(q4QueueMed4, "4");
            InjectSmdrRecord(q4SwitchRouteMed88003Gateway, "4");
            InjectSmdrRecord(agntConnQ4Med4, "5");
            // The media 5 record is placed between the agent connection and the abandon SMDR
            // records, so it is handled between them.
            InjectRecord(media5ID.ToString(), q4ConnMed4);
            InjectSmdrRecord(abandonQ4Med4, "5");
            InjectSmdrRecord(smdrRec, "1");

            QueueTotalsData queue4Totals = queue4.QueueTotals;
            QueueTotalsData queue5Totals = queue5.QueueTotals;

            // Even with the route record and the later abandon record, the call must be offered to
            // queue 4 once and never to queue 5.
            Assert.AreEqual(1, queue4Totals.Offered);
            Assert.AreEqual(0, queue5Totals.Offered);

        }

        /// <summary>
        /// Sends two refresh records to one media, the second one second after the first, so the
        /// two refreshes carry different times.
        /// </summary>
        private void UpdateACDClockAndReorderBuffer(string mediaID, DateTime refreshTime)
        {
            // we need to send two refresh records to each media,
            // the first one gets put in the ACD Clock.
            // when the secondd one comes in it pops the first one out of the ACD clock and writes it to the buffer
            InjectRecord(mediaID, sim.CreateRefreshRecord(refreshTime));
            InjectRecord(mediaID, sim.CreateRefreshRecord(refreshTime.AddSeconds(1)));
        }


        /// <summary>
        /// Builds the shared topology for each test; it must run before any record is injected,
        /// since the linkers, devices and system id map it sets up are what the records are
        /// resolved against.
        /// </summary>
        private void SetupLoadBalancedQueues(out int media5ID, out VoiceQueue queue4, out VoiceQueue queue5)
        {

            int media4ID = 4;
            media5ID = 5;
            // Both MiTAI nodes join the cluster of mediaServer1.
            Guid media4PKey = yf.Add3300MiTAINode(Global.YoursiteDS, media4ID, false, mediaServer1.Cluster.PKey);
            Guid media5PKey = yf.Add3300MiTAINode(Global.YoursiteDS, media5ID, false, mediaServer1.Cluster.PKey);

            // reload statistics manager
            m_stats.Load();

            // The statistics manager is reloaded first so that GetMedia can find the two new
            // nodes.
            MediaServer med4 = m_stats.GetMedia(media4ID.ToString());
            MediaServer med5 = m_stats.GetMedia(media5ID.ToString());

            // Both queues get the same name, P400, each on its own media, with a different second
            // value.
            Guid q4PKey = yf.AddQueueToMedia(Global.YoursiteDS, media4PKey, "P400", "11400");
            Guid q5PKey = yf.AddQueueToMedia(Global.YoursiteDS, media5PKey, "P400", "11500");
            // The queue group "29" holds both queues, which is what makes them load balanced.
            Guid qGrpPKey = yf.AddQueueGrp(Global.YoursiteDS, "29", q4PKey, q5PKey);
            // Agent 5001 is created on media 5.
            Guid agntPKey = yf.AddAgent(Global.YoursiteDS, 5001, true, true, media5ID.ToString());
            Guid agntGrpPKey = yf.AddAgentGroup(Global.YoursiteDS, 306, 1817306);

            yf.AddAgentToAgentGroup(Global.YoursiteDS, agntPKey, agntGrpPKey);
            // The agent group is linked to queue 4 only, with 1 as the last argument, so queue 5
            // has no agents of its own.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agntGrpPKey, q4PKey, 1);

            // reload statistics manager
            m_stats.Load();

            // The result is not kept; only the queues, agent and agent group are stored.
            m_stats.GetDeviceByPkey(qGrpPKey);
            queue4 = m_stats.GetDeviceByPkey(q4PKey) as VoiceQueue;
            queue5 = m_stats.GetDeviceByPkey(q5PKey) as VoiceQueue;
            agent4 = m_stats.GetDeviceByPkey(agntPKey) as VoiceAgent;
            agentGroup4 = m_stats.GetDeviceByPkey(agntGrpPKey) as StatisticsAgentGrp;

            // A linker per node feeds that node's records into m_stats and m_cs.
            MediaObjectLinker med4Linker = new MediaObjectLinker(media4PKey,
                                                                 media4ID.ToString(),
                                                                 NodeTypes.ICP3300withMiTAI,
                                                                 m_stats,
                                                                 m_cs);

            // Each linker's state machine is given the primary stream, then the secondary stream.
            med4Linker.StateMachine.SetStream(med4Linker.PrimaryStream);
            med4Linker.StateMachine.SetStream(med4Linker.SecondaryStream);

            MediaObjectLinker med5Linker = new MediaObjectLinker(media5PKey,
                                                     media5ID.ToString(),
                                                     NodeTypes.ICP3300withMiTAI,
                                                     m_stats,
                                                     m_cs);

            med5Linker.StateMachine.SetStream(med5Linker.PrimaryStream);
            med5Linker.StateMachine.SetStream(med5Linker.SecondaryStream);


            // Registers both linkers with the test base, so records sent to media 4 or 5 reach
            // them.
            AddMedia(med4Linker);
            AddMedia(med5Linker);

            // Load Statistics linker data for this test
            mgr.Load(null, license, false);

            // Maps the system ids "004" and "005" to the two media, as lookup by system id was
            // turned on in PreInit.
            m_stats.MediaBySysId.Add("004", med4);
            m_stats.MediaBySysId.Add("005", med5);

            // Both queues must resolve to VoiceQueue, or the tests that use them cannot run.
            Assert.IsNotNull(queue4, "Secondary media queue is null");
            Assert.IsNotNull(queue5, "Secondary media queue is null");

        }
    }
}
