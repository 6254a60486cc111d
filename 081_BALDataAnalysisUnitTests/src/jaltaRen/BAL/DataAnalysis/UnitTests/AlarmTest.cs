/*
 * Drives simulated SX2K SMDR and ACD records through a CallSequencer into a StatisticMgr, then
 * checks the alarm state each VoiceMediaServer node ends up with: the time of the last SMDR
 * rollback alarm, the time of the last system-ID alarm, and the per-device-type maps of missing
 * and historical devices. Init builds a blank two-node site in Global.YoursiteDS, and
 * SetupCallSequencer links the sequencer, call accounting and statistics, loads them under a
 * license and puts both nodes online. Each test may add configuration rows and reload, then
 * injects records through InjectSMDRRecord, InjectACDRecord or InjectAllACDTypes. It then reads
 * the result back through GetMedia("1") or GetMedia("2"). Much of the state lives in static Global
 * settings, so the order of these setup calls matters. The nested testMediaServer exposes the base
 * class's existence checks so a single lookup can be asserted directly.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using NUnit.Framework;
using NUnit.Mocks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Stream;
using Rhino.Mocks;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallAccounting;

namespace jaltaRen.BAL.DataAnalysis.UnitTests {
    /// <summary>
    /// Every test starts from the two-node, realtime-mode site that Init builds. Tests are
    /// independent only as far as Init resets things: a fresh dataset, a fresh StatisticMgr and the
    /// Global values it or SetupCallSequencer assign. Any other Global flag a test changes stays
    /// set for the tests that run after it in the same fixture.
    /// </summary>
    [TestFixture]
    public class AlarmTest {
        private YoursiteFactory yf;
        /// <summary>
        /// Recreated in Init for every test. All the Inject helpers bind records to nodes taken
        /// from this field, and most assertions read node state from it through GetMedia.
        /// SetupCallSequencer links and loads it, so it must exist before that call. Two tests
        /// declare a local of the same name, which hides this field inside those methods only.
        /// </summary>
        private StatisticMgr m_stats;
        /// <summary>
        /// Every injected record is passed to this object's ProcessNewRecord. SetupCallSequencer
        /// replaces it with a new instance, so records injected before a switch to summary mode
        /// went to the previous sequencer, not to this one.
        /// </summary>
        private CallSequencer m_cs;

        /// <summary>
        /// SMDR record builder shared by every InjectSMDRRecord call. Each call resets it before
        /// setting fields, so one record's values are not reused for the next.
        /// </summary>
        private SX2KSMDRSimulationStream_GoldenRules sim;
        /// <summary>
        /// Builds the ACD record strings that InjectAllACDTypes and the two ACD failover tests hand
        /// to InjectACDRecord. Every record it builds in this fixture is stamped with testTime.
        /// </summary>
        private SX2KACDSimulationStream acdSim;
        /// <summary>
        /// Primary keys of the two nodes created in Init. Tests assign them to FKNode, FKFailOver
        /// or FailoverMediaServerRefId on agent, extension, ring-group and DNIS rows to tie
        /// configuration to a particular node.
        /// </summary>
        private Guid m_media1Pkey;
        private Guid m_media2Pkey;

        /// <summary>
        /// Fixed timestamp of 13:30:27 that the rollback tests shift. For example, subtracting
        /// 0:20:01 gives 13:10:26, a backward step the realtime tests expect to raise the rollback
        /// alarm. Subtracting one second gives 13:30:26, a step the tests expect to pass without
        /// one.
        /// </summary>
        private DateTime testTime = new DateTime(2012, 5, 1, 13, 30, 27);
        /// <summary>
        /// Call duration of 2 minutes 34 seconds used by the rollback records. InjectSMDRRecord
        /// passes its Hours, Minutes and Seconds to the simulator, here (0, 2, 34).
        /// </summary>
        private TimeSpan duration = new TimeSpan(0, 2, 34);

        [SetUp]
        public void Init() {
            // Set before the dataset and the manager are built, and set again for every test
            // because Global settings are static and outlive a single test.
            Global.IsRunningInLiveRealtimeMode = true;

            yf = new YoursiteFactory();
            // A fresh blank site per test keeps rows that one test adds (agents, DNIS, SMDR
            // options) out of the next test's lookups.
            Global.YoursiteDS = yf.CreateBlankOnlySite();
            // Two nodes are added here. The rest of the fixture reaches them as "1" and "2"
            // through GetMedia, and keeps the returned keys to wire configuration rows to one node
            // or the other.
            m_media1Pkey = yf.Add3300MiTAINode(Global.YoursiteDS, 1, true);
            m_media2Pkey = yf.Add3300MiTAINode(Global.YoursiteDS, 2, true);
            // Must come before SetupCallSequencer, because that method calls SetOnRecordAnalyzed
            // and Load on this field. The manager is created after both nodes exist in the
            // dataset.
            m_stats = new StatisticMgr();

            // The simulators only format record text. InjectSMDRRecord and InjectACDRecord parse
            // that text with fresh parsers of their own and choose the receiving node on each
            // call.
            sim = new SX2KSMDRSimulationStream_GoldenRules("1", new SX2KSMDRParser(DateTime.Now.Year));
            acdSim = new SX2KACDSimulationStream("1", new SX2KACDParser());

            // Realtime mode is the default. Summary-mode tests call SetupCallSequencer(false) a
            // second time, which builds a new sequencer and reloads the same StatisticMgr.
            SetupCallSequencer(true);
        }

        /// <summary>
        /// The rollback tests send two or more SMDR records and compare LastSMDRRollbackAlarmRaised
        /// with DateTime.MinValue. The assertions treat MinValue as "no alarm raised" and any other
        /// value as "alarm raised".
        /// </summary>
        [Test]
        public void SMDRRollbackAlarm_RegularFlow() {
            //Arrange + Act
            InjectSMDRRecord("1", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            // Second record on the same node one second later, at 13:30:28. Time only moves
            // forward here, so the alarm time is expected to stay at MinValue.
            InjectSMDRRecord("1", testTime.AddSeconds(1), duration, "1000", "T3431", "12345678", "35", "1002", 1, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSMDRRollbackAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SMDRRollbackAlarm_0secRollback() {
            //Arrange + Act
            InjectSMDRRecord("1", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            // The same timestamp twice. The test expects a step of zero seconds not to count as a
            // rollback, even though the record is an exact duplicate.
            InjectSMDRRecord("1", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSMDRRollbackAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SMDRRollbackAlarm_1secRollback() {
            //Arrange + Act
            InjectSMDRRecord("1", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            // One second earlier, at 13:30:26, on the same node. The test expects this small
            // backward step to be tolerated without raising the alarm.
            InjectSMDRRecord("1", testTime.Subtract(new TimeSpan(0, 0, 1)), duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSMDRRollbackAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SMDRRollbackAlarm_2secRollback() {
            //Arrange + Act
            Global.RunningInEnterpriseService = true;
            // The flag set on the line above is static and Init never resets it, so it stays true
            // for any test that runs after this one in the same run. The first record is at
            // 13:30:27 on node 1.
            InjectSMDRRecord("1", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            // Steps back 0:20:01 to 13:10:26 on the same node in realtime mode. Only here does the
            // test expect the alarm time to move away from MinValue.
            InjectSMDRRecord("1", testTime.Subtract(new TimeSpan(0, 20, 1)), duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSMDRRollbackAlarmRaised;
            Assert.AreNotEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SMDRRollbackAlarm_2secRollback_CrossPBX() {
            //Arrange + Act
            InjectSMDRRecord("1", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            // The earlier record (13:30:25) arrives on node 2 with system ID 2. The test expects
            // rollback to be judged per node: each node has seen only one record, so neither
            // raises the alarm.
            InjectSMDRRecord("2", testTime.Subtract(new TimeSpan(0, 0, 2)), duration, "1000", "T3431", "12345678", "34", "1002", 2, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSMDRRollbackAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);

            afterList = (m_stats.GetMedia("2") as VoiceMediaServer).LastSMDRRollbackAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SMDRRollbackAlarm_2secRollback_1of2PBX() {
            //Arrange + Act
            InjectSMDRRecord("1", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            InjectSMDRRecord("2", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 2, "1234");
            // Node 1 steps back 0:20:01 while node 2 repeats testTime. Only node 1 is expected to
            // record an alarm, so one node's rollback must not show up in the other node's state.
            InjectSMDRRecord("1", testTime.Subtract(new TimeSpan(0, 20, 1)), duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            InjectSMDRRecord("2", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 2, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSMDRRollbackAlarmRaised;
            Assert.AreNotEqual(DateTime.MinValue, afterList);

            afterList = (m_stats.GetMedia("2") as VoiceMediaServer).LastSMDRRollbackAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SMDRRollbackAlarm_2secRollback_2of2PBX() {
            //Arrange + Act
            InjectSMDRRecord("1", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            InjectSMDRRecord("2", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 2, "1234");
            // After a record at testTime on each node, both nodes step back 0:20:02. Each node is
            // expected to raise its own alarm independently.
            InjectSMDRRecord("1", testTime.Subtract(new TimeSpan(0, 20, 2)), duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            InjectSMDRRecord("2", testTime.Subtract(new TimeSpan(0, 20, 2)), duration, "1000", "T3431", "12345678", "34", "1002", 2, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSMDRRollbackAlarmRaised;
            Assert.AreNotEqual(DateTime.MinValue, afterList);

            afterList = (m_stats.GetMedia("2") as VoiceMediaServer).LastSMDRRollbackAlarmRaised;
            Assert.AreNotEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SMDRRollbackAlarm_2secRollback_SummaryMode() {
            //Arrange + Act
            SetupCallSequencer(false);
            InjectSMDRRecord("1", testTime, duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            // Runs after the sequencer was rebuilt in summary mode, which also sets
            // Global.IsOnDemandSummarizeMode. The step back of two seconds (13:30:27 to 13:30:25)
            // is expected to leave the alarm time at MinValue.
            InjectSMDRRecord("1", testTime.Subtract(new TimeSpan(0, 0, 2)), duration, "1000", "T3431", "12345678", "34", "1002", 1, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSMDRRollbackAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
        }

        /// <summary>
        /// The system-ID tests register SMDR options that tie ID 1 to node 1 and ID 2 to node 2.
        /// They then send records whose sysId argument matches or differs from the receiving node.
        /// LastSysIDConfigAlarmRaised is expected to leave MinValue only when a node receives a
        /// record with the other node's ID in realtime mode.
        /// </summary>
        [Test]
        public void SysIdCheckAlarm_OneNode_SameSysId() {
            //Arrange
            AddSMDROptions("1", 1);
            // Registers the pairings before any record is injected. AddSMDROptions finds each node
            // by its PKey.
            AddSMDROptions("2", 2);

            var date = new DateTime(2012, 5, 1, 13, 30, 27);

            //Act
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            // Two identical records with the matching ID 1 on node 1. The duplicate is expected
            // not to be treated as a configuration conflict.
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 1, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSysIDConfigAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SysIdCheckAlarm_TwoNodes_SameSysId() {
            //Arrange
            AddSMDROptions("1", 1);
            AddSMDROptions("2", 2);

            var date = new DateTime(2012, 5, 1, 13, 30, 27);

            //Act
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            InjectSMDRRecord("2", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 2, "1234");
            // Each node receives two records carrying its own ID, so neither alarm is expected.
            InjectSMDRRecord("2", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 2, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSysIDConfigAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
            afterList = (m_stats.GetMedia("2") as VoiceMediaServer).LastSysIDConfigAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SysIdCheckAlarm_OneNode_SysIdFailure_FirstRecord() {
            //Arrange
            AddSMDROptions("1", 1);
            AddSMDROptions("2", 2);

            // In this test the very first and only record on node 1 carries ID 2. The test expects
            // the alarm even though there is no earlier SMDR record on that node to compare with.
            var date = new DateTime(2012, 5, 1, 13, 30, 27);

            //Act
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 2, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSysIDConfigAlarmRaised;
            Assert.AreNotEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SysIdCheckAlarm_OneNode_SysIdFailure() {
            //Arrange
            AddSMDROptions("1", 1);
            AddSMDROptions("2", 2);

            var date = new DateTime(2012, 5, 1, 13, 30, 27);

            //Act
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            // A matching record is followed by one with ID 2 on node 1. The later mismatch is
            // expected to raise the alarm despite the earlier good record.
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 2, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSysIDConfigAlarmRaised;
            Assert.AreNotEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SysIdCheckAlarm_TwoNode_SysIdFailureOnOneNode() {
            //Arrange
            AddSMDROptions("1", 1);
            AddSMDROptions("2", 2);

            var date = new DateTime(2012, 5, 1, 13, 30, 27);

            //Act
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            InjectSMDRRecord("2", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 2, "1234");
            // Node 1 now receives ID 2, while node 2 keeps receiving its own ID 2. Only node 1 is
            // expected to alarm, so the same ID counts against one node and not the other.
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 2, "1234");
            InjectSMDRRecord("2", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 2, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSysIDConfigAlarmRaised;
            Assert.AreNotEqual(DateTime.MinValue, afterList);
            afterList = (m_stats.GetMedia("2") as VoiceMediaServer).LastSysIDConfigAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SysIdCheckAlarm_TwoNode_SysIdFailureOnTwoNodes() {
            //Arrange
            AddSMDROptions("1", 1);
            AddSMDROptions("2", 2);

            var date = new DateTime(2012, 5, 1, 13, 30, 27);

            //Act
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            InjectSMDRRecord("2", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 2, "1234");
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 2, "1234");
            // The second round crosses the IDs (2 on node 1, 1 on node 2), so both nodes are
            // expected to alarm.
            InjectSMDRRecord("2", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 1, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSysIDConfigAlarmRaised;
            Assert.AreNotEqual(DateTime.MinValue, afterList);
            afterList = (m_stats.GetMedia("2") as VoiceMediaServer).LastSysIDConfigAlarmRaised;
            Assert.AreNotEqual(DateTime.MinValue, afterList);
        }

        [Test]
        public void SysIdCheckAlarm_TwoNode_SysIdFailureOnTwoNodes_summary() {
            //Arrange
            SetupCallSequencer(false);
            // Summary mode is switched on before the options are added and before any record is
            // sent. With the same crossed IDs as the previous test, neither node is expected to
            // record a system-ID alarm.
            AddSMDROptions("1", 1);
            AddSMDROptions("2", 2);

            var date = new DateTime(2012, 5, 1, 13, 30, 27);

            //Act
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 1, "1234");
            InjectSMDRRecord("2", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 2, "1234");
            InjectSMDRRecord("1", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 2, "1234");
            InjectSMDRRecord("2", date, new TimeSpan(0, 2, 34), "1000", "T3431", "12345678", "34", "1002", 1, "1234");

            //Assert
            DateTime afterList = (m_stats.GetMedia("1") as VoiceMediaServer).LastSysIDConfigAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
            afterList = (m_stats.GetMedia("2") as VoiceMediaServer).LastSysIDConfigAlarmRaised;
            Assert.AreEqual(DateTime.MinValue, afterList);
        }

        /// <summary>
        /// The missing-device and historical-device tests add up the entry counts of every per-type
        /// map in MissingDevicesInUse or HistoricalDevicesInUse. Their expected numbers are
        /// therefore totals across device types, not counts for a single type.
        /// </summary>
        [Test]
        public void TestRecordsForMissingDevices_ACD_OneNode_MissingDevices() {
            //Test inject all acd type of records for unknown agent, extn, queue, mkb and account code.
            //Arrange
            string queueReporting = "P001";
            // Nothing is added to the dataset, so every identifier the ACD records carry is
            // unknown. The call passes extn in the helper's agentId slot and agentId in its extn
            // slot. With nothing configured, that order does not change the expected total.
            string extn = "1001";
            string agentId = "1002";
            int mkbCode = 5;
            string accountCode = "1212";

            //Act
            InjectAllACDTypes("1", queueReporting, extn, agentId, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer).MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // Matches the breakdown asserted in TestClearingMissingDevices_ACD_TwoNode: one entry
            // each under Agent, VoiceExtension, HuntGroup, MakeBusyReasonCode and AccountCode, so
            // 1+1+1+1+1 = 5.
            Assert.AreEqual(5, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            // Node 2 received only the record SetupCallSequencer sends to bring it online, so its
            // maps are expected to stay empty.
            Assert.AreEqual(0, count2);
        }

        [Test]
        public void TestRecordsForMissingDevices_ACD_OneNode_NoMissingDevices() {
            //Test inject all acd type of records for agent/extn/queue/mkb/account code present in dataset.
            //Arrange
            string queueReporting = "P001";
            string queueID = "1000";
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, false, "1");
            yf.AddQueue(Global.YoursiteDS, queueReporting, queueID);
            yf.AddExtn(Global.YoursiteDS, extn, false);
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), "", "1");
            yf.AddAccountCode(Global.YoursiteDS, accountCode, true);
            // Called after the rows are added and before any record is injected. Every test that
            // configures devices first follows this pattern, except a few: some call Load instead,
            // and some call neither.
            m_stats.LoadBasic();

            //Act
            InjectAllACDTypes("1", queueReporting, agentId, extn, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer).MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // Agent, queue, extension, make-busy code and account code are all configured, so node
            // 1 is expected to list nothing.
            Assert.AreEqual(0, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            Assert.AreEqual(0, count2);
        }

        [Test]
        public void TestRecordsForMissingDevices_ACD_TwoNode_MissingDevices() {
            //Test inject all acd type of records for unknown agent, extn, queue, mkb and account code on the two nodes.
            //Arrange
            string queueReporting = "P001";
            string extn = "1001";
            string agentId = "1002";
            int mkbCode = 5;
            string accountCode = "1212";

            //Act
            InjectAllACDTypes("1", queueReporting, extn, agentId, mkbCode, accountCode);
            // Node 2 receives the same records and is expected to list the same five entries on
            // its own. Each node keeps a separate map, so node 1's count is unaffected.
            InjectAllACDTypes("2", queueReporting, extn, agentId, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer).MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            Assert.AreEqual(5, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            Assert.AreEqual(5, count2);
        }

        [Test]
        public void TestRecordsForMissingDevices_ACD_TwoNode_NoMissingDevices() {
            //Test inject all acd type of records for agent/extn/queue/mkb/account code present in dataset on both the nodes.
            //Arrange
            string queueReporting = "P001";
            string queueID = "1000";
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, false, "1");
            yf.AddQueue(Global.YoursiteDS, queueReporting, queueID);
            yf.AddExtn(Global.YoursiteDS, extn, false);
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), "", "1");
            yf.AddAccountCode(Global.YoursiteDS, accountCode, true);
            m_stats.LoadBasic();

            //Act
            InjectAllACDTypes("1", queueReporting, agentId, extn, mkbCode, accountCode);
            // The same configured identifiers are also sent to node 2.
            InjectAllACDTypes("2", queueReporting, agentId, extn, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer).MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            Assert.AreEqual(0, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            // Node 2 still reports three entries even though the rows exist, so the test expects
            // the configuration to cover node 1 only for three of the five kinds.
            // TestRecordsForHistoricalDevices_ACD_TwoNode_NoHistoricalDevices expects the same 3.
            Assert.AreEqual(3, count2);
        }

        [Test]
        public void TestRecordsForMissingDevices_ACD_TwoNode_MissingDevices_Summary() {
            //Test inject all acd type of records for unknown agent, extn, queue, mkb and account code on the two nodes.
            //Arrange
            SetupCallSequencer(false);
            // Summary mode is set before the options and records. The identical injections listed
            // five entries per node in realtime mode
            // (TestRecordsForMissingDevices_ACD_TwoNode_MissingDevices); here both nodes are
            // expected to list none.
            AddSMDROptions("1", 1);
            AddSMDROptions("2", 2);
            string queueReporting = "P001";
            string extn = "1001";
            string agentId = "1002";
            int mkbCode = 5;
            string accountCode = "1212";

            //Act
            InjectAllACDTypes("1", queueReporting, extn, agentId, mkbCode, accountCode);
            InjectAllACDTypes("2", queueReporting, extn, agentId, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer).MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            Assert.AreEqual(0, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            Assert.AreEqual(0, count2);
        }

        [Test]
        public void TestACDAgentIDAsExtnDoesNotCauseMissingExtn() {
            //Arrange

            SetupCallSequencer(false);
            // Same configuration as the historical-device tests, in summary mode. This test then
            // checks a single lookup through testMediaServer instead of the node maps.
            AddSMDROptions("1", 1);
            AddSMDROptions("2", 2);
            string queueReporting = "P001";
            string queueID = "1000";
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, "1");
            yf.AddQueue(Global.YoursiteDS, queueReporting, queueID);
            Guid extnNodeId = yf.AddExtn(Global.YoursiteDS, extn, false);
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), "", "1");
            yf.AddAccountCode(Global.YoursiteDS, accountCode, true);

            // Agent, queue and extension are marked not realtime after they are added, which the
            // historical-device expectations depend on.
            yf.GetAgentRow(Global.YoursiteDS, agentId).IsRealTime = false;
            yf.GetQueueRow(Global.YoursiteDS, queueID).IsRealTime = false;
            ((DSYourSite.tblConfig_ExtensionRow)Global.YoursiteDS.tblConfig_Extension.Rows.Find(extnNodeId)).IsRealTime = false;

            // This local TestingDeviceMgr hides the m_stats field inside this method only.
            // InjectAllACDTypes below still binds its records to the field's nodes. The
            // testMediaServer built in the assert section runs on this local manager.
            TestingDeviceMgr m_stats = new TestingDeviceMgr();

            m_stats.LoadBasic();

            //Act
            InjectAllACDTypes("1", queueReporting, agentId, extn, mkbCode, accountCode);
            InjectAllACDTypes("2", queueReporting, agentId, extn, mkbCode, accountCode);

            //Assert

            testMediaServer m_mdsTest = new testMediaServer(Guid.NewGuid(), "001", "TestServer", m_stats);
            // The test builds a separate MediaServer with a new key and ID "001" and loads it. It
            // is not one of the two nodes the records went to; only its dataset lookups are
            // exercised.
            m_mdsTest.Load();

            // Looks up the agent ID "1001" as an extension. Passing requires that lookup to report
            // neither missing nor historical.
            Assert.AreEqual(true, m_mdsTest.testAgentIDAsExtnDoesNotCauseMissingExtn(agentId));
        }

        [Test]
        public void TestRecordsForMissingDevices_ACD_Failover_NoMissingNoHistoricalDevices() {
            //Test failover scenario.
            //Arrange
            string agentId = "1001";
            // Failover scenario: the devices belong to the dataset as usual but name node 2 as
            // their failover node, and every record is sent to node 2.
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";

            Guid extnNodeID = yf.AddExtn(Global.YoursiteDS, extn, false);
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, false, "1");
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), "", "1");
            yf.AddAccountCode(Global.YoursiteDS, accountCode, true);

            // The agent's failover node is set to node 2. Below, the extension gets the same
            // failover node, is marked costed and is assigned to an employee.
            yf.GetAgentRow(Global.YoursiteDS, agentId).FKFailOver = m_media2Pkey;
            DSYourSite.tblConfig_ExtensionRow extn_row = (DSYourSite.tblConfig_ExtensionRow)Global.YoursiteDS.tblConfig_Extension.Rows.Find(extnNodeID);
            extn_row.FKFailOver = m_media2Pkey;
            extn_row.IsCosted = true;
            // Indexing [0] needs at least one employee row in the blank site; without one this
            // line throws before any record is sent.
            yf.AddExtensionToEmployee(Global.YoursiteDS, extnNodeID, Global.YoursiteDS.tblConfig_Employee[0].Pkey);
            m_stats.LoadBasic();

            //Act
            InjectACDRecord("2", acdSim.CreateACDAnswerNonACD(testTime, extn, agentId, 0));
            // Fourteen records go to node 2 only. InjectAllACDTypes sends nineteen; this list
            // leaves out its four queue-based records and the hand-built account-code record (19 -
            // 5 = 14), so no queue or account code reaches the node.
            InjectACDRecord("2", acdSim.CreateACDHold(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDHoldAbandon(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDIdle(testTime, extn, agentId, 0, IdleAgentModifier.RINGING));
            InjectACDRecord("2", acdSim.CreateACDLogin(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDLogout(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDMakeOutbound(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDRemoveDND(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDRemoveMKB(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDRemoveWorktimer(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDRetrieveHold(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDSetDND(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDSetMKB(testTime, extn, agentId, mkbCode));
            InjectACDRecord("2", acdSim.CreateACDWorktimer(testTime, extn, agentId, 0));

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // With the failover link in place, node 2 is expected to list no missing devices.
            Assert.AreEqual(0, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).HistoricalDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            // Nor any historical ones: the test expects failover devices to be accepted outright
            // on node 2.
            Assert.AreEqual(0, count2);
        }

        [Test]
        public void TestRecordsForHistoricalDevices_ACD_OneNode_NoHistoricalDevices() {
            //Test inject all acd type of records for agent/extn/queue/mkb/account code present on one media server.
            //Arrange
            AddSMDROptions("1", 1);
            // Options for both nodes are added first, as in the other historical tests. Unlike
            // most tests that configure devices, this one does not call LoadBasic after adding the
            // rows below.
            AddSMDROptions("2", 2);
            string queueReporting = "P001";
            string queueID = "1000";
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, false, "1");
            yf.AddQueue(Global.YoursiteDS, queueReporting, queueID);
            yf.AddExtn(Global.YoursiteDS, extn, false);
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), "", "1");
            yf.AddAccountCode(Global.YoursiteDS, accountCode, true);

            //Act
            InjectAllACDTypes("1", queueReporting, agentId, extn, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer).HistoricalDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // None of the rows was marked IsRealTime = false, and node 1 is expected to hold no
            // historical entries.
            Assert.AreEqual(0, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).HistoricalDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            Assert.AreEqual(0, count2);
        }

        [Test]
        public void TestRecordsForHistoricalDevices_ACD_OneNode_HistoricalDevices() {
            //Test inject all acd type of records for agent/extn/queue/mkb/account code present in dataset on other media server.
            //Arrange
            AddSMDROptions("1", 1);
            // Same configuration as the previous test, except that agent, queue and extension are
            // marked not realtime before LoadBasic.
            AddSMDROptions("2", 2);
            string queueReporting = "P001";
            string queueID = "1000";
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, false, "1");
            yf.AddQueue(Global.YoursiteDS, queueReporting, queueID);
            Guid extnNodeId = yf.AddExtn(Global.YoursiteDS, extn, false);
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), "", "1");
            yf.AddAccountCode(Global.YoursiteDS, accountCode, true);
            yf.GetAgentRow(Global.YoursiteDS, agentId).IsRealTime = false;
            yf.GetQueueRow(Global.YoursiteDS, queueID).IsRealTime = false;
            ((DSYourSite.tblConfig_ExtensionRow)Global.YoursiteDS.tblConfig_Extension.Rows.Find(extnNodeId)).IsRealTime = false;
            m_stats.LoadBasic();

            //Act
            InjectAllACDTypes("1", queueReporting, agentId, extn, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer).HistoricalDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // Three rows were marked not realtime, but only one historical entry is expected on
            // node 1.
            Assert.AreEqual(1, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).HistoricalDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            // Node 2 received no records besides its online record, so it is expected to hold
            // nothing.
            Assert.AreEqual(0, count2);
        }

        [Test]
        public void TestRecordsForHistoricalDevices_ACD_TwoNode_NoHistoricalDevices() {
            //Test inject all acd type of records for agent/extn/queue/mkb/account code present in dataset on other media server.
            //Arrange
            string queueReporting = "P001";
            string queueID = "1000";
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, false, "1");
            yf.AddQueue(Global.YoursiteDS, queueReporting, queueID);
            yf.AddExtn(Global.YoursiteDS, extn, false);
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), "", "1");
            yf.AddAccountCode(Global.YoursiteDS, accountCode, true);
            // Devices stay realtime here, and no SMDR options are added.
            m_stats.LoadBasic();

            //Act
            InjectAllACDTypes("1", queueReporting, agentId, extn, mkbCode, accountCode);
            InjectAllACDTypes("2", queueReporting, agentId, extn, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer).MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            Assert.AreEqual(0, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list3 = (m_stats.GetMedia("1") as VoiceMediaServer).HistoricalDevicesInUse;
            int count3 = 0;
            foreach (Dictionary<string, AlarmState> temp in list3.Values) {
                count3 += temp.Count;
            }
            // Node 1 is expected to hold neither missing nor historical entries.
            Assert.AreEqual(0, count3);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).HistoricalDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            Assert.AreEqual(0, count2);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list4 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            int count4 = 0;
            foreach (Dictionary<string, AlarmState> temp in list4.Values) {
                count4 += temp.Count;
            }
            // On node 2 the same configured devices are expected to count as three missing entries
            // and as no historical ones.
            Assert.AreEqual(3, count4);
        }

        [Test]
        public void TestRecordsForHistoricalDevices_ACD_TwoNode_HistoricalDevices() {
            //Test inject all acd type of records for agent/extn/queue/mkb/account code present in dataset on other media server.
            //Arrange
            AddSMDROptions("1", 1);
            // Same as TestRecordsForHistoricalDevices_ACD_OneNode_HistoricalDevices, but the
            // records also go to node 2.
            AddSMDROptions("2", 2);
            string queueReporting = "P001";
            string queueID = "1000";
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, false, "1");
            yf.AddQueue(Global.YoursiteDS, queueReporting, queueID);
            Guid extnNodeId = yf.AddExtn(Global.YoursiteDS, extn, false);
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), "", "1");
            yf.AddAccountCode(Global.YoursiteDS, accountCode, true);
            yf.GetAgentRow(Global.YoursiteDS, agentId).IsRealTime = false;
            yf.GetQueueRow(Global.YoursiteDS, queueID).IsRealTime = false;
            ((DSYourSite.tblConfig_ExtensionRow)Global.YoursiteDS.tblConfig_Extension.Rows.Find(extnNodeId)).IsRealTime = false;
            m_stats.LoadBasic();

            //Act
            InjectAllACDTypes("1", queueReporting, agentId, extn, mkbCode, accountCode);
            InjectAllACDTypes("2", queueReporting, agentId, extn, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer).HistoricalDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // One historical entry on node 1, the same count as the one-node variant.
            Assert.AreEqual(1, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).HistoricalDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            Assert.AreEqual(0, count2);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list3 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            int count3 = 0;
            foreach (Dictionary<string, AlarmState> temp in list3.Values) {
                count3 += temp.Count;
            }
            // Node 2 reports its devices as missing (3), not as historical (0).
            Assert.AreEqual(3, count3);
        }

        [Test]
        public void TestRecordsForHistoricalDevices_ACD_TwoNode_HistoricalDevices_Summary() {
            //Test inject all acd type of records for agent/extn/queue/mkb/account code present in dataset but historical on other media server.
            //Arrange
            SetupCallSequencer(false);
            // The same non-realtime setup in summary mode. No LoadBasic follows the rows, and both
            // historical maps are expected to stay empty.
            AddSMDROptions("1", 1);
            AddSMDROptions("2", 2);
            string queueReporting = "P001";
            string queueID = "1000";
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, false, "1");
            yf.AddQueue(Global.YoursiteDS, queueReporting, queueID);
            Guid extnNodeId = yf.AddExtn(Global.YoursiteDS, extn, false);
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), "", "1");
            yf.AddAccountCode(Global.YoursiteDS, accountCode, true);
            yf.GetAgentRow(Global.YoursiteDS, agentId).IsRealTime = false;
            yf.GetQueueRow(Global.YoursiteDS, queueID).IsRealTime = false;
            ((DSYourSite.tblConfig_ExtensionRow)Global.YoursiteDS.tblConfig_Extension.Rows.Find(extnNodeId)).IsRealTime = false;

            //Act
            InjectAllACDTypes("1", queueReporting, agentId, extn, mkbCode, accountCode);
            InjectAllACDTypes("2", queueReporting, agentId, extn, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer).HistoricalDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            Assert.AreEqual(0, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).HistoricalDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            Assert.AreEqual(0, count2);
        }

        [Test]
        public void TestHistoricalDevicesShouldNotTriggerMissingDevices() {
            //Arrange
            SetupCallSequencer(false);
            // Same configuration as TestACDAgentIDAsExtnDoesNotCauseMissingExtn. Here the agent,
            // extension and queue lookups are asserted one by one.
            AddSMDROptions("1", 1);
            AddSMDROptions("2", 2);
            string queueReporting = "P001";
            string queueID = "1000";
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, "1");
            yf.AddQueue(Global.YoursiteDS, queueReporting, queueID);
            Guid extnNodeId = yf.AddExtn(Global.YoursiteDS, extn, false);
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), "", "1");
            yf.AddAccountCode(Global.YoursiteDS, accountCode, true);
            yf.GetAgentRow(Global.YoursiteDS, agentId).IsRealTime = false;
            yf.GetQueueRow(Global.YoursiteDS, queueID).IsRealTime = false;
            ((DSYourSite.tblConfig_ExtensionRow)Global.YoursiteDS.tblConfig_Extension.Rows.Find(extnNodeId)).IsRealTime = false;

            // The local manager again hides the m_stats field. Records still go through the field,
            // while the checks below run on this local manager.
            TestingDeviceMgr m_stats = new TestingDeviceMgr();

            m_stats.LoadBasic();

            //Act
            InjectAllACDTypes("1", queueReporting, agentId, extn, mkbCode, accountCode);
            InjectAllACDTypes("2", queueReporting, agentId, extn, mkbCode, accountCode);

            //Assert

            testMediaServer m_mdsTest = new testMediaServer(Guid.NewGuid(), "001", "TestServer", m_stats);
            m_mdsTest.Load();

            // Each helper returns true only when its check reports historical and not missing for
            // the non-realtime device.
            Assert.AreEqual(true, m_mdsTest.testCheckAgentExistenceInDSYoursite(agentId));
            Assert.AreEqual(true, m_mdsTest.testCheckExtnExistenceInDSYoursite(extn));
            // The queue is looked up by its reporting number P001, not by its ID 1000.
            Assert.AreEqual(true, m_mdsTest.testCheckQueueExistenceInDSYoursite(queueReporting));
        }

        [Test]
        public void TestRecordsForHistoricalDevices_ACD_Failover_HistoricalDevices_NoMissingDevices() {
            //Test failover scenario.
            //Arrange
            AddSMDROptions("2", 2);
            // SMDR options exist only for node 2 in this failover test.
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";

            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, false, "1");
            Guid extnNodeID = yf.AddExtn(Global.YoursiteDS, extn, false);

            DSYourSite.tblConfig_AgentRow agent_row = yf.GetAgentRow(Global.YoursiteDS, agentId);
            // The agent row itself is moved to node 2 through FKNode, while the extension only
            // names node 2 as its failover node. Both are later marked not realtime.
            agent_row.FKNode = m_media2Pkey;
            DSYourSite.tblConfig_ExtensionRow extn_row = (DSYourSite.tblConfig_ExtensionRow)Global.YoursiteDS.tblConfig_Extension.Rows.Find(extnNodeID);
            extn_row.FKFailOver = m_media2Pkey;

            yf.AddExtensionToEmployee(Global.YoursiteDS, extnNodeID, Global.YoursiteDS.tblConfig_Employee[0].Pkey);
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), "", "1");
            yf.AddAccountCode(Global.YoursiteDS, accountCode, true);
            // Marked not realtime only after the employee link and the other rows are added, and
            // before LoadBasic.
            agent_row.IsRealTime = false;
            extn_row.IsRealTime = false;
            extn_row.IsCosted = true;
            m_stats.LoadBasic();

            //Act
            InjectACDRecord("2", acdSim.CreateACDAnswerNonACD(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDHold(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDHoldAbandon(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDIdle(testTime, extn, agentId, 0, IdleAgentModifier.RINGING));
            InjectACDRecord("2", acdSim.CreateACDLogin(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDLogout(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDMakeOutbound(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDRemoveDND(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDRemoveMKB(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDRemoveWorktimer(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDRetrieveHold(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDSetDND(testTime, extn, agentId, 0));
            InjectACDRecord("2", acdSim.CreateACDSetMKB(testTime, extn, agentId, mkbCode));
            InjectACDRecord("2", acdSim.CreateACDWorktimer(testTime, extn, agentId, 0));

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("2") as VoiceMediaServer).HistoricalDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // Node 2 is expected to hold one historical entry.
            Assert.AreEqual(1, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            // Node 2 is expected to list no missing devices, even though the agent and extension
            // are not realtime there.
            Assert.AreEqual(0, count2);
        }

        [Test]
        public void TestRecordsForMissingDevices_SMDR_TwoNode_NoMissingDevices() {
            //Arrange
            string queueReporting = "P001";

            // The SMDR missing-device tests share one pattern of twelve records, six per node. Two
            // records carry T- and X-prefixed values in the calling, called and third-party slots.
            // The other four combine the agent IDs with extension numbers in turn. The queue
            // reporting number always goes in the digits-dialed slot.
            string queueId = "1000";

            string agentId1 = "1001";
            string agentId2 = "1002";
            string agentId3 = "1003";

            string extn1 = "2001";
            string extn2 = "2002";
            string extn3 = "2003";

            string accountCode = "34";

            string dnis = "1234";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId1), true, false, "1");
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId2), true, false, "1");
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId3), true, false, "1");

            yf.AddQueue(Global.YoursiteDS, queueReporting, queueId);

            yf.AddExtn(Global.YoursiteDS, extn1, false);
            yf.AddExtn(Global.YoursiteDS, extn2, false);
            yf.AddExtn(Global.YoursiteDS, extn3, false);

            yf.AddAccountCode(Global.YoursiteDS, accountCode, false);

            // The same DNIS reporting number is registered once for each node.
            AddDnis(dnis, m_media1Pkey);
            AddDnis(dnis, m_media2Pkey);

            // These SMDR tests call Load, where the ACD tests call LoadBasic.
            m_stats.Load();

            //Act
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 1, dnis);

            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 2, dnis);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            Assert.AreEqual(0, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            // Node 2 is expected to list six entries, down from eight when nothing is configured
            // (TestRecordsForMissingDevices_SMDR_TwoNode_WithNothingConfigured), while node 1
            // lists none.
            Assert.AreEqual(6, count2);
        }

        [Test]
        public void TestRecordsForMissingDevices_SMDR_TwoNode_NoMissingDevices_SameAgentAndExtnIDs() {
            //Arrange
            string queueReporting = "P001";

            string queueId = "1000";

            string agentId1 = "1001";
            string agentId2 = "1002";
            string agentId3 = "1003";

            string extn1 = "1001";
            string extn2 = "1002";
            string extn3 = "1003";

            string accountCode = "34";

            string dnis = "1234";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId1), true, false, "1");
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId2), true, false, "1");
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId3), true, false, "1");

            yf.AddQueue(Global.YoursiteDS, queueReporting, queueId);

            yf.AddAccountCode(Global.YoursiteDS, accountCode, false);

            AddDnis(dnis, m_media1Pkey);
            AddDnis(dnis, m_media2Pkey);

            m_stats.Load();

            //Act
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 1, dnis);

            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 2, dnis);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            Assert.AreEqual(0, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            // Extension numbers equal the agent IDs here and no extension rows are added. Node 2
            // lists three entries, half the six of the previous test, where agents and extensions
            // used different numbers.
            Assert.AreEqual(3, count2);
        }

        [Test]
        public void TestRecordsForMissingDevices_SMDR_TwoNode_WithOnlyAgentsConfigured() {
            //Arrange
            string queueReporting = "P001";

            // No queue, account code or DNIS is configured in this test, only the three agents.
            string agentId1 = "1001";
            string agentId2 = "1002";
            string agentId3 = "1003";

            string extn1 = "2001";
            string extn2 = "2002";
            string extn3 = "2003";

            string accountCode = "34";

            string dnis = "1234";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId1), true, false, "1");
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId2), true, false, "1");
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId3), true, false, "1");

            m_stats.Load();

            //Act
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 1, dnis);

            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 2, dnis);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // Adding the three agents lowers node 1 from eight entries (nothing configured) to
            // six.
            Assert.AreEqual(6, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            // Node 2 stays at eight, the same as with nothing configured.
            Assert.AreEqual(8, count2);
        }

        [Test]
        public void TestRecordsForMissingDevices_SMDR_TwoNode_WithOnlyExtnConfigured() {
            //Arrange
            string queueReporting = "P001";

            string agentId1 = "1001";
            string agentId2 = "1002";
            string agentId3 = "1003";

            string extn1 = "2001";
            string extn2 = "2002";
            string extn3 = "2003";

            string accountCode = "34";

            string dnis = "1234";
            yf.AddExtn(Global.YoursiteDS, extn1, false);
            yf.AddExtn(Global.YoursiteDS, extn2, false);
            yf.AddExtn(Global.YoursiteDS, extn3, false);

            m_stats.Load();

            //Act
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 1, dnis);

            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 2, dnis);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // Adding only the extensions gives the same counts as adding only the agents: six on
            // node 1 and eight on node 2.
            Assert.AreEqual(6, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            Assert.AreEqual(8, count2);
        }

        [Test]
        public void TestRecordsForMissingDevices_SMDR_TwoNode_WithNothingConfigured() {
            //Arrange
            string queueReporting = "P001";

            string agentId1 = "1001";
            string agentId2 = "1002";
            string agentId3 = "1003";

            string extn1 = "2001";
            string extn2 = "2002";
            string extn3 = "2003";

            string accountCode = "34";

            string dnis = "1234";

            //Act
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 1, dnis);

            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 2, dnis);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // Matches the breakdown in TestClearingMissingDevices_SMDR_TwoNode: 6 agents or
            // extensions + 0 hunt groups + 1 account code + 1 DNIS = 8.
            Assert.AreEqual(8, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            Assert.AreEqual(8, count2);
        }

        [Test]
        public void TestRecordsForMissingDevices_SMDR_TwoNode_WithNothingConfigured_Summary() {
            //Arrange

            SetupCallSequencer(false);

            // Summary mode is already switched on before any record is built.
            string queueReporting = "P001";

            string agentId1 = "1001";
            string agentId2 = "1002";
            string agentId3 = "1003";

            string extn1 = "2001";
            string extn2 = "2002";
            string extn3 = "2003";

            string accountCode = "34";

            string dnis = "1234";

            //Act
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 1, dnis);

            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 2, dnis);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // The same twelve records that give eight entries per node in realtime mode are
            // expected to give none in summary mode.
            Assert.AreEqual(0, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            Assert.AreEqual(0, count2);
        }

        [Test]
        public void TestQueueInCalledPartyDoesNotCauseMissingAgent() {
            //Arrange

            SetupCallSequencer(true);

            // The queue reporting number goes in the called-party slot of this record, not the
            // digits-dialed slot.
            string queueReporting = "P001";

            // This empty value is passed in the DNIS slot. The account-code slot receives a
            // separate empty literal, so neither field names a device.
            string accountCode = "";

            //Act
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X9999", queueReporting, "", "", "X9999", 1, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // No entry at all is expected on node 1. In particular, P001 as called party must not
            // be listed as a missing agent.
            Assert.AreEqual(0, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            Assert.AreEqual(0, count2);
        }

        [Test]
        public void TestDNISFilterQueueAgentExtn() {
            //Arrange

            SetupCallSequencer(true);

            // Agent, queue and extension are configured, and LoadBasic runs before the loop.
            string queueReporting = "P001";

            string queueId = "1000";

            string agentId1 = "1002";

            string extn1 = "2002";
            // Each configured agent ID, queue ID and extension number is later sent in the DNIS
            // slot of one record.
            Dictionary<string, string> accountCodes = new Dictionary<string, string>();
            accountCodes.Add("agent", agentId1);
            accountCodes.Add("queue", queueId);
            accountCodes.Add("extn", extn1);
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId1), true, false, "1");

            yf.AddQueue(Global.YoursiteDS, queueReporting, queueId);

            yf.AddExtn(Global.YoursiteDS, extn1, false);

            m_stats.LoadBasic();

            // The assertions sit inside the loop, so a failure points at the value just injected.
            // Counts build up across iterations, so each check also covers the earlier records.
            // Dictionary order is not guaranteed, which is harmless since every pass expects zero.
            foreach (string devicetype in accountCodes.Keys) {
                //Act
                InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X9999", queueReporting, "", "", "X9999", 1,
                    accountCodes[devicetype]);

                //Assert
                Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 =
                    (m_stats.GetMedia("1") as VoiceMediaServer).MissingDevicesInUse;
                int count1 = 0;
                foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                    count1 += temp.Count;
                }
                // Configured agent, queue and extension numbers in the DNIS slot are expected not
                // to be listed on node 1.
                Assert.AreEqual(0, count1);

                Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 =
                    (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
                int count2 = 0;
                foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                    count2 += temp.Count;
                }
                Assert.AreEqual(0, count2);
            }
        }

        [Test]
        public void TestDnisShouldFail() {
            //Arrange

            SetupCallSequencer(true);

            string queueReporting = "P001";

            string queueId = "1000";

            string agentId1 = "1002";

            string extn1 = "2002";

            // A DNIS value with no matching row. Agent, queue and extension are added, but no Load
            // or LoadBasic follows them.
            string unknownDNIS = "3010";
            Dictionary<string, string> accountCodes = new Dictionary<string, string>();
            accountCodes.Add("agent", agentId1);
            accountCodes.Add("queue", queueId);
            accountCodes.Add("extn", extn1);
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId1), true, false, "1");

            yf.AddQueue(Global.YoursiteDS, queueReporting, queueId);

            yf.AddExtn(Global.YoursiteDS, extn1, false);

            //Act
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X9999", queueReporting, "", "", "X9999", 1, unknownDNIS);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count1 = 0;
            foreach (Dictionary<string, AlarmState> temp in list1.Values) {
                count1 += temp.Count;
            }
            // Exactly one entry is expected on node 1 for this single record.
            Assert.AreEqual(1, count1);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            // Node 2 received no SMDR record, so it is expected to list nothing.
            Assert.AreEqual(0, count2);
        }

        [Test]
        public void TestRecordsForMissingDevices_SMDR_Failover_NoMissingDevices() {
            //Arrange
            string queueReporting = "P001";

            // SMDR version of the failover test. Every record goes to node 2, whose configuration
            // arrives through FKNode, ring-group failover and extension failover.
            string queueId = "1000";

            string agentId1 = "1001";
            string agentId2 = "1002";
            string agentId3 = "1003";

            string extn1 = "2001";
            string extn2 = "2002";
            string extn3 = "2003";

            string accountCode = "34";

            string dnis = "1234";
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId1), true, false, "1");
            // Each agent is assigned directly to node 2 through FKNode.
            yf.GetAgentRow(Global.YoursiteDS, agentId1).FKNode = m_media2Pkey;

            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId2), true, false, "1");
            yf.GetAgentRow(Global.YoursiteDS, agentId2).FKNode = m_media2Pkey;

            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId3), true, false, "1");
            yf.GetAgentRow(Global.YoursiteDS, agentId3).FKNode = m_media2Pkey;

            // Uses the first exclusion list if the blank site has one and creates one otherwise,
            // so AddSchedule gets an existing key either way.
            Guid scheduleExclusionId = (Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0) ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
            Guid scheduleId = yf.AddSchedule(Global.YoursiteDS, scheduleExclusionId, "Test",
                 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            // The queue is added as a ring group on node 1 with the schedule above.
            yf.AddRingGroup(Global.YoursiteDS, queueReporting, scheduleId, queueId, m_media1Pkey, string.Empty);
            // Relies on the ring group just added owning the first properties row. Its failover
            // node is set to node 2.
            Global.YoursiteDS.tblConfig_RingGroupProperties[0].FailoverMediaServerRefId = m_media2Pkey;

            Guid extnNodeID1 = yf.AddExtn(Global.YoursiteDS, extn1, false);
            DSYourSite.tblConfig_ExtensionRow extn_row1 = (DSYourSite.tblConfig_ExtensionRow)Global.YoursiteDS.tblConfig_Extension.Rows.Find(extnNodeID1);
            // Each extension names node 2 as its failover node, is costed and is assigned to the
            // first employee, the same setup the ACD failover tests use.
            extn_row1.FKFailOver = m_media2Pkey;
            extn_row1.IsCosted = true;
            yf.AddExtensionToEmployee(Global.YoursiteDS, extnNodeID1, Global.YoursiteDS.tblConfig_Employee[0].Pkey);

            Guid extnNodeID2 = yf.AddExtn(Global.YoursiteDS, extn2, false);
            DSYourSite.tblConfig_ExtensionRow extn_row2 = (DSYourSite.tblConfig_ExtensionRow)Global.YoursiteDS.tblConfig_Extension.Rows.Find(extnNodeID2);
            extn_row2.FKFailOver = m_media2Pkey;
            extn_row2.IsCosted = true;
            yf.AddExtensionToEmployee(Global.YoursiteDS, extnNodeID2, Global.YoursiteDS.tblConfig_Employee[0].Pkey);

            Guid extnNodeID3 = yf.AddExtn(Global.YoursiteDS, extn3, false);
            DSYourSite.tblConfig_ExtensionRow extn_row3 = (DSYourSite.tblConfig_ExtensionRow)Global.YoursiteDS.tblConfig_Extension.Rows.Find(extnNodeID3);
            extn_row3.FKFailOver = m_media2Pkey;
            extn_row3.IsCosted = true;
            yf.AddExtensionToEmployee(Global.YoursiteDS, extnNodeID3, Global.YoursiteDS.tblConfig_Employee[0].Pkey);

            yf.AddAccountCode(Global.YoursiteDS, accountCode, false);

            AddDnis(dnis, m_media1Pkey);
            AddDnis(dnis, m_media2Pkey);

            // Load runs after all rows, including both DNIS entries, are in place.
            m_stats.Load();

            //Act
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 2, dnis);
            // Only node 2 receives records, so node 1 is not asserted.
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 2, dnis);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            int count2 = 0;
            foreach (Dictionary<string, AlarmState> temp in list2.Values) {
                count2 += temp.Count;
            }
            // No missing entries are expected on node 2. Every identifier reaches it through
            // FKNode, failover, the DNIS row or the account-code row.
            Assert.AreEqual(0, count2);
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list3 = (m_stats.GetMedia("2") as VoiceMediaServer).HistoricalDevicesInUse;
            int count3 = 0;
            foreach (Dictionary<string, AlarmState> temp in list3.Values) {
                count3 += temp.Count;
            }
            // Node 2 is expected to hold no historical entries either.
            Assert.AreEqual(0, count3);
        }

        [Test]
        public void TestClearingMissingDevices_SMDR_TwoNode() {
            //Arrange
            string queueReporting = "P001";

            // No device rows exist when the records are sent, so both nodes first fill their
            // missing maps. The rows are added afterwards, and the test expects an audit to empty
            // the maps.
            string queueId = "1000";

            string agentId1 = "1001";
            string agentId2 = "1002";
            string agentId3 = "1003";

            string extn1 = "2001";
            string extn2 = "2002";
            string extn3 = "2003";

            string accountCode = "34";

            string dnis = "1234";

            //Act
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 1, dnis);

            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 2, dnis);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            // Agent and VoiceExtension are checked as one sum, so the test holds whichever of the
            // two maps each unknown number is filed under. 6 + 0 + 1 + 1 = 8, as in the
            // nothing-configured test.
            Assert.AreEqual(6, (list1[DeviceTypes.Agent].Count + list1[DeviceTypes.VoiceExtension].Count));
            // The queue number sent as digits dialed is expected not to be listed as a HuntGroup.
            Assert.AreEqual(0, list1[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(1, list1[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(1, list1[DeviceTypes.DNIS].Count);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            Assert.AreEqual(6, (list2[DeviceTypes.Agent].Count + list2[DeviceTypes.VoiceExtension].Count));
            Assert.AreEqual(0, list2[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(1, list2[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(1, list2[DeviceTypes.DNIS].Count);

            // The rows are added only after the records were processed. No Load or LoadBasic
            // follows before the audit in this test.
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId1), true, false, "1");
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId2), true, false, "1");
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId3), true, false, "1");

            yf.AddQueue(Global.YoursiteDS, queueReporting, queueId);

            yf.AddExtn(Global.YoursiteDS, extn1, false);
            yf.AddExtn(Global.YoursiteDS, extn2, false);
            yf.AddExtn(Global.YoursiteDS, extn3, false);

            yf.AddAccountCode(Global.YoursiteDS, accountCode, false);

            // The audit then runs on each node. Every map, including AccountCode and DNIS, is
            // expected to be empty afterwards.
            AddDnis(dnis, m_media1Pkey);
            AddDnis(dnis, m_media2Pkey);

            (m_stats.GetMedia("1") as VoiceMediaServer).AuditDevicesAlarm(true);
            (m_stats.GetMedia("2") as VoiceMediaServer).AuditDevicesAlarm(true);

            // The test reads the map again rather than reusing the earlier reference.
            list1 = (m_stats.GetMedia("1") as VoiceMediaServer).MissingDevicesInUse;
            Assert.AreEqual(0, list1[DeviceTypes.Agent].Count);
            Assert.AreEqual(0, list1[DeviceTypes.VoiceExtension].Count);
            Assert.AreEqual(0, list1[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(0, list1[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(0, list1[DeviceTypes.DNIS].Count);

            list2 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            Assert.AreEqual(0, list2[DeviceTypes.Agent].Count);
            Assert.AreEqual(0, list2[DeviceTypes.VoiceExtension].Count);
            Assert.AreEqual(0, list2[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(0, list2[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(0, list2[DeviceTypes.DNIS].Count);
        }

        [Test]
        public void TestClearingMissingDevices_SMDR_TwoNode_Same_Extn_and_Agent_Ids_Only_add_Agents() {
            //Arrange
            string queueReporting = "P001";

            string queueId = "1000";

            string agentId1 = "1001";
            string agentId2 = "1002";
            string agentId3 = "1003";

            string extn1 = "1001";
            string extn2 = "1002";
            string extn3 = "1003";

            string accountCode = "34";

            string dnis = "1234";

            //Act
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 1, dnis);

            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 2, dnis);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            // Extension numbers reuse the agent numbers, so the combined count drops from six to
            // three on each node.
            Assert.AreEqual(3, (list1[DeviceTypes.Agent].Count + list1[DeviceTypes.VoiceExtension].Count));
            Assert.AreEqual(0, list1[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(1, list1[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(1, list1[DeviceTypes.DNIS].Count);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            Assert.AreEqual(3, (list2[DeviceTypes.Agent].Count + list2[DeviceTypes.VoiceExtension].Count));
            Assert.AreEqual(0, list2[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(1, list2[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(1, list2[DeviceTypes.DNIS].Count);

            // Agents are added using the extension variables, whose values equal the agent IDs. No
            // extension rows are added in this test.
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(extn1), true, false, "1");
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(extn2), true, false, "1");
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(extn3), true, false, "1");

            yf.AddQueue(Global.YoursiteDS, queueReporting, queueId);
            yf.AddAccountCode(Global.YoursiteDS, accountCode, false);

            AddDnis(dnis, m_media1Pkey);
            AddDnis(dnis, m_media2Pkey);

            (m_stats.GetMedia("1") as VoiceMediaServer).AuditDevicesAlarm(true);
            (m_stats.GetMedia("2") as VoiceMediaServer).AuditDevicesAlarm(true);

            list1 = (m_stats.GetMedia("1") as VoiceMediaServer).MissingDevicesInUse;
            // The Agent map and the VoiceExtension map below are both expected to be empty after
            // the audit, although only agent rows were added for the shared numbers.
            Assert.AreEqual(0, list1[DeviceTypes.Agent].Count);
            Assert.AreEqual(0, list1[DeviceTypes.VoiceExtension].Count);
            Assert.AreEqual(0, list1[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(0, list1[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(0, list1[DeviceTypes.DNIS].Count);

            list2 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            Assert.AreEqual(0, list2[DeviceTypes.Agent].Count);
            Assert.AreEqual(0, list2[DeviceTypes.VoiceExtension].Count);
            Assert.AreEqual(0, list2[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(0, list2[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(0, list2[DeviceTypes.DNIS].Count);
        }

        [Test]
        public void TestClearingMissingDevices_SMDR_TwoNode_Same_Extn_and_Agent_Ids_Only_add_Extn() {
            //Arrange
            string queueReporting = "P001";

            string queueId = "1000";

            string agentId1 = "1001";
            string agentId2 = "1002";
            string agentId3 = "1003";

            string extn1 = "1001";
            string extn2 = "1002";
            string extn3 = "1003";

            string accountCode = "34";

            string dnis = "1234";

            //Act
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 1, dnis);
            InjectSMDRRecord("1", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 1, dnis);

            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "T123", "T124", queueReporting, accountCode, "T125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), "X123", "X124", queueReporting, accountCode, "X125", 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), extn1, agentId2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, extn2, queueReporting, accountCode, agentId3, 2, dnis);
            InjectSMDRRecord("2", testTime, new TimeSpan(0, 2, 34), agentId1, agentId2, queueReporting, accountCode, extn3, 2, dnis);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            Assert.AreEqual(3, (list1[DeviceTypes.Agent].Count + list1[DeviceTypes.VoiceExtension].Count));
            Assert.AreEqual(0, list1[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(1, list1[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(1, list1[DeviceTypes.DNIS].Count);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            Assert.AreEqual(3, (list2[DeviceTypes.Agent].Count + list2[DeviceTypes.VoiceExtension].Count));
            Assert.AreEqual(0, list2[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(1, list2[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(1, list2[DeviceTypes.DNIS].Count);

            yf.AddQueue(Global.YoursiteDS, queueReporting, queueId);

            // This time only extension rows are added for the shared numbers, and no agent rows.
            yf.AddExtn(Global.YoursiteDS, extn1, false);
            yf.AddExtn(Global.YoursiteDS, extn2, false);
            yf.AddExtn(Global.YoursiteDS, extn3, false);

            yf.AddAccountCode(Global.YoursiteDS, accountCode, false);

            AddDnis(dnis, m_media1Pkey);
            AddDnis(dnis, m_media2Pkey);

            (m_stats.GetMedia("1") as VoiceMediaServer).AuditDevicesAlarm(true);
            (m_stats.GetMedia("2") as VoiceMediaServer).AuditDevicesAlarm(true);

            list1 = (m_stats.GetMedia("1") as VoiceMediaServer).MissingDevicesInUse;
            // The Agent map is still expected to be empty after the audit, mirroring the previous
            // test with the roles swapped.
            Assert.AreEqual(0, list1[DeviceTypes.Agent].Count);
            Assert.AreEqual(0, list1[DeviceTypes.VoiceExtension].Count);
            Assert.AreEqual(0, list1[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(0, list1[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(0, list1[DeviceTypes.DNIS].Count);

            list2 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            Assert.AreEqual(0, list2[DeviceTypes.Agent].Count);
            Assert.AreEqual(0, list2[DeviceTypes.VoiceExtension].Count);
            Assert.AreEqual(0, list2[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(0, list2[DeviceTypes.AccountCode].Count);
            Assert.AreEqual(0, list2[DeviceTypes.DNIS].Count);
        }

        [Test]
        public void TestClearingMissingDevices_ACD_TwoNode() {
            //Arrange
            string queueReporting = "P001";
            string queueId = "1000";
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";

            //Act
            InjectAllACDTypes("1", queueReporting, agentId, extn, mkbCode, accountCode);
            InjectAllACDTypes("2", queueReporting, agentId, extn, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer)
                .MissingDevicesInUse;
            // Without any configuration, each of the five kinds is expected to hold exactly one
            // entry on each node.
            Assert.AreEqual(1, list1[DeviceTypes.Agent].Count);
            Assert.AreEqual(1, list1[DeviceTypes.VoiceExtension].Count);
            Assert.AreEqual(1, list1[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(1, list1[DeviceTypes.MakeBusyReasonCode].Count);
            Assert.AreEqual(1, list1[DeviceTypes.AccountCode].Count);

            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer)
                .MissingDevicesInUse;
            Assert.AreEqual(1, list2[DeviceTypes.Agent].Count);
            Assert.AreEqual(1, list2[DeviceTypes.VoiceExtension].Count);
            Assert.AreEqual(1, list2[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(1, list2[DeviceTypes.MakeBusyReasonCode].Count);
            Assert.AreEqual(1, list2[DeviceTypes.AccountCode].Count);

            // Agent, queue, extension and make-busy code are added, but not the account code, and
            // the checks after the audit do not look at AccountCode.
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, false, "1");
            yf.AddQueue(Global.YoursiteDS, queueReporting, queueId);
            yf.AddExtn(Global.YoursiteDS, extn, false);
            // Here the make-busy code's second argument is the code itself, where the other tests
            // pass an empty string.
            yf.AddMakeBusyCode(Global.YoursiteDS, mkbCode.ToString(), mkbCode.ToString(), "1");

            (m_stats.GetMedia("1") as VoiceMediaServer).AuditDevicesAlarm(true);
            (m_stats.GetMedia("2") as VoiceMediaServer).AuditDevicesAlarm(true);

            list1 = (m_stats.GetMedia("1") as VoiceMediaServer).MissingDevicesInUse;
            // No LoadBasic runs between adding the rows and the audit in this test.
            Assert.AreEqual(0, list1[DeviceTypes.Agent].Count);
            Assert.AreEqual(0, list1[DeviceTypes.VoiceExtension].Count);
            Assert.AreEqual(0, list1[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(0, list1[DeviceTypes.MakeBusyReasonCode].Count);

            list2 = (m_stats.GetMedia("2") as VoiceMediaServer).MissingDevicesInUse;
            Assert.AreEqual(0, list2[DeviceTypes.Agent].Count);
            Assert.AreEqual(0, list2[DeviceTypes.VoiceExtension].Count);
            Assert.AreEqual(0, list2[DeviceTypes.HuntGroup].Count);
            Assert.AreEqual(0, list2[DeviceTypes.MakeBusyReasonCode].Count);
        }

        [Test]
        public void TestClearingHistoricalDevices_ACD_TwoNode() {
            //Arrange
            string queueReporting = "P001";
            string agentId = "1001";
            string extn = "1002";
            int mkbCode = 5;
            string accountCode = "1212";

            // Only the agent is configured, and it is marked not realtime before LoadBasic.
            yf.AddAgent(Global.YoursiteDS, Convert.ToInt32(agentId), true, false, "1");
            yf.GetAgentRow(Global.YoursiteDS, agentId).IsRealTime = false;
            m_stats.LoadBasic();

            //Act
            InjectAllACDTypes("1", queueReporting, agentId, extn, mkbCode, accountCode);
            InjectAllACDTypes("2", queueReporting, agentId, extn, mkbCode, accountCode);

            //Assert
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list1 = (m_stats.GetMedia("1") as VoiceMediaServer).HistoricalDevicesInUse;
            // Node 1 holds one historical agent.
            Assert.AreEqual(1, list1[DeviceTypes.Agent].Count);
            Dictionary<DeviceTypes, Dictionary<string, AlarmState>> list2 = (m_stats.GetMedia("2") as VoiceMediaServer).HistoricalDevicesInUse;
            // Node 2 holds no historical agent, even though it received the same records.
            Assert.AreEqual(0, list2[DeviceTypes.Agent].Count);

            // Setting the row back to realtime, then calling LoadBasic and the audit, is the
            // sequence the test expects to clear node 1's historical entry.
            yf.GetAgentRow(Global.YoursiteDS, agentId).IsRealTime = true;
            m_stats.LoadBasic();
            (m_stats.GetMedia("1") as VoiceMediaServer).AuditDevicesAlarm(true);
            (m_stats.GetMedia("2") as VoiceMediaServer).AuditDevicesAlarm(true);

            list1 = (m_stats.GetMedia("1") as VoiceMediaServer).HistoricalDevicesInUse;
            Assert.AreEqual(0, list1[DeviceTypes.Agent].Count);
            list2 = (m_stats.GetMedia("2") as VoiceMediaServer).HistoricalDevicesInUse;
            Assert.AreEqual(0, list2[DeviceTypes.Agent].Count);
        }

        //Helpers
        void InjectAllACDTypes(string mediaServer, string queueReporting, string agentId, string extn, int mkbCode,
            string accountCode) {
            // Sends nineteen records to one node, in a fixed order and all stamped with testTime.
            // Four carry the queue reporting number: AnswerACD, AnswerRemoteACD, Ringing and
            // StopRinging. SetMKB carries the make-busy code. The rest carry the extension, and
            // every record carries the agent ID.
            InjectACDRecord(mediaServer, acdSim.CreateACDAnswerACD(testTime, queueReporting, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDAnswerNonACD(testTime, extn, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDAnswerRemoteACD(testTime, queueReporting, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDHold(testTime, extn, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDHoldAbandon(testTime, extn, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDIdle(testTime, extn, agentId, 0, IdleAgentModifier.RINGING));
            InjectACDRecord(mediaServer, acdSim.CreateACDLogin(testTime, extn, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDLogout(testTime, extn, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDMakeOutbound(testTime, extn, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDRemoveDND(testTime, extn, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDRemoveMKB(testTime, extn, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDRemoveWorktimer(testTime, extn, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDRetrieveHold(testTime, extn, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDRinging(testTime, queueReporting, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDSetDND(testTime, extn, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDSetMKB(testTime, extn, agentId, mkbCode));
            InjectACDRecord(mediaServer, acdSim.CreateACDStopRinging(testTime, queueReporting, agentId, 0));
            InjectACDRecord(mediaServer, acdSim.CreateACDWorktimer(testTime, extn, agentId, 0));
            // Hand-built record text that joins the extension, agent ID and account code with
            // three spaces. It is the only one of the nineteen that carries the account code; the
            // failover tests, which skip this helper, send no account code at all.
            InjectACDRecord(mediaServer, "--k085404" + extn + "   " + agentId + "   " + accountCode);
        }

        /// <summary>
        /// Builds one SMDR record on the shared simulator, checks that it parses, and passes it to
        /// the sequencer as a record from node mediaID. sysId is written into the record rather
        /// than taken from the node, which is how the system-ID tests create mismatches.
        /// </summary>
        void InjectSMDRRecord(string mediaID, DateTime time, TimeSpan duration, string callingExtn, string called, string dd, string accountCode, string thirdparty, int sysId, string dnis) {
            // Runs first because SetTransConf below is called only for a non-empty third party.
            // The reset is what stops an earlier call's fields from being reused.
            sim.ResetSMDRRecord();
            sim.SetAccountCode(accountCode);
            sim.SetCalledParty(called);
            sim.SetCallingParty(callingExtn);
            sim.SetDigitsDialed(dd);
            // Only hours, minutes and seconds are passed, so any whole days in the TimeSpan are
            // dropped. For example, 2:34 becomes (0, 2, 34).
            sim.SetDurationTime(duration.Hours, duration.Minutes, duration.Seconds);
            // Date and time both come from the same DateTime, so a rollback test only has to shift
            // one value.
            sim.SetRecordDate(time);
            sim.SetRecordTime(time);
            sim.SetThirdParty(thirdparty);
            // Every call in this fixture passes a non-empty third party, so every injected SMDR
            // record gets the 'X' flag.
            if (!String.IsNullOrEmpty(thirdparty)) {
                sim.SetTransConf('X');
            }
            // The system ID comes from the caller, independent of mediaID.
            sim.SetSystemID(sysId);
            sim.SetDNIS(dnis);

            // A fresh parser for each record, given the record's own year, while the simulator's
            // parser was given the current year in Init.
            SX2KSMDRParser parser = new SX2KSMDRParser(time.Year);
            // The record is created with the node, manager, sequencer and this parser before Parse
            // runs. The node comes from m_stats, the field, even in tests that declare a local
            // manager of the same name.
            SX2KSMDRRecord rec = new SX2KSMDRRecord(m_stats.GetMedia(mediaID), m_stats, m_cs, parser, string.Empty);
            // Stops the test at the injection point if the simulated text does not parse, instead
            // of passing an unparsed record on.
            Assert.IsTrue(parser.Parse(sim.GetRecordString()));
            // Writes the parsed record text to the test output, which helps when reading failures.
            Console.WriteLine(parser.Record.TrimEnd());
            // Processing happens synchronously from the test's point of view: the assertions that
            // follow read node state directly after these calls.
            m_cs.ProcessNewRecord(rec);
        }

        /// <summary>
        /// ACD counterpart of InjectSMDRRecord. It parses a ready-made record string with a fresh
        /// parser, asserts that it parsed, and routes it through m_cs for node mediaID.
        /// </summary>
        void InjectACDRecord(string mediaID, string record) {
            SX2KACDParser parser = new SX2KACDParser();
            SX2KACDRecord rec = new SX2KACDRecord(m_stats.GetMedia(mediaID), m_stats, m_cs, parser);
            // A record string that fails to parse stops the test here, before ProcessNewRecord is
            // reached.
            Assert.IsTrue(parser.Parse(record));
            Console.WriteLine(parser.Record.TrimEnd());
            m_cs.ProcessNewRecord(rec);
        }

        /// <summary>
        /// Links the processing chain, installs a license and loads the manager. Init calls it with
        /// true, and summary-mode tests call it again with false, which replaces m_cs but keeps the
        /// same m_stats instance.
        /// </summary>
        void SetupCallSequencer(bool realtime) {
            // A new sequencer each time, so the links below always point at the current instance.
            m_cs = new CallSequencer(realtime, false);
            // The call accounting manager is linked to the new sequencer, and the statistics
            // manager is then linked to the call accounting manager.
            CallAccountingMgr ca = new CallAccountingMgr();
            ca.SetOnRecordAnalyzed(m_cs);
            m_stats.SetOnRecordAnalyzed(ca);
            // The license is filled in and assigned to Global.License before Load receives it.
            LicenseInformation li = new LicenseInformation();
            li.IsLicensedForBusinessReporter = true;
            li.IsLicensedForCCNetworkLicense = true;
            li.TotalCCPremiumEmployeeLicenses = 200;
            li.IsLicensedForCCNetworkLicense = true;
            li.SetAllocation(new LicenseAllocation());
            Global.License = li;
            // An empty phone-number collection is assigned before Load runs.
            m_stats.HideInReportPhoneNumbers = new PhoneNumberCollection();

            // Load must succeed, or the whole test fails during setup.
            Assert.IsTrue(m_stats.Load(li));
            // Set after Load, from the same argument: realtime true gives IsOnDemandSummarizeMode
            // false, and false gives true.
            Global.IsOnDemandSummarizeMode = !realtime;

            //acd record to mimic a 3300aci. node is only put online when a record is seen
            InjectACDRecord("1", "--R01020320080810");
            // The same record also goes to node 2, so both nodes start online. Assertions on
            // GetMedia("2") rely on this even in tests that send nothing else there.
            InjectACDRecord("2", "--R01020320080810");

        }

        /// <summary>
        /// Adds one SMDR options row that ties a system ID to a node, found through the node's
        /// PKey. Only FKNode and SystemIdentification differ between calls. The reporting options
        /// shown are all switched on, and the audit columns get empty names, new client GUIDs and
        /// the current time. A second call for the same node adds another row rather than replacing
        /// the first.
        /// </summary>
        private void AddSMDROptions(string mediaID, int sysId) {
            DSYourSite.tblConfig_SMDROptionsRow row = Global.YoursiteDS.tblConfig_SMDROptions.NewtblConfig_SMDROptionsRow();
            row.Pkey = Guid.NewGuid();
            // The cast to Device gives access to PKey.
            row.FKNode = ((Device)m_stats.GetMedia(mediaID)).PKey;
            // The value the system-ID tests later compare against the sysId written into each
            // record.
            row.SystemIdentification = sysId;
            row.AccountCodeReportingForInternalCalls = true;
            row.CreatedBy = "";
            row.CreatedByClientId = Guid.NewGuid();
            row.CreatedOn = DateTime.Now;
            row.ExtendedDigitLength = true;
            row.ExtendedTimeToAnswer = true;
            row.ExternalHotDeskUserReporting = true;
            row.LocationInformationReporting = true;
            row.McdReportTransfers = "";
            row.ModifiedBy = "";
            row.ModifiedByClientId = Guid.NewGuid();
            row.ModifiedOn = DateTime.Now;
            row.NetworkFormat = true;
            row.NumberDeliveryReporting = true;
            row.OliNodeIdFormatForIncomingTrunkCalls = true;
            row.PathReportingForInternalAcd2Calls = true;
            row.ReportAccountCodes = true;
            row.ReportAttendantName = true;
            row.ReportIncomingCalls = true;
            row.ReportInternalCalls = true;
            row.ReportInternalUnansweredCalls = true;
            row.ReportMeterPulses = true;
            row.ReportOutgoingCalls = true;
            row.SmdrExtendedReportingLevel1 = true;
            row.SmdrExtendedReportingLevel2 = true;
            row.SmdrMeterUnitPerStation = true;
            row.SmdrRecordTransfer = true;
            row.StandardizedCallIdFormat = true;
            row.StandardizedNetworkOli = true;
            row.SuiteServicesReporting = true;
            row.TimeChangeReporting = true;
            row.TwentyFourHourTimeReporting = true;
            row.TwoBChannelTransferReporting = true;
            // Added straight to the static dataset, so it affects every later lookup in the same
            // test.
            Global.YoursiteDS.tblConfig_SMDROptions.AddtblConfig_SMDROptionsRow(row);
        }

        /// <summary>
        /// Adds one DNIS row owned by the given node, whose Reporting value is the number the SMDR
        /// records carry in their DNIS slot. Tests call it once per node to register the same
        /// number on both.
        /// </summary>
        private void AddDnis(string reporting, Guid nodePkey) {
            DSYourSite.tblConfig_DNISRow row = Global.YoursiteDS.tblConfig_DNIS.NewtblConfig_DNISRow();
            row.Auto_Programmed = true;
            row.CreatedBy = "";
            row.CreatedByClientId = Guid.NewGuid();
            row.CreatedOn = DateTime.Now;
            row.FKNode = nodePkey;
            row.Last_Modified = DateTime.Now;
            row.ModifiedBy = "";
            row.ModifiedByClientId = Guid.NewGuid();
            row.ModifiedOn = DateTime.Now;
            row.Name = "dnis";
            row.Pkey = Guid.NewGuid();
            // The only value apart from FKNode that varies between calls.
            row.Reporting = reporting;
            row.Short_Abd = 1;
            row.Service_Level = 1;
            Global.YoursiteDS.tblConfig_DNIS.AddtblConfig_DNISRow(row);
        }


        //Test Classes

        class testMediaServer : MediaServer {
            /// <summary>
            /// Signature of the base-class existence checks this class wraps. The first out flag is
            /// triggerMissinglAlarm and the second is triggerHistoricalAlarm. The checks are passed
            /// as method groups, so they must keep this parameter order.
            /// </summary>
            public delegate void CheckExistanceOf(string reporting, out bool triggerMissinglAlarm, out bool triggerHistoricalAlarm);

            /// <summary>
            /// Builds a MediaServer that is not one of the fixture's nodes, over the given manager
            /// cast to StatisticMgr. Tests call Load on it before running any check.
            /// </summary>
            public testMediaServer(Guid pKey, string ID, string Name, TestingDeviceMgr deviceMgr)
                : base(pKey, ID, Name, (StatisticMgr)deviceMgr) {
                // Runs in the constructor, so the maps exist before Load and before any check.
                InitializeMissingDevicesMaps();
            }

            /// <summary>
            /// Runs one check and returns its two flags under the keys "Historical" and "Missing".
            /// The callee must assign both out parameters, so the false starting values are never
            /// returned as they are.
            /// </summary>
            public Dictionary<string, bool> testCheckExistanceOf(string reporting, CheckExistanceOf check) {
                bool missing = false;
                bool historical = false;
                // The argument order follows the delegate: missing first, historical second.
                // Swapping them would swap the two results.
                check(reporting, out missing, out historical);
                return new Dictionary<string, bool>() { { "Historical", historical }, { "Missing", missing } };
            }

            /// <summary>
            /// True only when the agent check reports historical and not missing, the result
            /// expected for a non-realtime agent.
            /// </summary>
            public bool testCheckAgentExistenceInDSYoursite(string reporting) {
                Dictionary<string, bool> results = testCheckExistanceOf(reporting, CheckAgentExistenceInDSYoursite);
                return (results["Historical"] && !results["Missing"]);
            }

            /// <summary>
            /// Same rule applied to the extension check.
            /// </summary>
            public bool testCheckExtnExistenceInDSYoursite(string reporting) {
                Dictionary<string, bool> results = testCheckExistanceOf(reporting, CheckExtnExistenceInDSYoursite);
                return (results["Historical"] && !results["Missing"]);
            }

            /// <summary>
            /// Same rule applied to the queue check; callers pass the queue's reporting number.
            /// </summary>
            public bool testCheckQueueExistenceInDSYoursite(string reporting) {
                Dictionary<string, bool> results = testCheckExistanceOf(reporting, CheckQueueExistenceInDSYoursite);
                return (results["Historical"] && !results["Missing"]);
            }

            /// <summary>
            /// Same rule for make-busy codes. The remaining wrappers apply it to DNIS and
            /// account-code checks.
            /// </summary>
            public bool testCheckMakeBusyCodeExistenceInDSYoursite(string reporting) {
                Dictionary<string, bool> results = testCheckExistanceOf(reporting, CheckMakeBusyCodeExistenceInDSYoursite);
                return (results["Historical"] && !results["Missing"]);
            }

            public bool testCheckDNISExistenceInDSYoursite(string reporting) {
                Dictionary<string, bool> results = testCheckExistanceOf(reporting, CheckDNISExistenceInDSYoursite);
                return (results["Historical"] && !results["Missing"]);
            }

            public bool testCheckAccountCodeExistenceInDSYoursite(string reporting) {
                Dictionary<string, bool> results = testCheckExistanceOf(reporting, CheckAccountCodeExistenceInDSYoursite);
                return (results["Historical"] && !results["Missing"]);
            }

            /// <summary>
            /// Opposite expectation: true only when neither flag is set. It shows that an agent ID
            /// looked up as an extension raises no alarm of either kind.
            /// </summary>
            public bool testAgentIDAsExtnDoesNotCauseMissingExtn(string reporting) {
                Dictionary<string, bool> results = testCheckExistanceOf(reporting, CheckExtnExistenceInDSYoursite);
                return (!results["Historical"] && !results["Missing"]);
            }
        }
    }
}
