/*
 * Builds a fresh test site before each NUnit test: one cluster with an email, a web-chat and an
 * SMS MCC node, plus agents, queues, schedules and codes, all added through yf to
 * Global.YoursiteDS. That site is loaded into an MccDeviceMgr whose analyzed records are chained
 * to call accounting and a call sequencer. Tests get ready references to the agents, queues, media
 * servers and media linkers this produces. Records can be parsed and queued with
 * parseAndQueueTransaction; they only reach the linkers' primary streams when
 * executePendingTransactionsNow runs.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Stream;

namespace jaltaRen.UnitTests.Common
{
    public class MCCTesterBase : TesterBase
    {
        /// <summary>
        /// Filled by Init from m_stats.GetMedia with ids "1", "2" and "3", the numbers given to
        /// AddMCCNode for the email, chat and SMS nodes.
        /// </summary>
        protected MCCMediaServer mccEmailMedia1;
        protected MCCMediaServer mccChatMedia1;
        protected MCCMediaServer mccSMSMedia1;

        // email agent
        protected MCCAgent emailAgent1;
        protected MCCQueue emailQueue1;
        protected MCCQueue emailQueue2;
        // chat agent
        protected MCCAgent chatAgent1;
        protected MCCQueue chatQueue1;
        protected MCCQueue chatQueue2;
        // sms agent
        protected MCCAgent smsAgent1;
        protected MCCQueue smsQueue1;

        /// <summary>
        /// The account code "2" added to the site, looked up with Guid.Empty as the second key.
        /// </summary>
        protected AccCode mccAccountCode;

        
        /// <summary>
        /// There is one linker per media server, built in Init and registered with mgr through
        /// AddMedia; GetMediaLinker falls back to the email linker.
        /// </summary>
        protected MediaObjectLinker m_emailMediaLinker;
        protected MediaObjectLinker m_chatMediaLinker;
        protected MediaObjectLinker m_smsMediaLinker;
        /// <summary>
        /// NUnit runs this before every test, and it is virtual so derived fixtures can override
        /// it; all site data is added before m_stats.Load runs.
        /// </summary>
        [SetUp]
        public virtual void Init()
        {
            yf = new YoursiteFactory();
            Global.YoursiteDS = yf.CreateBlankOnlySite();

            Guid clusterId = yf.AddCluster(Global.YoursiteDS, "ClusterName");
            Guid emailNodeId = yf.AddMCCNode(Global.YoursiteDS, 1, clusterId, NodeTypes.MCCEmail);
            Guid chatNodeId = yf.AddMCCNode(Global.YoursiteDS, 2, clusterId, NodeTypes.MCCWebChat);
            Guid smsNodeId = yf.AddMCCNode(Global.YoursiteDS, 3, clusterId, NodeTypes.MCCSms);

            // setup a few agents
            Guid agentId1 = yf.AddAgent(Global.YoursiteDS, 1001, true, false, "1");
            // All three agents share reporting DN 1001; Init later fetches one agent per media
            // with GetAgentByReportingDN(mediaId, "1001").
            Guid agentId2 = yf.AddAgent(Global.YoursiteDS, 1001, true, false, "2");
            Guid agentId3 = yf.AddAgent(Global.YoursiteDS, 1001, true, false, "3");
            Guid agentGroupId = yf.AddAgentGroup(Global.YoursiteDS, 102, 0);
            // add agents to agent group
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agentId1, agentGroupId);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agentId2, agentGroupId);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agentId3, agentGroupId);
            // create schedule
            Guid excListId = yf.AddExclusionList(Global.YoursiteDS);
	        Guid queueSchdId1 = yf.AddSchedule(Global.YoursiteDS, excListId, "Test"   , 32, 72, true, 32, 72, true, 32, 72, true, 32, 72, true, 32, 72, true, 0, 95, true , 0, 95, true);
            // This differs from the first schedule only in the flags of the last two day ranges,
            // which are false here; queue P102 uses it, and every other queue uses the first.
            Guid queueSchdId2 = yf.AddSchedule(Global.YoursiteDS, excListId, "Test"   , 32, 72, true, 32, 72, true, 32, 72, true, 32, 72, true, 32, 72, true, 0, 95, false, 0, 95, false);
            // create queues
            Guid queueId1Node1 = yf.AddQueue(Global.YoursiteDS, "P101", queueSchdId1, "10101", emailNodeId);
            Guid queueId2Node1 = yf.AddQueue(Global.YoursiteDS, "P102", queueSchdId2, "10201", emailNodeId);
            Guid queueId1Node2 = yf.AddQueue(Global.YoursiteDS, "P201", queueSchdId1, "20101", chatNodeId);
            // P202's id is not kept, so no agent group is assigned to it, unlike the other four
            // queues.
            yf.AddQueue(Global.YoursiteDS, "P202", queueSchdId1, "20202", chatNodeId);
            Guid queueId1Node3 = yf.AddQueue(Global.YoursiteDS, "P301", queueSchdId1, "30101", smsNodeId);
            // assign agent group to queues    
	        yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupId, queueId1Node1, 2);
	        yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupId, queueId2Node1, 2);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupId, queueId1Node2, 2); 
	        yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupId, queueId1Node3, 2);
            // create account code
            yf.AddAccountCode(Global.YoursiteDS, "2", false);


            // Chains the analysers so records analyzed by m_stats are handed to callAccounting and
            // from there to m_cs, before anything is loaded.
            m_stats = new MccDeviceMgr();

            m_cs = new CallSequencer();
            CallAccountingMgr callAccounting = new CallAccountingMgr();
            callAccounting.SetOnRecordAnalyzed(m_cs);
            m_stats.SetOnRecordAnalyzed(callAccounting);

            // dnd reason
            yf.AddDndReasonCode(Global.YoursiteDS, "1", "Default");

            // makebusy codes
            yf.AddMakeBusyCode(Global.YoursiteDS, "-4", "Workload", "1");
            yf.AddMakeBusyCode(Global.YoursiteDS, "-4", "Workload", "2");
            yf.AddMakeBusyCode(Global.YoursiteDS, "-4", "Workload", "3");

            license = CreateLicense();
            license.SetAllocation(new LicenseAllocation());

            // Runs after the site data is built and before the license is published and m_stats is
            // loaded, so whatever it adds to Global.YoursiteDS is in place for the load.
            PreDBLoad();

            Global.License = license;
            // The fixture fails here if loading the site into m_stats returns false.
            Assert.IsTrue(m_stats.Load(license));
            

            // The first argument is the media id, matching the node number given to AddMCCNode;
            // the as casts leave a field null rather than throw if the object found is of another
            // type.
            emailAgent1 = m_stats.GetAgentByReportingDN("1", "1001") as MCCAgent;
            emailQueue1 = m_stats.GetQueue("1", "P101") as MCCQueue;
            emailQueue2 = m_stats.GetQueue("1", "P102") as MCCQueue;

            chatAgent1 = m_stats.GetAgentByReportingDN("2", "1001") as MCCAgent;
            chatQueue1 = m_stats.GetQueue("2", "P201") as MCCQueue;
            chatQueue2 = m_stats.GetQueue("2", "P202") as MCCQueue;

            smsAgent1 = m_stats.GetAgentByReportingDN("3", "1001") as MCCAgent;
            smsQueue1 = m_stats.GetQueue("3", "P301") as MCCQueue;

            mccAccountCode = m_stats.GetAccCode("2", Guid.Empty);

            // These direct casts throw InvalidCastException for an object of another type; a null
            // result stays null and fails at the PKey access below.
            mccEmailMedia1 = (MCCMediaServer)m_stats.GetMedia("1");
            mccChatMedia1  = (MCCMediaServer)m_stats.GetMedia("2");
            mccSMSMedia1   = (MCCMediaServer)m_stats.GetMedia("3");


            m_emailMediaLinker = new MediaObjectLinker(mccEmailMedia1.PKey, mccEmailMedia1.ID, NodeTypes.MCCEmail, m_stats, m_cs);
            m_chatMediaLinker  = new MediaObjectLinker(mccChatMedia1.PKey, mccChatMedia1.ID, NodeTypes.MCCWebChat, m_stats, m_cs);
            m_smsMediaLinker   = new MediaObjectLinker(mccSMSMedia1.PKey, mccSMSMedia1.ID, NodeTypes.MCCSms, m_stats, m_cs);
            // Each linker's state machine is given its primary stream and then its secondary
            // stream.
            m_emailMediaLinker.StateMachine.SetStream(m_emailMediaLinker.PrimaryStream);
            m_emailMediaLinker.StateMachine.SetStream(m_emailMediaLinker.SecondaryStream);
            m_chatMediaLinker.StateMachine.SetStream(m_chatMediaLinker.PrimaryStream);
            m_chatMediaLinker.StateMachine.SetStream(m_chatMediaLinker.SecondaryStream);
            m_smsMediaLinker.StateMachine.SetStream(m_smsMediaLinker.PrimaryStream);
            m_smsMediaLinker.StateMachine.SetStream(m_smsMediaLinker.SecondaryStream);


            // The three linkers are registered before mgr.Load so the manager loads with them in
            // place.
            mgr = new ObjectLinkerMgr();
            this.AddMedia(m_emailMediaLinker);
            this.AddMedia(m_chatMediaLinker);
            this.AddMedia(m_smsMediaLinker);
            
            mgr.Load(null, license, false);

            
        }

        /// <summary>
        /// Null or empty media selects the email linker; any other value is looked up in
        /// mediasById, and a key not present returns null.
        /// </summary>
        protected override MediaObjectLinker GetMediaLinker(string media)
        {
            MediaObjectLinker mediaLinker = null;
            if (string.IsNullOrEmpty(media))
                mediaLinker = this.m_emailMediaLinker;
            else
            {
                if (this.mediasById.ContainsKey(media))
                    mediaLinker = this.mediasById[media];
            }

            return mediaLinker;
        }

        /// <summary>
        /// Each entry pairs the raw record with its media key, kept in the order queued.
        /// </summary>
        private readonly System.Collections.Generic.List<string[]> m_pendingTransactions = new System.Collections.Generic.List<string[]>();

        /// <summary>
        /// Parses the record with its media's parser, as InjectSmdrRecord does, and queues it;
        /// it reaches the statistics only when executePendingTransactionsNow runs the queue.
        /// </summary>
        protected void parseAndQueueTransaction(string record, string media)
        {
            // The record is echoed to the console even when no linker is found and the record is
            // dropped without being queued.
            Console.WriteLine(record);
            MediaObjectLinker linker = GetMediaLinker(media);
            if (linker == null) return;

            // Parsing happens now, but only the record text and media key are stored, so the
            // linker is looked up again when the queue is run.
            linker.PrimaryParser.Parse(record);
            m_pendingTransactions.Add(new string[] { record, media });
        }

        /// <summary>
        /// Injects the queued records in the order they were queued, and empties the queue.
        /// </summary>
        protected void executePendingTransactionsNow()
        {
            // Replays each record into its linker's primary stream, which is cast to ManualStream
            // and throws if it is another stream type.
            foreach (string[] transaction in m_pendingTransactions)
            {
                ((ManualStream)GetMediaLinker(transaction[1]).PrimaryStream).InjectRecord(transaction[0], -1);
            }
            // Clearing after the loop means a second call with nothing newly queued injects
            // nothing.
            m_pendingTransactions.Clear();
        }
    }
}
