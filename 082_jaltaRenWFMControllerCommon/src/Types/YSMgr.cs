/*
 * Caches enterprise configuration data (queues, agent groups, agents, employees, nodes and node
 * types) and answers lookups that turn reporting identifiers into keys, employee identifiers and
 * node family numbers. Each cache starts empty and is filled lazily: a lookup that finds its table
 * empty calls the matching refresh method. That method logs in, creates the enterprise service and
 * subscribes to change events on first use, then replaces the table only when the response has no
 * errors and was not served from cache. Change events from the service and from the agent, agent
 * group and employee collections trigger reloads or raise VoiceQueuesChanged, so the caches follow
 * later edits. Every failure is logged and swallowed, leaving the previous data in place.
 * QueueDevice holds the fields of one queue row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.Settings;
using System.Data;

namespace jaltaRen.WFM.Controller.Common.Types
{
    public class YSMgr
    {
        /// <summary>
        /// Stays null until the first GetQueueDevices or refresh call after a successful login. A
        /// null value is what tells those methods to create the service and hook the change events,
        /// so the hookup happens once per instance.
        /// </summary>
        private Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService m_EnterpriseService;
        /// <summary>
        /// Exposed only through MediaNodes; nothing in this class fills it.
        /// </summary>
        private Dictionary<Guid, Node> m_MediaNodes = new Dictionary<Guid, Node>();
        /// <summary>
        /// Holds the last fully loaded queue set, keyed by queue Pkey, and is replaced only after a
        /// successful load. GetNodeFamilyFromQueueId reads it directly, so that lookup finds
        /// nothing until GetQueueDevices has run.
        /// </summary>
        private Dictionary<Guid, QueueDevice> m_QueueDevices = new Dictionary<Guid, QueueDevice>();
        /// <summary>
        /// The cached tables below start empty, and an empty table is what makes a lookup call its
        /// refresh method. A failed refresh leaves the table empty, so the next lookup tries again.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSAgent.tblConfig_AgentGroupDataTable m_agentGroupTable = new jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSAgent.tblConfig_AgentGroupDataTable();
        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentDataTable m_agentTable = new jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentDataTable();
        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblLookup_NodeTypeDataTable m_nodeTypeTable = new jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblLookup_NodeTypeDataTable();
        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_EmployeeDataTable m_employeeTable = new jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_EmployeeDataTable();
        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeDataTable m_nodeTable = new jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeDataTable();
        /// <summary>
        /// When true, SMS, chat, email and open media queue changes raise VoiceQueuesChanged in
        /// addition to voice queue changes.
        /// </summary>
        private bool m_RennovanIncludeMultimedia = false;
        

        public YSMgr()
        {
            // Read once from the registry at construction, and only the exact, case-sensitive
            // string "Y" enables it. A later registry change therefore needs a new instance to
            // take effect.
            if (RegistryManager.GetInstance().Rennovan_Include_Multimedia.Equals("Y"))
                m_RennovanIncludeMultimedia = true;
        }

        public Dictionary<Guid, Node> MediaNodes
        {
            get
            {
                // The setter accepts null, so the getter substitutes a fresh empty dictionary and
                // callers never receive null.
                if (m_MediaNodes == null)
                {
                    m_MediaNodes = new Dictionary<Guid, Node>();
                }
                return m_MediaNodes;
            }
            set { m_MediaNodes = value; }
        }

        /// <summary>
        /// Raised with null event args, so handlers can rely only on the sender.
        /// </summary>
        public event EventHandler<EntityDataChangedEventArgs> VoiceQueuesChanged;

        public Dictionary<Guid, QueueDevice> GetQueueDevices()
        {
            // On a failed login or any exception, m_QueueDevices is returned unchanged, which is
            // an empty dictionary on the first call.
            try
            {
                Dictionary<Guid, QueueDevice> queueDevices = new Dictionary<Guid, QueueDevice>();

                if (Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, true) == LoginStatus.Success)
                {
                    // Must run before the request below, because subscribing is what creates
                    // m_EnterpriseService.
                    if (m_EnterpriseService == null)
                    {
                        subscribeToEntityChangeEvents();
                    }

                    Configuration.EnterpriseServices.Configuration.Messages.GetQueueDataRequest request = new Configuration.EnterpriseServices.Configuration.Messages.GetQueueDataRequest();
                    Configuration.EnterpriseServices.Configuration.Messages.GetQueueDataResponse queueResponse = m_EnterpriseService.GetQueueData(request);

                    // Throwing sends control to the catch block, so an error response keeps the
                    // previously loaded queues.
                    if (queueResponse.HasErrors)
                    {
                        throw new Exception(String.Format("Your Site Queue data set returned Errors! {0}.", queueResponse.Error.ToString()));
                    }

                    Configuration.EnterpriseServices.Configuration.Types.DSQueue DSYourSiteQueue = queueResponse.Data;

                    // Rows are collected into a local dictionary that is swapped in only at the
                    // end. A malformed Guid partway through therefore discards the partial load
                    // instead of leaving a mixed set.
                    foreach (DataRow row in DSYourSiteQueue.tblConfig_Queue)
                    {
                        // A repeated Pkey is skipped, so the first row wins. Each QueueDevice
                        // takes FKNode as its media node and Pkey as its queue key, plus the Name
                        // and Reporting columns.
                        if (!queueDevices.ContainsKey(new Guid(row[DSYourSiteQueue.tblConfig_Queue.PkeyColumn].ToString())))
                            queueDevices.Add(new Guid(row[DSYourSiteQueue.tblConfig_Queue.PkeyColumn].ToString()), new QueueDevice(new Guid(row[DSYourSiteQueue.tblConfig_Queue.FKNodeColumn].ToString()), new Guid(row[DSYourSiteQueue.tblConfig_Queue.PkeyColumn].ToString()), row[DSYourSiteQueue.tblConfig_Queue.NameColumn].ToString(), row[DSYourSiteQueue.tblConfig_Queue.ReportingColumn].ToString()));
                    }
                    Logger.Log(Level.Debug, String.Format("Your site Queue data has been loaded via DSQueue.  Number of Queues Loaded: [{0}]", queueDevices.Count.ToString()));
                    m_QueueDevices = queueDevices;
               }
                else
                {
                    Logger.Log(Level.Error, "Failed to login to ZENVAFEN Enterprise Service");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString()));
                Logger.Log(Level.Warn, "Using last known collection of Queues.");
            }

            return m_QueueDevices;
        }

        /// <summary>
        /// Returns the Pkey of the agent group whose Reporting column equals the argument, or
        /// Guid.Empty when none matches. With several matches, the first row returned by Select is
        /// used.
        /// </summary>
        public Guid GetAgentGroupPkey(string agentGroupReporting)
        {
            Guid agentGroupPkey = Guid.Empty;

            // Only an empty cache triggers a load here; after that, the table changes only through
            // AgentGroupCollection_EntityDataChanged.
            if (m_agentGroupTable.Rows.Count == 0)
            {
                refreshAgentGroups();
            }

            // Doubling single quotes keeps the value a single string literal in the Select filter;
            // for example, O'Neil becomes Reporting = 'O''Neil'. A null argument formats as
            // Reporting = '', which matches only rows whose Reporting is an empty string.
            string escapedReporting = agentGroupReporting == null ? null : agentGroupReporting.Replace("'", "''");

            DataRow[] drArray;
            lock (m_agentGroupTable)
            {
                drArray = m_agentGroupTable.Select(String.Format("Reporting = '{0}'", escapedReporting) );              
            }

            if (drArray.Length > 0)
            {
                agentGroupPkey = (Guid)drArray[0]["Pkey"];
                Logger.Log(Level.Debug, String.Format("{0}: One agent group matching {1} reporting identifier was found: [{2}]",DateTime.Now.ToString("hh:mm:ss"), agentGroupReporting, agentGroupPkey.ToString()));
            }

            return agentGroupPkey;
        }

        /// <summary>
        /// Maps an agent's Reporting value to its employee's Reporting value through the agent
        /// row's FKEmployee. It returns an empty string when the agent is unknown, FKEmployee is
        /// Guid.Empty, the employee row is not cached, or the employee has no Reporting value.
        /// </summary>
        public String GetEmployeeIdFromAgentId(string agentId)
        {
            string employeeId = string.Empty;
            Guid fkEmployee = Guid.Empty;
            // The employee and agent caches are loaded independently, and both are needed before
            // the two-step lookup below can succeed.
            if (m_employeeTable.Rows.Count == 0)
            {
               refreshEmployees();
            }
            if (m_agentTable.Rows.Count == 0)
            {
                refreshAgents();
            }
            jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_EmployeeRow employeeRow;
            IEnumerable<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentRow> agentRow;
            lock (m_agentTable)
            {
                // Matching uses exact, case-sensitive string equality. When several agents share
                // the value, the first row in table order is used.
                agentRow = m_agentTable.AsEnumerable()
                            .Where(row => row.Field<string>("Reporting") == agentId);
            }
            if (agentRow.Any())
            {
                fkEmployee = agentRow.First().Field<Guid>("FKEmployee");
                if (fkEmployee != Guid.Empty)
                {
                    lock (m_employeeTable)
                    {
                        // FindByPkey returns null when the employee is missing from the cached
                        // table, in which case no reporting value is returned.
                        employeeRow = m_employeeTable.FindByPkey(fkEmployee);
                    }
                    if (employeeRow != null && !string.IsNullOrEmpty(employeeRow.Reporting))
                    {
                        employeeId = employeeRow.Reporting;
                    }
                }
            }
            return employeeId;
        }

        /// <summary>
        /// Resolves a queue's reporting id to a node family number as text, following queue, then
        /// media node Pkey, then the node row's FKNodeType, then the node type row's FKNodeFamily.
        /// For example, a node with FKNodeType 4 whose node type row has FKNodeFamily 2 gives "2".
        /// Any missing link gives "0".
        /// </summary>
        public string GetNodeFamilyFromQueueId(string queueId)
        {
            int nodeFamily = 0;
            int fkNodeType = 0;
            Guid nodePkey = Guid.Empty;
            // The loop has no break, so when two queues share a reporting id, the last one
            // enumerated decides the node.
            foreach (KeyValuePair<Guid, QueueDevice> entityEntry in m_QueueDevices)
            {

                QueueDevice queue = entityEntry.Value;
                if (queue.Reporting == queueId)
                {
                    nodePkey = queue.MediaNode;
                }
            }
            if (nodePkey != Guid.Empty)
            {
                // The node tables are loaded only after a queue has matched, so an unknown queue
                // id causes no service call.
                if (m_nodeTable.Rows.Count == 0)
                {
                    refreshNodes();
                }

                IEnumerable<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow>nodeRow; 

                lock (m_nodeTable)
                {
                    nodeRow = m_nodeTable.AsEnumerable().Where(row => row.Pkey == nodePkey);
                }

                if (nodeRow.Any())
                {
                    fkNodeType = nodeRow.First().Field<int>("FKNodeType");
                }

                // Zero means no node row was found, so the node type lookup is skipped and "0" is
                // returned.
                if (fkNodeType != 0)
                {
                    // m_nodeTypeTable is filled by refreshNodes together with m_nodeTable.
                    var nodeTypeRow = m_nodeTypeTable.AsEnumerable()
                        .Where(row => row.PKey == fkNodeType);
                    if (nodeTypeRow.Any())
                    { 
                        nodeFamily = nodeTypeRow.First().Field<int>("FKNodeFamily");
                    }
                }
            }
      
            return nodeFamily.ToString();
        }

        /// <summary>
        /// Forwards service change notifications as VoiceQueuesChanged when at least one change in
        /// the batch concerns a queue type of interest. Scanning stops at the first such change, so
        /// one batch raises the event at most once.
        /// </summary>
        private void Enterprise_EntityDataChanged(object sender, EntityDataChangedEventArgs e)
        {
            // With no subscribers, the change list is not scanned at all.
            if (VoiceQueuesChanged != null)
            {
                bool fireEvent = false;
                foreach (EntityDataChange change in e.ChangeList)
                {
                    if (m_RennovanIncludeMultimedia)
                    {
                        // Device types are compared as exact strings; any other type, or a
                        // different spelling, is ignored.
                        if (change.DeviceType == "SMSQueue" || change.DeviceType == "ChatQueue" || change.DeviceType == "EmailQueue" || change.DeviceType == "OpenMediaQueue" || change.DeviceType == "VoiceQueue")
                        {
                            fireEvent = true;
                            break;
                        }
                    }
                    else
                    {
                        if (change.DeviceType == "VoiceQueue")
                        {
                            fireEvent = true;
                            break;
                        }
                    }
                }

                if (fireEvent)
                {
                    // Passes the original sender but null args, not e.
                    VoiceQueuesChanged(sender, null);
                }
            }
        }

        
        /// <summary>
        /// Creates the service and hooks four handlers. It must run only while m_EnterpriseService
        /// is null, since running it again would create another service and attach each collection
        /// handler a second time.
        /// </summary>
        private void subscribeToEntityChangeEvents()
        {
            m_EnterpriseService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
            m_EnterpriseService.EntityDataChanged += new EventHandler<EntityDataChangedEventArgs>(Enterprise_EntityDataChanged);
            Configuration.BusinessObjects.MediaEntities.AgentGroupCollection.EntityDataChanged += new EventHandler<EntityDataChangedEventArgs>(AgentGroupCollection_EntityDataChanged);
            Configuration.BusinessObjects.EmployeeCollection.EntityDataChanged += new EventHandler<EntityDataChangedEventArgs>(EmployeeCollection_EntityDataChanged);
            Configuration.BusinessObjects.MediaEntities.AgentCollection.EntityDataChanged += new EventHandler<EntityDataChangedEventArgs>(AgentCollection_EntityDataChanged);
        }

        /// <summary>
        /// Reloads the agent group cache when any change adds or deletes a group or touches its
        /// REPORTING property; other property edits cannot affect the Reporting lookup. The flag
        /// collects the whole batch, so it causes at most one reload.
        /// </summary>
        private void AgentGroupCollection_EntityDataChanged(object sender, EntityDataChangedEventArgs e)
        {
            bool reload = false;

            foreach (EntityDataChange change in e.ChangeList)
            {
                if (change.ChangeType == EntityDataChangeType.Add || change.ChangeType == EntityDataChangeType.Delete || change.ChangedProperties.Contains("REPORTING"))
                {
                    reload = true;
                }
            }

            if (reload)
            {
                refreshAgentGroups();
            }
        }

        /// <summary>
        /// Same rule as the agent group handler: only adds, deletes or REPORTING changes reload the
        /// employee cache, and at most once per batch.
        /// </summary>
        private void EmployeeCollection_EntityDataChanged(object sender, EntityDataChangedEventArgs e)
        {
            bool reload = false;

            foreach (EntityDataChange change in e.ChangeList)
            {
                if (change.ChangeType == EntityDataChangeType.Add || change.ChangeType == EntityDataChangeType.Delete || change.ChangedProperties.Contains("REPORTING"))
                {
                    reload = true;
                }
            }

            if (reload)
            {
                refreshEmployees();
            }
        }
        /// <summary>
        /// Same rule again for the agent cache used by GetEmployeeIdFromAgentId.
        /// </summary>
        private void AgentCollection_EntityDataChanged(object sender, EntityDataChangedEventArgs e)
        {
            bool reload = false;

            foreach (EntityDataChange change in e.ChangeList)
            {
                if (change.ChangeType == EntityDataChangeType.Add || change.ChangeType == EntityDataChangeType.Delete || change.ChangedProperties.Contains("REPORTING"))
                {
                    reload = true;
                }
            }

            if (reload)
            {
                refreshAgents();
            }
        }

        /// <summary>
        /// Replaces the agent group cache with the table from GetAgentData. An error response or a
        /// cache-served response is turned into an exception that is logged, and a failed login
        /// does nothing. In every failure case the previous table stays in place.
        /// </summary>
        private void refreshAgentGroups()
        {
            try
            {
                if (Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, true) == LoginStatus.Success)
                {
                    if (m_EnterpriseService == null)
                    {
                        subscribeToEntityChangeEvents();
                    }

                    Configuration.EnterpriseServices.Configuration.Messages.GetAgentDataRequest request = new Configuration.EnterpriseServices.Configuration.Messages.GetAgentDataRequest();
                    Configuration.EnterpriseServices.Configuration.Messages.GetAgentDataResponse response = m_EnterpriseService.GetAgentData(request);
                    if (response.HasErrors)
                    {
                        throw new Exception(String.Format("{0}: YourSite data set has errors! {1}.", DateTime.Now.ToString("hh:mm:ss"), response.Error.ToString()));
                    }
                    else if (response.LoadedFromCache)
                    {
                        // A response served from cache is treated as a failure, so data that did
                        // not come fresh from the service never replaces the current table.
                        throw new Exception(String.Format("{0}: YourSite data set was loaded from cache! There was probably an SQL and/or IIS error.", DateTime.Now.ToString("hh:mm:ss")));
                    }
                    else
                    {
                        lock(m_agentGroupTable)
                        {
                            m_agentGroupTable = response.Data.tblConfig_AgentGroup;
                        }
         
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Fetches the whole YourSite data set but keeps only its employee table. Failures are
        /// handled as in refreshAgentGroups, except that only the exception message is logged.
        /// </summary>
        private void refreshEmployees()
        {
            try
            {
                if (Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, true) == LoginStatus.Success)
                {
                    if (m_EnterpriseService == null)
                    {
                        subscribeToEntityChangeEvents();
                    }

                    Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataRequest request = new Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataRequest();
                    Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse response = new Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse();
                    response = m_EnterpriseService.GetYourSiteData(request);

                    if (response.HasErrors)
                    {
                        throw new Exception(String.Format("{0}: YourSite data set has errors! {1}.", DateTime.Now.ToString("hh:mm:ss"), response.Error.ToString()));
                    }
                    else if (response.LoadedFromCache)
                    {
                        throw new Exception(String.Format("{0}: YourSite data set was loaded from cache! There was probably an SQL and/or IIS error.", DateTime.Now.ToString("hh:mm:ss")));
                    }
                    else
                    {
                        lock (m_employeeTable)
                        {
                            m_employeeTable = response.Data.tblConfig_Employee;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
        /// <summary>
        /// Fetches the whole YourSite data set but keeps only its agent table, with the same
        /// failure handling as refreshEmployees.
        /// </summary>
        private void refreshAgents()
        {
            try
            {
                if (Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, true) == LoginStatus.Success)
                {
                    if (m_EnterpriseService == null)
                    {
                        subscribeToEntityChangeEvents();
                    }

                    Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataRequest request = new Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataRequest();
                    Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse response = m_EnterpriseService.GetYourSiteData(request);

                    if (response.HasErrors)
                    {
                        throw new Exception(String.Format("{0}: YourSite data set has errors! {1}.", DateTime.Now.ToString("hh:mm:ss"), response.Error.ToString()));
                    }
                    else if (response.LoadedFromCache)
                    {
                        throw new Exception(String.Format("{0}: YourSite data set was loaded from cache! There was probably an SQL and/or IIS error.", DateTime.Now.ToString("hh:mm:ss")));
                    }
                    else
                    {
                        lock (m_agentTable)
                        {
                            m_agentTable = response.Data.tblConfig_Agent;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
        /// <summary>
        /// Fetches the YourSite data set and keeps both the node table and the node type table.
        /// </summary>
        private void refreshNodes()
        {
            try
            {
                if (Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, true) == LoginStatus.Success)
                {
                    if (m_EnterpriseService == null)
                    {
                        subscribeToEntityChangeEvents();
                    }

                    Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataRequest request = new Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataRequest();
                    Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse response = m_EnterpriseService.GetYourSiteData(request);

                    if (response.HasErrors)
                    {
                        throw new Exception(String.Format("{0}: YourSite data set has errors! {1}.", DateTime.Now.ToString("hh:mm:ss"), response.Error.ToString()));
                    }
                    else if (response.LoadedFromCache)
                    {
                        throw new Exception(String.Format("{0}: YourSite data set was loaded from cache! There was probably an SQL and/or IIS error.", DateTime.Now.ToString("hh:mm:ss")));
                    }
                    else
                    {
                        // Both tables are taken from the same response, so
                        // GetNodeFamilyFromQueueId follows its FKNodeType into a node type table
                        // of the same load.
                        lock (m_nodeTable)
                        {
                            m_nodeTable = response.Data.tblEnterpriseConfig_Node;
                            m_nodeTypeTable = response.Data.tblLookup_NodeType;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, String.Format("Error encountered in {0}: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        
  
    }

    /// <summary>
    /// Holds one queue row from GetQueueDevices. The media node and queue keys are fixed at
    /// construction, while the display name and reporting value can be changed later.
    /// </summary>
    public class QueueDevice : Device
    {
        Guid m_MediaNode;
        Guid m_Queue;
        string m_DisplayName;
        string m_Reporting;

        public QueueDevice(Guid mediaNode, Guid queue, string displayName, string reporting)
            : base()
        {
            m_MediaNode = mediaNode;
            m_Queue = queue;
            m_DisplayName = displayName;
            m_Reporting = reporting;
        }

        public Guid MediaNode { get { return m_MediaNode; } }
        public Guid Queue { get { return m_Queue; } }
        public string DisplayName { get { return m_DisplayName; } set { m_DisplayName = value; } }
        /// <summary>
        /// GetNodeFamilyFromQueueId matches queues on this value, so changing it changes which
        /// queue a reporting id resolves to.
        /// </summary>
        public string Reporting { get { return m_Reporting; } set { m_Reporting = value; } }
    }

    
}
