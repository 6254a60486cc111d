/*
 * Defines the in-memory objects the snapshot process keeps for configured items. Node reads a
 * node's serial connection settings from its attribute table in the site data set. RTAgent pairs
 * an agent device with its current state-change arguments. StatQueue holds a queue's latest now,
 * totals and visual data and applies visual deltas, and StatQueueGrp reuses it for queue groups.
 * RTClientWrapper creates a real-time client for a host and port and exposes that client's handler
 * objects.
 */
using System;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using jaltaRen.BAL.Settings;
using jaltaRen.RTClient;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;



namespace RTStatsSnapshotProcess
{
    internal class Node
    {
        /// <summary>
        /// Row from the site data set; LoadConfig casts its Table.DataSet back to DSYourSite to
        /// reach the attribute tables.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow m_nodeRow;

        public string LastSmdrRecord = String.Empty;
        public string SmdrConnectionString = String.Empty;
        public string AcdConnectionString = String.Empty;
        public string TrafficConnectionString = String.Empty;
        public string LastAcdRecord = String.Empty;
        public DateTime LastSmdrRecordReceived = DateTime.MinValue;
        public DateTime LastAcdRecordReceived = DateTime.MinValue;


        public int NodeID
        {
            get { return m_nodeRow.NodeID; }
        }
        
        public Guid Pkey
        {
            get { return m_nodeRow.Pkey; }
        }

        public Node(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow nodeRow)
        {
            m_nodeRow = nodeRow;
            // The connection strings are read once, here; later changes to the data set are picked
            // up only if LoadConfig runs again.
            LoadConfig();
        }

        protected void LoadConfig()
        {
            // Filter expression that matches attribute rows whose FKNode equals this node's Pkey,
            // written as FKNode = '<guid>'.
            string filter = string.Format("FKNode = '{0}'", m_nodeRow.Pkey);
            // Cleared first, so an unsupported node type or an unmatched row leaves all three
            // strings empty.
            SmdrConnectionString = String.Empty;
            AcdConnectionString = String.Empty;
            TrafficConnectionString = String.Empty;

            // Each supported node type has its own attribute table. Settings are copied only when
            // exactly one row matches and the node is not in simulation mode, and the traffic
            // setting only when its column is not null.
            switch ((NodeTypes)m_nodeRow.FKNodeType)
            {
                case NodeTypes.SX2000UCD:
                    {
                        // The as cast yields null if Select's result is not the typed row array,
                        // and the null check covers that case.
                        var selectResult = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite )m_nodeRow.Table.DataSet).tblEnterpriseConfig_Node_Attributes_SX2000UCD.Select(filter) as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[];
                        if(selectResult != null && selectResult.Length == 1)
                        {
                            if(!selectResult[0].RunInSimulationMode)
                            {
                                SmdrConnectionString = selectResult[0].SMDRComportSettings;
                                // This node type never gets an ACD connection string; the SX200ACD
                                // case below does the same.
                                AcdConnectionString = String.Empty;
                                if(!selectResult[0].IsNull("TrafficComportSettings"))
                                    TrafficConnectionString = selectResult[0].TrafficComportSettings;

                            }
                        }
                    }
                    break;
                case NodeTypes.SX2000ACD:
                    {
                        var selectResult = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite)m_nodeRow.Table.DataSet).tblEnterpriseConfig_Node_Attributes_SX2000ACD.Select(filter) as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[];
                        if (selectResult != null && selectResult.Length == 1)
                        {
                            if (!selectResult[0].RunInSimulationMode)
                            {
                                SmdrConnectionString = selectResult[0].SMDRComportSettings;
                                AcdConnectionString = selectResult[0].ACDComportSettings;
                                if(!selectResult[0].IsNull("TrafficComportSettings"))
                                    TrafficConnectionString = selectResult[0].TrafficComportSettings;

                            }
                        }
                    }
                    break;
                case NodeTypes.SX200ACD:
                    {
                        var selectResult = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite)m_nodeRow.Table.DataSet).tblEnterpriseConfig_Node_Attributes_SX200.Select(filter) as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200Row[];
                        if (selectResult != null && selectResult.Length == 1)
                        {
                            if (!selectResult[0].RunInSimulationMode)
                            {
                                SmdrConnectionString = selectResult[0].SMDRComportSettings;
                                AcdConnectionString = String.Empty;
                                if(!selectResult[0].IsNull("TrafficComportSettings"))
                                    TrafficConnectionString = selectResult[0].TrafficComportSettings;

                            }
                        }
                    }
                    break;
                case NodeTypes.SX200ACDwithRealTime:
                    {
                        var selectResult = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite)m_nodeRow.Table.DataSet).tblEnterpriseConfig_Node_Attributes_SX200RT.Select(filter) as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200RTRow[];
                        if (selectResult != null && selectResult.Length == 1)
                        {
                            if (!selectResult[0].RunInSimulationMode)
                            {
                                SmdrConnectionString = selectResult[0].SMDRComportSettings;
                                AcdConnectionString = selectResult[0].ACDComportSettings;
                                if(!selectResult[0].IsNull("TrafficComportSettings"))
                                    TrafficConnectionString = selectResult[0].TrafficComportSettings;

                            }
                        }
                    }
                    break;
                case NodeTypes.ICP3300withMiTAI:
                    {
                        var selectResult = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite)m_nodeRow.Table.DataSet).tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select(filter) as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[];
                        if (selectResult != null && selectResult.Length == 1)
                        {
                            if (!selectResult[0].RunInSimulationMode)
                            {
                                SmdrConnectionString = selectResult[0].SMDRComportSettings;
                                AcdConnectionString = selectResult[0].ACDComportSettings;
                                if(!selectResult[0].IsNull("TrafficComportSettings"))
                                    TrafficConnectionString = selectResult[0].TrafficComportSettings;

                            }
                        }
                    }                
                    break;                     
                case NodeTypes.SX2000withMiTAI:
                    {
                        var selectResult = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite)m_nodeRow.Table.DataSet).tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Select(filter) as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[];
                        if (selectResult != null && selectResult.Length == 1)
                        {
                            // In this table the simulation flag is compared with 0 instead of
                            // being tested as a bool, so any nonzero value counts as simulation
                            // mode.
                            if (selectResult[0].RunInSimulationMode == 0)
                            {
                                SmdrConnectionString = selectResult[0].SMDRComportSettings;
                                AcdConnectionString = selectResult[0].ACDComportSettings;
                                if(!selectResult[0].IsNull("TrafficComportSettings"))
									TrafficConnectionString = selectResult[0].TrafficComportSettings;
                            }
                        }
                    }
                    break;
                default:
                    //Don't do anything because it is not supported
                    break;
            }



        }
        public override string ToString()
        {
            // Formats the node as ID and name; for example, node 3 named Main gives "3 - Main".
            return string.Format("{0} - {1}", m_nodeRow.NodeID, m_nodeRow.Name);
        }
    }

    public class RTAgent
    {
        private readonly Agent m_agent;

        internal Agent Agent
        {
            get { return m_agent; }
        }

        private string m_tag = string.Empty;

        internal string Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
        internal AgentStateChangedEventArgs EventStateArgs { get; set; }

        internal RTAgent(Agent agent)
        {
            m_agent = agent;
            // Seeds EventStateArgs from the agent's PKey, so it is non-null before any state event
            // arrives; agent must not be null because PKey is read here.
            EventStateArgs = new AgentStateChangedEventArgs(new AgentStateData(agent.PKey));
        }
    }

    public class StatQueue
    {
        /// <summary>
        /// Null for StatQueueGrp instances, whose constructor passes null.
        /// </summary>
        private readonly Queue m_queue;
        /// <summary>
        /// Must be assigned through Visual before UpdateVisual is called, because UpdateVisual
        /// reads its RecordsInQueue.
        /// </summary>
        private VisualQueueSnapshotEventArgs m_visual;

        public Queue Queue{get{return m_queue;}}
        /// <summary>
        /// Now and Totals start out null and are only stored here; assigning either one replaces
        /// the whole object.
        /// </summary>
        public QueueNowEventArgs Now{ get; set; }
        public QueueTotalsEventArgs Totals { get; set; }

        public StatQueue(Queue queue)
        {
            m_queue = queue;
        }

        public VisualQueueSnapshotEventArgs Visual
        {
            get { return m_visual; }
            set { m_visual = value; }
        }

        /// <summary>
        /// Applies each delta record in order: Enter appends the call, Exit removes the first
        /// record whose ID.ID matches, and any other state is ignored. An Exit for a call not in
        /// the list does nothing, and an Enter for a call already present adds a second entry.
        /// </summary>
        public void UpdateVisual(VisualQueueDeltaEventArgs args)
        {
            foreach (var record in args.RecordsDelta)
            {
                if (record.CallEventState == QueueCallEventState.Enter)
                {
                    m_visual.RecordsInQueue.Add(record.Call);
                }
                else if (record.CallEventState == QueueCallEventState.Exit)
                {
                    // The match is found first and removed after the loop, because changing the
                    // collection inside the foreach would invalidate its enumerator.
                    CallRecord found = null;
                    foreach (CallRecord rec in m_visual.RecordsInQueue)
                    {
                        if (rec.ID.ID == record.Call.ID.ID)
                        {
                            found = rec;
                            break;
                        }
                    }
                    if (found != null)
                        m_visual.RecordsInQueue.Remove(found);
                }
            }
        }
    }

    public class StatQueueGrp : StatQueue
    {
        private QueueGrp m_queueGrp;

        /// <summary>
        /// Passes null as the queue, so the inherited Queue property returns null for groups; the
        /// group itself is kept in m_queueGrp.
        /// </summary>
        public StatQueueGrp(QueueGrp queueGrp) : base(null)
        {
            m_queueGrp = queueGrp; 
        }
    }

    public class RTClientWrapper
    {
        private RTClient m_client;
        /// <summary>
        /// The connection request and acknowledgement times are only stored and returned by this
        /// class.
        /// </summary>
        DateTime m_dtConnectionReqSent;
        DateTime m_dtConnectionAckReceived;

        public DateTime ConnectionReqSent { get { return m_dtConnectionReqSent; } set { m_dtConnectionReqSent = value; } }
        public DateTime ConnectionAckReceived { get { return m_dtConnectionAckReceived; } set { m_dtConnectionAckReceived = value; } }
        public RTClient Client { get { return m_client; } }


        /// <summary>
        /// These properties return the handler objects of m_client, reading them from the client on
        /// every call.
        /// </summary>
        public DeviceCtrlHandler DeviceCtrl { get { return m_client.DeviceCtrl; } }
        public DataLinkHandler DataLink { get { return m_client.DataLink; } }
        public MonitorHandler Monitor { get { return m_client.Monitors; } }
        public MCCMsgCtrlHandler MCCCtrl { get { return m_client.MCCCtrl; } }
        public MCCChatMsgCtrlHandler MCCChatCtrl { get { return m_client.MCCChatCtrl; } }
        public ReplayHandler Replay { get { return m_client.Replay; } }

        public RTClientWrapper(string host, int port, bool bRecoveryEnabled)
        {
            // The client is created at once, with the host, port and recovery flag passed through
            // unchanged.
            m_client = new RTClient(host, port, bRecoveryEnabled);
        }

        public void AddPhoneMonitor()
        {
        }

    }
}
