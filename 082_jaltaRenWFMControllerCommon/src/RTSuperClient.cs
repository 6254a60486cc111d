/*
 * Keeps one real-time stream client monitoring a single kind of device (queue now, queue totals,
 * agent state or employee state) and turns its callbacks into this class's own events. The
 * constructor logs into the enterprise service, syncs the DSYourSite dataset and reads the
 * real-time port from it. Connect then loads the device dictionaries from that dataset and opens
 * the stream. Monitors are requested when the login acknowledgement arrives, and an audit timer
 * re-sends requests for devices that stay silent. Configuration change events rebuild the
 * dictionaries, or reconnect on a port change, and they share the dictionaries with the audit
 * under m_DeviceLock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.RTClient;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.SyncServices;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.WFM.Controller.Common.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using System.Timers;
using System.Reflection;
using jaltaRen;


namespace jaltaRen.WFM.Controller.Common
{
    /// <summary>
    /// One instance serves one monitor type at a time, the one chosen by the last Connect call.
    /// Nearly every switch below branches on m_MonitorType, and a type with no case in a switch
    /// does nothing there; QueueTotals, for example, gets no reset in
    /// FinalizeRTClientDisconnection.
    /// </summary>
    public class RTSuperClient
    {
        #region Private Members

        /// <summary>
        /// Media nodes keyed by node Pkey, each holding its numeric ID and its measured clock
        /// difference. Set to null on each successful login so that SetSwitchTimeAndAlarmMonitors
        /// rebuilds it and adds every node's monitors again on the new session.
        /// </summary>
        private YSMgr m_YSMgr;
        /// <summary>
        /// Created on the first queue load. QueueNow and QueueTotal are both keyed by queue Pkey
        /// from tblConfig_Queue, but only the dictionary that matches m_MonitorType is filled.
        /// </summary>
        private QueueDeviceMgr m_QueueDeviceMgr;
        /// <summary>
        /// Agent dictionary keyed by agent Pkey. It holds only agents whose employee is flagged
        /// IsRealTime and, when a group key is set, who are members of that group.
        /// </summary>
        private AgentDeviceMgr m_AgentDeviceMgr;
        /// <summary>
        /// Employee dictionary keyed by employee Pkey, limited to employees flagged IsRealTime.
        /// </summary>
        private EmployeeDeviceMgr m_EmployeeDeviceMgr;
        /// <summary>
        /// Created lazily by Connect with the enterprise address and m_RealTimePort. It is disposed
        /// and replaced when the configured port changes.
        /// </summary>
        private jaltaRen.RTClient.RTClient m_RTClient;
        /// <summary>
        /// Stored by the constructor and only read back through SocketClientHandle.
        /// </summary>
        private long m_SocketClientHandle;
        /// <summary>
        /// Taken from SuperAdvisorPort of the first enterprise row; keeps its default of 0 if
        /// GetRTPort fails before that step.
        /// </summary>
        private int m_RealTimePort;
        /// <summary>
        /// Keys of devices that reported since the last login or since the last completed capture.
        /// HasAllDataBeenCaptured compares its count with the dictionary size. It is created in
        /// RealTime_LoginRC, so the monitor callbacks rely on a login having happened.
        /// </summary>
        private List<Guid> m_DevicesCaptured;
        /// <summary>
        /// Set by Connect and kept for reconnects; it decides which dictionary, which monitors and
        /// which handler are used.
        /// </summary>
        private MonitorType m_MonitorType;
        /// <summary>
        /// Guid.Empty means no group filter in GetRTAgentDevices.
        /// </summary>
        private Guid m_AgentGroupPKey;
        /// <summary>
        /// When true, an alarm monitor is added for each node and DataLink alarms are forwarded
        /// through DataLinkAlarmFired.
        /// </summary>
        private bool m_RegisterForDataLinkAlarms;
        /// <summary>
        /// Used both for the enterprise login and as the host of the real-time client.
        /// </summary>
        private string m_EnterpriseServerIP;

        #endregion

        #region Public Events
        
        /// <summary>
        /// Raised with the original sender and arguments of an enterprise change, before DSYourSite
        /// is synced again.
        /// </summary>
        public event EventHandler<EntityDataChangedEventArgs> ConfigurationDataChanged;
        /// <summary>
        /// Raised each time every device of the current type has reported at least once since the
        /// last round.
        /// </summary>
        public event EventHandler DataCaptureCompleted;
        /// <summary>
        /// Raised at the end of a successful login, after monitors and the audit timer are started,
        /// with the server's acknowledgement arguments.
        /// </summary>
        public event EventHandler<SrvrLoginAckEventArgs> RTStreamLoggedIn;
        /// <summary>
        /// Raised by FinalizeRTClientDisconnection after the device states are reset.
        /// </summary>
        public event EventHandler RTStreamLoggedOut;
        /// <summary>
        /// Raised for an agent's first event after login, while its stored AvailableState is 0; the
        /// previous-state arguments are 0 and 0.
        /// </summary>
        public event EventHandler<ExtendedAgentStateChangedEventArgs> AgentStateInitialized;
        /// <summary>
        /// Raised for later agent events and carries the previously stored AvailableState and
        /// EventState next to the new stats.
        /// </summary>
        public event EventHandler<ExtendedAgentStateChangedEventArgs> AgentStateChanged;
        /// <summary>
        /// Employee counterpart of AgentStateChanged, with the previous states of the employee
        /// entry.
        /// </summary>
        public event EventHandler<ExtendedEmployeeStateChangedEventArgs> EmployeeStateChanged;
        /// <summary>
        /// Employee counterpart of AgentStateInitialized, raised while the stored AvailableState is
        /// 0.
        /// </summary>
        public event EventHandler<ExtendedEmployeeStateChangedEventArgs> EmployeeStateInitialized;
        /// <summary>
        /// Passes each DataLink alarm on with this object as sender; only wired when
        /// m_RegisterForDataLinkAlarms is true.
        /// </summary>
        public event EventHandler<AlarmEventArgs> DataLinkAlarmFired; 

        #endregion

        #region Properties

        /// <summary>
        /// Returns the handle given to the constructor unchanged.
        /// </summary>
        public long SocketClientHandle
        {
            get { return m_SocketClientHandle; }
        }

        /// <summary>
        /// Returns 0 until GetRTPort has read the port, and the new value after a configuration
        /// change.
        /// </summary>
        public int RealTimePort
        {
            get { return m_RealTimePort; }
        }

        /// <summary>
        /// Local copy of the synced configuration. Every device load and make-busy lookup reads
        /// from it, and GetDSYourSite replaces it as a whole on each sync.
        /// </summary>
        private DSYourSite DSYourSite { get; set; }

        #endregion

        #region Public Contructors

        /// <summary>
        /// Takes the enterprise address from the common settings and otherwise behaves like the
        /// three-argument constructor.
        /// </summary>
        public RTSuperClient(long socketClientHandle, bool RegisterForDataLinkAlarms)
            : this(socketClientHandle, RegisterForDataLinkAlarms, jaltaRen.BAL.Settings.Common.EnterpriseIPAddress)
        {
        }

        /// <summary>
        /// Does network work before returning: an enterprise login and a full configuration sync.
        /// GetRTPort logs its errors instead of throwing, so the object is still built when the
        /// port could not be read.
        /// </summary>
        public RTSuperClient(long socketClientHandle, bool RegisterForDataLinkAlarms, string enterpriseServerIP)
        {
            // Must be assigned before GetRTPort, which logs in to and syncs from this address.
            m_EnterpriseServerIP = enterpriseServerIP;

            // Besides the port, this subscribes to enterprise change events and fills DSYourSite,
            // which Connect relies on.
            GetRTPort();

            m_SocketClientHandle = socketClientHandle;

            m_RegisterForDataLinkAlarms = RegisterForDataLinkAlarms;

            //create a timer in disabled state
            auditTimer = new System.Timers.Timer(jaltaRen.WFM.Controller.Common.Properties.Settings.Default.AuditInterval.TotalMilliseconds);
       }

        #endregion

        #region Public Methods

        /// <summary>
        /// Expects DSYourSite to have been filled by the constructor, because the device loaders
        /// read it directly. It can be called again: the existing client and its handlers are kept,
        /// the dictionaries are reconciled with the current configuration, and only Connect is
        /// issued again.
        /// </summary>
        public void Connect(MonitorType monitor, Guid agentGroupPkey)
        {
            m_AgentGroupPKey = agentGroupPkey;

            // The three connection handlers are attached only when a client is created, so
            // repeated calls do not stack them.
            if(m_RTClient == null)
            {
                m_RTClient = new jaltaRen.RTClient.RTClient(m_EnterpriseServerIP, m_RealTimePort, true);
                m_RTClient.ConnectionAck += new EventHandler<SrvrConnectionAckEventArgs>(RealTime_ConnectionAck);
                m_RTClient.DisconnectEvent += new EventHandler(RealTime_DisconnectEvent);
                m_RTClient.LoginRC += new EventHandler<SrvrLoginAckEventArgs>(RealTime_LoginRC);
            }

            m_MonitorType = monitor;

            // Devices are loaded before connecting, so RealTime_LoginRC finds the dictionary
            // filled and can request a monitor for each entry.
            switch(m_MonitorType)
            {
                case MonitorType.QueueNow:
                case MonitorType.QueueTotals:
                    GetRTQueueDevices();
                    break;
                case MonitorType.AgentState:
                    GetRTAgentDevices();
                    break;
                case MonitorType.EmployeeState:
                    GetRTEmployeeDevices();
                    break;
            }

            Logger.Log(Level.Informational, "RTClient Connecting");
            // Completion is asynchronous: RealTime_ConnectionAck sends the login and
            // RealTime_LoginRC adds the monitors.
            m_RTClient.Connect();
        }

        /// <summary>
        /// Requires Connect to have run first, because m_RTClient is used here without a null
        /// check. The device dictionaries are kept, so a later Connect reuses and reconciles them.
        /// </summary>
        public void Disconnect()
        {

            Logger.Log(Level.Informational, "RTClient Disconnect.  RTClient IsConnected: {0}, RTClient IsLoggedIn: {1}", m_RTClient.IsConnected.ToString(), m_RTClient.IsLoggedIn.ToString());

            
            // Monitors can only be removed while the session is logged in. If it is not, the
            // monitors are skipped and a connected client is still disconnected.
            if(m_RTClient.IsConnected && m_RTClient.IsLoggedIn)
            {
                // Only the dictionary of the current type is walked; each monitor is removed while
                // its entry stays in the dictionary.
                switch(m_MonitorType)
                {
                    case MonitorType.QueueNow:
                        foreach (KeyValuePair<Guid, QueueNowDevice> q in m_QueueDeviceMgr.QueueNow)
                        {
                            m_RTClient.Monitors.RemoveQueueNowMonitor(q.Key);
                        }
                        break;

                    case MonitorType.QueueTotals:
                        foreach (KeyValuePair<Guid, QueueTotalDevice> q in m_QueueDeviceMgr.QueueTotal)
                        {
                            m_RTClient.Monitors.RemoveQueueTotalsMonitor(q.Key);
                        }
                        break;

                    case MonitorType.AgentState:
                        foreach (KeyValuePair<Guid, AgentStateDevice> a in m_AgentDeviceMgr.AgentStates)
                        {
                            m_RTClient.Monitors.RemoveAgentStateMonitor(a.Key);
                        }
                        break;

                    case MonitorType.EmployeeState:
                        Logger.Log(Level.Normal, "RTClient Disconnect: Removing employee state monitors");
                        foreach(KeyValuePair<Guid, EmployeeStateDevice> e in m_EmployeeDeviceMgr.EmployeeStates)
                        {
                            m_RTClient.Monitors.RemoveEmployeeStateMonitor(e.Key);
                        }
                        break;
                        
                }
            }
            // A client that is not connected is left as it is and nothing is logged for it.
            if(m_RTClient.IsConnected)
            {
                m_RTClient.Disconnect();
                
                Logger.Log(Level.Informational, "RTSuperClient disconnected");
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Chains login, client context setup, dataset sync, change subscription and port lookup,
        /// and each step needs the earlier ones. Any exception, whether a failed login, a sync
        /// error or an empty enterprise table, is logged at Minor level and not rethrown, leaving
        /// m_RealTimePort at 0.
        /// </summary>
        private void GetRTPort()
        {
            //called as part of the RTSuperclient CTOR.  
            try
            {
                // Only LoginStatus.Success continues; any other status reaches the throw in the
                // else branch and ends in the catch below.
                if(Authentication.Instance.LoginProcess(m_EnterpriseServerIP, true, null, null) == jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
                {
                    // The client context is configured with the same address before the sync and
                    // the change subscription run.
                    jaltaRen.Configuration.BusinessObjects.ClientContext.Configure(m_EnterpriseServerIP, null);

                    // Synchronize the rt port with the rest of the configuration
                    GetDSYourSite();

                    jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_EnterpriseRow ecrow;
                    // Register for EntityDataChanged event
                    try
                    {
                        // Enterprise is a type, so this is a static event, and each constructed
                        // instance subscribes once here. A failure to subscribe is only logged,
                        // and the port is still read.
                        jaltaRen.Configuration.BusinessObjects.Enterprise.EntityDataChanged += new EventHandler<EntityDataChangedEventArgs>(Enterprise_EntityDataChanged);
                    }
                    catch(Exception exc)
                    {
                        Logger.Log(Level.Minor, 
                            string.Format("Error encountered in {0} while trying to register the EntityDataChanged event... {1}", MethodBase.GetCurrentMethod().Name, exc.ToString()));
                    }

                    // Rows[0] throws on an empty table, which the outer catch logs; the as cast
                    // gives null only for a row of another type, which leads to the throw below.
                    ecrow = DSYourSite.tblEnterpriseConfig_Enterprise.Rows[0] as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_EnterpriseRow;

                    if(ecrow != null)
                    {
                        m_RealTimePort = ecrow.SuperAdvisorPort;

                        Logger.Log(Level.Informational, string.Format("RealTime Port is [{0}].", m_RealTimePort));

                    }
                    else
                    {
                        throw new Exception("tblEnterpriseConfig_Enterprise table first row missing!");
                    }
                }
                else
                {
                    throw new Exception("Could not connect to the ZENVAFEN Enterprise Service.");
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Synchronizes configuration DSYourSite with ZENVAFEN Enterprise Service
        /// </summary>
        private void GetDSYourSite()
        {
            // Any failure, including a null Data, is rethrown as a new Exception whose message
            // embeds the inner exception text. GetRTPort logs it, and Enterprise_EntityDataChanged
            // stops handling the change.
            try
            {
                Logger.Log(Level.Informational, string.Format("[{0}] Retrieving DSYourSite [{1}]", MethodBase.GetCurrentMethod().Name, DateTime.Now.TimeOfDay.ToString()));

                jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService service = ServiceFactory.Configuration.CreateEnterpriseConfigService();

                // Only the Data of the sync result is used.
                SyncResult<DSYourSite> ss = service.SyncYourSite();

                // The previous dataset is replaced, not merged, so later lookups see only the new
                // rows.
                this.DSYourSite = ss.Data;

                if(this.DSYourSite == null)
                        throw new Exception("Could not get valid DSYourSite using the synchronization routine");

                // AcceptChanges marks every row Unchanged, so the dataset starts with no pending
                // changes.
                this.DSYourSite.AcceptChanges();

                Logger.Log(Level.Informational, string.Format("[{0}] Retrieved DSYourSite [{1}]", MethodBase.GetCurrentMethod().Name, DateTime.Now.TimeOfDay.ToString()));
            }
            catch(Exception ex)
            {
                throw new Exception("An unexpected error occured while trying to get data using the synchronization routine: " + ex.ToString());
            }
        }

        /// <summary>
        /// Reconciles the queue dictionary of the current type with tblConfig_Queue. For example,
        /// with dictionary {A, B} and configuration {B, C}, C is added with a monitor request, B
        /// gets its names refreshed, and A loses its monitor (when logged in) and its entry. Errors
        /// are logged and end the pass early.
        /// </summary>
        private void GetRTQueueDevices()
        {
            try
            {

                #region Get Configuration

                //Get the current list of queue id paired with QueueNow device PKey ids in the dictionary
                List<Guid> guidsofqueuedevices = new List<Guid>();
                // Every configured queue key goes here; pruning keeps only dictionary keys found
                // in this list.
                List<Guid> guidsofqueues = new List<Guid>();
                // On the first call the manager is new and empty, so the snapshot stays empty and
                // nothing is pruned.
                if(m_QueueDeviceMgr == null)
                {
                    m_QueueDeviceMgr = new QueueDeviceMgr();
                }
                else
                {
                    // The snapshot is a separate list, so the pruning loop can remove dictionary
                    // entries while it walks it.
                    switch(m_MonitorType)
                    {
                        case MonitorType.QueueNow:
                            foreach(KeyValuePair<Guid, QueueNowDevice> qd in m_QueueDeviceMgr.QueueNow)
                            {
                                guidsofqueuedevices.Add(qd.Key);
                            }
                            break;

                        case MonitorType.QueueTotals:
                            foreach(KeyValuePair<Guid, QueueTotalDevice> qtd in m_QueueDeviceMgr.QueueTotal)
                            {
                                guidsofqueuedevices.Add(qtd.Key);
                            }
                            break;
                    }
                }

                //Get the list of queues in configuration
                foreach(DSYourSite.tblConfig_QueueRow godsQueue in this.DSYourSite.tblConfig_Queue.Rows)
                {
                    Guid rtPKey = godsQueue.FKNode; //Is the PKEY of the MediaSystem /PBX that the queue is part of (as defined in the configuration db)
                    Guid gPKEY = godsQueue.Pkey; // Is the PKEY of the queue (as defined in the configuration db)
                    string sReporting = godsQueue.Reporting; //Reporting name of the queue (nodeid-acdQueueid)
                    string sName = godsQueue.Name; //Display Name of the queue

                    // Recorded before the type switch, so the list is filled even for a type that
                    // adds no queue.
                    guidsofqueues.Add(gPKEY);

                    switch(m_MonitorType)
                    {
                        case MonitorType.QueueNow:
                            // A new queue gets its monitor request at once, without checking the
                            // session state; RealTime_LoginRC later requests monitors for every
                            // queue again.
                            if(!m_QueueDeviceMgr.QueueNow.ContainsKey(gPKEY))
                            {
                                m_QueueDeviceMgr.QueueNow.Add(gPKEY, new QueueNowDevice(rtPKey, gPKEY, sReporting, sName));
                                m_RTClient.Monitors.AddQueueNowMonitor(gPKEY, true); //start monitoring for the device
                            }
                            else
                            {
                                //Update the reporting id and display name if need be.
                                if(m_QueueDeviceMgr.QueueNow[gPKEY].Reporting != sReporting || m_QueueDeviceMgr.QueueNow[gPKEY].DisplayName != sName)
                                {
                                    // Only the reporting and display names are refreshed; the node
                                    // key given at creation is not changed for queues.
                                    m_QueueDeviceMgr.QueueNow[gPKEY].Reporting = sReporting;
                                    m_QueueDeviceMgr.QueueNow[gPKEY].DisplayName = sName;
                                }
                            }
                            break;

                        case MonitorType.QueueTotals:
                            if(!m_QueueDeviceMgr.QueueTotal.ContainsKey(gPKEY))
                            {
                                m_QueueDeviceMgr.QueueTotal.Add(gPKEY, new QueueTotalDevice(rtPKey, gPKEY, sReporting, sName));
                                m_RTClient.Monitors.AddQueueTotalsMonitor(gPKEY, true); //start monitoring for the device
                            }
                            else
                            {
                                //Update the reporting id and display name if need be.
                                if(m_QueueDeviceMgr.QueueTotal[gPKEY].Reporting != sReporting || m_QueueDeviceMgr.QueueTotal[gPKEY].DisplayName != sName)
                                {
                                    m_QueueDeviceMgr.QueueTotal[gPKEY].Reporting = sReporting;
                                    m_QueueDeviceMgr.QueueTotal[gPKEY].DisplayName = sName;
                                }
                            }
                            break;
                    }

                    #endregion
                }

                //Prune list of Queues, if the queue in the dictionary is not in the list retrieved from the configuration - then we remove it from the dictionary
                if(guidsofqueuedevices.Count > 0)
                {
                    foreach(Guid queue in guidsofqueuedevices)
                    {
                        if(!guidsofqueues.Contains(queue))
                        {
                            // The monitor is removed only on a connected, logged-in session, while
                            // the dictionary entry is dropped in either case.
                            if(m_RTClient.IsConnected)
                            {
                                if(m_RTClient.IsLoggedIn)
                                {
                                    switch(m_MonitorType)
                                    {
                                        case MonitorType.QueueNow:
                                            m_RTClient.Monitors.RemoveQueueNowMonitor(queue);
                                            break;

                                        case MonitorType.QueueTotals:
                                            m_RTClient.Monitors.RemoveQueueTotalsMonitor(queue);
                                            break;
                                    }
                                }
                            }

                            switch(m_MonitorType)
                            {
                                case MonitorType.QueueNow:
                                    m_QueueDeviceMgr.QueueNow.Remove(queue);
                                    break;

                                case MonitorType.QueueTotals:
                                    m_QueueDeviceMgr.QueueTotal.Remove(queue);
                                    break;
                            }
                        }
                    }
                }

                // The logged number is the dictionary size after additions and pruning.
                switch(m_MonitorType)
                {
                    case MonitorType.QueueNow:
                        Logger.Log(Level.Informational, string.Format("{0} Queue(s) have been loaded.", m_QueueDeviceMgr.QueueNow.Count));
                        break;

                    case MonitorType.QueueTotals:
                        Logger.Log(Level.Informational, string.Format("{0} Queue(s) have been loaded.", m_QueueDeviceMgr.QueueTotal.Count));
                        break;
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Runs the same reconciliation as the queue loader on AgentStates, with two filters: agent
        /// group membership when m_AgentGroupPKey is set, and the IsRealTime flag of the agent's
        /// employee. Unlike the queue loader, a new agent gets a monitor only on a logged-in
        /// AgentState session, and a node change also updates an existing entry.
        /// </summary>
        private void GetRTAgentDevices()
        {
           
            try
            {
            #region Get Configuration

                DataRow[] drsAgentGroupMembers=null;

                if (m_AgentGroupPKey != Guid.Empty)
                {
                    // Returns the member rows of the chosen group. A null array means no filter,
                    // while an empty array means no agent passes the membership check below.
                    drsAgentGroupMembers = this.DSYourSite.tblConfig_AgentGroupMembers.Select(string.Format("FKAgentGroup = '{0}'", m_AgentGroupPKey.ToString()));
                }

                //Get the current list of agent ids paired with AgentState devices in the dictionary
                List<Guid> guidsofagentdevices = new List<Guid>();
                List<Guid> guidsofagents = new List<Guid>();
                if(m_AgentDeviceMgr == null)
                {
                    m_AgentDeviceMgr = new AgentDeviceMgr();
                }
                else
                {
                    foreach(KeyValuePair<Guid, AgentStateDevice> a in m_AgentDeviceMgr.AgentStates)
                    {
                        guidsofagentdevices.Add(a.Key);
                    }
                }

                foreach(DSYourSite.tblConfig_AgentRow godsAgent in this.DSYourSite.tblConfig_Agent.Rows)
                {
                    Guid gagentPKey = godsAgent.Pkey;

                    Guid rtPKey = godsAgent.FKNode;

                    string sReporting = godsAgent.Reporting;
                    string sName = godsAgent.FirstName + " " + godsAgent.LastName;
                    // A null FKEmployee becomes Guid.Empty, which excludes the agent at the
                    // IsRealTime check.
                    Guid gEmployeeFKey = (godsAgent.IsFKEmployeeNull() ? Guid.Empty : godsAgent.FKEmployee);

                    // The member rows are scanned linearly for each agent; with 3 members and 200
                    // agents that is up to 600 comparisons.
                    if(drsAgentGroupMembers!=null)
                    {
                        // there is an agent selection, check if the current agent is an agent to include
                        bool bisagentselected = false;

                        foreach (DataRow drAgentGroupMembers in drsAgentGroupMembers)
                        {
                            // The FKAgent cell is unboxed as a Guid, so the cell must hold a Guid.
                            if((Guid) drAgentGroupMembers["FKAgent"]==gagentPKey)
                            {
                                bisagentselected = true;
                                break;
                            }
                        }
                        if (!bisagentselected)
                            continue;
                    }

                    // The && short-circuits, so FindByPkey runs only for agents that have an
                    // employee key.
                    if(gEmployeeFKey != Guid.Empty && this.DSYourSite.tblConfig_Employee.FindByPkey(gEmployeeFKey).IsRealTime) //get only the agents tracked in RT
                    {
                        guidsofagents.Add(gagentPKey);

                        if(!m_AgentDeviceMgr.AgentStates.ContainsKey(gagentPKey))
                        {
                            AgentStateDevice asd = new AgentStateDevice(gagentPKey, rtPKey, sName, sReporting);
                            m_AgentDeviceMgr.AgentStates.Add(gagentPKey, asd);

                            // If the connection to the RTClient is already open, the monitor has to be added here
                            if(m_RTClient.IsConnected && m_RTClient.IsLoggedIn && m_MonitorType == MonitorType.AgentState)
                            {
                                m_RTClient.Monitors.AddAgentStateMonitor(gagentPKey, true); //start monitoring for the device
                            }
                        }
                        else
                        {
                            // Node, reporting name and display name are compared; any difference
                            // rewrites all three.
                            if(m_AgentDeviceMgr.AgentStates[gagentPKey].NodePKey != rtPKey || m_AgentDeviceMgr.AgentStates[gagentPKey].Reporting != sReporting || m_AgentDeviceMgr.AgentStates[gagentPKey].DisplayName != sName)
                            {
                                m_AgentDeviceMgr.AgentStates[gagentPKey].NodePKey = rtPKey;
                                m_AgentDeviceMgr.AgentStates[gagentPKey].Reporting = sReporting;
                                m_AgentDeviceMgr.AgentStates[gagentPKey].DisplayName = sName;
                            }
                        }
                    }
                }

            #endregion

                #region Prune Agent States

                if(guidsofagentdevices.Count > 0)
                {
                    foreach(Guid agent in guidsofagentdevices)
                    {
                        if(!guidsofagents.Contains(agent))
                        {
                            if(m_RTClient.IsConnected)
                            {
                                // Monitor removal needs a logged-in AgentState session; the entry
                                // is removed regardless.
                                if(m_RTClient.IsLoggedIn && m_MonitorType == MonitorType.AgentState)
                                {
                                    m_RTClient.Monitors.RemoveAgentStateMonitor(agent);
                                }
                            }

                            m_AgentDeviceMgr.AgentStates.Remove(agent);
                        }
                    }
                }

                #endregion

                // The logged number is the dictionary size after additions and pruning.
                Logger.Log(Level.Informational, string.Format("{0} Agent(s) have been loaded.", m_AgentDeviceMgr.AgentStates.Count));
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Reconciles EmployeeStates with tblConfig_Employee and keeps only employees flagged
        /// IsRealTime. A new entry gets a monitor at once only on a logged-in EmployeeState
        /// session; otherwise RealTime_LoginRC adds it at the next login. Errors log only the
        /// exception message, not the stack trace.
        /// </summary>
        private void GetRTEmployeeDevices()
        {
            Logger.Log(Level.Normal, "Get RTEmployeeDevices - getting all employees tracked in RT");
            
            try
            {
                #region Get Configuration

                //Get the current list of employee ids paired with EmployeeState devices in the dictionary
                List<Guid> guidsofemployeedevices = new List<Guid>();
                List<Guid> guidsofemployees = new List<Guid>();
                if (m_EmployeeDeviceMgr == null)
                {
                    m_EmployeeDeviceMgr = new EmployeeDeviceMgr();
                }
                else
                {
                    foreach (KeyValuePair<Guid, EmployeeStateDevice> a in m_EmployeeDeviceMgr.EmployeeStates)
                    {
                        guidsofemployeedevices.Add(a.Key);
                    }
                }

                //Get the list of employees in configuration
                foreach (DSYourSite.tblConfig_EmployeeRow godsEmployee in this.DSYourSite.tblConfig_Employee.Rows)
                {
                    Guid gempPKey = godsEmployee.Pkey;
                    string sReporting = godsEmployee.Reporting;
                    string sName = godsEmployee.FirstName + " " + godsEmployee.LastName;

                    // The row is looked up again by its own key, which returns the row being
                    // iterated.
                    if (this.DSYourSite.tblConfig_Employee.FindByPkey(gempPKey).IsRealTime) //get only the employees tracked in RT
                    {
                        guidsofemployees.Add(gempPKey);
                     
                        if (!m_EmployeeDeviceMgr.EmployeeStates.ContainsKey(gempPKey))
                        {
                            EmployeeStateDevice esd = new EmployeeStateDevice(gempPKey, sName, sReporting);
                            Logger.Log(Level.Verbose, "Adding Employee {0} to EmployeeStates", sName);
                            m_EmployeeDeviceMgr.EmployeeStates.Add(gempPKey, esd);

                            // If the connection to the RTClient is already open, the monitor has to be added here
                            if (m_RTClient.IsConnected && m_RTClient.IsLoggedIn && m_MonitorType == MonitorType.EmployeeState)
                            {
                                m_RTClient.Monitors.AddEmployeeStateMonitor(gempPKey, true); //start monitoring for the device
                                Logger.Log(Level.Verbose, "RT Monitor added for {0}", sReporting);
                            }
                        }
                        else
                        {
                            // Only names are compared, because employee entries carry no node key.
                            if (m_EmployeeDeviceMgr.EmployeeStates[gempPKey].Reporting != sReporting || m_EmployeeDeviceMgr.EmployeeStates[gempPKey].DisplayName != sName)
                            {
                                m_EmployeeDeviceMgr.EmployeeStates[gempPKey].Reporting = sReporting;
                                m_EmployeeDeviceMgr.EmployeeStates[gempPKey].DisplayName = sName;
                            }
                        }
                    }

                }

                #endregion

                #region Prune Agent States

                if (guidsofemployeedevices.Count > 0)
                {
                    foreach (Guid employee in guidsofemployeedevices)
                    {
                        if (!guidsofemployees.Contains(employee))
                        {
                            // As with agents, the monitor is removed only on a logged-in session
                            // of this type, and the entry goes in any case.
                            if (m_RTClient.IsConnected && m_RTClient.IsLoggedIn && m_MonitorType == MonitorType.EmployeeState)
                            {
                                    m_RTClient.Monitors.RemoveEmployeeStateMonitor(employee);
                                    Logger.Log(Level.Normal, "Removing employee state monitor for stale employee: {0}", employee);
                            }

                            m_EmployeeDeviceMgr.EmployeeStates.Remove(employee);
                        }
                    }
                }


                #endregion

                // The logged number is the dictionary size after additions and pruning.
                Logger.Log(Level.Informational, string.Format("{0} Employee states have been loaded", m_EmployeeDeviceMgr.EmployeeStates.Count));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Adds a media time monitor, and when m_RegisterForDataLinkAlarms is set an alarm monitor,
        /// for each configured node not yet in m_YSMgr, then attaches the DataLink handlers.
        /// Monitors are requested only on a connected, logged-in session. j counts the time
        /// monitors and TotalAdded the alarm monitors; both are only logged.
        /// </summary>
        private void SetSwitchTimeAndAlarmMonitors()
        {

            try
            {
                // The node row count is logged before any node is processed.
                Logger.Log(Level.Informational, string.Format("{0} Media(s) detected.", this.DSYourSite.tblEnterpriseConfig_Node.Count));

                if(m_YSMgr == null)
                {
                    m_YSMgr = new YSMgr();
                }

                int j = 0;
                int TotalAdded = 0;
                if(this.DSYourSite != null)
                {
                    foreach(DSYourSite.tblEnterpriseConfig_NodeRow godsNode in this.DSYourSite.tblEnterpriseConfig_Node.Rows)
                    {

                        Guid gnpkey = godsNode.Pkey;
                        // NodeID is the number that DataLink_MediaTimeChanged matches against
                        // e.NodeID, and the id that agent events pass on.
                        int gid = godsNode.NodeID;

                        if(m_YSMgr != null)
                        {

                            if(!m_YSMgr.MediaNodes.ContainsKey(gnpkey))
                            {
                                // The node is recorded even when no monitor could be added because
                                // the session was not logged in. A later call then skips it until
                                // the next login rebuilds the node list.
                                m_YSMgr.MediaNodes.Add(gnpkey, new Node(gnpkey, gid));

                                if(m_RTClient != null)
                                {
                                    if(m_RTClient.IsConnected && m_RTClient.IsLoggedIn)
                                    {
                                        Logger.Log(Level.Verbose, string.Format("Adding Media Time Monitor for Media ID {0}...", gid));

                                        m_RTClient.DataLink.AddMediaTimeMonitor(gnpkey, true);
                                        j++;

                                        if(m_RegisterForDataLinkAlarms)
                                        {
                                            Logger.Log(Level.Verbose, string.Format("Adding Alarm Monitor for Media ID {0}...", gid));
                                            m_RTClient.DataLink.AddAlarmMonitor(gnpkey, true);
                                            TotalAdded++;
                                        }

                                    }
                                }
                                else
                                {
                                    Logger.Log(Level.Informational, "RTClient does not yet exist, we are not yet connected, or we are not logged on");
                                }
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Normal, "Media Node {0} was already listed in the dictionary", gid);
                        }
                    }


                    // j counts only monitors requested in this call, so a second call with no new
                    // nodes logs 0.
                    Logger.Log(Level.Informational, string.Format("{0} Media Time Monitor(s) have been loaded. Registering DataLink MediaTimeChanged event...", j));
                    

                    if(m_RTClient != null)
                    {
                        if(m_RTClient.DataLink != null)
                        {
                            // The handler is detached first, so repeated calls, for example after
                            // a MediaServerBase change, leave a single copy attached.
                            m_RTClient.DataLink.MediaTimeChanged -= new EventHandler<MediaTimeChangedEventArgs>(DataLink_MediaTimeChanged);
                            m_RTClient.DataLink.MediaTimeChanged += new EventHandler<MediaTimeChangedEventArgs>(DataLink_MediaTimeChanged);

                            Logger.Log(Level.Normal, "Registering MediaTimeChanged event");
                        }

                        if(m_RegisterForDataLinkAlarms)
                        {
                            Logger.Log(Level.Informational, string.Format("{0} Alarm Monitor(s) have been loaded. Registering DataLink Alarms event...", TotalAdded));
                            // The same detach-first rule applies to alarms, so
                            // DataLinkAlarmFired is raised once for one alarm.
                            m_RTClient.DataLink.Alarms -= new EventHandler<AlarmEventArgs>(DataLink_Alarms);
                            m_RTClient.DataLink.Alarms += new EventHandler<AlarmEventArgs>(DataLink_Alarms);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Normal, "No RTClient");
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Detaches the monitor handler of the current type plus the DataLink handlers, which
        /// RealTime_LoginRC and SetSwitchTimeAndAlarmMonitors attached. Removing a handler that was
        /// never attached has no effect. Requires m_RTClient and its DataLink to exist. It runs
        /// before the client is disposed on a port change and on each disconnect event, so the next
        /// login attaches each handler once.
        /// </summary>
        private void UnwireEvents()
        {
            switch (m_MonitorType)
            {
                case MonitorType.QueueNow:
                    m_RTClient.Monitors.QueueNow -= new EventHandler<QueueNowEventArgs>(Monitors_QueueNow);
                    break;
                case MonitorType.QueueTotals:
                    m_RTClient.Monitors.QueueTotals -= new EventHandler<QueueTotalsEventArgs>(Monitors_QueueTotals);
                    break;
                case MonitorType.AgentState:
                    m_RTClient.Monitors.AgentStateChanged -= new EventHandler<AgentStateChangedEventArgs>(Monitors_AgentStateChanged);
                    break;
                case MonitorType.EmployeeState: 
                    Logger.Log(Level.Informational, "Unwiring Monitor_EmployeeStateChanged event");
                    m_RTClient.Monitors.EmployeeStateChanged -= new EventHandler<EmployeeStateChangedEventArgs>(Monitors_EmployeeStateChanged);
                    break;
            }
            // The media time handler comes off for every type, because
            // SetSwitchTimeAndAlarmMonitors attaches it whatever is monitored.
            m_RTClient.DataLink.MediaTimeChanged -= new EventHandler<MediaTimeChangedEventArgs>(DataLink_MediaTimeChanged);
            if(m_RegisterForDataLinkAlarms)
            {
                m_RTClient.DataLink.Alarms -= new EventHandler<AlarmEventArgs>(DataLink_Alarms);
            }

        }

        /// <summary>
        /// Raises DataCaptureCompleted once every device of the current type has reported its first
        /// state. A queue that reports several times is counted once.
        /// </summary>
        private void HasAllDataBeenCaptured(object sender)
        {
            // Compares counts only. With 3 queues, updates from A, B, A and C leave [A, B, C]
            // after C, the count matches 3, the event fires and a new empty list starts the next
            // round. The list is replaced before the event is raised.
            switch(m_MonitorType)
            {
                case MonitorType.QueueNow:
                    if(m_DevicesCaptured.Count == m_QueueDeviceMgr.QueueNow.Count)
                    {
                        m_DevicesCaptured = new List<Guid>();
                        
                        if(DataCaptureCompleted != null)
                            DataCaptureCompleted(this, new EventArgs());
                    }
                    break;
                case MonitorType.QueueTotals:
                    if(m_DevicesCaptured.Count == m_QueueDeviceMgr.QueueTotal.Count)
                    {
                        m_DevicesCaptured = new List<Guid>();
                        
                        if(DataCaptureCompleted != null)
                            DataCaptureCompleted(this, new EventArgs());
                    }
                    break;
                case MonitorType.AgentState:
                    if(m_DevicesCaptured.Count == m_AgentDeviceMgr.AgentStates.Count)
                    {
                        m_DevicesCaptured = new List<Guid>();
                        
                        if(DataCaptureCompleted != null)
                            DataCaptureCompleted(this, new EventArgs());
                    }
                    break;
                case MonitorType.EmployeeState:
                    if(m_DevicesCaptured.Count == m_EmployeeDeviceMgr.EmployeeStates.Count)
                    {
                        m_DevicesCaptured = new List<Guid>();
                        
                        if(DataCaptureCompleted != null)
                            DataCaptureCompleted(this, new EventArgs());
                    }
                    break;
            }
        }

        /// <summary>
        /// Cleanly shuts down the RT Client. Broadcasts event to allow monitored devices
        /// to abort the devices that are being currently monitored.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FinalizeRTClientDisconnection(object sender, EventArgs e)
        {
            // Queue counters drop to 0 and agent and employee states to 1, and QueueTotals devices
            // have no case here. RTStreamLoggedOut is raised with the original event arguments
            // after the reset, and only if no exception came first.
            try
            {
                switch(m_MonitorType)
                {
                    case MonitorType.QueueNow:
                        foreach(KeyValuePair<Guid, QueueNowDevice> device in m_QueueDeviceMgr.QueueNow)
                        {
                            device.Value.AgentsAvailable = 0;
                            device.Value.AgentsInACD = 0;
                            device.Value.AgentsInNonACD = 0;
                            device.Value.AgentsInOutBound = 0;
                            device.Value.AgentsUnAvailable = 0;
                            device.Value.LongestCallWaiting = 0;
                            device.Value.AgentsIdle = 0;
                            device.Value.NumberOfCallsWaiting = 0;
                        }
                        break;

                    case MonitorType.AgentState:
                        foreach(KeyValuePair<Guid, AgentStateDevice> device in m_AgentDeviceMgr.AgentStates)
                        {

                            /*
                             * Both of these are set to 1 so that the agent state widget can be notified when
                             * all agents and employees are logged out.
                             */
                            device.Value.AvailableState = 1; //This corresponds to a logged out code in 'real time'
                            device.Value.EventState = 1; //This is here for informational purposes, placed into the arguments when firing events
                        }
                        break;

                    case MonitorType.EmployeeState:

                        Logger.Log(Level.Normal, "Finalizing RTClient disconnection, disconnecting Employee State monitors.");

                        foreach (KeyValuePair<Guid, EmployeeStateDevice> device in m_EmployeeDeviceMgr.EmployeeStates)
                        {
                            Logger.Log(Level.Verbose, "Finalizing RTClient Disconnect for employeeState {0}", device.Key);

                            /*
                             * Both of these are set to 1 so that the agent state widget can be notified when
                             * all agents and employees are logged out.
                             */
                            device.Value.AvailableState = 1; //This corresponds to a logged out code in 'real time'
                            device.Value.EventState = 1; //This is here for informational purposes, placed into the arguments when firing events
                        }
                        break;

                }

                if(RTStreamLoggedOut != null)
                    RTStreamLoggedOut(this, e);
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Start on a timer that is already running leaves it running; the null check covers any
        /// call made before the constructor assigns auditTimer.
        /// </summary>
        private void StartTimer()
        {
            if (auditTimer != null)
            {
                auditTimer.Start();
                Logger.Log(Level.Normal, "Audit timer started");
            }

        }

        /// <summary>
        /// Stop on a stopped timer has no further effect.
        /// </summary>
        private void StopTimer()
        {
            if (auditTimer != null)
            {
                auditTimer.Stop();
                Logger.Log(Level.Normal, "Audit timer stopped");
            }
        }

        /// <summary>
        /// Sends the add-monitor request again for every device that has not yet produced an event,
        /// which is shown by IsMonitored being false. This runs on the timer thread while the
        /// dictionaries may be changed by configuration events, so both take m_DeviceLock.
        /// </summary>
        private void Audit()
        {
            // The lock spans the whole switch, so a configuration reload waits for a full audit
            // pass, and the reverse. A device stays unmonitored, and is retried on every tick,
            // until its first event sets IsMonitored. The warning is logged even when the session
            // is not logged in and no request is sent.
            lock (m_DeviceLock)
            switch (m_MonitorType)
            {
                case MonitorType.AgentState:
                    foreach (KeyValuePair<Guid, AgentStateDevice> device in m_AgentDeviceMgr.AgentStates)
                    {
                        if (!device.Value.IsMonitored)
                        {
                            Logger.Log(Level.Warning, "Agent {0} ({1}) is not monitored yet. Try to re-send request to add AgentState monitor.", device.Value.Reporting, device.Key);
                            if (m_RTClient.IsConnected && m_RTClient.IsLoggedIn)
                            {
                                m_RTClient.Monitors.AddAgentStateMonitor(device.Key, true);
                            }
                        }
                    }
                    break;
                case MonitorType.EmployeeState:
                   foreach (KeyValuePair<Guid, EmployeeStateDevice> employee in m_EmployeeDeviceMgr.EmployeeStates)
                   {
                       if (!employee.Value.IsMonitored)
                        {
                            Logger.Log(Level.Warning, "employee {0} ({1}) is not monitored yet. Try to re-send request to add EmployeeState monitor.", employee.Value.Reporting, employee.Key);
                            if (m_RTClient.IsConnected && m_RTClient.IsLoggedIn)
                            {
                                m_RTClient.Monitors.AddEmployeeStateMonitor(employee.Key, true);
                            }
                        }
                   }
                    break;
                case MonitorType.QueueNow:
                   foreach (KeyValuePair<Guid, QueueNowDevice> queue in m_QueueDeviceMgr.QueueNow)
                   {
                       if (!queue.Value.IsMonitored)
                        {
                            Logger.Log(Level.Warning, "QueueNow {0} ({1}) is not monitored yet. Try to re-send request to add QueueNowMonitor monitor.", queue.Value.Reporting, queue.Key);
                            if (m_RTClient.IsConnected && m_RTClient.IsLoggedIn)
                            {
                                m_RTClient.Monitors.AddQueueNowMonitor(queue.Key, true);
                            }
                        }
                   }
                    break;
                case MonitorType.QueueTotals:
                   foreach (KeyValuePair<Guid, QueueTotalDevice> queue in m_QueueDeviceMgr.QueueTotal)
                   {
                       if (!queue.Value.IsMonitored)
                        {
                            Logger.Log(Level.Warning, "QueueTotal {0} ({1}) is not monitored yet. Try to re-send request to add QueueTotalsMonitor monitor.", queue.Value.Reporting, queue.Key);
                            if (m_RTClient.IsConnected && m_RTClient.IsLoggedIn)
                            {
                                m_RTClient.Monitors.AddQueueTotalsMonitor(queue.Key, true);
                            }
                        }
                   }

                    break;
                
            }

        }


        #endregion

        #region Event Handlers

        #region Enterprise Events

        /// <summary>
        /// Runs for every configuration change while this instance is subscribed. It forwards the
        /// event, then syncs the whole dataset again; if the sync fails the change list is not
        /// processed. Each change entry is matched by DeviceType against a business type name, and
        /// only the branch that fits the current monitor type reloads anything.
        /// </summary>
        void Enterprise_EntityDataChanged(object sender, EntityDataChangedEventArgs e)
        {
            try
            {
               
                //Update DSYourSite
                Logger.Log(Level.Informational, string.Format("[{0}] YourSite Data Changed", MethodBase.GetCurrentMethod().Name));

                //fire any outbound events stating that something changed
                if(ConfigurationDataChanged != null)
                {
                    // At this point DSYourSite still holds the previous sync.
                    ConfigurationDataChanged(sender, e);
                }

                // Throws on failure, which leads to the early return in the catch below.
                GetDSYourSite();
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format(  "[{0}] Failed to get updates using the synchronization routine: [{1}]",
                                                        MethodBase.GetCurrentMethod().Name, 
                                                        ex.ToString()));
                return;
            }

            try
            {
                // The lock covers the whole loop, including a reconnect, so Audit cannot walk the
                // dictionaries while they are rebuilt.
                lock (m_DeviceLock)
                foreach(EntityDataChange edc in e.ChangeList)
                {
                    Logger.Log(Level.Informational, 
                        string.Format(  "[{0}] {1}(s) changed [{2}]",
                        MethodBase.GetCurrentMethod().Name, 
                        edc.DeviceType.ToString(), 
                        DateTime.Now.TimeOfDay.ToString()));


                    // DeviceType holds a type name, compared here with the short Name of each
                    // business type.
                    if(edc.DeviceType == typeof(jaltaRen.Configuration.BusinessObjects.Enterprise).Name)
                    {
                        // Rows[0] of the table just synced; an empty table throws, and the catch
                        // at the end logs it.
                        DSYourSite.tblEnterpriseConfig_EnterpriseRow ecrow = DSYourSite.tblEnterpriseConfig_Enterprise.Rows[0] as DSYourSite.tblEnterpriseConfig_EnterpriseRow;
                        if(ecrow != null)
                        {
                            int oldrtport = m_RealTimePort;
                            m_RealTimePort = ecrow.SuperAdvisorPort;

                            //Check the value here, if its different - reconnect the real time engine.
                            if(oldrtport != m_RealTimePort)
                            {
                                // For example, if the port goes from 5000 to 5001, the handlers
                                // come off the old client, which is disposed and set to null so
                                // Connect builds a new one on 5001. The devices are reset and
                                // RTStreamLoggedOut is raised, then Connect reloads the devices
                                // and opens the new stream. An unchanged port skips all of this.
                                UnwireEvents();
                                m_RTClient.Dispose();
                                m_RTClient = null;
                                FinalizeRTClientDisconnection(sender, e);
                                Connect(m_MonitorType, m_AgentGroupPKey);
                            }
                        }
                    }
                    else if(edc.DeviceType == typeof(jaltaRen.Configuration.BusinessObjects.MediaServerBase).Name)
                    {
                        // The configuration of some PBX has changed, we need to update the YSMgr
                        //  Add / remove monitors.
                        SetSwitchTimeAndAlarmMonitors();
                       
                    }
                    else if(edc.DeviceType == typeof(QueueBase).Name)
                    {
                        // Queue changes reload only for the two queue types; other types ignore
                        // them.
                        switch(this.m_MonitorType)
                        {
                            case MonitorType.QueueNow:
                            case MonitorType.QueueTotals:
                                GetRTQueueDevices();
                                break;
                        }
                    }
                    else if(edc.DeviceType == typeof(Agent).Name)
                    {
                        // Agent and employee changes likewise reload only while that type is
                        // monitored. A change list with several entries of one type reloads once
                        // per entry.
                        switch(m_MonitorType)
                        {
                            case MonitorType.AgentState:
                                GetRTAgentDevices();
                                break;
                        }
                    }
                    else if(edc.DeviceType == typeof(Employee).Name)
                    {
                        switch(m_MonitorType)
                        {
                            case MonitorType.EmployeeState:
                                GetRTEmployeeDevices();
                                break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format(  "[{0}] Failed to propagate updates retrieved from the synchronization routine: [{1}]", 
                                                        MethodBase.GetCurrentMethod().Name, 
                                                        ex.ToString()));
            }
        }

        #endregion

        #region RealTime Events

        void RealTime_ConnectionAck(object sender, SrvrConnectionAckEventArgs e)
        {
            try
            {
                // On acceptance the audit tick handler is attached and a ClientType.ServiceLogin
                // login is sent; its result arrives in RealTime_LoginRC. A rejected connection is
                // only logged. RealTime_DisconnectEvent detaches the tick handler again.
                if(e.Accepted)
                {
                    Logger.Log(Level.Informational, "Connected to the RealTime Stream.");

                    if (this.auditTimer != null)
                    {
                        auditTimer.Elapsed += new ElapsedEventHandler(auditTimer_Elapsed);                        
                    }

                    m_RTClient.Login(string.Empty, string.Empty, ClientType.ServiceLogin);

                }
                else
                {
                    Logger.Log(Level.Informational, "Cannot connect to the RealTime Stream...");
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Acts only when the client reports both connected and logged in and the return code is
        /// Success; any other result is logged. Order: node monitors and DataLink handlers first,
        /// then the captured list is reset, then a monitor is requested for every device and the
        /// type's handler is attached, then the audit timer starts, and RTStreamLoggedIn is raised
        /// last.
        /// </summary>
        void RealTime_LoginRC(object sender, SrvrLoginAckEventArgs e)
        {

            try
            {
                if (m_RTClient != null)
                {
                    if (m_RTClient.IsConnected && m_RTClient.IsLoggedIn && e.RC == RTServerReturnCode.Success)
                    {
                        Logger.Log(Level.Informational, "Logged into the RealTime Stream.");

                        //Called once the proxy is logged into the rt system, rather than when it merely connects
                        // The node list is rebuilt so every node gets its monitors on this session.
                        m_YSMgr = null;
                        SetSwitchTimeAndAlarmMonitors();

                        // Reset before any monitor is requested, so replies from this session are
                        // counted from zero.
                        m_DevicesCaptured = new List<Guid>();

                        switch (m_MonitorType)
                        {
                            case MonitorType.QueueNow:
                                foreach (KeyValuePair<Guid, QueueNowDevice> qd in m_QueueDeviceMgr.QueueNow)
                                {
                                    m_RTClient.Monitors.AddQueueNowMonitor(qd.Key, true);
                                }

                                // UnwireEvents removes this handler on disconnect or on a port
                                // change, so the next login attaches it once.
                                m_RTClient.Monitors.QueueNow += new EventHandler<QueueNowEventArgs>(Monitors_QueueNow);

                                break;
                            case MonitorType.QueueTotals:
                                foreach (KeyValuePair<Guid, QueueTotalDevice> qd in m_QueueDeviceMgr.QueueTotal)
                                {
                                    m_RTClient.Monitors.AddQueueTotalsMonitor(qd.Key, true);
                                }

                                m_RTClient.Monitors.QueueTotals += new EventHandler<QueueTotalsEventArgs>(Monitors_QueueTotals);

                                break;
                            case MonitorType.AgentState:
                                foreach (KeyValuePair<Guid, AgentStateDevice> ad in m_AgentDeviceMgr.AgentStates)
                                {
                                    // AvailableState 0 marks a device with no event yet in this
                                    // session, so its first reply goes to AgentStateInitialized
                                    // and into m_DevicesCaptured.
                                    ad.Value.AvailableState = 0;
                                    ad.Value.EventState = 0;

                                    m_RTClient.Monitors.AddAgentStateMonitor(ad.Key, true);

                                }

                                m_RTClient.Monitors.AgentStateChanged += new EventHandler<AgentStateChangedEventArgs>(Monitors_AgentStateChanged);
                                break;
                            case MonitorType.EmployeeState:
                                foreach (KeyValuePair<Guid, EmployeeStateDevice> ed in m_EmployeeDeviceMgr.EmployeeStates)
                                {
                                    // Same marker as for agents, read by
                                    // Monitors_EmployeeStateChanged.
                                    ed.Value.AvailableState = 0;
                                    ed.Value.EventState = 0;

                                    Logger.Log(Level.Verbose, "Adding EmployeeState monitor for {0}", ed.Key);

                                    m_RTClient.Monitors.AddEmployeeStateMonitor(ed.Key, true);

                                }

                                Logger.Log(Level.Normal, string.Format("{0}: subscribing to Monitors_EmployeeStateChanged event for all Employee State monitors in the collection", MethodBase.GetCurrentMethod().Name));
                                m_RTClient.Monitors.EmployeeStateChanged += new EventHandler<EmployeeStateChangedEventArgs>(Monitors_EmployeeStateChanged);
                                break;
                        }

                        // The audit timer first starts here, so audits only run after a successful
                        // login and until a disconnect stops it.
                        this.StartTimer();

                        if (this.RTStreamLoggedIn != null)
                        {
                            
                            Logger.Log(Level.Normal, "Firing RTStreamLoggedIn event");
                            
                            this.RTStreamLoggedIn(this, e);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Informational, string.Format("Could not log into the RealTime Stream, reason: {0}", e.RC.ToString()));
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));

            }
        }

        /// <summary>
        /// Stops the timer and detaches its tick handler, detaches the stream handlers, then resets
        /// device states and raises RTStreamLoggedOut through FinalizeRTClientDisconnection. An
        /// exception in UnwireEvents skips the reset and is logged.
        /// </summary>
        void RealTime_DisconnectEvent(object sender, EventArgs e)
        {
            try
            {
                Logger.Log(Level.Informational, "Disconnected from the RealTime Stream.");

                StopTimer();

                if (auditTimer != null)
                {
                    auditTimer.Elapsed -= new ElapsedEventHandler(auditTimer_Elapsed);
                }

                UnwireEvents();

                FinalizeRTClientDisconnection(sender, e);
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Finds the node by numeric ID and stores local time minus the switch's ACD time. Local
        /// 10:00:05 against ACD 10:00:00 gives +5 seconds, and a switch ahead of this server gives
        /// a negative span. Events for unknown IDs, or before m_YSMgr exists, change nothing.
        /// Monitors_AgentStateChanged passes this value on.
        /// </summary>
        void DataLink_MediaTimeChanged(object sender, MediaTimeChangedEventArgs e)
        {

            
            Logger.Log(Level.Normal, "Media Time Changed Event");
            
            try
            {
                if(m_YSMgr != null)
                {
                    foreach(KeyValuePair<Guid, Node> q in m_YSMgr.MediaNodes)
                    {
                        if(q.Value.ID == e.NodeID)
                        {
                            q.Value.TimeDifference = DateTime.Now - e.ACDTime;
                            Logger.Log(Level.Normal, "Time difference between PBX and ZENVAFEN servers is: {0}", q.Value.TimeDifference);
                            break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// The alarm arguments are passed on unchanged; an exception thrown by a subscriber is
        /// caught and logged here.
        /// </summary>
        void DataLink_Alarms(object sender, AlarmEventArgs e)
        {
            try
            {
                if (DataLinkAlarmFired != null)
                {
                    DataLinkAlarmFired(this, e);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        #endregion

        #region Monitor Events

        /// <summary>
        /// We need to exactly match the call of the code that uses this class,
        /// but the main reason we need to create this function here is to complete
        /// the IJaltaRenRTMonitors.QueueTotals Interface
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Monitors_QueueTotals(object sender, QueueTotalsEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Copies each counter into the queue entry by formatting it as text and parsing it with
        /// Convert.ToInt32, so a value outside int range throws; the error is logged and the fields
        /// already copied keep their new values. Events for unknown queues skip the update, but the
        /// completion check still runs.
        /// </summary>
        void Monitors_QueueNow(object sender, QueueNowEventArgs e)
        {
            try
            {
                if(m_QueueDeviceMgr.QueueNow.ContainsKey(e.DevicePKey))
                {
                    // Setting IsMonitored stops Audit from re-sending the request for this queue.
                    m_QueueDeviceMgr.QueueNow[e.DevicePKey].IsMonitored = true;
                    m_QueueDeviceMgr.QueueNow[e.DevicePKey].AgentsAvailable = Convert.ToInt32(e.Stats.AvailableAgents.ToString());
                    m_QueueDeviceMgr.QueueNow[e.DevicePKey].AgentsInACD = Convert.ToInt32(e.Stats.ACD.ToString());
                    m_QueueDeviceMgr.QueueNow[e.DevicePKey].AgentsInNonACD = Convert.ToInt32(e.Stats.NonACD.ToString());
                    m_QueueDeviceMgr.QueueNow[e.DevicePKey].AgentsInOutBound = Convert.ToInt32(e.Stats.Out.ToString());
                    m_QueueDeviceMgr.QueueNow[e.DevicePKey].AgentsUnAvailable = Convert.ToInt32(e.Stats.Unavailable.ToString());
                    m_QueueDeviceMgr.QueueNow[e.DevicePKey].LongestCallWaiting = Convert.ToInt32(e.Stats.LW.ToString());
                    m_QueueDeviceMgr.QueueNow[e.DevicePKey].AgentsIdle = Convert.ToInt32(e.Stats.Idle.ToString());
                    m_QueueDeviceMgr.QueueNow[e.DevicePKey].NumberOfCallsWaiting = Convert.ToInt32(e.Stats.CW.ToString());

                    // Only the first update of each queue adds its key, so the count matches the
                    // number of queues once each queue has reported.
                    if(!m_DevicesCaptured.Contains(e.DevicePKey))
                        m_DevicesCaptured.Add(e.DevicePKey);
                }
                HasAllDataBeenCaptured(sender);
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Marks the agent monitored, looks up its node's ID and clock difference, raises
        /// Initialized or Changed depending on the stored state, then stores the new state. Because
        /// the store comes after the event, AgentStateChanged carries the previous state next to
        /// the new stats. An event for an agent not in the dictionary throws, and the catch logs
        /// it.
        /// </summary>
        void Monitors_AgentStateChanged(object sender, AgentStateChangedEventArgs e)
        {
            try
            {
                if(m_AgentDeviceMgr.AgentStates.ContainsKey(e.DevicePKey))
                {
                    m_AgentDeviceMgr.AgentStates[e.DevicePKey].IsMonitored = true;

                    TimeSpan ts;

#pragma warning disable IDE0059
                    ts = new TimeSpan();
#pragma warning restore IDE0059

                    // With no matching node, id stays 0 and ts stays an empty span.
                    int id = 0;
                    if(m_YSMgr != null)
                    {
                        foreach(KeyValuePair<Guid, Node> q in m_YSMgr.MediaNodes)
                        {
                            // Matching is by node Pkey, whereas media time events match nodes by
                            // numeric ID.
                            if(q.Value.Pkey == m_AgentDeviceMgr.AgentStates[e.DevicePKey].NodePKey)
                            {
                                ts = q.Value.TimeDifference;
                                id = q.Value.ID;
                                break;
                            }
                        }
                    }

                    // RealTime_LoginRC sets 0 before requesting monitors, and
                    // FinalizeRTClientDisconnection sets 1, so events between a disconnect and the
                    // next login count as changes.
                    if(m_AgentDeviceMgr.AgentStates[e.DevicePKey].AvailableState == 0)
                    {

                        Logger.Log(Level.Normal, string.Format("Agent {0} state initialized. Agent AvailableState == 0", m_AgentDeviceMgr.AgentStates[e.DevicePKey].Reporting));

                        if(AgentStateInitialized != null)
                        {
                            AgentStateInitialized(this, new ExtendedAgentStateChangedEventArgs(e.Stats, GetMakeBusyCodeIfApplicableForAgent(e.Stats),
                                m_AgentDeviceMgr.AgentStates[e.DevicePKey].Reporting, m_AgentDeviceMgr.AgentStates[e.DevicePKey].NodePKey, id, ts, 
                                0, 0));
                        }

                        // There is no duplicate check here; the entry leaves state 0 right after,
                        // so a device is added again only if the stream itself reports
                        // AvailableState 0.
                        m_DevicesCaptured.Add(e.DevicePKey);
                        HasAllDataBeenCaptured(sender);
                    }
                    else
                    {
                        Logger.Log(Level.Normal, string.Format("Agent {0} state changed.", m_AgentDeviceMgr.AgentStates[e.DevicePKey].Reporting));

                        if(AgentStateChanged != null)
                        {
                            AgentStateChanged(this, new ExtendedAgentStateChangedEventArgs(e.Stats, GetMakeBusyCodeIfApplicableForAgent(e.Stats),
                                m_AgentDeviceMgr.AgentStates[e.DevicePKey].Reporting, m_AgentDeviceMgr.AgentStates[e.DevicePKey].NodePKey, id, ts, 
                                m_AgentDeviceMgr.AgentStates[e.DevicePKey].AvailableState, m_AgentDeviceMgr.AgentStates[e.DevicePKey].EventState));
                        }
                    }

                    // Stored last, so the next event sees these values as its previous state.
                    m_AgentDeviceMgr.AgentStates[e.DevicePKey].AvailableState = e.Stats.AvailableState;
                    m_AgentDeviceMgr.AgentStates[e.DevicePKey].EventState = e.Stats.EventState;
                }
                else
                {
                    throw new Exception(string.Format("Agent [{0}] not registered!", e.DevicePKey.ToString()));
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Follows the agent handler without the node lookup, and the make-busy code is the last
        /// argument. Errors log only the exception message.
        /// </summary>
        void Monitors_EmployeeStateChanged(object sender, EmployeeStateChangedEventArgs e)
        {

            try
            {
                if (m_EmployeeDeviceMgr.EmployeeStates.ContainsKey(e.DevicePKey))
                {
                    m_EmployeeDeviceMgr.EmployeeStates[e.DevicePKey].IsMonitored = true;

                    // The same 0 marker set by RealTime_LoginRC separates the first event from
                    // later ones.
                    if (m_EmployeeDeviceMgr.EmployeeStates[e.DevicePKey].AvailableState == 0)
                    {
                        if (EmployeeStateInitialized != null)
                        {
                            Logger.Log(Level.Verbose, "Firing EmployeeStateInitialized for {0}", m_EmployeeDeviceMgr.EmployeeStates[e.DevicePKey].Reporting);

                            EmployeeStateInitialized(this, new ExtendedEmployeeStateChangedEventArgs(e.Stats, m_EmployeeDeviceMgr.EmployeeStates[e.DevicePKey].Reporting, 0, 0, GetMakeBusyCodeIfApplicableForEmployee(e.Stats)));
                        }

                        // As for agents, no duplicate check; the state stored below normally moves
                        // the entry off 0.
                        m_DevicesCaptured.Add(e.DevicePKey);

                        Logger.Log(Level.Verbose, "Adding to devices captured list: {0}", e.DevicePKey);

                        HasAllDataBeenCaptured(sender);
                    }
                    else
                    {
                        Logger.Log(Level.Verbose, "Employee {0} state changed.", m_EmployeeDeviceMgr.EmployeeStates[e.DevicePKey].Reporting);

                        if (EmployeeStateChanged != null)
                        {
                            EmployeeStateChanged(this, new ExtendedEmployeeStateChangedEventArgs(e.Stats, m_EmployeeDeviceMgr.EmployeeStates[e.DevicePKey].Reporting, m_EmployeeDeviceMgr.EmployeeStates[e.DevicePKey].AvailableState, m_EmployeeDeviceMgr.EmployeeStates[e.DevicePKey].EventState, GetMakeBusyCodeIfApplicableForEmployee(e.Stats)));
                        }
                    }

                    // Stored after the events, so EmployeeStateChanged reported the previous
                    // values.
                    m_EmployeeDeviceMgr.EmployeeStates[e.DevicePKey].AvailableState = e.Stats.AvailableState;
                    m_EmployeeDeviceMgr.EmployeeStates[e.DevicePKey].EventState = e.Stats.EventState;
                }
                else
                {
                    throw new Exception(string.Format("Employee [{0}] not registered!", e.DevicePKey.ToString()));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Minor, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }


        #endregion

        /// <summary>
        /// Checks agent state data to see if this data represents an agent in a make busy that requires an associated make busy code
        /// and, if so, returns the agent's assigned make busy code, or empty string otherwise.
        /// </summary>
        /// <param name="agentStateData"></param>
        /// <returns></returns>
        private string GetMakeBusyCodeIfApplicableForAgent(jaltaRen.Realtime.AgentStateData agentStateData)
        {
            
            // Only EventState 11 yields a code. The reason-code Guid is mapped through the
            // make-busy table to a small number; values from -1 to 99 come back as text, anything
            // else, including the -99 failure value, as an empty string. Reporting "7" returns
            // "7", while "-5" or a missing row returns empty.
            if (agentStateData.EventState == 11)
            {
                //If this is false then the agent is either not
                //in a makebusy, or
                //the makebusy state doesn't require a reason code

                sbyte mkbReasonCode = ConvertMkbReasonCodeGuidToSbyte(agentStateData.ReasonCodeIfMakeBusyOrDnd);

                if (mkbReasonCode >= -1 && mkbReasonCode <= 99)
                {
                    return mkbReasonCode.ToString();
                }

            }

            return string.Empty;

        }

        /// <summary>
        /// Checks employee state data to see if this data represents an employee in a make busy that requires an associated make busy code
        /// and, if so, returns the employee's assigned make busy code, or empty string otherwise.
        /// </summary>
        /// <param name="employeeStateData"></param>
        /// <returns></returns>
        private string GetMakeBusyCodeIfApplicableForEmployee(jaltaRen.Realtime.EmployeeStateData employeeStateData)
        {

            // Same rule as the agent version, applied to employee state data.
            if (employeeStateData.EventState == 11)
            {
                //If this is false then the employee is either not
                //in a makebusy, or
                //the makebusy state doesn't require a reason code

                sbyte mkbReasonCode = ConvertMkbReasonCodeGuidToSbyte(employeeStateData.ReasonCodeIfMakeBusyOrDnd);

                if (mkbReasonCode >= -1 && mkbReasonCode <= 99)
                {
                    return mkbReasonCode.ToString();
                }

            }

            return string.Empty;

        }

        /// <summary>
        /// Looks up the make-busy reason row by Pkey and parses its Reporting text as an sbyte
        /// (-128 to 127). A missing row leaves nothing to parse; that case, or text that does not
        /// parse, such as "200" or a name, returns -99, which the callers' -1 to 99 range rejects.
        /// </summary>
        internal sbyte ConvertMkbReasonCodeGuidToSbyte(Guid deviceId)
        {
            string mkbReasonCodeStringValue = string.Empty;

            DSYourSite.tblConfig_MakeBusyReasonCodeRow row = this.DSYourSite.tblConfig_MakeBusyReasonCode.FindByPkey(deviceId);

            if (row != null)
            {
                mkbReasonCodeStringValue = row.Reporting;
            }

            sbyte sbtValue;

            if (!sbyte.TryParse(mkbReasonCodeStringValue, out sbtValue))
            {
                return -99;
            }

            return sbtValue;


        }
        #endregion

        #region Audit Timer

        /// <summary>
        /// Built in the constructor with the AuditInterval setting and not started until a
        /// successful login; its Elapsed handler is attached on each accepted connection.
        /// </summary>
        private Timer auditTimer;
        /// <summary>
        /// Guards the device dictionaries between Audit on the timer thread and the loop in
        /// Enterprise_EntityDataChanged.
        /// </summary>
        private readonly object m_DeviceLock = new object();

        /// <summary>
        /// With no SynchronizingObject set, System.Timers.Timer raises Elapsed on a thread-pool
        /// thread. The finally block restarts the timer even when Audit throws.
        /// </summary>
        private void auditTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                //the timer is stopped while the audit runs and restarted afterwards
                StopTimer();
                Audit();                
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Minor, ex.ToString());
            }
            finally
            {
                StartTimer();
            }
        }

        #endregion


    }
}
