/*
 * Base fixture for statistics tests. Before each test it builds an in-memory site configuration in
 * Global.YoursiteDS through the site factory: queues, agent groups, agents on two nodes, costed
 * extensions, a scheduled ring group, a trunk, make-busy codes and account codes. It then loads
 * that site into a StatisticMgr that passes analyzed records on to call accounting and from there
 * to a call sequencer, and caches the loaded objects in protected fields for derived tests. The
 * virtual hooks PreInit, AdditionalInitializaitons, PreDBLoad and PostInit let subclasses change
 * the sequence at fixed points. The Use...As helpers rewrite one configuration row and reload
 * m_stats so a test can re-address an existing object.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NUnit.Framework;


using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;

using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Management;

namespace jaltaRen.UnitTests.Common
{
    public class StatisticTesterBase : TesterBase
    {
        protected VoiceAgent agent;           // corresponds to reporting 2000
        protected VoiceAgent agent2;          // corresponds to reporting 2001
        protected Employee employee;
        protected VoiceExtn extn;             // corresponds to reporting 1000
        protected VoiceExtn extn2;            // corresponds to reporting 1500
        protected VoiceExtn extn3;            // corresponds to reporting 2000

        protected VoiceQueue queue;           // corresponds to reporting P100
        protected VoiceQueue queue2;          // corresponds to reporting P101
        protected QueueGrp queueGroup;        // corresponds to ID 1
        /// <summary>
        /// Media linkers for media servers "1" and "2", each built with both of its streams set on
        /// its state machine.
        /// </summary>
        protected MediaObjectLinker m_media;
        protected MediaObjectLinker m_media2;
        protected VoiceAccCode classificationCode;  // corresponds to account code 123
        protected VoiceAccCode nonComplianceCode;   // corresponds to account code -1

        protected VoiceExtn mRingGroupExtn;   // corresponds to reporting 7102
        protected RingGroup mRingGroup;       // corresponds to reporting 3001
        protected VoiceAgent secondNodeAgent; // corresponds to reporting 3000
        protected VoiceTrunk trunk;
        protected VoiceMediaServer mediaServer2;
        protected VoiceMediaServer mediaServer1;


        /// <summary>
        /// Empty by default. Init calls it after the agent groups are tied to queue P100 and before
        /// the queue group, extensions and ring group are added.
        /// </summary>
        public virtual void AdditionalInitializaitons()
        {
            
        }
        [SetUp]
        public virtual void Init()
        {
            // Runs first so that global settings are in place before any configuration is loaded.
            PreInit();
            yf = new YoursiteFactory();
            // The base site supplies queue P100 (dialable 10100), agent group 101 and agent 2000,
            // which the lookups below depend on.
            Global.YoursiteDS = yf.CreateOneQueueOneAgentGroupOneAgent();

            var queue2RowPk = yf.AddQueue(Global.YoursiteDS, "P101", "10101");
            yf.AddTrunk(Global.YoursiteDS, "T100");
            // Adds a second node; agent 3000 is created on it and is later looked up under node
            // "2".
            yf.Add3300MiTAINode(Global.YoursiteDS, 2, false);

            var agent1 = yf.AddAgent(Global.YoursiteDS, 2001, true, true);
            yf.AddAgent(Global.YoursiteDS, 3000, true, true, "2");

            var ag101RowPkey = yf.GetAgentGroupRow(Global.YoursiteDS, "101").Pkey;
            // Agent 2001 joins the existing group 101, while agent 2000 goes into the new group
            // 102, which is then assigned to queue P100.
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agent1, ag101RowPkey);

            var agentRowPkey = yf.GetAgentRow(Global.YoursiteDS, "2000").Pkey;
            var ag102RowPkey = yf.AddAgentGroup(Global.YoursiteDS, 102, 0);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agentRowPkey, ag102RowPkey);

            var queueRowPk = yf.GetQueueRow(Global.YoursiteDS, "10100").Pkey;
            yf.AddAgentGroupToQueue(Global.YoursiteDS, ag102RowPkey, queueRowPk, 2);


            AdditionalInitializaitons();

            // The queue group holds exactly the keys of P100 and P101, whatever queues the hook
            // added.
            yf.AddQueueGrp(Global.YoursiteDS, "1", new Guid[] { queueRowPk, queue2RowPk });

            bool isCosted = true;
            yf.AddExtn(Global.YoursiteDS, "1000", isCosted);
            yf.AddExtn(Global.YoursiteDS, "1500", isCosted);
            yf.AddExtn(Global.YoursiteDS, "2000", isCosted);
            Guid extn7102Pk = yf.AddExtn(Global.YoursiteDS, "7102", isCosted);


            //define schedule for ringgroup
            Guid exclusion = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0 ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
            // The exclusion list passed in is the first existing one if the table has rows;
            // otherwise a new list is created.
            Guid schedulePk = yf.AddSchedule(Global.YoursiteDS, exclusion, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            // The ring group is placed on the first node row, and extension 7102 is added as its
            // member.
            Guid mRingGroupRowPk = yf.AddRingGroup(Global.YoursiteDS, "3001", schedulePk, "3001", Global.YoursiteDS.tblEnterpriseConfig_Node[0].Pkey, "2000");
            yf.AddExtensionToRingGroup(Global.YoursiteDS, extn7102Pk, mRingGroupRowPk);

            m_stats = new StatisticMgr();

            m_stats.CallTracking = new ConversationTracker(m_stats);
            m_stats.CallTracking.Realtime = true;
            m_cs = new CallSequencer();
            // Records analyzed by m_stats go to acctmgr, which passes them to m_cs, so accounting
            // sees each record before the sequencer does.
            CallAccountingMgr acctmgr = new CallAccountingMgr();
            acctmgr.SetOnRecordAnalyzed(m_cs);
            m_stats.SetOnRecordAnalyzed(acctmgr);



            yf.AddMakeBusyCode(Global.YoursiteDS, "0", "Default", "1");
            yf.AddMakeBusyCode(Global.YoursiteDS, "1", "MkB1", "1");
            yf.AddMakeBusyCode(Global.YoursiteDS, "2", "MkB2", "1");
            yf.AddMakeBusyCode(Global.YoursiteDS, "-2", "Reseize Timer", "1");

            // Codes 123 and -1 are fetched below as classificationCode and nonComplianceCode; 7002
            // is added with false in place of true.
            yf.AddAccountCode(Global.YoursiteDS, "123", true);
            yf.AddAccountCode(Global.YoursiteDS, "-1", true);
            yf.AddAccountCode(Global.YoursiteDS, "7002", false);

            // Agents 6666 and 3141 are configured on node "1" but are not cached in fields.
            yf.AddAgent(Global.YoursiteDS, 6666, true, false, "1");
            yf.AddAgent(Global.YoursiteDS, 3141, true, false, "1");

            // The allocation is set before PreDBLoad, before the license becomes global and before
            // Load, so all three see the same license object.
            license = CreateLicense();
            license.SetAllocation(new LicenseAllocation());

            PreDBLoad();

            Global.License = license;

            

            // Every lookup below depends on this load; if it returns false, setup fails here.
            Assert.IsTrue(m_stats.Load(license));
            sim = new SX2KACDSimulationStream("1", new SX2KACDParser());

            // The SMDR parser is built with the current year.
            smdrSim = new SX2KSMDRSimulationStream_GoldenRules("1", new SX2KSMDRParser(DateTime.Now.Year));
            // Each fetched object is asserted non-null so that a misconfigured site fails in setup
            // rather than inside a test.
            agent = m_stats.GetAgentByReportingDN("1", "2000") as VoiceAgent;
            Assert.IsNotNull(agent);

            secondNodeAgent = m_stats.GetAgentByReportingDN("2", "3000") as VoiceAgent;
            Assert.IsNotNull(secondNodeAgent);

            agent2 = m_stats.GetAgentByReportingDN("1", "2001") as VoiceAgent;
            Assert.IsNotNull(agent2);
            employee = m_stats.GetEmployee("2000");
            Assert.IsNotNull(employee);
            extn = m_stats.GetExtn("1", "1000") as VoiceExtn;
            Assert.IsNotNull(extn);

            extn2 = m_stats.GetExtn("1", "1500") as VoiceExtn;
            Assert.IsNotNull(extn2);

            extn3 = m_stats.GetExtn("1", "2000") as VoiceExtn;
            Assert.IsNotNull(extn3);

            mRingGroupExtn = m_stats.GetExtn("1", "7102") as VoiceExtn;
            Assert.IsNotNull(mRingGroupExtn);

            extn.IsCosted = isCosted;
            extn2.IsCosted = isCosted;
            extn3.IsCosted = isCosted;
            mRingGroupExtn.IsCosted = isCosted;

            mRingGroup = m_stats.GetRingGroup("1", "3001") as RingGroup;
            queue = m_stats.GetQueue("1", "P100") as VoiceQueue;
            Assert.IsNotNull(queue);
            queue2 = m_stats.GetQueue("1", "P101") as VoiceQueue;
            Assert.IsNotNull(queue2);
            queueGroup = m_stats.GetQueueGrp("1");
            Assert.IsNotNull(queueGroup);


            trunk = m_stats.GetTrunk("1", "T100") as VoiceTrunk;
            Assert.IsNotNull(trunk);
            classificationCode = m_stats.GetAccCode("123", Guid.Empty) as VoiceAccCode;
            Assert.IsNotNull(classificationCode);

            nonComplianceCode = m_stats.GetAccCode("-1", Guid.Empty) as VoiceAccCode;
            Assert.IsNotNull(nonComplianceCode);

            // A newly loaded agent must start in the Unknown state.
            Assert.AreEqual(AgentStates.Unknown, agent.GetOverridingState());

            // A direct cast throws InvalidCastException if the media is of another type, unlike
            // the as-cast used for server "2".
            mediaServer1 = (VoiceMediaServer)m_stats.GetMedia("1");

            mediaServer1.PhoneRegionalSettings.LocalNumberMinLength = 7;

            m_media = new MediaObjectLinker(mediaServer1.PKey, mediaServer1.ID, NodeTypes.ICP3300withMiTAI, m_stats, m_cs);
            m_media.StateMachine.SetStream(m_media.PrimaryStream);
            m_media.StateMachine.SetStream(m_media.SecondaryStream);

            mediaServer2 = m_stats.GetMedia("2") as VoiceMediaServer;
            Assert.IsNotNull(mediaServer2, "Secondary media server failed to get set up properly");
            m_media2 = new MediaObjectLinker(mediaServer2.PKey, mediaServer2.ID, NodeTypes.ICP3300withMiTAI, m_stats, m_cs);
            m_media2.StateMachine.SetStream(m_media2.PrimaryStream);
            m_media2.StateMachine.SetStream(m_media2.SecondaryStream);


            // Both linkers are added before mgr.Load, then PostInit runs, and default agent
            // presence is set last, after all loading.
            mgr = new ObjectLinkerMgr();
            AddMedia(m_media);
            AddMedia(m_media2);
            mgr.Load(null, license, false);
            PostInit();
            m_stats.SetDefaultAgentPresence();
        }

        /// <summary>
        /// Get the media object linker associated with the secondary or the second node specified.
        /// </summary>
        /// <param name="media"></param>
        /// <returns></returns>
        protected override MediaObjectLinker GetMediaLinker(string media)
        {
            // An empty or null id selects the node-1 linker, a known id selects its entry in
            // mediasById, and an unknown id returns null.
            MediaObjectLinker mediaLinker = null;
            if (string.IsNullOrEmpty(media))
            {
                mediaLinker = m_media;
            }
            else if (mediasById.ContainsKey(media))
            {
                mediaLinker = mediasById[media];
            }
            return mediaLinker;
        }

        /// <summary>
        /// Defaults to zero. If intended to use with historical statistics, this should be reverted to 20 seconds.
        /// </summary>
        public override void PreInit()
        {
            // This is a process-wide static setting, so it stays in force for later tests until
            // something resets it.
            jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds = 0;
        }

        /// <summary>
        /// Edits the node row with the given NodeID, changing its IP only when one is passed,
        /// commits the table and reloads m_stats. An id that is not in the table throws
        /// KeyNotFoundException.
        /// </summary>
        public void UseNodeAs(int nodeId, string IpAddress = null)
        {
            var nodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FirstOrDefault(n => n.NodeID == nodeId);
            if (nodeRow == null)
            {
                throw new KeyNotFoundException("Node is not pre-configured for unit testing");
            }
            if (IpAddress != null)
                nodeRow.IPAddress = IpAddress;
            // AcceptChanges commits the edit in the DataSet before m_stats reloads from it.
            Global.YoursiteDS.tblEnterpriseConfig_Node.AcceptChanges();
            m_stats.Load();
        }

        /// <summary>
        /// Finds the agent's row by primary key, sets its reporting number, commits and reloads; an
        /// unknown key throws KeyNotFoundException.
        /// </summary>
        public void UseAgentAs(VoiceAgent voiceAgent, string reporting)
        {
            var agentRow = Global.YoursiteDS.tblConfig_Agent.FindByPkey(voiceAgent.PKey);
            if (agentRow == null)
            {
                throw new KeyNotFoundException("Agent is not pre-configured for unit testing");
            }
            agentRow.Reporting = reporting;
            Global.YoursiteDS.tblConfig_Agent.AcceptChanges();
            m_stats.Load();
        }

        /// <summary>
        /// Same sequence as UseAgentAs, applied to the extension table.
        /// </summary>
        public void UseExtensionAs(VoiceExtn voiceExt, string reporting)
        {
            var extensionRow = Global.YoursiteDS.tblConfig_Extension.FindByPkey(voiceExt.PKey);
            if (extensionRow == null)
            {
                throw new KeyNotFoundException("Extension is not pre-configured for unit testing");
            }
            extensionRow.Reporting = reporting;
            Global.YoursiteDS.tblConfig_Extension.AcceptChanges();
            m_stats.Load();
        }

        /// <summary>
        /// Sets both the reporting and the dialable value of the queue's row, commits and reloads
        /// m_stats; an unknown key throws KeyNotFoundException.
        /// </summary>
        public void UseQueueAs(VoiceQueue voiceQueue, string reporting, string dialable)
        {
            var queueRow = Global.YoursiteDS.tblConfig_Queue.FindByPkey(voiceQueue.PKey);
            if (queueRow == null)
            {
                throw new KeyNotFoundException("Queue is not pre-configured for unit testing");
            }
            queueRow.Reporting = reporting;
            queueRow.Dialable = dialable;
            Global.YoursiteDS.tblConfig_Queue.AcceptChanges();
            m_stats.Load();
            voiceQueue = m_stats.GetQueue(queueRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting) as VoiceQueue;
        }

        /// <summary>
        /// The site factory under the name TestQueuePerformanceStats gives it: the one that built
        /// this fixture's site in Init.
        /// </summary>
        protected YoursiteFactory R115
        {
            // Returns the factory that the latest Init created.
            get { return yf; }
        }
    }
}
