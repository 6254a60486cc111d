/*
 * Builds a shared NUnit fixture for reporting-statistics tests. Before each test, Init fills a new
 * in-memory site dataset with one node and fixed sets of devices, agents, groups, employees,
 * queues, codes and DNIS rows. It then loads the statistic engine over that dataset and keeps the
 * resulting runtime objects in protected fields. Records flow from the statistic manager through a
 * call accounting manager to the call sequencer, and one MediaObjectLinker feeds node "1". The
 * Use...As helpers edit one configuration row, commit it, reload the engine and return the
 * refreshed object by ref; the Assert... helpers compare statistic records field by field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.UnitTests.Common.TestDevices;
using NUnit.Framework;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.UnitTests.Common
{
    /// <summary>
    /// Derived fixtures inherit a loaded single-node environment, rebuilt by Init before each test
    /// unless an override skips base.Init. The engine fields Init assigns (m_stats, m_cs, mgr, sim,
    /// smdrSim, yf, license) and the mediasById map are inherited rather than declared here. The
    /// device fields below are filled only after m_stats.Load succeeds. Tests that re-key a device
    /// must pass the field by ref to the matching Use...As helper so the field follows the reload.
    /// </summary>
    public class ReportingStatisticsTestBase : TesterBase
    {
        /// <summary>
        /// Linker for the single configured node. Init builds it on mediaServer1 and registers it
        /// through AddMedia. GetMediaLinker returns it when a caller passes a null or empty media
        /// id.
        /// </summary>
        protected MediaObjectLinker m_media;
        /// <summary>
        /// Runtime media server for node "1", fetched from the statistic manager after Load. Its
        /// PKey and ID seed m_media. UseNodeAs can replace it with the object fetched again after a
        /// reload.
        /// </summary>
        protected VoiceMediaServer mediaServer1;
        /// <summary>
        /// Employees whose reporting values are "1" to "5". They are fetched with GetEmployee,
        /// which takes no node id. UseEmployeeAs replaces a referenced field when a test re-keys
        /// it.
        /// </summary>
        protected Employee employee1;
        protected Employee employee2;
        protected Employee employee3;
        protected Employee employee4;
        protected Employee employee5;
        /// <summary>
        /// Voice agents looked up by reporting DN "2000" to "2004" on node "1". These are the
        /// string forms of the numbers passed to AddAgent.
        /// </summary>
        protected VoiceAgent agent1;
        protected VoiceAgent agent2;
        protected VoiceAgent agent3;
        protected VoiceAgent agent4;
        protected VoiceAgent agent5;
        /// <summary>
        /// Voice extensions with reporting numbers "1000" to "1004" on node "1".
        /// </summary>
        protected VoiceExtn extn1;
        protected VoiceExtn extn2;
        protected VoiceExtn extn3;
        protected VoiceExtn extn4;
        protected VoiceExtn extn5;
        /// <summary>
        /// Messaging port "4000". It is read through GetExtn like the extensions but held as the
        /// base Extn type, and UsePortAs keeps that type with no cast.
        /// </summary>
        protected Extn port1;
        /// <summary>
        /// Voice queues looked up by "P001" to "P005", the first string argument of each AddQueue
        /// call. All five share one schedule.
        /// </summary>
        protected VoiceQueue queue1;
        protected VoiceQueue queue2;
        protected VoiceQueue queue3;
        protected VoiceQueue queue4;
        protected VoiceQueue queue5;
        /// <summary>
        /// Agent groups looked up by "100" to "104". AddAgentGroup receives the same number in both
        /// of its numeric arguments.
        /// </summary>
        protected AgentGrp agentGroup1;
        protected AgentGrp agentGroup2;
        protected AgentGrp agentGroup3;
        protected AgentGrp agentGroup4;
        protected AgentGrp agentGroup5;
        /// <summary>
        /// Account codes fetched with Guid.Empty as the site key. accountCode is reporting "1",
        /// classificationCode is "2" and nonCompliantCode is "-1". These match the three
        /// AddAccountCode calls, which differ in their boolean flag.
        /// </summary>
        protected VoiceAccCode accountCode;
        protected VoiceAccCode classificationCode;
        protected VoiceAccCode nonCompliantCode;
        /// <summary>
        /// DNIS objects for reporting values "1" to "5". The extra DNIS rows "2100" and "2102"
        /// added in Init stay in the configuration without fields of their own.
        /// </summary>
        protected VoiceDNIS dnis1;
        protected VoiceDNIS dnis2;
        protected VoiceDNIS dnis3;
        protected VoiceDNIS dnis4;
        protected VoiceDNIS dnis5;
        /// <summary>
        /// The only trunk, reporting "1111" on node "1".
        /// </summary>
        protected VoiceTrunk trunk1;
        /// <summary>
        /// Init does not assign this field. The make-busy codes "0" to "-4" exist there only as
        /// configuration rows.
        /// </summary>
        protected MKBCode mkbCode1;
        /// <summary>
        /// UpdateParserDate reads testInterval at call time and copies its Year into the SMDR
        /// parsers and manual streams. Set testInterval before calling that helper.
        /// </summary>
        protected DateTime testInterval;
        protected DateTime testInterval2;


        // Initializes statistics global settings
        [SetUp]
        public virtual void Init()
        {
            // Runs before the statistics globals are loaded and the site dataset is rebuilt. Any
            // global this hook sets that the lines below also set will be overwritten by them.
            PreInit();
            // Loads the statistics globals first. TestReplace then swaps in a TestSMSettings
            // object, and the transfer-crediting flag on that object is switched on before the
            // swap. Tests built on this fixture therefore run with
            // SetCreditTransferredACDCallsAsACDForAllTransferredSegments enabled.
            StatisticGlobal.ForceLoad();
            // A new TestSMSettings is created on every Init. Changes a previous test made to the
            // settings therefore do not carry over once TestReplace has run.
            TestSMSettings setting = new TestSMSettings();
            setting.SetCreditTransferredACDCallsAsACDForAllTransferredSegments(true);
            StatisticGlobal.TestReplace(setting);
            
            // We need this for our SMDR unit testing.
            // The SMDR data is buffered for 5 minutes to deal with possible time out
            // of call records.
            // In our unit tests we don't want to have to tests to take so long.
            // As a result we set the time interval to something more reasonable
            // for unit tests that rely on SMDR data.
            StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds = 0u;

            // This is a process-wide flag, so it is reset here on every Init. A test that flips it
            // affects only itself and later code until the next setup.
            Global.IsOnDemandSummarizeMode = false;

            // A blank site is created on each Init and published as Global.YoursiteDS before any
            // rows are added. Everything loaded later is therefore built only from the rows added
            // in the following lines. config is a local alias for the same dataset.
            yf = new YoursiteFactory();
            Global.YoursiteDS = yf.CreateBlankOnlySite();
            DSYourSite config = Global.YoursiteDS;

            // The cluster's key links the node added next to this cluster.
            Guid clusterPK = yf.AddCluster(config, "ClusterName");
    
            // nodeID is the single node number. Its string form "1" is the key for GetMedia, both
            // simulation streams and every per-node device lookup further down.
            int nodeID = 1;
            // Adds a 3300 MiTAI node, and the linker below is built with
            // NodeTypes.ICP3300withMiTAI to match. node1PK ties the trunk, extensions, port,
            // queues and DNIS rows to this node.
            Guid node1PK = yf.Add3300MiTAINode(config, nodeID, true, clusterPK);
            // Trunk "1111" and, next, five extensions "1000" to "1004" and messaging port "4000"
            // are all placed under node1PK. Init later reads each one back by the same string.
            yf.AddTrunk(config, node1PK, "1111");
            yf.AddExtn(config, node1PK, "1000", true);
            yf.AddExtn(config, node1PK, "1001", true);
            yf.AddExtn(config, node1PK, "1002", true);
            yf.AddExtn(config, node1PK, "1003", true);
            yf.AddExtn(config, node1PK, "1004", true);
            // The port is added through AddMessagingPort but lives in the extension table. That is
            // why UsePortAs and Init reach it through tblConfig_Extension and GetExtn.
            yf.AddMessagingPort(config, node1PK, "4000");
            // Five voice agents, 2000 to 2004, each bound to node "1" by its string id. Init
            // fetches them again by reporting DN using the same numbers as strings, and an Assert
            // fails setup if one is missing.
            yf.AddAgent(config, 2000, true, true, nodeID.ToString(),
                true, YoursiteFactory.AgentType.Voice, "");
            yf.AddAgent(config, 2001, true, true, nodeID.ToString(),
                true, YoursiteFactory.AgentType.Voice, "");
            yf.AddAgent(config, 2002, true, true, nodeID.ToString(),
                true, YoursiteFactory.AgentType.Voice, "");
            yf.AddAgent(config, 2003, true, true, nodeID.ToString(),
                true, YoursiteFactory.AgentType.Voice, "");
            yf.AddAgent(config, 2004, true, true, nodeID.ToString(),
                true, YoursiteFactory.AgentType.Voice, "");
            // Five agent groups with equal numeric arguments. Their string forms are the keys used
            // for GetAgentGrp further down.
            yf.AddAgentGroup(config, 100, 100);
            yf.AddAgentGroup(config, 101, 101);
            yf.AddAgentGroup(config, 102, 102);
            yf.AddAgentGroup(config, 103, 103);
            yf.AddAgentGroup(config, 104, 104);
            // Employees hang off the enterprise site row. The first row of
            // tblEnterpriseConfig_Site, created by CreateBlankOnlySite, supplies their parent key;
            // indexing an empty table here would throw.
            Guid enterpPK = config.tblEnterpriseConfig_Site[0].Pkey;
            yf.AddEmployee(config, 1, enterpPK, YoursiteFactory.AgentType.Voice, "");
            yf.AddEmployee(config, 2, enterpPK, YoursiteFactory.AgentType.Voice, "");
            yf.AddEmployee(config, 3, enterpPK, YoursiteFactory.AgentType.Voice, "");
            yf.AddEmployee(config, 4, enterpPK, YoursiteFactory.AgentType.Voice, "");
            yf.AddEmployee(config, 5, enterpPK, YoursiteFactory.AgentType.Voice, "");

            // Reuses the first exclusion-day list if the blank site already has one, and otherwise
            // adds one. Either way, the schedule below receives a valid exclusion list key.
            Guid exclusionList = (Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0)
                ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey
                : yf.AddExclusionList(Global.YoursiteDS);
            // One schedule named "Test" that passes the same three arguments for each of the seven
            // days. Every queue added below shares it.
            Guid schedulePK = yf.AddSchedule(
                Global.YoursiteDS,
                exclusionList,
                "Test",
                0, 0x5A, true,  // sunday
                0, 0x5A, true,  // monday
                0, 0x5A, true,  // tuesday
                0, 0x5A, true,  // wednesday
                0, 0x5A, true,  // thursday
                0, 0x5A, true,  // friday
                0, 0x5A, true); // saturday

            // Five queues bound to schedulePK and node1PK. The first string, "P001" through
            // "P005", is the key Init passes to GetQueue. The second string is only stored here.
            yf.AddQueue(config, "P001", schedulePK, "3000", node1PK);
            yf.AddQueue(config, "P002", schedulePK, "3001", node1PK);
            yf.AddQueue(config, "P003", schedulePK, "3002", node1PK);
            yf.AddQueue(config, "P004", schedulePK, "3003", node1PK);
            yf.AddQueue(config, "P005", schedulePK, "3004", node1PK);
            // Three account codes that differ in reporting value and boolean flag. Init reads each
            // back with GetAccCode and Guid.Empty as the site.
            yf.AddAccountCode(Global.YoursiteDS, "-1", true);

            yf.AddAccountCode(Global.YoursiteDS, "1", false);

            yf.AddAccountCode(Global.YoursiteDS, "2", true);

            // Make-busy codes "0" to "-4" for node "1", each with its own descriptive name.
            yf.AddMakeBusyCode(config, "0", "Default", nodeID.ToString());
            yf.AddMakeBusyCode(config, "-1", "System Make Busy Code", nodeID.ToString());
            yf.AddMakeBusyCode(config, "-2", "Reseize Timer", nodeID.ToString());
            yf.AddMakeBusyCode(config, "-3", "Contact Center Work Timer", nodeID.ToString());
            yf.AddMakeBusyCode(config, "-4", "Overloaded", nodeID.ToString());

            // Seven DNIS rows on node1PK whose two number arguments are equal. Init reads back the
            // rows for "1" to "5"; "2100" and "2102" are only added.
            yf.AddDnis(config, node1PK, "DNIS 1", "1", "1");
            yf.AddDnis(config, node1PK, "DNIS 2", "2", "2");
            yf.AddDnis(config, node1PK, "DNIS 3", "3", "3");
            yf.AddDnis(config, node1PK, "DNIS 4", "4", "4");
            yf.AddDnis(config, node1PK, "DNIS 5", "5", "5");
            yf.AddDnis(config, node1PK, "2100, Agent", "2100", "2100");
            yf.AddDnis(config, node1PK, "2102, Agent", "2102", "2102");
            
            // A new StatisticMgr and CallSequencer are created per test, replacing the references
            // TearDown set to null. The conversation tracker is attached in real-time mode and is
            // built with m_stats.
            m_stats = new jaltaRen.BAL.DataAnalysis.Statistics.StatisticMgr();
            m_cs = new CallSequencer();
            m_stats.CallTracking = new ConversationTracker(m_stats) { Realtime = true };

            // Links the record chain through SetOnRecordAnalyzed: the call accounting manager is
            // attached to the sequencer, and m_stats is attached to the call accounting manager.
            // Both links are in place before Load and before any linker is created.
            CallAccountingMgr cam = new CallAccountingMgr();
            cam.SetOnRecordAnalyzed(m_cs);

            m_stats.SetOnRecordAnalyzed(cam);

            // CreateLicense and PreDBLoad are base-class steps. The license receives an empty
            // LicenseAllocation before it is published as Global.License and passed to Load.
            license = CreateLicense();
            license.SetAllocation(new jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseAllocation());

            // This must be called BEFORE creating the media servers
            PreDBLoad();

            // a loaded environment relies on the global settings
            Global.License = license;

            // tmpStatisticMgr is only another reference to m_stats. Load(license) reads the
            // dataset built above, and setup fails through Assert.IsTrue if the load reports
            // false.
            jaltaRen.BAL.DataAnalysis.Statistics.StatisticMgr tmpStatisticMgr = m_stats;
            Assert.IsTrue(tmpStatisticMgr.Load(license));

            // Simulation streams for the ACD and SMDR feeds of node "1". The SMDR parser starts
            // with the current calendar year; UpdateParserDate sets a year only on the parsers and
            // streams held by the registered linkers.
            sim = new SX2KACDSimulationStream(nodeID.ToString(), new SX2KACDParser());
            smdrSim = new SX2KSMDRSimulationStream_GoldenRules(nodeID.ToString(), new SX2KSMDRParser(DateTime.Now.Year));

           tmpStatisticMgr = m_stats;
            // GetMedia returns the runtime object for node "1". The as-cast yields null for
            // anything that is not a VoiceMediaServer, and the Assert then fails setup.
            mediaServer1 = tmpStatisticMgr.GetMedia(nodeID.ToString()) as VoiceMediaServer;
            Assert.IsNotNull(mediaServer1);

            // Applied to the runtime media server after Load, not to the configuration dataset.
            // The object in mediaServer1 therefore carries the value 7 when the linker is built
            // from it.
            mediaServer1.PhoneRegionalSettings.LocalNumberMinLength = 7;

            // Built from the loaded media server's key and id, the 3300 MiTAI node type, and the
            // shared statistic manager and call sequencer. Records it handles therefore reach the
            // same m_stats that the tests query.
            m_media = new MediaObjectLinker(mediaServer1.PKey, mediaServer1.ID, BAL.NodeTypes.ICP3300withMiTAI, m_stats, m_cs);

            // Set the streams to prevent dumping huge ixc files on the hard drive.
            m_media.StateMachine.SetStream(m_media.PrimaryStream);
            // Both calls go to the same state machine, first with the primary stream and then with
            // the secondary stream. UpdateParserDate later casts both of these streams to
            // ManualStream.
            m_media.StateMachine.SetStream(m_media.SecondaryStream);

            // A new linker manager is created per test. AddMedia registers m_media with it before
            // mgr.Load runs, as the comment below requires.
            mgr = new ObjectLinkerMgr();
            AddMedia(m_media);

            // Must be called AFTER all media were added
            mgr.Load(null, license, false);
            
            // Runs after the linker manager has loaded and before any device field is fetched.
            m_stats.SetDefaultAgentPresence();

            tmpStatisticMgr = m_stats;

            // From here on, Init fetches each configured object by node id "1" and its reporting
            // string, casting it to the voice type where one is declared. Every lookup is followed
            // by a labelled Assert.IsNotNull, so a missing or wrongly typed object fails setup and
            // names the device.
            dnis1 = tmpStatisticMgr.GetDNIS(nodeID.ToString(), "1") as VoiceDNIS;
            Assert.IsNotNull(dnis1, "DNIS 1");
            dnis2 = tmpStatisticMgr.GetDNIS(nodeID.ToString(), "2") as VoiceDNIS;
            Assert.IsNotNull(dnis2, "DNIS 2");
            dnis3 = tmpStatisticMgr.GetDNIS(nodeID.ToString(), "3") as VoiceDNIS;
            Assert.IsNotNull(dnis3, "DNIS 3");
            dnis4 = tmpStatisticMgr.GetDNIS(nodeID.ToString(), "4") as VoiceDNIS;
            Assert.IsNotNull(dnis4, "DNIS 4");
            dnis5 = tmpStatisticMgr.GetDNIS(nodeID.ToString(), "5") as VoiceDNIS;
            Assert.IsNotNull(dnis5, "DNIS 5");

            // The trunk is looked up by reporting "1111", the value given to AddTrunk.
            trunk1 = tmpStatisticMgr.GetTrunk(nodeID.ToString(), "1111") as VoiceTrunk;
            Assert.IsNotNull(trunk1, "Trunk 1");

            extn1 = tmpStatisticMgr.GetExtn(nodeID.ToString(), "1000") as VoiceExtn;
            Assert.IsNotNull(extn1, "Extension 1");

            extn2 = tmpStatisticMgr.GetExtn(nodeID.ToString(), "1001") as VoiceExtn;
            Assert.IsNotNull(extn2, "Extension 2");
            
            extn3 = tmpStatisticMgr.GetExtn(nodeID.ToString(), "1002") as VoiceExtn;
            Assert.IsNotNull(extn3, "Extension 3");
            
            extn4 = tmpStatisticMgr.GetExtn(nodeID.ToString(), "1003") as VoiceExtn;
            Assert.IsNotNull(extn4, "Extension 4");
            
            extn5 = tmpStatisticMgr.GetExtn(nodeID.ToString(), "1004") as VoiceExtn;
            Assert.IsNotNull(extn5, "Extension 5");

            // The port is cast only to Extn. A port reloaded as any Extn subtype therefore passes
            // this check.
            port1 = tmpStatisticMgr.GetExtn(nodeID.ToString(), "4000") as Extn;
            Assert.IsNotNull(port1, "Port 1");

            // Agents are found by reporting DN, not by a directory number of a device.
            agent1 = tmpStatisticMgr.GetAgentByReportingDN(nodeID.ToString(), "2000") as VoiceAgent;
            Assert.IsNotNull(agent1, "Agent 1");

            agent2 = tmpStatisticMgr.GetAgentByReportingDN(nodeID.ToString(), "2001") as VoiceAgent;
            Assert.IsNotNull(agent2, "Agent 2");

            agent3 = tmpStatisticMgr.GetAgentByReportingDN(nodeID.ToString(), "2002") as VoiceAgent;
            Assert.IsNotNull(agent3, "Agent 3");

            agent4 = tmpStatisticMgr.GetAgentByReportingDN(nodeID.ToString(), "2003") as VoiceAgent;
            Assert.IsNotNull(agent4, "Agent 4");

            agent5 = tmpStatisticMgr.GetAgentByReportingDN(nodeID.ToString(), "2004") as VoiceAgent;
            Assert.IsNotNull(agent5, "Agent 5");

            // GetAgentGrp results are used without a cast. Only a null result fails these checks.
            agentGroup1 = tmpStatisticMgr.GetAgentGrp(nodeID.ToString(), "100");
            Assert.IsNotNull(agentGroup1, "Agent Group 1");

            agentGroup2 = tmpStatisticMgr.GetAgentGrp(nodeID.ToString(), "101");
            Assert.IsNotNull(agentGroup2, "Agent Group 2");

            agentGroup3 = tmpStatisticMgr.GetAgentGrp(nodeID.ToString(), "102");
            Assert.IsNotNull(agentGroup3, "Agent Group 3");

            agentGroup4 = tmpStatisticMgr.GetAgentGrp(nodeID.ToString(), "103");
            Assert.IsNotNull(agentGroup4, "Agent Group 4");

            agentGroup5 = tmpStatisticMgr.GetAgentGrp(nodeID.ToString(), "104");
            Assert.IsNotNull(agentGroup5, "Agent Group 5");

            // Employees are looked up by reporting value alone, with no node id.
            employee1 = tmpStatisticMgr.GetEmployee("1");
            Assert.IsNotNull(employee1, "Employee 1");

            employee2 = tmpStatisticMgr.GetEmployee("2");
            Assert.IsNotNull(employee2, "Employee 2");

            employee3 = tmpStatisticMgr.GetEmployee("3");
            Assert.IsNotNull(employee3, "Employee 3");

            employee4 = tmpStatisticMgr.GetEmployee("4");
            Assert.IsNotNull(employee4, "Employee 4");

            employee5 = tmpStatisticMgr.GetEmployee("5");
            Assert.IsNotNull(employee5, "Employee 5");

            // Queues are keyed by the "P00n" strings, not by the numeric strings passed alongside
            // them.
            queue1 = tmpStatisticMgr.GetQueue(nodeID.ToString(), "P001") as VoiceQueue;
            Assert.IsNotNull(queue1, "Queue 1");

            queue2 = tmpStatisticMgr.GetQueue(nodeID.ToString(), "P002") as VoiceQueue;
            Assert.IsNotNull(queue2, "Queue 2");

            queue3 = tmpStatisticMgr.GetQueue(nodeID.ToString(), "P003") as VoiceQueue;
            Assert.IsNotNull(queue3, "Queue 3");

            queue4 = tmpStatisticMgr.GetQueue(nodeID.ToString(), "P004") as VoiceQueue;
            Assert.IsNotNull(queue4, "Queue 4");

            queue5 = tmpStatisticMgr.GetQueue(nodeID.ToString(), "P005") as VoiceQueue;
            Assert.IsNotNull(queue5, "Queue 5");

            // Account codes use Guid.Empty as the site argument. UseCodeAs instead passes the
            // code's own Site value when one is set.
            nonCompliantCode = tmpStatisticMgr.GetAccCode("-1", Guid.Empty) as VoiceAccCode; Assert.IsNotNull(nonCompliantCode, "Non Compliant Account Code");
            accountCode = tmpStatisticMgr.GetAccCode("1", Guid.Empty) as VoiceAccCode;
            Assert.IsNotNull(accountCode, "Account Code");

            // The classification code is the row added with reporting "2".
            classificationCode = tmpStatisticMgr.GetAccCode("2", Guid.Empty) as VoiceAccCode;
            Assert.IsNotNull(classificationCode, "Classification Code");

            // Runs last, when every field above has been filled and checked, so derived fixtures
            // can rely on all of them.
            PostInit();
        }

        /// <summary>
        /// Drops the references to the per-test engine objects. Global.YoursiteDS, Global.License
        /// and the StatisticGlobal settings stay as they are until the next Init replaces them. The
        /// cached device fields, m_media and license are not reset here.
        /// </summary>
        [TearDown]
        public void TearDown()
        {
            m_stats = null;
            mgr = null;
            m_cs = null;
            sim = null;
            yf = null;
        }

        /// <summary>
        /// Re-addresses the node behind mediaServer. It finds the row by PKey, sets both IPAddress
        /// and Name to IpAddress, commits, reloads m_stats and replaces the caller's reference with
        /// the media object fetched again by NodeID. If the node row is absent it throws
        /// KeyNotFoundException before any change is made.
        /// </summary>
        public void UseNodeAs(ref VoiceMediaServer mediaServer, string IpAddress)
        {
            DSYourSite.tblEnterpriseConfig_NodeRow node = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(mediaServer.PKey);
            if (node == null)
                throw new KeyNotFoundException("Node is not pre-configured for unit testing");

            node.IPAddress = IpAddress;
            node.Name = IpAddress;

            // AcceptChanges commits the edited row, so the dataset holds no pending changes when
            // Load reads it.
            Global.YoursiteDS.tblEnterpriseConfig_Node.AcceptChanges();

            // Unlike Init, this reload calls Load without the license argument.
            m_stats.Load();
            // The lookup uses the row's NodeID rather than the new address, so the key stays "1"
            // for the node Init created. A failed VoiceMediaServer cast leaves the ref null.
            mediaServer = m_stats.GetMedia(node.NodeID.ToString()) as VoiceMediaServer;
        }

        /// <summary>
        /// Gives an existing extension a new reporting number. Its row, found by PKey, gets
        /// Reporting and the Name "Extension &lt;reporting&gt;". The row is committed, m_stats is
        /// reloaded and the extension is fetched again on its node. For example, UseExtensionAs(ref
        /// extn1, "1500") leaves extn1 pointing at the reloaded extension "1500", or null if the
        /// VoiceExtn cast fails.
        /// </summary>
        public void UseExtensionAs(ref VoiceExtn voiceExt, string reporting)
        {
            DSYourSite.tblConfig_ExtensionRow voiceExtRow = Global.YoursiteDS.tblConfig_Extension.FindByPkey(voiceExt.PKey);
            // Only rows that already exist can be re-keyed. A device object whose PKey is not in
            // tblConfig_Extension makes the helper throw.
            if (voiceExtRow == null)
                throw new KeyNotFoundException("Extension is not pre-configured for unit testing");

            voiceExtRow.Reporting = reporting;
            voiceExtRow.Name = string.Format("Extension {0}", reporting);
            Global.YoursiteDS.tblConfig_Extension.AcceptChanges();

            m_stats.Load();
            // The node id comes from the row's parent node relation, so the extension is looked up
            // on the node it belongs to.
            voiceExt = m_stats.GetExtn(voiceExtRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting) as VoiceExtn;
        }

        /// <summary>
        /// Follows the same steps as UseExtensionAs against tblConfig_Extension, but names the row
        /// "Port &lt;reporting&gt;". It returns the plain Extn result with no cast.
        /// </summary>
        public void UsePortAs(ref Extn port, string reporting)
        {
            DSYourSite.tblConfig_ExtensionRow portRow = Global.YoursiteDS.tblConfig_Extension.FindByPkey(port.PKey);
            if (portRow == null)
                throw new KeyNotFoundException("Port is not pre-configured for unit testing");

            portRow.Reporting = reporting;
            portRow.Name = string.Format("Port {0}", reporting);
            Global.YoursiteDS.tblConfig_Extension.AcceptChanges();

            m_stats.Load();
            // There is no cast here, so any extension object found under the new reporting value
            // on that node is returned, including a voice extension.
            port = m_stats.GetExtn(portRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting);
        }

        /// <summary>
        /// Re-keys an agent. The row found by PKey gets Reporting, FirstName "Agent" and LastName
        /// equal to the reporting value; UseAgentAs(ref agent1, "2100") stores first name "Agent"
        /// and last name "2100". After the commit and reload, the agent is fetched by reporting DN
        /// on its node, and a failed VoiceAgent cast leaves null.
        /// </summary>
        public void UseAgentAs(ref VoiceAgent voiceAgent, string reporting)
        {
            DSYourSite.tblConfig_AgentRow voiceAgentRow = Global.YoursiteDS.tblConfig_Agent.FindByPkey(voiceAgent.PKey);
            if (voiceAgentRow == null)
                throw new KeyNotFoundException("Agent is not pre-configured for unit testing");

            voiceAgentRow.Reporting = reporting;
            voiceAgentRow.FirstName = "Agent";
            voiceAgentRow.LastName = reporting;
            Global.YoursiteDS.tblConfig_Agent.AcceptChanges();

            m_stats.Load();
            // The lookup is by reporting DN on the row's parent node, the same kind of lookup Init
            // used for agents "2000" to "2004".
            voiceAgent = m_stats.GetAgentByReportingDN(voiceAgentRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(),
                                                       reporting) as VoiceAgent;
        }

        /// <summary>
        /// Overload that also writes IsHotDesking from isHotdesking before the commit. The reloaded
        /// agent then reflects both the new reporting DN and the hot-desking flag.
        /// </summary>
        public void UseAgentAs(ref VoiceAgent voiceAgent, string reporting, bool isHotdesking)
        {
            DSYourSite.tblConfig_AgentRow voiceAgentRow = Global.YoursiteDS.tblConfig_Agent.FindByPkey(voiceAgent.PKey);
            if (voiceAgentRow == null)
                throw new KeyNotFoundException("Agent is not pre-configured for unit testing");

            voiceAgentRow.Reporting = reporting;
            voiceAgentRow.FirstName = "Agent";
            voiceAgentRow.LastName = reporting;
            voiceAgentRow.IsHotDesking = isHotdesking;
            Global.YoursiteDS.tblConfig_Agent.AcceptChanges();

            m_stats.Load();
            voiceAgent = m_stats.GetAgentByReportingDN(voiceAgentRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(),
                                                       reporting) as VoiceAgent;
        }

        /// <summary>
        /// Sets both the reporting and dialable values of the group row and builds a Name from
        /// them. For example, reporting "200" and dialable "5200" give "Agent Group 200 5200". The
        /// reloaded group is fetched by reporting value only, on its parent node. Throws
        /// KeyNotFoundException for an unknown PKey.
        /// </summary>
        public void UseAgentGroupAs(ref AgentGrp agentGrp, string reporting, string dialable)
        {
            DSYourSite.tblConfig_AgentGroupRow voiceAgentGrpRow = Global.YoursiteDS.tblConfig_AgentGroup.FindByPkey(agentGrp.PKey);
            if (voiceAgentGrpRow == null)
                throw new KeyNotFoundException("Agent Group is not pre-configured for unit testing");

            voiceAgentGrpRow.Reporting = reporting;
            voiceAgentGrpRow.Dialable = dialable;
            voiceAgentGrpRow.Name = string.Format("Agent Group {0} {1}", reporting, dialable);
            Global.YoursiteDS.tblConfig_AgentGroup.AcceptChanges();

            m_stats.Load();
            // GetAgentGrp already returns AgentGrp, so no cast is applied and only a missing group
            // yields null.
            agentGrp = m_stats.GetAgentGrp(voiceAgentGrpRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting);
        }

        /// <summary>
        /// Writes the Reporting and Dialable values and a Name such as "Queue P010 3010" for
        /// reporting "P010" and dialable "3010". The row is committed and m_stats reloaded, then
        /// the queue is fetched by reporting value on its node and cast to VoiceQueue, which leaves
        /// null if the cast fails.
        /// </summary>
        public void UseQueueAs(ref VoiceQueue voiceQueue, string reporting, string dialable)
        {
            DSYourSite.tblConfig_QueueRow voiceQueueRow = Global.YoursiteDS.tblConfig_Queue.FindByPkey(voiceQueue.PKey);
            if (voiceQueueRow == null)
                throw new KeyNotFoundException("Queue is not pre-configured for unit testing");

            voiceQueueRow.Reporting = reporting;
            voiceQueueRow.Dialable = dialable;
            voiceQueueRow.Name = string.Format("Queue {0} {1}", reporting, dialable);
            Global.YoursiteDS.tblConfig_Queue.AcceptChanges();

            m_stats.Load();
            voiceQueue = m_stats.GetQueue(voiceQueueRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting) as VoiceQueue;
        }

        /// <summary>
        /// Overload that also stores IncludeWorkTimer from incluedWT in the queue row before the
        /// commit. Everything else matches the three-argument form.
        /// </summary>
        public void UseQueueAs(ref VoiceQueue voiceQueue, string reporting, string dialable, bool incluedWT)
        {
            DSYourSite.tblConfig_QueueRow voiceQueueRow = Global.YoursiteDS.tblConfig_Queue.FindByPkey(voiceQueue.PKey);
            if (voiceQueueRow == null)
                throw new KeyNotFoundException("Queue is not pre-configured for unit testing");

            voiceQueueRow.Reporting = reporting;
            voiceQueueRow.Dialable = dialable;
            voiceQueueRow.Name = string.Format("Queue {0} {1}", reporting, dialable);
            voiceQueueRow.IncludeWorkTimer = incluedWT;
            Global.YoursiteDS.tblConfig_Queue.AcceptChanges();

            m_stats.Load();
            voiceQueue = m_stats.GetQueue(voiceQueueRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting) as VoiceQueue;
        }

        /// <summary>
        /// Writes Reporting, FirstName "Employee" and LastName equal to the reporting value, then
        /// commits and reloads. The employee is fetched by reporting alone, since employee lookups
        /// take no node id.
        /// </summary>
        public void UseEmployeeAs(ref Employee employee, string reporting)
        {
            DSYourSite.tblConfig_EmployeeRow employeeRow = Global.YoursiteDS.tblConfig_Employee.FindByPkey(employee.PKey);
            if (employeeRow == null)
                throw new KeyNotFoundException("Employee is not pre-configured for unit testing");

            employeeRow.Reporting = reporting;
            employeeRow.FirstName = "Employee";
            employeeRow.LastName = reporting;
            Global.YoursiteDS.tblConfig_Employee.AcceptChanges();

            m_stats.Load();
            employee = m_stats.GetEmployee(reporting);
        }

        /// <summary>
        /// Renames the trunk row to "Trunk &lt;reporting&gt;" with the new reporting value,
        /// commits, reloads and fetches it again on its parent node, cast to VoiceTrunk.
        /// </summary>
        public void UseTrunkAs(ref VoiceTrunk voiceTrunk, string reporting)
        {
            DSYourSite.tblConfig_TrunkRow voiceTrunkRow = Global.YoursiteDS.tblConfig_Trunk.FindByPkey(voiceTrunk.PKey);
            if (voiceTrunkRow == null)
                throw new KeyNotFoundException("Trunk is not pre-configured for unit testing");

            voiceTrunkRow.Reporting = reporting;
            voiceTrunkRow.Name = string.Format("Trunk {0}", reporting);
            Global.YoursiteDS.tblConfig_Trunk.AcceptChanges();

            m_stats.Load();
            voiceTrunk = m_stats.GetTrunk(voiceTrunkRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting) as VoiceTrunk;
        }

        /// <summary>
        /// Writes the phone number, reporting value and a "DNIS &lt;reporting&gt;" name. The ref is
        /// replaced by the DNIS reloaded under the new reporting value, or by null if the VoiceDNIS
        /// cast fails. Throws KeyNotFoundException when no DNIS row matches the PKey.
        /// </summary>
        public void UseDnisAs(ref VoiceDNIS voiceDnis, string reporting, string phoneNumber)
        {
            DSYourSite.tblConfig_DNISRow voiceDnisRow = Global.YoursiteDS.tblConfig_DNIS.FindByPkey(voiceDnis.PKey);
            if (voiceDnisRow == null)
                throw new KeyNotFoundException("DNIS is not pre-configured for unit testing");

            voiceDnisRow.PhoneNumber = phoneNumber;
            voiceDnisRow.Reporting = reporting;
            voiceDnisRow.Name = string.Format("DNIS {0}", reporting);
            Global.YoursiteDS.tblConfig_DNIS.AcceptChanges();

            m_stats.Load();
            // The node id is found by looking up FKNode in tblEnterpriseConfig_Node, rather than
            // through a parent-row property as the other helpers do. That node row must still
            // exist after the reload.
            voiceDnis = m_stats.GetDNIS(Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(voiceDnisRow.FKNode).NodeID.ToString(), reporting)
                as VoiceDNIS;
        }

        /// <summary>
        /// Sets the account code row's reporting value, name and IsClassificationCodeEnabled flag,
        /// then commits and reloads. The lookup afterwards uses the site of the object passed in,
        /// or Guid.Empty when that object has none, which matches how Init fetched the three codes.
        /// </summary>
        public void UseCodeAs(ref VoiceAccCode accCode, string name, string reporting, bool classCode)
        {
            DSYourSite.tblConfig_AccountCodeRow accCodeRow = Global.YoursiteDS.tblConfig_AccountCode.FindByPkey(accCode.PKey);
            
            if (accCodeRow == null)
                throw new KeyNotFoundException("AccCode is not pre-configured for unit testing");

            accCodeRow.Reporting = reporting;
            accCodeRow.Name = name;
            accCodeRow.IsClassificationCodeEnabled = classCode;
            Global.YoursiteDS.tblConfig_AccountCode.AcceptChanges();

            m_stats.Load();
            // accCode.Site is evaluated on the old object as an argument before the assignment
            // replaces accCode. The site key therefore comes from the code as it was before the
            // reload.
            accCode = m_stats.GetAccCode(reporting, accCode.Site.HasValue ?
                                                                      accCode.Site.Value : Guid.Empty) as VoiceAccCode;
        }

        #region Overrides
        /// <summary>
        /// Resolves a media id to a linker. A null or empty id selects m_media, a key present in
        /// mediasById selects that entry, and any other id returns null, so callers must handle
        /// null for unknown ids.
        /// </summary>
        protected override MediaObjectLinker GetMediaLinker(string media)
        {
            MediaObjectLinker m = null;
            if (string.IsNullOrEmpty(media))
                m = m_media;
            else if (mediasById.ContainsKey(media))
                m = mediasById[media];

            return m;
        }
        #endregion 

        #region Assert methods
        /// <summary>
        /// Compares eleven trunk period fields in the order listed. Assert.AreEqual throws on the
        /// first mismatch, so a failure reports only the first differing field. With messagePrefix
        /// "Shift 2" the label reads "Shift 2 : TrunkPerformanceByPeriod.ACDCount".
        /// </summary>
        public void AssertTrunkInterval(VoiceTrunkByPeriodData expected, VoiceTrunkByPeriodData actual, string messagePrefix = "")
        {
            // prefix is empty when messagePrefix is null or empty, and otherwise is the prefix
            // followed by " : ". Every Assert... helper below builds its label the same way.
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}TrunkPerformanceByPeriod.ACDCount", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}TrunkPerformanceByPeriod.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDTimeToAns, actual.ACDTimeToAns, string.Format("{0}TrunkPerformanceByPeriod.ACDTimeToAns", prefix));
            Assert.AreEqual(expected.AbandonCount, actual.AbandonCount, string.Format("{0}TrunkPerformanceByPeriod.AbandonCount", prefix));
            Assert.AreEqual(expected.BusyPeak1, actual.BusyPeak1, string.Format("{0}TrunkPerformanceByPeriod.BusyPeak1", prefix));
            Assert.AreEqual(expected.NonACDCount, actual.NonACDCount, string.Format("{0}TrunkPerformanceByPeriod.NonACDCount", prefix));
            Assert.AreEqual(expected.NonACDDuration, actual.NonACDDuration, string.Format("{0}TrunkPerformanceByPeriod.NonACDDuration", prefix));
            Assert.AreEqual(expected.NonACDTimeToAns, actual.NonACDTimeToAns, string.Format("{0}TrunkPerformanceByPeriod.NonACDTimeToAns", prefix));
            Assert.AreEqual(expected.OutCount, actual.OutCount, string.Format("{0}TrunkPerformanceByPeriod.OutCount", prefix));
            Assert.AreEqual(expected.OutDuration, actual.OutDuration, string.Format("{0}TrunkPerformanceByPeriod.OutDuration", prefix));
            Assert.AreEqual(expected.TimeToAbd, actual.TimeToAbd, string.Format("{0}TrunkPerformanceByPeriod.TimeToAbd", prefix));
        }

        /// <summary>
        /// The expected side is the test type TestQueueByDNISData and the actual side is
        /// QueueByDNISData. Fifteen fields, from abandon counts to the unavailable count, are
        /// compared, stopping at the first mismatch.
        /// </summary>
        public void AssertDnisByQueue(TestQueueByDNISData expected, QueueByDNISData actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expected.AbandonCount, actual.AbandonCount, string.Format("{0}QueueByDNISData.AbandonCount", prefix));
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}QueueByDNISData.ACDCount", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}QueueByDNISData.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDMaxTimeToAns, actual.ACDMaxTimeToAns, string.Format("{0}QueueByDNISData.ACDMaxTimeToAns", prefix));
            Assert.AreEqual(expected.InterflowCount, actual.InterflowCount, string.Format("{0}QueueByDNISData.InterflowCount", prefix));
            Assert.AreEqual(expected.MaxTimeToAbnd, actual.MaxTimeToAbnd, string.Format("{0}QueueByDNISData.MaxTimeToAbnd", prefix));
            Assert.AreEqual(expected.MaxTimeToInterflow, actual.MaxTimeToInterflow, string.Format("{0}QueueByDNISData.MaxTimeToInterflow", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}QueueByDNISData.Offered", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}QueueByDNISData.RequeueCount", prefix));
            Assert.AreEqual(expected.ServiceCount, actual.ServiceCount, string.Format("{0}QueueByDNISData.ServiceCount", prefix));
            Assert.AreEqual(expected.ShortAbandonCount, actual.ShortAbandonCount, string.Format("{0}QueueByDNISData.ShortAbandonCount", prefix));
            Assert.AreEqual(expected.TotalTTAbd, actual.TotalTTAbd, string.Format("{0}QueueByDNISData.TotalTTAbd", prefix));
            Assert.AreEqual(expected.TotalTTAns, actual.TotalTTAns, string.Format("{0}QueueByDNISData.TotalTTAns", prefix));
            Assert.AreEqual(expected.TotalTTInt, actual.TotalTTInt, string.Format("{0}QueueByDNISData.TotalTTInt", prefix));
            Assert.AreEqual(expected.UnavailableCount, actual.UnavailableCount, string.Format("{0}QueueByDNISData.UnavailableCount", prefix));
        }

        /// <summary>
        /// Compares 35 DNIS interval fields, covering answer buckets, IVR counts,
        /// terminating-destination counters, agent minimum and maximum, and talk and time-to-answer
        /// totals. No tolerance is passed, so values such as Occupancy must match exactly.
        /// </summary>
        public void AssertDnisInterval(TestDNISIntervalData expected, DNISIntervalData actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expected.AbandonCount, actual.AbandonCount, string.Format("{0}DNISIntervalData.AbandonCount", prefix));
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}DNISIntervalData.ACDCount", prefix));
            Assert.AreEqual(expected.AnsBy1Count, actual.AnsBy1Count, string.Format("{0}DNISIntervalData.AnsBy1Count", prefix));
            Assert.AreEqual(expected.AnsBy2Count, actual.AnsBy2Count, string.Format("{0}DNISIntervalData.AnsBy2Count", prefix));
            Assert.AreEqual(expected.AnsBy3Count, actual.AnsBy3Count, string.Format("{0}DNISIntervalData.AnsBy3Count", prefix));
            Assert.AreEqual(expected.AnsBy4Count, actual.AnsBy4Count, string.Format("{0}DNISIntervalData.AnsBy4Count", prefix));
            Assert.AreEqual(expected.InterflowCount, actual.InterflowCount, string.Format("{0}DNISIntervalData.InterflowCount", prefix));
            Assert.AreEqual(expected.IVROffered, actual.IVROffered, string.Format("{0}DNISIntervalData.IVROffered", prefix));
            Assert.AreEqual(expected.IVRTerminated, actual.IVRTerminated, string.Format("{0}DNISIntervalData.IVRTerminated", prefix));
            Assert.AreEqual(expected.IVRTalk, actual.IVRTalk, string.Format("{0}DNISIntervalData.IVRTalk", prefix));
            Assert.AreEqual(expected.MaxAgents, actual.MaxAgents, string.Format("{0}DNISIntervalData.MaxAgents", prefix));
            Assert.AreEqual(expected.MaxCW, actual.MaxCW, string.Format("{0}DNISIntervalData.MaxCW", prefix));
            Assert.AreEqual(expected.MaxLW, actual.MaxLW, string.Format("{0}DNISIntervalData.MaxLW", prefix));
            Assert.AreEqual(expected.MinAgents, actual.MinAgents, string.Format("{0}DNISIntervalData.MinAgents", prefix));
            Assert.AreEqual(expected.MKBCount, actual.MKBCount, string.Format("{0}DNISIntervalData.MKBCount", prefix));
            Assert.AreEqual(expected.MKBDuration, actual.MKBDuration, string.Format("{0}DNISIntervalData.MKBDuration", prefix));
            Assert.AreEqual(expected.NonACDCount, actual.NonACDCount, string.Format("{0}DNISIntervalData.NonACDCount", prefix));
            Assert.AreEqual(expected.NonACDTalk, actual.NonACDTalk, string.Format("{0}DNISIntervalData.NonACDTalk", prefix));
            Assert.AreEqual(expected.NonACDTTAns, actual.NonACDTTAns, string.Format("{0}DNISIntervalData.NonACDTTAns", prefix));
            Assert.AreEqual(expected.Occupancy, actual.Occupancy, string.Format("{0}DNISIntervalData.Occupancy", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}DNISIntervalData.Offered", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}DNISIntervalData.RequeueCount", prefix));
            Assert.AreEqual(expected.ServiceCount, actual.ServiceCount, string.Format("{0}DNISIntervalData.ServiceCount", prefix));
            Assert.AreEqual(expected.ShortACDCount, actual.ShortACDCount, string.Format("{0}DNISIntervalData.ShortACDCount", prefix));
            Assert.AreEqual(expected.ShortAbandonCount, actual.ShortAbandonCount, string.Format("{0}DNISIntervalData.ShortAbandonCount", prefix));
            Assert.AreEqual(expected.ShortTalkCount, actual.ShortTalkCount, string.Format("{0}DNISIntervalData.ShortTalkCount", prefix));
            Assert.AreEqual(expected.TerminatingAutoAtt, actual.TerminatingAutoAtt, string.Format("{0}DNISIntervalData.TerminatingAutoAtt", prefix));
            Assert.AreEqual(expected.TerminatingVoiceMail, actual.TerminatingVoiceMail, string.Format("{0}DNISIntervalData.TerminatingVoiceMail", prefix));
            Assert.AreEqual(expected.TerminatingAgent, actual.TerminatingAgent, string.Format("{0}DNISIntervalData.TerminatingAgent", prefix));
            Assert.AreEqual(expected.TerminatingExtension, actual.TerminatingExtension, string.Format("{0}DNISIntervalData.TerminatingExtension", prefix));
            Assert.AreEqual(expected.TotalTalk, actual.TotalTalk, string.Format("{0}DNISIntervalData.TotalTalk", prefix));
            Assert.AreEqual(expected.TotalTTAbd, actual.TotalTTAbd, string.Format("{0}DNISIntervalData.TotalTTAbd", prefix));
            Assert.AreEqual(expected.TotalTTAns, actual.TotalTTAns, string.Format("{0}DNISIntervalData.TotalTTAns", prefix));
            Assert.AreEqual(expected.TotalTTInt, actual.TotalTTInt, string.Format("{0}DNISIntervalData.TotalTTInt", prefix));
            Assert.AreEqual(expected.UnavailableCount, actual.UnavailableCount, string.Format("{0}DNISIntervalData.UnavailableCount", prefix));
        }

        /// <summary>
        /// Both sides are AgentInterval. Compares 29 fields, including internal and external splits
        /// of ACD, non-ACD and outbound counts and durations, plus inbound and outbound
        /// account-code counts.
        /// </summary>
        public void AssertVoiceAgentInterval(AgentInterval expected, AgentInterval actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}AgentInterval.ACDCount", prefix));
            Assert.AreEqual(expected.ACDCountWithAccountCode, actual.ACDCountWithAccountCode, string.Format("{0}AgentInterval.ACDCountWithAccountCode", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}AgentInterval.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDTimeToAns, actual.ACDTimeToAns, string.Format("{0}AgentInterval.ACDTimeToAns", prefix));
            Assert.AreEqual(expected.AbandonCount, actual.AbandonCount, string.Format("{0}AgentInterval.AbandonCount", prefix));
            Assert.AreEqual(expected.ConfCount, actual.ConfCount, string.Format("{0}AgentInterval.ConfCount", prefix));
            Assert.AreEqual(expected.ExternalACDCount, actual.ExternalACDCount, string.Format("{0}AgentInterval.ExternalACDCount", prefix));
            Assert.AreEqual(expected.ExternalACDDuration, actual.ExternalACDDuration, string.Format("{0}AgentInterval.ExternalACDDuration", prefix));
            Assert.AreEqual(expected.ExternalNonACDCount, actual.ExternalNonACDCount, string.Format("{0}AgentInterval.ExternalNonACDCount", prefix));
            Assert.AreEqual(expected.ExternalNonACDDuration, actual.ExternalNonACDDuration, string.Format("{0}AgentInterval.ExternalNonACDDuration", prefix));
            Assert.AreEqual(expected.ExternalOutCount, actual.ExternalOutCount, string.Format("{0}AgentInterval.ExternalOutCount", prefix));
            Assert.AreEqual(expected.ExternalOutDuration, actual.ExternalOutDuration, string.Format("{0}AgentInterval.ExternalOutDuration", prefix));
            Assert.AreEqual(expected.InboundAccountCodesCount, actual.InboundAccountCodesCount, string.Format("{0}AgentInterval.InboundAccountCodesCount", prefix));
            Assert.AreEqual(expected.InternalACDCount, actual.InternalACDCount, string.Format("{0}AgentInterval.InternalACDCount", prefix));
            Assert.AreEqual(expected.InternalACDDuration, actual.InternalACDDuration, string.Format("{0}AgentInterval.InternalACDDuration", prefix));
            Assert.AreEqual(expected.InternalNonACDCount, actual.InternalNonACDCount, string.Format("{0}AgentInterval.InternalNonACDCount", prefix));
            Assert.AreEqual(expected.InternalNonACDDuration, actual.InternalNonACDDuration, string.Format("{0}AgentInterval.InternalNonACDDuration", prefix));
            Assert.AreEqual(expected.InternalOutCount, actual.InternalOutCount, string.Format("{0}AgentInterval.InternalOutCount", prefix));
            Assert.AreEqual(expected.InternalOutDuration, actual.InternalOutDuration, string.Format("{0}AgentInterval.InternalOutDuration", prefix));
            Assert.AreEqual(expected.NonACDCount, actual.NonACDCount, string.Format("{0}AgentInterval.NonACDCount", prefix));
            Assert.AreEqual(expected.NonACDDuration, actual.NonACDDuration, string.Format("{0}AgentInterval.NonACDDuration", prefix));
            Assert.AreEqual(expected.OutCount, actual.OutCount, string.Format("{0}AgentInterval.OutCount", prefix));
            Assert.AreEqual(expected.OutDuration, actual.OutDuration, string.Format("{0}AgentInterval.OutDuration", prefix));
            Assert.AreEqual(expected.OutboundAccountCodesCount, actual.OutboundAccountCodesCount, string.Format("{0}AgentInterval.OutboundAccountCodesCount", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}AgentInterval.RequeueCount", prefix));
            Assert.AreEqual(expected.ShortOutCount, actual.ShortOutCount, string.Format("{0}AgentInterval.ShortOutCount", prefix));
            Assert.AreEqual(expected.TotalTTAbd, actual.TotalTTAbd, string.Format("{0}AgentInterval.TotalTTAbd", prefix));
            Assert.AreEqual(expected.TransInCount, actual.TransInCount, string.Format("{0}AgentInterval.TransInCount", prefix));
            Assert.AreEqual(expected.TransOutCount, actual.TransOutCount, string.Format("{0}AgentInterval.TransOutCount", prefix));
        }

        /// <summary>
        /// This helper checks only four fields: ACD count, ACD duration, time to answer and requeue
        /// count.
        /// </summary>
        public void AssertAgentByQueue(AgentByQueueData expected, AgentByQueueData actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}agentByQueue.ACDCount", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}agentByQueue.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDTimeToAns, actual.ACDTimeToAns, string.Format("{0}agentByQueue.ACDTimeToAns", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}agentByQueue.RequeueCount", prefix));
        }

        /// <summary>
        /// Compares 21 per-device agent fields, covering account codes, ACD, callback,
        /// do-not-disturb, hold, make-busy, offered, rejected and work-timer values. Labels use the
        /// AgentByDeviceIntervalData name.
        /// </summary>
        public void AssertAgentByDeviceInterval(AgentByDeviceIntervalData expected, AgentByDeviceIntervalData actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expected.AcctCodeCount, actual.AcctCodeCount, string.Format("{0}AgentByDeviceIntervalData.AcctCodeCount", prefix));
            Assert.AreEqual(expected.AcctCodeDuration, actual.AcctCodeDuration, string.Format("{0}AgentByDeviceIntervalData.AcctCodeDuration", prefix));
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}AgentByDeviceIntervalData.ACDCount", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}AgentByDeviceIntervalData.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDTotalTTA, actual.ACDTotalTTA, string.Format("{0}AgentByDeviceIntervalData.ACDTotalTTA", prefix));
            Assert.AreEqual(expected.ACDMaxTTA, actual.ACDMaxTTA, string.Format("{0}AgentByDeviceIntervalData.ACDMaxTTA", prefix));
            Assert.AreEqual(expected.CallbackAnswered, actual.CallbackAnswered, string.Format("{0}AgentByDeviceIntervalData.CallbackAnswered", prefix));
            Assert.AreEqual(expected.CallbackHandled, actual.CallbackHandled, string.Format("{0}AgentByDeviceIntervalData.CallbackHandled", prefix));
            Assert.AreEqual(expected.CallbackQueuePegged, actual.CallbackQueuePegged, string.Format("{0}AgentByDeviceIntervalData.CallbackQueuePegged", prefix));
            Assert.AreEqual(expected.CallbackTotalTalkTime, actual.CallbackTotalTalkTime, string.Format("{0}AgentByDeviceIntervalData.CallbackTotalTalkTime", prefix));
            Assert.AreEqual(expected.DNDCount, actual.DNDCount, string.Format("{0}AgentByDeviceIntervalData.DNDCount", prefix));
            Assert.AreEqual(expected.DNDDuration, actual.DNDDuration, string.Format("{0}AgentByDeviceIntervalData.DNDDuration", prefix));
            Assert.AreEqual(expected.HoldACDCount, actual.HoldACDCount, string.Format("{0}AgentByDeviceIntervalData.HoldACDCount", prefix));
            Assert.AreEqual(expected.HoldACDDuration, actual.HoldACDDuration, string.Format("{0}AgentByDeviceIntervalData.HoldACDDuration", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}AgentByDeviceIntervalData.RequeueCount", prefix));
            Assert.AreEqual(expected.MKBCount, actual.MKBCount, string.Format("{0}AgentByDeviceIntervalData.MKBCount", prefix));
            Assert.AreEqual(expected.MKBDuration, actual.MKBDuration, string.Format("{0}AgentByDeviceIntervalData.MKBDuration", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}AgentByDeviceIntervalData.Offered", prefix));
            Assert.AreEqual(expected.Rejected, actual.Rejected, string.Format("{0}AgentByDeviceIntervalData.Rejected", prefix));
            Assert.AreEqual(expected.WTCount, actual.WTCount, string.Format("{0}AgentByDeviceIntervalData.WTCount", prefix));
            Assert.AreEqual(expected.WTDuration, actual.WTDuration, string.Format("{0}AgentByDeviceIntervalData.WTDuration", prefix));
        }

        /// <summary>
        /// Compares fifteen account-code-by-queue fields, including maximum and total
        /// time-to-answer, abandon and interflow values.
        /// </summary>
        public void AssertAccountCodeByQueueInterval(AccountCodeByQueueInterval expected, AccountCodeByQueueInterval actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}AccountCodeByQueueInterval.ACDCount", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}AccountCodeByQueueInterval.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDMaxTimeToAns, actual.ACDMaxTimeToAns, string.Format("{0}AccountCodeByQueueInterval.ACDMaxTimeToAns", prefix));
            Assert.AreEqual(expected.ACDTimeToAns, actual.ACDTimeToAns, string.Format("{0}AccountCodeByQueueInterval.ACDTimeToAns", prefix));
            Assert.AreEqual(expected.ACDTotalTimeToAns, actual.ACDTotalTimeToAns, string.Format("{0}AccountCodeByQueueInterval.ACDTotalTimeToAns", prefix));
            Assert.AreEqual(expected.InterflowCount, actual.InterflowCount, string.Format("{0}AccountCodeByQueueInterval.InterflowCount", prefix));
            Assert.AreEqual(expected.LongAbndCount, actual.LongAbndCount, string.Format("{0}AccountCodeByQueueInterval.LongAbndCount", prefix));
            Assert.AreEqual(expected.MaxTimeToAbnd, actual.MaxTimeToAbnd, string.Format("{0}AccountCodeByQueueInterval.MaxTimeToAbnd", prefix));
            Assert.AreEqual(expected.MaxTimeToInterflow, actual.MaxTimeToInterflow, string.Format("{0}AccountCodeByQueueInterval.MaxTimeToInterflow", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}AccountCodeByQueueInterval.Offered", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}AccountCodeByQueueInterval.RequeueCount", prefix));
            Assert.AreEqual(expected.ServiceCount, actual.ServiceCount, string.Format("{0}AccountCodeByQueueInterval.ServiceCount", prefix));
            Assert.AreEqual(expected.ShortAbndCount, actual.ShortAbndCount, string.Format("{0}AccountCodeByQueueInterval.ShortAbndCount", prefix));
            Assert.AreEqual(expected.TotalTimeToInterflow, actual.TotalTimeToInterflow, string.Format("{0}AccountCodeByQueueInterval.TotalTimeToInterflow", prefix));
            Assert.AreEqual(expected.TotalTimeToLongAbnd, actual.TotalTimeToLongAbnd, string.Format("{0}AccountCodeByQueueInterval.TotalTimeToLongAbnd", prefix));
        }

        /// <summary>
        /// Checks only ACD count and ACD duration for an account code per agent.
        /// </summary>
        public void AssertAccountCodeByAgentInterval(AccountCodeByAgentInterval expected, AccountCodeByAgentInterval actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}AccountCodeByAgentInterval.ACDCount", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}AccountCodeByAgentInterval.ACDDuration", prefix));
        }

        /// <summary>
        /// Compares 33 shift-day fields of the test type against the engine type. These include
        /// computed values such as AvgACDDuration, Occupancy and ShiftDuration, which are compared
        /// without tolerance and must be given in the exact value and type the engine produces.
        /// </summary>
        public void AssertAgentShiftDayTotals(TestAgentShiftDayTotals expected, AgentShiftDayTotals actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}AgentShiftDayTotals.ACDCount", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}AgentShiftDayTotals.ACDDuration", prefix));
            Assert.AreEqual(expected.AvgACDDuration, actual.AvgACDDuration, string.Format("{0}AgentShiftDayTotals.AvgACDDuration", prefix));
            Assert.AreEqual(expected.DNDCount, actual.DNDCount, string.Format("{0}AgentShiftDayTotals.DNDCount", prefix));
            Assert.AreEqual(expected.DNDDuration, actual.DNDDuration, string.Format("{0}AgentShiftDayTotals.DNDDuration", prefix));
            Assert.AreEqual(expected.ExternalACDCount, actual.ExternalACDCount, string.Format("{0}AgentShiftDayTotals.ExternalACDCount", prefix));
            Assert.AreEqual(expected.ExternalACDDuration, actual.ExternalACDDuration, string.Format("{0}AgentShiftDayTotals.ExternalACDDuration", prefix));
            Assert.AreEqual(expected.ExternalNonACDCount, actual.ExternalNonACDCount, string.Format("{0}AgentShiftDayTotals.ExternalNonACDCount", prefix));
            Assert.AreEqual(expected.ExternalNonACDDuration, actual.ExternalNonACDDuration, string.Format("{0}AgentShiftDayTotals.ExternalNonACDDuration", prefix));
            Assert.AreEqual(expected.ExternalOutboundCount, actual.ExternalOutboundCount, string.Format("{0}AgentShiftDayTotals.ExternalOutboundCount", prefix));
            Assert.AreEqual(expected.ExternalOutboundDuration, actual.ExternalOutboundDuration, string.Format("{0}AgentShiftDayTotals.ExternalOutboundDuration", prefix));
            Assert.AreEqual(expected.HoldACDCount, actual.HoldACDCount, string.Format("{0}AgentShiftDayTotals.HoldACDCount", prefix));
            Assert.AreEqual(expected.HoldACDDuration, actual.HoldACDDuration, string.Format("{0}AgentShiftDayTotals.HoldACDDuration", prefix));
            Assert.AreEqual(expected.HoldNonACDCount, actual.HoldNonACDCount, string.Format("{0}AgentShiftDayTotals.HoldNonACDCount", prefix));
            Assert.AreEqual(expected.HoldNonACDDuration, actual.HoldNonACDDuration,  string.Format("{0}AgentShiftDayTotals.HoldNonACDDuration", prefix));
            Assert.AreEqual(expected.HoldOutCount, actual.HoldOutCount, string.Format("{0}AgentShiftDayTotals.HoldOutCount", prefix));
            Assert.AreEqual(expected.HoldOutDuration, actual.HoldOutDuration, string.Format("{0}AgentShiftDayTotals.HoldOutDuration", prefix));
            Assert.AreEqual(expected.LastCreditedDuration,  actual.LastCreditedDuration, string.Format("{0}AgentShiftDayTotals.LastCreditedDuration", prefix));
            Assert.AreEqual(expected.LoggedInNotPresentDuration, actual.LoggedInNotPresentDuration, string.Format("{0}AgentShiftDayTotals.LoggedInNotPresentDuration", prefix));
            Assert.AreEqual(expected.MKBCount, actual.MKBCount, string.Format("{0}AgentShiftDayTotals.MKBCount", prefix));
            Assert.AreEqual(expected.MKBDuration, actual.MKBDuration, string.Format("{0}AgentShiftDayTotals.MKBDuration", prefix));
            Assert.AreEqual(expected.NonACDCount, actual.NonACDCount, string.Format("{0}AgentShiftDayTotals.NonACDCount", prefix));
            Assert.AreEqual(expected.NonACDDuration, actual.NonACDDuration, string.Format("{0}AgentShiftDayTotals.NonACDDuration", prefix));
            Assert.AreEqual(expected.Occupancy, actual.Occupancy, string.Format("{0}AgentShiftDayTotals.Occupancy", prefix));
            Assert.AreEqual(expected.OutCount, actual.OutCount, string.Format("{0}AgentShiftDayTotals.OutCount", prefix));
            Assert.AreEqual(expected.OutDuration, actual.OutDuration, string.Format("{0}AgentShiftDayTotals.OutDuration", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}AgentShiftDayTotals.RequeueCount", prefix));
            Assert.AreEqual(expected.RingingACDCount, actual.RingingACDCount, string.Format("{0}AgentShiftDayTotals.RingingACDCount", prefix));
            Assert.AreEqual(expected.RingingACDDuration, actual.RingingACDDuration, string.Format("{0}AgentShiftDayTotals.RingingACDDuration", prefix));
            Assert.AreEqual(expected.ShiftDuration, actual.ShiftDuration, string.Format("{0}AgentShiftDayTotals.ShiftDuration", prefix));
            Assert.AreEqual(expected.ShortACDCount, actual.ShortACDCount, string.Format("{0}AgentShiftDayTotals.ShortACDCount", prefix));
            Assert.AreEqual(expected.WTCount, actual.WTCount, string.Format("{0}AgentShiftDayTotals.WTCount", prefix));
            Assert.AreEqual(expected.WTDuration, actual.WTDuration, string.Format("{0}AgentShiftDayTotals.WTDuration", prefix));
        }

        /// <summary>
        /// Compares 73 queue-total fields, including percentages, averages and the rolling 15- and
        /// 60-minute figures. No tolerance is passed, so an expected percentage must equal the
        /// engine's computed value exactly.
        /// </summary>
        public void AssertQueueTotals(TestQueueTotalsData expected, QueueTotalsData actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expected.Abandoned_15Min, actual.Abandoned_15Min, string.Format("{0}QueueTotals.Abandoned_15Min", prefix));
            Assert.AreEqual(expected.Abandoned_60Min, actual.Abandoned_60Min, string.Format("{0}QueueTotals.Abandoned_60Min", prefix));
            Assert.AreEqual(expected.ASA_15Min, actual.ASA_15Min, string.Format("{0}QueueTotals.ASA_15Min", prefix));
            Assert.AreEqual(expected.ASA_60Min, actual.ASA_60Min, string.Format("{0}QueueTotals.ASA_60Min", prefix));
            Assert.AreEqual(expected.AbandonPercent, actual.AbandonPercent, string.Format("{0}QueueTotals.AbandonPercent", prefix));
            Assert.AreEqual(expected.AbandonedCount, actual.AbandonedCount, string.Format("{0}QueueTotals.AbandonedCount", prefix));
            Assert.AreEqual(expected.AbandonedPerc_15Min, actual.AbandonedPerc_15Min, string.Format("{0}QueueTotals.AbandonedPerc_15Min", prefix));
            Assert.AreEqual(expected.AbandonedPerc_60Min, actual.AbandonedPerc_60Min, string.Format("{0}QueueTotals.AbandonedPerc_60Min", prefix));
            Assert.AreEqual(expected.Ans1Count, actual.Ans1Count, string.Format("{0}QueueTotals.Ans1Count", prefix));
            Assert.AreEqual(expected.Ans1Percent, actual.Ans1Percent, string.Format("{0}QueueTotals.Ans1Percent", prefix));
            Assert.AreEqual(expected.Ans2Count, actual.Ans2Count, string.Format("{0}QueueTotals.Ans2Count", prefix));
            Assert.AreEqual(expected.Ans2Percent, actual.Ans2Percent, string.Format("{0}QueueTotals.Ans2Percent", prefix));
            Assert.AreEqual(expected.Ans3Count, actual.Ans3Count, string.Format("{0}QueueTotals.Ans3Count", prefix));
            Assert.AreEqual(expected.Ans3Percent, actual.Ans3Percent, string.Format("{0}QueueTotals.Ans3Percent", prefix));
            Assert.AreEqual(expected.Ans4Count, actual.Ans4Count, string.Format("{0}QueueTotals.Ans4Count", prefix));
            Assert.AreEqual(expected.Ans4Percent, actual.Ans4Percent, string.Format("{0}QueueTotals.Ans4Percent", prefix));
            Assert.AreEqual(expected.AnswerPercent, actual.AnswerPercent, string.Format("{0}QueueTotals.AnswerPercent", prefix));
            Assert.AreEqual(expected.AnswerPercent_15Min, actual.AnswerPercent_15Min, string.Format("{0}QueueTotals.AnswerPercent_15Min", prefix));
            Assert.AreEqual(expected.AnswerPercent_60Min, actual.AnswerPercent_60Min, string.Format("{0}QueueTotals.AnswerPercent_60Min", prefix));
            Assert.AreEqual(expected.Answered, actual.Answered, string.Format("{0}QueueTotals.Answered", prefix));
            Assert.AreEqual(expected.Answered_15Min, actual.Answered_15Min, string.Format("{0}QueueTotals.Answered_15Min", prefix));
            Assert.AreEqual(expected.Answered_60Min, actual.Answered_60Min, string.Format("{0}QueueTotals.Answered_60Min", prefix));
            Assert.AreEqual(expected.AverageAbandon, actual.AverageAbandon, string.Format("{0}QueueTotals.AverageAbandon", prefix));
            Assert.AreEqual(expected.AverageSpeedOfAnswer, actual.AverageSpeedOfAnswer, string.Format("{0}QueueTotals.AverageSpeedOfAnswer", prefix));
            Assert.AreEqual(expected.AvgAbn_15Min, actual.AvgAbn_15Min, string.Format("{0}QueueTotals.AvgAbn_15Min", prefix));
            Assert.AreEqual(expected.AvgAbn_60Min, actual.AvgAbn_60Min, string.Format("{0}QueueTotals.AvgAbn_60Min", prefix));
            Assert.AreEqual(expected.AvgIntf_15Min, actual.AvgIntf_15Min, string.Format("{0}QueueTotals.AvgIntf_15Min", prefix));
            Assert.AreEqual(expected.AvgIntf_60Min, actual.AvgIntf_60Min, string.Format("{0}QueueTotals.AvgIntf_60Min", prefix));
            Assert.AreEqual(expected.AvgTalkTime, actual.AvgTalkTime, string.Format("{0}QueueTotals.AvgTalkTime", prefix));
            Assert.AreEqual(expected.AvgTalk_15Min, actual.AvgTalk_15Min, string.Format("{0}QueueTotals.AvgTalk_15Min", prefix));
            Assert.AreEqual(expected.AvgTalk_60Min, actual.AvgTalk_60Min, string.Format("{0}QueueTotals.AvgTalk_60Min", prefix));
            Assert.AreEqual(expected.CurrentUnavailable, actual.CurrentUnavailable, string.Format("{0}QueueTotals.CurrentUnavailable", prefix));
            Assert.AreEqual(expected.DialOutOfQueue, actual.DialOutOfQueue, string.Format("{0}QueueTotals.DialOutOfQueue", prefix));
            Assert.AreEqual(expected.ExternalACDCount, actual.ExternalACDCount, string.Format("{0}QueueTotals.ExternalACDCount", prefix));
            Assert.AreEqual(expected.ExternalACDDuration, actual.ExternalACDDuration, string.Format("{0}QueueTotals.ExternalACDDuration", prefix));
            Assert.AreEqual(expected.InterflowCount, actual.InterflowCount, string.Format("{0}QueueTotals.InterflowCount", prefix));
            Assert.AreEqual(expected.Interflowed_15Min, actual.Interflowed_15Min, string.Format("{0}QueueTotals.Interflowed_15Min", prefix));
            Assert.AreEqual(expected.Interflowed_60Min, actual.Interflowed_60Min, string.Format("{0}QueueTotals.Interflowed_60Min", prefix));
            Assert.AreEqual(expected.InternalACDCount, actual.InternalACDCount, string.Format("{0}QueueTotals.InternalACDCount", prefix));
            Assert.AreEqual(expected.InternalACDDuration, actual.InternalACDDuration, string.Format("{0}QueueTotals.InternalACDDuration", prefix));
            Assert.AreEqual(expected.Last15MinutesExternalACDCount, actual.Last15MinutesExternalACDCount, string.Format("{0}QueueTotals.Last15MinutesExternalACDCount", prefix));
            Assert.AreEqual(expected.Last15MinutesExternalACDDuration, actual.Last15MinutesExternalACDDuration, string.Format("{0}QueueTotals.Last15MinutesExternalACDDuration", prefix));
            Assert.AreEqual(expected.Last15MinutesInternalACDCount, actual.Last15MinutesInternalACDCount, string.Format("{0}QueueTotals.Last15MinutesInternalACDCount", prefix));
            Assert.AreEqual(expected.Last15MinutesInternalACDDuration, actual.Last15MinutesInternalACDDuration, string.Format("{0}QueueTotals.Last15MinutesInternalACDDuration", prefix));
            Assert.AreEqual(expected.Last15MinutesServiceCount, actual.Last15MinutesServiceCount, string.Format("{0}QueueTotals.Last15MinutesServiceCount", prefix));
            Assert.AreEqual(expected.LastHourExternalACDCount, actual.LastHourExternalACDCount, string.Format("{0}QueueTotals.LastHourExternalACDCount", prefix));
            Assert.AreEqual(expected.LastHourExternalACDDuration, actual.LastHourExternalACDDuration, string.Format("{0}QueueTotals.LastHourExternalACDDuration", prefix));
            Assert.AreEqual(expected.LastHourInternalACDCount, actual.LastHourInternalACDCount, string.Format("{0}QueueTotals.LastHourInternalACDCount", prefix));
            Assert.AreEqual(expected.LastHourInternalACDDuration, actual.LastHourInternalACDDuration, string.Format("{0}QueueTotals.LastHourInternalACDDuration", prefix));
            Assert.AreEqual(expected.LastHourServiceCount, actual.LastHourServiceCount, string.Format("{0}QueueTotals.LastHourServiceCount", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}QueueTotals.Offered", prefix));
            Assert.AreEqual(expected.Offered_15Min, actual.Offered_15Min, string.Format("{0}QueueTotals.Offered_15Min", prefix));
            Assert.AreEqual(expected.Offered_60Min, actual.Offered_60Min, string.Format("{0}QueueTotals.Offered_60Min", prefix));
            Assert.AreEqual(expected.ReQueued_15Min, actual.ReQueued_15Min, string.Format("{0}QueueTotals.ReQueued_15Min", prefix));
            Assert.AreEqual(expected.ReQueued_60Min, actual.ReQueued_60Min, string.Format("{0}QueueTotals.ReQueued_60Min", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}QueueTotals.RequeueCount", prefix));
            Assert.AreEqual(expected.ServiceCount, actual.ServiceCount, string.Format("{0}QueueTotals.ServiceCount", prefix));
            Assert.AreEqual(expected.ServicePercent, actual.ServicePercent, string.Format("{0}QueueTotals.ServicePercent", prefix));
            Assert.AreEqual(expected.ServicePercent_15Min, actual.ServicePercent_15Min, string.Format("{0}QueueTotals.ServicePercent_15Min", prefix));
            Assert.AreEqual(expected.ServicePercent_60Min, actual.ServicePercent_60Min, string.Format("{0}QueueTotals.ServicePercent_60Min", prefix));
            Assert.AreEqual(expected.ShortAbandonedCount, actual.ShortAbandonedCount, string.Format("{0}QueueTotals.ShortAbandonedCount", prefix));
            Assert.AreEqual(expected.ShortTalkCount, actual.ShortTalkCount, string.Format("{0}QueueTotals.ShortTalkCount", prefix));
            Assert.AreEqual(expected.TTAns_15Min, actual.TTAns_15Min, string.Format("{0}QueueTotals.TTAns_15Min", prefix));
            Assert.AreEqual(expected.TTAns_60Min, actual.TTAns_60Min, string.Format("{0}QueueTotals.TTAns_60Min", prefix));
            Assert.AreEqual(expected.TotalMkb, actual.TotalMkb, string.Format("{0}QueueTotals.TotalMkb", prefix));
            Assert.AreEqual(expected.TotalOccupancy, actual.TotalOccupancy, string.Format("{0}QueueTotals.TotalOccupancy", prefix));
            Assert.AreEqual(expected.TotalTTAbd, actual.TotalTTAbd, string.Format("{0}QueueTotals.TotalTTAbd", prefix));
            Assert.AreEqual(expected.TotalTTAns, actual.TotalTTAns, string.Format("{0}QueueTotals.TotalTTAns", prefix));
            Assert.AreEqual(expected.TotalTalk, actual.TotalTalk, string.Format("{0}QueueTotals.TotalTalk", prefix));
            Assert.AreEqual(expected.TotalUnavailable, actual.TotalUnavailable, string.Format("{0}QueueTotals.TotalUnavailable", prefix));
            Assert.AreEqual(expected.TotalWorktimer, actual.TotalWorktimer, string.Format("{0}QueueTotals.TotalWorktimer", prefix));
            Assert.AreEqual(expected.Unavailable_15Min, actual.Unavailable_15Min, string.Format("{0}QueueTotals.Unavailable_15Min", prefix));
            Assert.AreEqual(expected.Unavailable_60Min, actual.Unavailable_60Min, string.Format("{0}QueueTotals.Unavailable_60Min", prefix));
        }

        /// <summary>
        /// Compares 61 queue period fields, covering callback outcomes, transfers to agents and
        /// non-agents, extension DID and outbound counters, and agent minimum, maximum and
        /// last-snapshot values.
        /// </summary>
        public void AssertVoiceQueueByPeriodData(TestQueueByPeriodData expected, QueueByPeriodData actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}QueueByPeriodData.ACDCount", prefix));
            Assert.AreEqual(expected.AbandonCount, actual.AbandonCount, string.Format("{0}QueueByPeriodData.AbandonCount", prefix));
            Assert.AreEqual(expected.AnsACDByAgentCount, actual.AnsACDByAgentCount, string.Format("{0}QueueByPeriodData.AnsACDByAgentCount", prefix));
            Assert.AreEqual(expected.AnsACDByAgentDuration, actual.AnsACDByAgentDuration, string.Format("{0}QueueByPeriodData.AnsACDByAgentDuration", prefix));
            Assert.AreEqual(expected.AnsBy1Count, actual.AnsBy1Count, string.Format("{0}QueueByPeriodData.AnsBy1Count", prefix));
            Assert.AreEqual(expected.AnsBy2Count, actual.AnsBy2Count, string.Format("{0}QueueByPeriodData.AnsBy2Count", prefix));
            Assert.AreEqual(expected.AnsBy3Count, actual.AnsBy3Count, string.Format("{0}QueueByPeriodData.AnsBy3Count", prefix));
            Assert.AreEqual(expected.AnsBy4Count, actual.AnsBy4Count, string.Format("{0}QueueByPeriodData.AnsBy4Count", prefix));
            Assert.AreEqual(expected.AnsweredByNotAnAgentInDB, actual.AnsweredByNotAnAgentInDB, string.Format("{0}QueueByPeriodData.AnsweredByNotAnAgentInDB", prefix));
            Assert.AreEqual(expected.CallbackAbandoned, actual.CallbackAbandoned, string.Format("{0}QueueByPeriodData.CallbackAbandoned", prefix));
            Assert.AreEqual(expected.CallbackAnswered, actual.CallbackAnswered, string.Format("{0}QueueByPeriodData.CallbackAnswered", prefix));
            Assert.AreEqual(expected.CallbackHandled, actual.CallbackHandled, string.Format("{0}QueueByPeriodData.CallbackHandled", prefix));
            Assert.AreEqual(expected.CallbackMaxRetriesExceeded, actual.CallbackMaxRetriesExceeded, string.Format("{0}QueueByPeriodData.CallbackMaxRetriesExceeded", prefix));
            Assert.AreEqual(expected.CallbackNew, actual.CallbackNew, string.Format("{0}QueueByPeriodData.CallbackNew", prefix));
            Assert.AreEqual(expected.CallbackOffered, actual.CallbackOffered, string.Format("{0}QueueByPeriodData.CallbackOffered", prefix));
            Assert.AreEqual(expected.CallbackRejected, actual.CallbackRejected, string.Format("{0}QueueByPeriodData.CallbackRejected", prefix));
            Assert.AreEqual(expected.CallbackRequeued, actual.CallbackRequeued, string.Format("{0}QueueByPeriodData.CallbackRequeued", prefix));
            Assert.AreEqual(expected.CallbackShortAbandon, actual.CallbackShortAbandon, string.Format("{0}QueueByPeriodData.CallbackShortAbandon", prefix));
            Assert.AreEqual(expected.CallbackTotalTalkTime, actual.CallbackTotalTalkTime, string.Format("{0}QueueByPeriodData.CallbackTotalTalkTime", prefix));
            Assert.AreEqual(expected.DNDCount, actual.DNDCount, string.Format("{0}QueueByPeriodData.DNDCount", prefix));
            Assert.AreEqual(expected.DNDDuration, actual.DNDDuration, string.Format("{0}QueueByPeriodData.DNDDuration", prefix));
            Assert.AreEqual(expected.ExternalACDCount, actual.ExternalACDCount, string.Format("{0}QueueByPeriodData.ExternalACDCount", prefix));
            Assert.AreEqual(expected.ExternalACDDuration, actual.ExternalACDDuration, string.Format("{0}QueueByPeriodData.ExternalACDDuration", prefix));
            Assert.AreEqual(expected.HoldACDByAgentCount, actual.HoldACDByAgentCount, string.Format("{0}QueueByPeriodData.HoldACDByAgentCount", prefix));
            Assert.AreEqual(expected.HoldACDByAgentDuration, actual.HoldACDByAgentDuration, string.Format("{0}QueueByPeriodData.HoldACDByAgentDuration", prefix));
            Assert.AreEqual(expected.InterflowCount, actual.InterflowCount, string.Format("{0}QueueByPeriodData.InterflowCount", prefix));
            Assert.AreEqual(expected.InterflowDuration, actual.InterflowDuration, string.Format("{0}QueueByPeriodData.InterflowDuration", prefix));
            Assert.AreEqual(expected.InternalACDCount, actual.InternalACDCount, string.Format("{0}QueueByPeriodData.InternalACDCount", prefix));
            Assert.AreEqual(expected.InternalACDDuration, actual.InternalACDDuration, string.Format("{0}QueueByPeriodData.InternalACDDuration", prefix));
            Assert.AreEqual(expected.LastAgentsAvailable, actual.LastAgentsAvailable, string.Format("{0}QueueByPeriodData.LastAgentsAvailable", prefix));
            Assert.AreEqual(expected.LastCallsWaiting, actual.LastCallsWaiting, string.Format("{0}QueueByPeriodData.LastCallsWaiting", prefix));
            Assert.AreEqual(expected.LastLongestWaiting, actual.LastLongestWaiting, string.Format("{0}QueueByPeriodData.LastLongestWaiting", prefix));
            Assert.AreEqual(expected.MKBCount, actual.MKBCount, string.Format("{0}QueueByPeriodData.MKBCount", prefix));
            Assert.AreEqual(expected.MKBDuration, actual.MKBDuration, string.Format("{0}QueueByPeriodData.MKBDuration", prefix));
            Assert.AreEqual(expected.MaxAgents, actual.MaxAgents, string.Format("{0}QueueByPeriodData.MaxAgents", prefix));
            Assert.AreEqual(expected.MaxCW, actual.MaxCW, string.Format("{0}QueueByPeriodData.MaxCW", prefix));
            Assert.AreEqual(expected.MaxLW, actual.MaxLW, string.Format("{0}QueueByPeriodData.MaxLW", prefix));
            Assert.AreEqual(expected.MinAgents, actual.MinAgents, string.Format("{0}QueueByPeriodData.MinAgents", prefix));
            Assert.AreEqual(expected.NumberOfExtensionAnsweredDIDCalls, actual.NumberOfExtensionAnsweredDIDCalls, string.Format("{0}QueueByPeriodData.NumberOfExtensionAnsweredDIDCalls", prefix));
            Assert.AreEqual(expected.NumberOfExtensionExternalOutboundCalls, actual.NumberOfExtensionExternalOutboundCalls, string.Format("{0}QueueByPeriodData.NumberOfExtensionExternalOutboundCalls", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}QueueByPeriodData.Offered", prefix));
            Assert.AreEqual(expected.Occupancy, actual.Occupancy, string.Format("{0}QueueByPeriodData.Occupancy", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}QueueByPeriodData.RequeueCount", prefix));
            Assert.AreEqual(expected.ServiceCount, actual.ServiceCount, string.Format("{0}QueueByPeriodData.ServiceCount", prefix));
            Assert.AreEqual(expected.ShortAbandonCount, actual.ShortAbandonCount, string.Format("{0}QueueByPeriodData.ShortAbandonCount", prefix));
            Assert.AreEqual(expected.ShortTalkCount, actual.ShortTalkCount, string.Format("{0}QueueByPeriodData.ShortTalkCount", prefix));
            Assert.AreEqual(expected.TotalDurationSecsExtensionAnsweredDIDCalls, actual.TotalDurationSecsExtensionAnsweredDIDCalls, string.Format("{0}QueueByPeriodData.TotalDurationSecsExtensionAnsweredDIDCalls", prefix));
            Assert.AreEqual(expected.TotalDurationSecsExtensionExternalOutboundCalls, actual.TotalDurationSecsExtensionExternalOutboundCalls, string.Format("{0}QueueByPeriodData.TotalDurationSecsExtensionExternalOutboundCalls", prefix));
            Assert.AreEqual(expected.TotalTTAbd, actual.TotalTTAbd, string.Format("{0}QueueByPeriodData.TotalTTAbd", prefix));
            Assert.AreEqual(expected.TotalTTAns, actual.TotalTTAns, string.Format("{0}QueueByPeriodData.TotalTTAns", prefix));
            Assert.AreEqual(expected.TotalTTInt, actual.TotalTTInt, string.Format("{0}QueueByPeriodData.TotalTTInt", prefix));
            Assert.AreEqual(expected.TotalTalk, actual.TotalTalk, string.Format("{0}QueueByPeriodData.TotalTalk", prefix));
            Assert.AreEqual(expected.TransferredToAgentACDCount, actual.TransferredToAgentACDCount, string.Format("{0}QueueByPeriodData.TransferredToAgentACDCount", prefix));
            Assert.AreEqual(expected.TransferredToAgentACDCountViaACDRT, actual.TransferredToAgentACDCountViaACDRT, string.Format("{0}QueueByPeriodData.TransferredToAgentACDCountViaACDRT", prefix));
            Assert.AreEqual(expected.TransferredToAgentACDDuration, actual.TransferredToAgentACDDuration, string.Format("{0}QueueByPeriodData.TransferredToAgentACDDuration", prefix));
            Assert.AreEqual(expected.TransferredToAgentHoldACDByAgentCount, actual.TransferredToAgentHoldACDByAgentCount, string.Format("{0}QueueByPeriodData.TransferredToAgentHoldACDByAgentCount", prefix));
            Assert.AreEqual(expected.TransferredToAgentHoldACDByAgentDuration, actual.TransferredToAgentHoldACDByAgentDuration, string.Format("{0}QueueByPeriodData.TransferredToAgentHoldACDByAgentDuration", prefix));
            Assert.AreEqual(expected.TransferredToNotAgentCount, actual.TransferredToNotAgentCount, string.Format("{0}QueueByPeriodData.TransferredToNotAgentCount", prefix));
            Assert.AreEqual(expected.UnavailableCount, actual.UnavailableCount, string.Format("{0}QueueByPeriodData.UnavailableCount", prefix));
            Assert.AreEqual(expected.WkTimerByAgentCount, actual.WkTimerByAgentCount, string.Format("{0}QueueByPeriodData.WkTimerByAgentCount", prefix));
            Assert.AreEqual(expected.WkTimerByAgentDuration, actual.WkTimerByAgentDuration, string.Format("{0}QueueByPeriodData.WkTimerByAgentDuration", prefix));
        }

        /// <summary>
        /// Checks two things in order: the agent's overriding state against agentState, then
        /// AgentNow.AvailableState against availableState. The second check runs only if the first
        /// passes.
        /// </summary>
        public void AssertAgentState(Agent agent, AgentStates agentState, AgentAvailableState availableState, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // The overriding state is the value compared here, not a stored field, so whatever
            // GetOverridingState computes at call time is what the test sees.
            Assert.AreEqual(agentState, agent.GetOverridingState(), string.Format("{0}AssertAgentState.GetOverridingState", prefix));
            Assert.AreEqual(availableState, agent.AgentNow.AvailableState, string.Format("{0}AssertAgentState.AvailableState", prefix));
        }
        #endregion

        /// <summary>
        /// Visits every linker registered in mediasById and sets the year from testInterval on its
        /// SMDR parser (when it has one) and on both its streams. Because testInterval is read at
        /// call time, set it first.
        /// </summary>
        public void UpdateParserDate()
        {
            // The streams are cast directly to ManualStream. A registered linker whose primary or
            // secondary stream is of another type makes this throw InvalidCastException.
            mediasById.Select(x => x.Value).ForEach(x =>
            {
                // The as-cast lets parsers of other types pass untouched, so only an
                // SX2KSMDRParser has its Year changed; the streams are updated regardless.
                SX2KSMDRParser parser = x.PrimaryParser as SX2KSMDRParser;
                if (parser != null)
                    parser.Year = testInterval.Year;
                ((ManualStream) x.PrimaryStream).Year = testInterval.Year;
                ((ManualStream)x.SecondaryStream).Year = testInterval.Year;
            });
        }
    }
}
