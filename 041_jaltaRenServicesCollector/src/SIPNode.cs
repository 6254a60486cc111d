/*
 * Represents one SIP-cluster node. LoadConfig reads its CTI server URI and media type from the
 * site data set, Load refreshes its agents, endpoints and queues, and InitTsapiConnector opens a
 * CTI connection for that URI that watches agent devices. The periodic CollectData and AuditState
 * calls pulse that connection and renew agent monitors at most every five minutes, while
 * AuditAlarms reports whether the CTI link is up. Conversation events come in through
 * OnEventReceived and are written as JSON to the node's single collector stream. Agents live in
 * m_Agents keyed by their employee's line URI, and each agent's ID is kept equal to that key.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.BAL;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;

using jaltaRen.Services.Collector.CTI;
using Elderix.PlatformGateway.Messaging;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;

namespace jaltaRen.Services.Collector
{
    /// <summary>
    /// C# representation of a SIP node form EnterpriseServices
    /// </summary>
    public class SIPNode : Node
    {
        /// <summary>
        /// CTI connection for CTIServerUri. It is null when no valid URI is configured, and
        /// InitTsapiConnector replaces it when the URI changes.
        /// </summary>
        private ICTIConnection blueStarConn;
        private DateTime m_dtLastMonitorCheck; // Last time we set monitors on all agents
        /// <summary>
        /// The one stream manager for this node, created once by InitDataMgrs. OnEventReceived and
        /// ResetDataLink write to it, so InitDataMgrs must have run before either is called.
        /// </summary>
        private InternalStreamDataMgr m_dataMgr;
        /// <summary>
        /// Set only in LoadConfig from the PBX type, and left unchanged when LoadConfig finds no
        /// single attribute row.
        /// </summary>
        private MediaType mMediaType;

        public Uri CTIServerUri { get; private set; }
        public bool PBXLinkDown { get; set; }

        public List<string> Endpoints { get; private set; }

        public MediaType MediaType
        {
            get
            {
                return mMediaType;
            }
        }

        /// <summary>
        /// Minimum gap between monitor sweeps in CheckMonitors; ForceSetMonitors backdates the last
        /// check by exactly this amount.
        /// </summary>
        private static readonly TimeSpan c_MonitorCheckThreshold = new TimeSpan(0, 5, 0);
        private static readonly TimeSpan c_AuditAlarmThreshold = new TimeSpan(0, 5, 0); // 5 minutes to check for faulty alarms

        //Counts monitor checks; monitors on all agents are force reset every 120 checks.
        //Workaround for agent being removed (deleted) from Yoursite.
        private static int s_forceResetCounter = 1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="row">SQL database row for this node</param>
        public SIPNode(tblEnterpriseConfig_NodeRow row)
            : base(row)
        {
        }

        /// <summary>
        /// Load node attributes from database
        /// </summary>
        /// <param name="row"></param>
        public override void Load(tblEnterpriseConfig_NodeRow row)
        {
            // Endpoints is replaced with a new empty list on every load, before the base load and
            // the device loads run.
            Endpoints = new List<string>();
            base.Load(row);

            // Agents are loaded before endpoints and queues. LoadAgents also drops agents that are
            // no longer active, real-time or present, and removes their monitors.
            LoadAgents(row);
            LoadEndpoints(row);
            LoadQueues(row);
            
            // On a reload, the existing connection is told about the node again. On first load
            // blueStarConn is still null, and InitTsapiConnector does this instead.
            if (blueStarConn != null)
            {
                blueStarConn.LoadNode(this, false);
            }

            // Backdates the last alarm audit so that the five-minute check in AuditAlarms passes
            // about 15 seconds after loading: now minus 5:00 plus 0:15 is 4:45 ago.
            m_dtLastAlarmAudit = DateTime.Now - c_AuditAlarmThreshold + TimeSpan.FromSeconds(15);
        }

        /// <summary>
        /// Connect to node and start collecting data
        /// </summary>
        public override void Connect()
        {
            try
            {
                // Exceptions from either step are logged and not rethrown; IsConnectedToTsapi
                // tells whether the CTI link came up.
                base.Connect();
                InitTsapiConnector();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Disconnect from node - stop collecting data
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                // The base node is disconnected first. The CTI connection is disconnected but
                // kept, so a later Connect reuses it if the URI has not changed.
                base.Disconnect();
                if (blueStarConn != null)
                {
                    blueStarConn.Disconnect();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Query connection status
        /// </summary>
        public bool IsConnectedToTsapi
        {
            get { return (blueStarConn != null) && blueStarConn.IsConnected; }
        }

        /// <summary>
        /// Called every 30 seconds to check the status of agents and queue stats
        /// </summary>
        public override void CollectData()
        {
            base.CollectData();

            if (blueStarConn != null)
            {
                // After the base collection step, the CTI connection gets a Pulse on each cycle
                // when one exists.
                blueStarConn.Pulse();
            }
        }

        /// <summary>
        /// Called every 30 seconds to check PBX state and refresh monitors if necessary
        /// </summary>
        public override void AuditState()
        {
            // Monitors are renewed through CheckMonitors, which skips the work unless five minutes
            // have passed.
            CheckMonitors();
        }

        /// <summary>
        /// Execute CTI device control command
        /// </summary>
        /// <param name="msg"></param>
        public override void ProcessDeviceControl(DeviceControlMsg msg)
        {
            DeviceCtrlActionType action = (DeviceCtrlActionType)msg.Action;
            Logger.Log(Level.eInfo, "Processing CTI Device Control action [{0}] for agent [{1}], Call ID [{2}]", action, msg.Reporting, msg.CallID);

            // Without a live CTI link the command is dropped after logging; nothing is queued for
            // later.
            if (!IsConnectedToTsapi)
            {
                Logger.Log(Level.eError, "Not connected to CTI server. Cannot invoke command {0}", action);
                return;
            }

            // Starts as ACSERR_UNKNOWN, so any action not handled below, or a SET_MONITOR for an
            // unknown DN, is logged as failed.
            CTIReturnCode rc = CTIReturnCode.ACSERR_UNKNOWN;
            switch (action)
            {
                case DeviceCtrlActionType.SET_MONITOR:
                    {
                        CollectorDevice agent;
                        // SET_MONITOR looks the DN up among agents, which are keyed by line URI.
                        // An agent that is already monitored counts as success without a new
                        // request.
                        if (m_Agents.TryGetValue(msg.DN, out agent) && (agent != null))
                        {
                            if (agent.IsMonitorSet || blueStarConn.SetDeviceMonitor(agent))
                            {
                                rc = CTIReturnCode.ACSPOSITIVE_ACK;
                            }
                        }
                        break;
                    }
                case DeviceCtrlActionType.AcceptCall:
                    // Call actions parse CallID as an int. Int32.Parse throws for a non-numeric
                    // value, and this method does not catch it.
                    rc = blueStarConn.AnswerCall(Int32.Parse(msg.CallID), msg.DN);
                    break;
                case DeviceCtrlActionType.HoldCall:
                    rc = blueStarConn.HoldCall(Int32.Parse(msg.CallID), msg.DN);
                    break;
                case DeviceCtrlActionType.RetrieveCall:
                    rc = blueStarConn.RetrieveCall(Int32.Parse(msg.CallID), msg.DN);
                    break;
                case DeviceCtrlActionType.ClearCall:
                    rc = blueStarConn.ClearCall(Int32.Parse(msg.CallID), msg.DN);
                    break;
            }

            if (rc == CTIReturnCode.ACSPOSITIVE_ACK)
            {
                Logger.Log(Level.eInfo, typeof(SIPNode), "CTI Device Control action [{0}] successful. ReturnCode[{1}]", action.ToString(), rc.ToString());
            }
            else
            {
                Logger.Log(Level.eError, typeof(SIPNode), "CTI Device Control action [{0}] failed. ReturnCode[{1}]", action.ToString(), rc.ToString());
            }
        }

        /// <summary>
        /// Reset data link to bluestar CTI service
        /// </summary>
        public override void ResetDataLink(StreamTypes streamType)
        {
            // The reset notice goes to both the log and the collector stream, so stream consumers
            // see it too.
            String status = string.Format("Reseting CTI connection {0} for node {1}", CTIConnectionString, Id);
            Logger.Log(Level.eInfo, status);
            m_dataMgr.OnDataCollected(status);

            // This method only disconnects and does not reconnect. When the link is already down
            // it just logs an error.
            if (IsConnectedToTsapi)
            {
                blueStarConn.Disconnect();
            }
            else
            {
                Logger.Log(Level.eError, "SIPNode::ResetDataLink() - Not connected to {0}", CTIConnectionString);
            }
        }

        /// <summary>
        /// Get connection string to CTI service
        /// </summary>
        public string CTIConnectionString
        {
            get
            {
                // Returns an empty string when no valid URI was configured; InitTsapiConnector
                // compares this value with the connection's URI.
                if (CTIServerUri != null)
                {
                    return CTIServerUri.ToString();
                }

                return String.Empty;
            }
        }

        /// <summary>
        ///  Force a reset of monitors on all agents the next time AuditState() is called
        /// </summary>
        public void ForceSetMonitors()
        {
            // Set m_dtLastMonitorCheck to force CheckMonitors() during the next iteration
            m_dtLastMonitorCheck = DateTime.Now - c_MonitorCheckThreshold;
            // Clearing IsMonitorSet on every agent means the next CheckMonitors sweep requests a
            // monitor for each agent configured for CTI monitoring. SET_MONITOR commands also stop
            // short-circuiting.
            foreach (CollectorDevice agent in m_Agents.Values)
            {
                agent.IsMonitorSet = false;
            }
        }

        ///<summary>
        /// Ingest monitored devices state
        ///</summary>
        /// <param name="evt"></param>
        public void OnEventReceived(ConversationEvent evt)
        {
            // Each conversation event is serialised to JSON and written to the collector stream.
            // Receiving any event counts as live data, so the data alarms are cleared.
            m_dataMgr.OnDataCollected(evt.ToJson());
            ClearDataAlarms();
        }

        public override StreamDataMgr GetDataMgr(StreamTypes streamType)
        {
            // Every stream type maps to the same collector stream manager.
            return m_dataMgr;
        }

        public override void AuditAlarms(bool forceAudit = false)
        {
            // Rate-limited: unless forceAudit is set, calls within five minutes of
            // the last audit do nothing.
            if (forceAudit || (DateTime.Now - m_dtLastAlarmAudit) >= c_AuditAlarmThreshold)
            {
                m_dtLastAlarmAudit = DateTime.Now;

                // NodeOffline is cleared on every audit that runs. Only the CTI alarm depends on
                // state: it is set when the CTI link is down and cleared when it is up, and
                // SendAlarms then pushes the result.
                ClearAlarm(AlarmTypes.NodeOffline);
                ClearAlarm(AlarmTypes.NodeOffline);

                if (IsConnectedToTsapi)
                {
                    ClearAlarm(AlarmTypes.CTI);
                }
                else
                {
                    SetAlarm(AlarmTypes.CTI);
                }

                SendAlarms();
            }
        }


        /// <summary>
        /// Create collector data streams for this node
        /// </summary>
        protected override void InitDataMgrs()
        {   
            // The stream manager is created only once; later calls go straight to the CTI
            // connector. Its stream name joins the node IP address and the CTI connection string
            // with a dash, so the name is fixed by the URI known when it was first created.
            if (m_dataMgr == null)
            {
                m_dataMgr = new InternalStreamDataMgr(this, StreamTypes.Collector);
                m_dataMgr.InitCollectorStream(String.Format("{0}-{1}", m_ipAddress, CTIConnectionString), false);
                m_streamDataMgrs[StreamTypes.Collector] = m_dataMgr;
            }
            InitTsapiConnector();
        }

        /// <summary>
        /// Initialize Connection to TSAPI server
        /// </summary>
        protected void InitTsapiConnector()
        {
            // A new connection is built when there is none or when the configured URI differs from
            // the current one; the old connection is disposed first.
            if ((blueStarConn == null) || (blueStarConn.ConnectionUri != CTIConnectionString))
            {
                if (blueStarConn != null)
                {
                    blueStarConn.Dispose();
                    blueStarConn = null;
                }

                // With no valid URI, the old connection has been dropped and nothing replaces it,
                // so the node stays without CTI.
                if (CTIServerUri != null)
                {
                    blueStarConn = BlueStarConnection.GetMgr(CTIServerUri.ToString());
                    blueStarConn.LoadNode(this, true);
                }
            }

            // Connect is called on every pass, including when the existing connection was kept.
            if (blueStarConn != null)
            {
                blueStarConn.Connect();
            }
        }

        /// <summary>
        /// Load config data (read from database) for this node
        /// </summary>
        /// <param name="row"></param>
        protected override void LoadConfig(tblEnterpriseConfig_NodeRow row)
        {
            // The URI is cleared first, so a node that is not a SIP cluster, or whose config is
            // invalid, ends up with no CTI server.
            CTIServerUri = null;

            if (m_type == NodeTypes.SIP_CLUSTER)
            {
                m_pbxName = row.Name;
                string strFilter = String.Format("FKNode = '{0}'", row.Pkey);

                // Exactly one SIP attribute row must exist for the node; zero or several rows
                // leave CTIServerUri null.
                tblEnterpriseConfig_Node_Attributes_SIPRow[] attributeRows = YourSiteLoader.YourSiteDataSet.tblEnterpriseConfig_Node_Attributes_SIP.Select(strFilter) as tblEnterpriseConfig_Node_Attributes_SIPRow[];
                if ((attributeRows != null) && (attributeRows.Length == 1))
                {
                    string str = String.Empty;
                    // A missing CTIServer is filled in with the local default on the data set row
                    // itself before it is used.
                    if (attributeRows[0].IsCTIServerNull())
                    {
                        // Set default to local ZENVAFENServer
                        attributeRows[0].CTIServer = "tcp://localhost:5007";
                        str = attributeRows[0].CTIServer;
                    }
                    else
                    {
                        str = attributeRows[0].CTIServer.Trim();                    
                    }


                    // Each listed ServerType maps onto one media type; any value not listed gives
                    // MediaType.Unknown.
                    switch ((PbxType)attributeRows[0].ServerType)
                    {
                        case PbxType.Teams:
                            mMediaType = MediaType.MsTeams;
                            break;

                        case PbxType.Avaya:
                            mMediaType = MediaType.Avaya;
                            break;

                        case PbxType.Twilio:
                            mMediaType = MediaType.Twilio;
                            break;

                        case PbxType.Genesys:
                            mMediaType = MediaType.GenesysCc;
                            break;

                        case PbxType.Cisco:
                            mMediaType = MediaType.Cisco;
                            break;

                        case PbxType.Elderix:
                            mMediaType = MediaType.Elderix;
                            break;

                        default:
                            mMediaType = MediaType.Unknown;
                            break;
                    }
                    Logger.Log(Level.eInfo, "CTI server for SIP node {0} is {1} - MediaType = {2}", m_id, attributeRows[0].CTIServer, mMediaType.ToString());

                    Uri tsapiUri = null;
                    // Only a string that parses as an absolute URI is kept; otherwise an error is
                    // logged and CTIServerUri stays null.
                    if (Uri.TryCreate(str, UriKind.Absolute, out tsapiUri) && (tsapiUri != null))
                    {
                        // The log line omits UserInfo, so credentials embedded in the URI are not
                        // written to the log.
                        Logger.Log(Level.eInfo, "CTI config for SIP node {0} is valid. Server: {1}, Port {2}", m_id, tsapiUri.Host, tsapiUri.Port);
                        CTIServerUri = tsapiUri;
                    }
                    else
                    {
                        Logger.Log(Level.eError, "Invalid CTI server config");
                    }
                }
            }
        }

        protected void LoadQueues(tblEnterpriseConfig_NodeRow row)
        {
            int queuesAdded = 0;
            try
            {
                // Historical nodes get no queues. Real-time queues are keyed by their Reporting
                // value, and existing ones are revalidated and refreshed in place.
                if (!row.IsHistorical)
                {
                    tblConfig_QueueRow[] queueRows = GetQueueRows();
                    foreach (tblConfig_QueueRow queueRow in queueRows)
                    {
                        // Inactive or non-real-time queue rows are skipped, and nothing in this
                        // method removes a queue that has stopped qualifying.
                        if ((queueRow.isActive == true) && (queueRow.IsRealTime == true))
                        {
                            if (m_queues.ContainsKey(queueRow.Reporting))
                            {
                                CollectorQueue queue = m_queues[queueRow.Reporting];
                                queue.Valid = true;
                                queue.LoadAttributes(queueRow);
                            }
                            else
                            {
                                CollectorQueue queue = new CollectorQueue(row.NodeID);
                                m_queues[queueRow.Reporting] = queue;
                                queue.LoadAttributes(queueRow);
                                queuesAdded++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.eError, "SIPNode LoadQueues {0}", ex);
            }
        }

        protected void LoadEndpoints(tblEnterpriseConfig_NodeRow row)
        {
            int endPointsAdded = 0;
            try
            {
                // The list is rebuilt from scratch; endpoint rows with an empty LineUri are
                // skipped.
                Endpoints.Clear();

                string strFilterEndpoint = string.Format("FKNode = '{0}'", row.Pkey);
                tblEnterpriseConfig_EndpointRow[] endpointRows = YourSiteLoader.YourSiteDataSet.tblEnterpriseConfig_Endpoint.Select(strFilterEndpoint) as tblEnterpriseConfig_EndpointRow[];
                if (endpointRows != null)
                {
                    for (int i = 0; i < endpointRows.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(endpointRows[i].LineUri))
                        {
                            Endpoints.Add(endpointRows[i].LineUri);
                            endPointsAdded++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.eError, "SIPNode LoadEndpoints {0}", ex);
            }
            Logger.Log(Level.eInfo, "SIP Node {0} - Total {1} endpoints, {2} new endpoints loaded.", Id, Endpoints.Count, endPointsAdded);
        }

        protected void LoadAgents(tblEnterpriseConfig_NodeRow row)
        {
            int agentsAdded = 0;
            // Every known agent is marked invalid first. Each agent still found active and
            // real-time is marked valid again, and RemoveInvalidAgents drops the rest at the end.
            InvalidateAgents();
            try
            {
                if (!row.IsHistorical)
                {
                    tblConfig_AgentRow[] agentRows = GetAgentRows();
                    foreach (tblConfig_AgentRow agentRow in agentRows)
                    {
                        try
                        {
                            // Inactive or non-real-time agents are skipped and so stay invalid,
                            // which removes an existing one.
                            if ((agentRow.isActive == false) || (agentRow.IsRealTime == false))
                            {
                                continue;
                            }
                            string strFilterEmployee = String.Format("Pkey = '{0}'", agentRow.FKEmployee);
                            // Select(...)[0] throws when the employee row is missing. The inner
                            // catch logs the agent and moves on, leaving it invalid so that it is
                            // removed.
                            tblConfig_EmployeeRow employeeRow = YourSiteLoader.YourSiteDataSet.tblConfig_Employee.Select(strFilterEmployee)[0] as tblConfig_EmployeeRow;
                            if (employeeRow != null)
                            {
                                string employeeLineUri = employeeRow.LineURI;
                                // Agents are keyed by the employee's LineURI, not by the agent's
                                // Reporting value.
                                if (m_Agents.ContainsKey(employeeLineUri) == true)
                                {
                                    CollectorDevice agent = m_Agents[employeeLineUri];
                                    agent.LoadAttributes(agentRow);
                                    // LoadAttributes sets ID to Reporting, so ID is overwritten
                                    // here with the line URI. RemoveInvalidAgents removes by ID
                                    // and needs it to equal the dictionary key.
                                    agent.ID = employeeLineUri;
                                    agent.Valid = true;
                                }
                                else
                                {
                                    CollectorDevice agent = new CollectorDevice(row.NodeID);
                                    agent.Valid = true;
                                    agent.LoadAttributes(agentRow);
                                    agent.ID = employeeLineUri;
                                    m_Agents[employeeLineUri] = agent;
                                    // A new agent gets its monitor straight away when the
                                    // collector is collecting and connected. Otherwise
                                    // CheckMonitors picks it up later, because IsMonitorSet starts
                                    // false.
                                    OnNewAgentAdded(agent);
                                    agentsAdded++;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            Logger.Log(Level.eError, "Error loading agent {0}", agentRow.Reporting);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.eError, "SIPNode LoadAgents {0}", ex);
            }
            // Runs even if loading failed, so an exception before the loop removes every agent.
            RemoveInvalidAgents();
            Logger.Log(Level.eInfo, "SIP Node {0} - Total {1} agents, {2} new agents loaded.", Id, m_Agents.Count, agentsAdded);
        }

        protected void InvalidateAgents()
        {
            foreach (CollectorDevice agent in m_Agents.Values)
            {
                agent.Valid = false;
            }
        }

        protected void RemoveInvalidAgents()
        {
            List<CollectorDevice> agentsToRemove = null;
            // Agents to drop are collected first and removed after the loop, because changing a
            // Dictionary while enumerating its Values throws.
            foreach (CollectorDevice agent in m_Agents.Values)
            {
                if (agent.Valid == false)
                {
                    if (agentsToRemove == null)
                    {
                        agentsToRemove = new List<CollectorDevice>();
                    }
                    agentsToRemove.Add(agent);
                }
            }

            if (agentsToRemove != null)
            {
                foreach (CollectorDevice agent in agentsToRemove)
                {
                    Logger.Log(Level.eInfo, "Detected SIP agent [{0}] removed", agent.ID);
                    // The device monitor is removed only while the CTI link is up; otherwise the
                    // agent is simply forgotten.
                    if (IsConnectedToTsapi)
                    {
                        blueStarConn.RemoveDeviceMonitor(agent);
                    }
                    m_Agents.Remove(agent.ID);
                }
            }
        }

        protected void CheckMonitors()
        {
            // Runs only when strictly more than five minutes have passed since the last sweep.
            // ForceSetMonitors backdates the timestamp by exactly five minutes, so any later call
            // qualifies.
            if ((Utility.Now - m_dtLastMonitorCheck) > c_MonitorCheckThreshold)
            {
                m_dtLastMonitorCheck = Utility.Now;
                // s_forceResetCounter is static, so sweeps of all SIP nodes advance one shared
                // count. Starting from 1, the 119th sweep brings it to 120, forces monitors on
                // every configured agent and resets it to 1, so a forced sweep comes every 119
                // sweeps.
                s_forceResetCounter++;

                bool forceSetMonitors = false;
                if (s_forceResetCounter % 120 == 0)
                {
                    Logger.Log(this, Level.eInfo, "Force resetting of monitors on all agents");
                    forceSetMonitors = true;
                    s_forceResetCounter = 1;
                }
                // Counts requests sent, not monitors confirmed. When the link is down no request
                // is sent and the no-new-monitors message is logged.
                int numMonitorsAttempted = 0;
                if (IsConnectedToTsapi)
                {
                    foreach (CollectorDevice agent in m_Agents.Values)
                    {
                        // Only agents configured for CTI monitoring get a monitor; others are
                        // never requested, even on a forced sweep.
                        if (agent.IsConfiguredForCTIMonitoring && (agent.IsMonitorSet == false || forceSetMonitors))
                        {
                            blueStarConn.SetDeviceMonitor(agent);
                            numMonitorsAttempted++;
                        }
                    }
                }

                if (numMonitorsAttempted == 0)
                {
                    Logger.Log(Level.eInfo, "SIP Node {0} - no new monitors set", Id);
                }
                else
                {
                    Logger.Log(Level.eInfo, "SIP Node {0} - attempted to set {1} new monitors", Id, numMonitorsAttempted);
                }
            }
        }

        /// <summary>
        /// Called only for agents that are new to m_Agents during LoadAgents.
        /// </summary>
        private void OnNewAgentAdded(CollectorDevice agent)
        {
            // If Collector is collecting and connected to the CTI server, then
            // we need to set monitor immediately
            if ((Collector.GetInstance().State == CollectorState.Collecting) && (IsConnectedToTsapi == true))
            {
                Logger.Log(Level.eInfo, "Detected new SIP agent [{0}] added to Yoursite", agent);
                blueStarConn.SetDeviceMonitor(agent);
            }
        }
    }
}
