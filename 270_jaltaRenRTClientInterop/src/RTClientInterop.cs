#region 

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using jaltaRen.BAL;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;
using System.Xml.Schema;
using System.Xml.Serialization;

#endregion

namespace jaltaRen.RTClient.Interop
{
    #region IDBConfig

    [
    Guid("6D69F744-C723-484f-A932-1258F4EECABE"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IDBConfig
    {
        #region Methods

        // The following adapter API methods mirror the RuntimeDB interface
        /// <summary>Determines if a make busy code exists.</summary>
        /// <param name="makeBusyId">The unique identifier (pkey) of the make busy code.</param>
        /// <returns>
        /// The current configured reason code associated with the makebusy reason id.
        /// Returns -99 if the make busy id is not found.
        /// </returns>
        [DispId(1)]
        sbyte GetMakeBusyCode(Guid makeBusyId);

        /// <summary>Determines if a DND code exists.</summary>
        /// <param name="dndId">The unique identifier (pkey) of the DND code.</param>
        /// <returns>
        /// The current configured reason code associated with the DND reason id.
        /// Returns -99 if the DND id is not found.
        /// </returns>
        [DispId(2)]
        sbyte GetDndCode(Guid dndId);

        /// <summary>
        /// Gets an agent by system-wide reporting number and media server (node ID)
        /// that its phone extension is controlled through.
        /// </summary>
        /// <param name="nodeID">The node (media server) ID.</param>
        /// <param name="reporting">The reporting (extension) of the queue.</param>
        /// <param name="pkey">The DSYourSite Agent PKey (in/out)</param>
        /// <returns></returns>
        [DispId(3)]
        bool GetAgentByReporting(int nodeID, string reporting, out Guid pkey);

        /// <summary>Gets a queue by system-wide reporting number and media server (node ID)
        /// it monitors.
        /// </summary>
        /// <param name="nodeID">The node (media server) ID.</param>
        /// <param name="reporting">The reporting (extension) of the queue.</param>
        /// <param name="pkey">The DSYourSite Queue PKey (in/out)</param>
        /// <returns></returns>
        [DispId(4)]
        bool GetQueueByReporting(int nodeID, string reporting, out Guid pkey);

        /// <summary>Gets a node (media server) by its system-wide node ID.</summary>
        /// <param name="nodeID">The node ID</param>
        /// <param name="pkey">The pkey.</param>
        /// <returns>Returns true if the node is found, otherwise false</returns>
        [DispId(25)]
        bool GetNodeByReporting(int nodeID, out Guid pkey);

        /// <summary>Gets a node (media server) by its system-wide node ID.</summary>
        /// <param name="nodeID">The node ID (Includes the Emails reporting).</param>
        /// <param name="pkey">The pkey.</param>
        /// <param name="nodeType">type of the node. see BAL::NodeTypes.</param>
        /// <returns>Returns true if the node is found, otherwise false</returns>
        [DispId(28)]
        bool GetNodeByReporting(int nodeID, out Guid pkey, out int nodeType);

        /// <summary>Gets a node (media server) by its system-wide node ID.</summary>
        /// <param name="pkey">The node pkey (media server)</param>
        /// <param name="nodeID">The node ID</param>
        /// <param name="nodeType">type of the node. see BAL::NodeTypes.</param>
        /// <returns>Returns true if the node is found, otherwise false</returns>
        /// 
        [DispId(26)]
        bool GetNodeByPkey(Guid pkey, out int nodeID, out int nodeType);

        /// <summary>Gets an agent by its DSYourSite pkey.</summary>
        /// <param name="pkey">The DSYourSite agent pkey</param>
        /// <param name="nodeID">The node (media server) ID</param>
        /// <param name="reporting">The system-wide reporting number (extension) of the agent</param>
        /// <returns>Returns true if the agent is found, otherwise false</returns>
        bool GetAgentByPkey(Guid pkey, out int nodeID, out string reporting);

        /// <summary>Gets a queue by its DSYourSite pkey.</summary>
        /// <param name="pkey">The DSYourSite queue pkey</param>
        /// <param name="nodeID">The node (media server) ID</param>
        /// <param name="reporting">The system-wide reporting number (extension) of the queue</param>
        /// <returns>Returns true if the queue is found, otherwise false</returns>
        bool GetQueueByPkey(Guid pkey, out int nodeID, out string reporting);

        /// <summary>Gets the interface media type of the current device's parent media server.
        /// Can be used to lookup the type for agents, queues, and media servers.</summary>
        /// <param name="guid">The DSYourSite device pkey.</param>
        /// <returns>The <see cref="InterfaceMediaType"/></returns>
        InterfaceMediaType LookupDeviceParentMediaType(Guid guid);

        /// <summary>Gets the interface media type based on the node's (media server)
        /// reporting.</summary>
        /// <param name="nodeID">The node (media server) ID</param>
        /// <returns>The media type mapped <see cref="InterfaceMediaType"/></returns>
        InterfaceMediaType LookupMediaTypeByNodeID(int nodeID);

        /// <summary>Logs into the DSYourSite database. When the database source changes, log out then
        /// back in again to repoint the RuntimeDB(2) to the new database with the updated association details.</summary>
        /// <param name="enterpriseUrl">The enterprise services URL.</param>
        /// <param name="username">The jaltaRen username.</param>
        /// <param name="password">The jaltaRen password.</param>
        /// <exception cref="ApplicationException">ESClient login failure - Status:[{0}]</exception>
        /// <remarks>
        /// There is no logout method, this is to ensure all client applications are logged in.
        /// </remarks>
        void Login(string enterpriseUrl, string username, string password);

        /// <summary>Loads the DB configuration off of the main thread</summary>
        void BeginLoadDBConfig();

        /// <summary>Gets an iterator for the media servers</summary>
        /// <returns>An IMediaServerIterator</returns>
        IMediaServerIterator GetMediaServerIterator();

        /// <summary>Gets an iterator for the queues</summary>
        /// <returns>An IQueueIterator</returns>
        IQueueIterator GetQueueIterator();

        /// <summary>Gets an iterator for the agents</summary>
        /// <returns>An IAgentIterator</returns>
        IAgentIterator GetAgentIterator();

        /// <summary>Gets an iterator for the employees</summary>
        /// <returns>An IEmployeeIterator</returns>
        IEmployeeIterator GetEmployeeIterator();

        /// <summary>Gets an iterator for the make busy codes</summary>
        /// <returns>An IMkbCodeIterator</returns>
        IMkbCodeIterator GetMkbCodeIterator();

        /// <summary>Gets an iterator for the account codes</summary>
        /// <returns>An IAccountCodeIterator</returns>
        IAccountCodeIterator GetAccountCodeIterator();

        /// <summary>Gets an agent iterator by employee pkey</summary>
        /// <param name="employee">The employee pkey</param>
        /// <returns>An IAgentIterator comprising of agents the logged in employee is
        /// associated with.</returns>
        IAgentIterator GetAssociatedAgentIterator(string employee);

        /// <summary>Gets the associated employee.</summary>
        /// <param name="username">The Windows username</param>
        /// <param name="employeeID">The employee pkey (in/out)</param>
        /// <param name="reporting">The reporting number (in/out)</param>
        /// <param name="name">The name (in/out)</param>
        /// <param name="publicFolder">The public folder (in/out)</param>
        /// <exception cref="ArgumentException">Employee information can only be obtained for the logged in employee</exception>
        /// <exception cref="InvalidOperationException">Current identity is not a UserIdentity</exception>
        void GetAssociatedEmployee(string username, out string employeeID, out string reporting, out string name, out string publicFolder);

        void PingWrapper();

        #endregion

        #region Events and Delegates

        /// <summary>
        /// Indicates that the DB configuration has changed
        /// </summary>
        event ComEventHandler OnDBConfigChanged;

        /// <summary>
        /// Indicates that the DB has been loaded asynchronously
        /// </summary>
        event ComEventHandler OnDBLoaded;

        #endregion
    }

    #endregion

    /// <summary>Wrapper for DBConfig</summary>
    [
    Guid("227939C0-053F-4d9d-8D31-F7597B953206"),
    ClassInterface(ClassInterfaceType.None),
    ProgId("jaltaRen.RTClient.Interop.RTClientInteropAdapter"),
    ComSourceInterfaces(typeof(IDBConfigEvents))
    ]
    public class DBConfig : IDBConfig
    {
        #region Fields

        /// <summary>
        /// Created lazily on the first load and kept for the object's lifetime so its change event
        /// subscription is made only once.
        /// </summary>
        private EnterpriseConfigService m_enterpriseConfigService;
        private object m_dbLock;
        private bool m_dsYourSiteLoadedFromCache;
        private bool m_isLoading;
        private System.Timers.Timer m_ReloadDSYourSiteTimer;
        /// <summary>
        /// Backing list for the iterator returned by GetAssociatedAgentIterator; it is cleared on
        /// each call, so an earlier iterator over it becomes invalid once another call is made.
        /// </summary>
        private List<DSYourSite.tblConfig_AgentRow> m_associatedAgentRows;
        private DSYourSite m_dsYourSite;
        /// <summary>
        /// Keyed by MakeDeviceKey, for example node 5, queue type, reporting "2001" gives
        /// "5-1-2001"; media servers always use reporting "000", so node 5 is "5-0-000".
        /// </summary>
        private Dictionary<string, Device> m_deviceMap;
        private ThreadStart m_asyncLoadDelegate;
        private Form m_syncForm;

        #endregion

        #region Events

        /// <summary>
        /// Indicates that the DB configuration has changed
        /// </summary>
        public event ComEventHandler OnDBConfigChanged;

        /// <summary>
        /// Indicates that the DB has been loaded asynchronously
        /// </summary>
        public event ComEventHandler OnDBLoaded;

        #endregion

        #region Construction

        /// <summary>
        /// Must be constructed on the thread that will service COM listener callbacks, because the
        /// hidden form created here is what FireComEventHandler invokes through; a form built on
        /// another thread would marshal events onto that thread instead.
        /// </summary>
        internal DBConfig(Form syncForm)
        {
            m_dbLock = new object();
            m_deviceMap = new Dictionary<string, Device>();
            // One-minute one-shot timer (AutoReset is false) that retries the server load only
            // after a cache fallback; OnDbLoadComplete restarts it each time the data still came
            // from cache.
            m_ReloadDSYourSiteTimer = new System.Timers.Timer(TimeSpan.FromMinutes(1).TotalMilliseconds);
            m_ReloadDSYourSiteTimer.AutoReset = false;
            m_ReloadDSYourSiteTimer.Elapsed += m_ReloadDSYourSiteTimer_Elapsed;
            m_associatedAgentRows = new List<DSYourSite.tblConfig_AgentRow>();
            // Delegate BeginInvoke runs LoadDBConfig on a thread-pool thread; EndInvoke in
            // OnDbLoadComplete is what rethrows any exception raised by the load.
            m_asyncLoadDelegate = new ThreadStart(LoadDBConfig);
            m_dsYourSiteLoadedFromCache = false;
            m_isLoading = false;

            // Hidden form used to marshal notifications back onto this thread
            m_syncForm = new Form();
            // Opacity 0 before Show keeps the form from flashing on screen; Show is still needed
            // so the window handle exists and Invoke can post to its message loop.
            m_syncForm.Opacity = 0;
            m_syncForm.Show();
            m_syncForm.Visible = false;
        }

        #endregion

        #region IDBConfig Members

        /// <summary>Gets the interface media type based on the node's (media server)
        /// reporting.</summary>
        /// <param name="nodeID">The node (media server) ID</param>
        /// <returns>The media type mapped <see cref="InterfaceMediaType"/></returns>
        public InterfaceMediaType LookupMediaTypeByNodeID(int nodeID)
        {
            // A node ID with no media server yields type -1, which maps to Unknown.
            Guid pkey;
            int type;
            GetNodeByReporting(nodeID, out pkey, out type);
            return GetInterfaceMediaType(type);
        }

        /// <summary>Gets the interface media type of the current device's parent media server.
        /// Can be used to lookup the type for agents, queues, and media servers.</summary>
        /// <param name="devicePkey">The DSYourSite device pkey.</param>
        /// <returns>The <see cref="InterfaceMediaType"/></returns>
        public InterfaceMediaType LookupDeviceParentMediaType(Guid devicePkey)
        {
            // Tries the pkey as a media server first, then as a queue, then as an agent; when
            // nothing matches, nodeType keeps -1 from GetNodeByPkey and the result is Unknown.
            const string CLASS_METHOD = "DBConfig - LookupDeviceParentMediaType";
            int nodeID;
            int nodeType;
            // Is device a media server?
            if (GetNodeByPkey(devicePkey, out nodeID, out nodeType) == false)
            {
                // Is device a queue or an agent?
                string reporting;
                if (GetQueueByPkey(devicePkey, out nodeID, out reporting) || GetAgentByPkey(devicePkey, out nodeID, out reporting))
                {
                    // Find media server through node ID
                    Guid nodePkey;
                    // If the parent node is not in the device map, nodeType becomes -1 and the
                    // result is Unknown.
                    GetNodeByReporting(nodeID, out nodePkey, out nodeType);
                }
                else
                {
                    LoggerUtil.LogWarning(CLASS_METHOD, "Could not find parent media server type for device - DevicePkey:[{0}]", devicePkey);
                }
            }
            return GetInterfaceMediaType(nodeType);
        }

        /// <summary>Gets a node (media server) by its system-wide node ID.</summary>
        /// <param name="nodeID">The node ID</param>
        /// <returns>Returns true if the node is found, otherwise false</returns>
        /// 
        public bool GetNodeByReporting(int nodeID, out Guid pkey, out int nodeType)
        {
            bool result = false;

            // Media servers are stored under the fixed reporting "000" in BuildDeviceMap, so the
            // same value must be used here.
            string deviceKey = MakeDeviceKey(nodeID, DeviceType.MediaServer, "000");
            Device device = null;

            // The device map and DataSet are read under m_dbLock, like the reason code and
            // iterator methods.
            lock (m_dbLock)
            if (m_deviceMap.TryGetValue(deviceKey, out device))
            {
                pkey = device.Pkey;

                // Assumes any node present in the device map also exists in the current DataSet;
                // the map is rebuilt whenever the DataSet is replaced.
                DSYourSite.tblEnterpriseConfig_NodeRow nodeEntry = m_dsYourSite.tblEnterpriseConfig_Node.FindByPkey(pkey);
                nodeType = nodeEntry.FKNodeType;

                result = true;
            }
            else
            {
                pkey = Guid.Empty;
                nodeType = -1;
            }

            return result;
        }

        /// <summary>Gets a node (media server) by its system-wide node ID.</summary>
        /// <param name="nodeID">The node ID</param>
        /// <param name="pkey">The pkey.</param>
        /// <returns>Returns true if the node is found, otherwise false</returns>
        public bool GetNodeByReporting(int nodeID, out Guid pkey)
        {
            int type;
            return GetNodeByReporting(nodeID, out pkey, out type);
        }

        /// <summary>Gets a queue by system-wide reporting number and media server (node ID)
        /// it monitors.
        /// </summary>
        /// <param name="nodeID">The node (media server) ID.</param>
        /// <param name="reporting">The reporting (extension) of the queue.</param>
        /// <param name="pkey">The DSYourSite Queue PKey (in/out)</param>
        /// <returns></returns>
        public bool GetQueueByReporting(int nodeID, string reporting, out Guid pkey)
        {
            bool result = false;

            // The key combines node ID, device type and reporting, so the same extension on two
            // media servers, or a queue and an agent sharing one, are kept apart.
            string deviceKey = MakeDeviceKey(nodeID, DeviceType.Queue, reporting);
            Device device = null;

            lock (m_dbLock)
            if (m_deviceMap.TryGetValue(deviceKey, out device))
            {
                pkey = device.Pkey;
                result = true;
            }
            else
            {
                pkey = Guid.Empty;
            }

            return result;
        }

        /// <summary>
        /// Gets an agent by system-wide reporting number and media server (node ID)
        /// that its phone extension is controlled through.
        /// </summary>
        /// <param name="nodeID">The node (media server) ID.</param>
        /// <param name="reporting">The reporting (extension) of the queue.</param>
        /// <param name="pkey">The DSYourSite Agent PKey (in/out)</param>
        /// <returns></returns>
        public bool GetAgentByReporting(int nodeID, string reporting, out Guid pkey)
        {
            bool result = false;

            // Key format is "nodeID-2-reporting"; the reporting string must match the configured
            // text exactly, including leading zeros.
            string deviceKey = MakeDeviceKey(nodeID, DeviceType.Agent, reporting);
            Device device = null;

            lock (m_dbLock)
            if (m_deviceMap.TryGetValue(deviceKey, out device))
            {
                pkey = device.Pkey;
                result = true;
            }
            else
            {
                pkey = Guid.Empty;
            }

            return result;
        }

        /// <summary>Determines if a DND code exists.</summary>
        /// <param name="dndId">The unique identifier (pkey) of the DND code.</param>
        /// <returns>
        /// The current configured reason code associated with the DND reason id.
        /// Returns -99 if the DND id is not found.
        /// </returns>
        public sbyte GetDndCode(Guid dndId)
        {
            lock (m_dbLock)
            {
                DSYourSite.tblConfig_DNDReasonCodeRow dndCode = m_dsYourSite.tblConfig_DNDReasonCode.FindByPkey(dndId);
                // A missing row passes null, and TryParse fails on null, so an unknown pkey
                // returns -99.
                return GetReasonCode((dndCode == null) ? null : dndCode.Reporting);
            }
        }

        /// <summary>Determines if a make busy code exists.</summary>
        /// <param name="makeBusyId">The unique identifier (pkey) of the make busy code.</param>
        /// <returns>
        /// The current configured reason code associated with the makebusy reason id.
        /// Returns -99 if the make busy id is not found.
        /// </returns>
        public sbyte GetMakeBusyCode(Guid makeBusyId)
        {
            lock (m_dbLock)
            {
                DSYourSite.tblConfig_MakeBusyReasonCodeRow makeBusyCode = m_dsYourSite.tblConfig_MakeBusyReasonCode.FindByPkey(makeBusyId);
                // Any Reporting value that is not an integer from -128 to 127 also returns -99,
                // the same as a missing code.
                return GetReasonCode((makeBusyCode == null) ? null : makeBusyCode.Reporting);
            }
        }

        /// <summary>Gets an agent by its DSYourSite pkey.</summary>
        /// <param name="pkey">The DSYourSite agent pkey</param>
        /// <param name="nodeID">The node (media server) ID</param>
        /// <param name="reporting">The system-wide reporting number (extension) of the agent</param>
        /// <returns>Returns true if the agent is found, otherwise false</returns>
        public bool GetAgentByPkey(Guid pkey, out int nodeID, out string reporting)
        {
            DSYourSite.tblConfig_AgentRow agentEntry = m_dsYourSite.tblConfig_Agent.FindByPkey(pkey);

            bool result = false;

            if (agentEntry != null)
            {
                // Follows the parent relation to the node row; an agent row without a parent node
                // would make this dereference fail.
                nodeID = agentEntry.tblEnterpriseConfig_NodeRow.NodeID;
                reporting = agentEntry.Reporting;

                result = true;
            }
            else
            {
                nodeID = 0;
                reporting = "";
            }
            return result;
        }

        /// <summary>Gets a queue by its DSYourSite pkey.</summary>
        /// <param name="pkey">The DSYourSite queue pkey</param>
        /// <param name="nodeID">The node (media server) ID</param>
        /// <param name="reporting">The system-wide reporting number (extension) of the queue</param>
        /// <returns>Returns true if the queue is found, otherwise false</returns>
        public bool GetQueueByPkey(Guid pkey, out int nodeID, out string reporting)
        {
            DSYourSite.tblConfig_QueueRow queueEntry = m_dsYourSite.tblConfig_Queue.FindByPkey(pkey);

            bool result = false;

            if (queueEntry != null)
            {
                nodeID = queueEntry.tblEnterpriseConfig_NodeRow.NodeID;
                reporting = queueEntry.Reporting;

                result = true;
            }
            else
            {
                nodeID = 0;
                reporting = "";
            }

            return result;
        }

        /// <summary>Gets a node (media server) by its DSYourSite pkey.</summary>
        /// <param name="pkey">The node pkey (media server)</param>
        /// <param name="nodeID">The node ID</param>
        /// <param name="nodeType">type of the node. see BAL::NodeTypes.</param>
        /// <returns>Returns true if the node is found, otherwise false</returns>
        public bool GetNodeByPkey(Guid pkey, out int nodeID, out int nodeType)
        {
            DSYourSite.tblEnterpriseConfig_NodeRow nodeEntry = m_dsYourSite.tblEnterpriseConfig_Node.FindByPkey(pkey);

            bool result = false;

            if (nodeEntry != null)
            {
                nodeType = nodeEntry.FKNodeType;

                nodeID = nodeEntry.NodeID;

                result = true;
            }
            else
            {
                nodeType = -1;
                nodeID = 0;
            }

            return result;
        }

        /// <summary>Logs into the DSYourSite database. When the database source changes, log out then
        /// back in again to repoint the RuntimeDB(2) to the new database with the updated association details.</summary>
        /// <param name="enterpriseUrl">The enterprise services URL.</param>
        /// <param name="username">The jaltaRen username.</param>
        /// <param name="password">The jaltaRen password.</param>
        /// <exception cref="ApplicationException">ESClient login failure - Status:[{0}]</exception>
        /// <remarks>
        /// There is no logout method, this is to ensure all client applications are logged in.
        /// </remarks>
        void IDBConfig.Login(string enterpriseUrl, string username, string password)
        {
            // Only logs in when no session exists, so a later call with other credentials or
            // another URL is ignored while still logged in.
            if (Authentication.Instance.IsLoggedIn == false)
            {
                LoginStatus status = Authentication.Instance.LoginUser(enterpriseUrl, username, password, true);
                if (status != LoginStatus.Success)
                {
                    throw new ApplicationException(string.Format("ESClient login failure - Status:[{0}]", status));
                }
            }
        }

        /// <summary>Loads the DB configuration off of the main thread</summary>
        void IDBConfig.BeginLoadDBConfig()
        {
            const string CLASS_METHOD = "DBConfig - BeginLoadDBConfig";

            // The check and set of m_isLoading happen under the lock so two concurrent callers
            // cannot both start a load.
            lock (m_dbLock)
            {
                if (m_isLoading == false)
                {
                    m_isLoading = true;

                    if (Authentication.Instance.IsLoggedIn)
                    {
                        LoggerUtil.LogComment(CLASS_METHOD, "Starting async DB load");
                        // OnDbLoadComplete runs on the worker thread once LoadDBConfig returns or
                        // throws, and it clears m_isLoading.
                        m_asyncLoadDelegate.BeginInvoke(OnDbLoadComplete, null);
                    }
                    else
                    {
                        // The flag is reset before throwing so a later call after logging in can
                        // still start a load.
                        m_isLoading = false;
                        throw new InvalidOperationException("Must authenticate against ESClient before loading DB");
                    }
                }
                else
                {
                    // Ignore overlapping load requests
                }
            }
        }

        /// <summary>Gets an iterator for the media servers</summary>
        /// <returns>An IMediaServerIterator</returns>
        IMediaServerIterator IDBConfig.GetMediaServerIterator()
        {
            lock (m_dbLock)
            {
                // The enumerator iterates the live rows of the current DataSet; when a config
                // change replaces m_dsYourSite, an existing iterator keeps walking the old
                // DataSet.
                return new MediaServerIterator(m_dsYourSite.tblEnterpriseConfig_Node.Rows.GetEnumerator());
            }
        }

        /// <summary>Gets an iterator for the queues</summary>
        /// <returns>An IQueueIterator</returns>
        IQueueIterator IDBConfig.GetQueueIterator()
        {
            lock (m_dbLock)
            {
                return new QueueIterator(m_dsYourSite.tblConfig_Queue.Rows.GetEnumerator());
            }
        }

        /// <summary>Gets an iterator for the agents</summary>
        /// <returns>An IAgentIterator</returns>
        IAgentIterator IDBConfig.GetAgentIterator()
        {
            lock (m_dbLock)
            {
                return new AgentIterator(m_dsYourSite.tblConfig_Agent.Rows.GetEnumerator());
            }
        }

        /// <summary>Gets an iterator for the employees</summary>
        /// <returns>An IEmployeeIterator</returns>
        IEmployeeIterator IDBConfig.GetEmployeeIterator()
        {
            lock (m_dbLock)
            {
                return new EmployeeIterator(m_dsYourSite.tblConfig_Employee.Rows.GetEnumerator());
            }
        }

        /// <summary>Gets an iterator for the make busy codes</summary>
        /// <returns>An IMkbCodeIterator</returns>
        IMkbCodeIterator IDBConfig.GetMkbCodeIterator()
        {
            lock (m_dbLock)
            {
                return new MkbCodeIterator(m_dsYourSite.tblConfig_MakeBusyReasonCode.Rows.GetEnumerator());
            }
        }

        /// <summary>Gets an iterator for the account codes</summary>
        /// <returns>An IAccountCodeIterator</returns>
        IAccountCodeIterator IDBConfig.GetAccountCodeIterator()
        {
            lock (m_dbLock)
            {
                return new AccountCodeIterator(m_dsYourSite.tblConfig_AccountCode.Rows.GetEnumerator());
            }
        }

        /// <summary>Gets an agent iterator by employee pkey</summary>
        /// <param name="employee">The employee pkey</param>
        /// <returns>An IAgentIterator comprising of agents the logged in employee is
        /// associated with.</returns>
        IAgentIterator IDBConfig.GetAssociatedAgentIterator(string employee)
        {
            // Throws FormatException when the string is not a GUID; that happens before the lock
            // is taken.
            Guid employeePkey = new Guid(employee);

            lock (m_dbLock)
            {
                // FindByPkey returns null for an unknown employee, which yields an empty iterator.
                if (m_dsYourSite.tblConfig_Employee.FindByPkey(employeePkey) == null)
                {
                    return new AgentIterator(new List<DSYourSite.tblConfig_AgentRow>().GetEnumerator());
                }
                DSYourSite.tblConfig_AgentRow[] rows = (DSYourSite.tblConfig_AgentRow[])m_dsYourSite.tblConfig_Employee.
                    FindByPkey(employeePkey).GetChildRows("tblConfig_Employee_tblConfig_Agent_fk_constraint");

                m_associatedAgentRows.Clear();
                m_associatedAgentRows.AddRange(new List<DSYourSite.tblConfig_AgentRow>(rows));

                return new AgentIterator(m_associatedAgentRows.GetEnumerator());
            }
        }

        /// <summary>Gets the associated employee.</summary>
        /// <param name="username">The Windows username</param>
        /// <param name="employeeID">The employee pkey (in/out)</param>
        /// <param name="reporting">The reporting number (in/out)</param>
        /// <param name="name">The name (in/out)</param>
        /// <param name="publicFolder">The public folder (in/out)</param>
        /// <exception cref="ArgumentException">Employee information can only be obtained for the logged in employee</exception>
        /// <exception cref="InvalidOperationException">Current identity is not a UserIdentity</exception>
        void IDBConfig.GetAssociatedEmployee(string username, out string employeeID, out string reporting, out string name, out string publicFolder)
        {
            UserIdentity identity = Authentication.Instance.CurrentIdentity as UserIdentity;

            if (identity != null)
            {
                // Comparison ignores case by upper-casing both sides, so "jdoe" matches "JDOE".
                if (username.ToUpper() == Authentication.Instance.CurrentIdentity.Name.ToUpper())
                {
                    employeeID = identity.EmployeeID.ToString();
                    reporting = identity.ReportingNumber;
                    // Name is built as "First Last", unlike the iterators, which return "Last,
                    // First".
                    name = string.Format("{0} {1}", identity.FirstName, identity.LastName);
                    publicFolder = identity.ExchangePublicFolderName;
                }
                else
                {
                    throw new ArgumentException("Employee information can only be obtained for the logged in employee");
                }
            }
            else
            {
                throw new InvalidOperationException("Current identity is not a UserIdentity");
            }
        }

        void IDBConfig.PingWrapper()
        {
        }

        #endregion

        #region Internal: Device support
        /// <summary>
        /// Map entry for BuildDeviceMap's mark-and-sweep: IsDirty is set on every entry before a
        /// rebuild and cleared for each device still present.
        /// </summary>
        internal class Device
        {
            public bool IsDirty;

            public Guid Pkey;

            public Device(Guid pkey)
            {
                IsDirty = false;
                Pkey = pkey;
            }
        }

        /// <summary>
        /// The numeric values are part of the device map key text, so changing them changes every
        /// key.
        /// </summary>
        public enum DeviceType
        {
            MediaServer = 0,
            Queue = 1,
            Agent = 2,
        }

        #endregion

        #region Internal: Load
        private void LoadDBConfig()
        {
            const string CLASS_METHOD = "DBConfig - LoadDBConfig";

            // Checked again here because the load runs later on a worker thread and the session
            // may have changed since BeginLoadDBConfig.
            if (Authentication.Instance.IsLoggedIn == false)
            {
                throw new ApplicationException(string.Format("ESClient has not been logged in"));
            }

            if (m_enterpriseConfigService == null)
            {
                m_enterpriseConfigService = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();
                m_enterpriseConfigService.ResilientConfigDataChanged += OnResilientConfigDataChanged;
            }

            Boolean resilientCallSuccess = true;
            // The lock is held for the whole server call, so reason code and iterator calls block
            // until the sync or cache load finishes.
            lock (m_dbLock)
            {
                try
                {
                    m_dsYourSite = m_enterpriseConfigService.SyncYourSite(Guid.Empty).Data;
                    m_dsYourSiteLoadedFromCache = false;
                }
                catch (Exception e)
                {
                    Logger.Log(Level.WARN, "LoadDBConfig - Error calling SyncYourSite {0}", e);
                    Logger.Log(Level.ERROR, "Attempting to load DSYourSite from local cache");
                    resilientCallSuccess = false;
                }
                // Falls back to the local cache only after the server call fails; if the cache
                // also fails, the exception reaches EndInvoke in OnDbLoadComplete and the device
                // map is left unchanged.
                if (!resilientCallSuccess)
                {
                    m_dsYourSiteLoadedFromCache = LoadYoursiteFromCache();
                    if (!m_dsYourSiteLoadedFromCache)
                    {
                        throw new ApplicationException("Unable to load DSYourSite from cache");
                    }
                }
                // Rebuilt only after a successful load, so map keys match the DataSet that was
                // just installed.
                BuildDeviceMap();

                LoggerUtil.LogComment(CLASS_METHOD, "Database loaded successfully");
            }
        }

        private Boolean LoadYoursiteFromCache()
        {
            Boolean retVal = false;
            DSYourSite dsyourSiteFromCache = new DSYourSite();
            // Constraint checks are turned off so merging a cached DataSet with incomplete related
            // rows does not throw.
            dsyourSiteFromCache.EnforceConstraints = false; // External constraints don't appear to we the message to the contrary

            try
            {
                Logger.Log(Level.ERROR, @"Attempting to load from cache HKEY_LOCAL_MACHINE\jaltaRen Software Inc\DSCache");
                DataSet data = jaltaRen.Configuration.EnterpriseServices.DataSetCache.GetInstance().GetDataSet("DSYourSite");
                if (data != null)
                {
                    dsyourSiteFromCache.Merge(data);
                    // A cache with no node rows counts as a failure, and m_dsYourSite is left as
                    // it was.
                    if (dsyourSiteFromCache.tblEnterpriseConfig_Node.Count > 0)
                    {
                        m_dsYourSite = dsyourSiteFromCache;
                        Logger.Log(Level.ERROR, @"Successfully loaded from cache HKEY_LOCAL_MACHINE\jaltaRen Software Inc\DSCache");
                        retVal = true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.WARN, @"Failed to load yoursite cache from HKEY_LOCAL_MACHINE\SOFTWARE\jaltaRen Software Inc\DSCache. Error: {0}", e);
            }
            return retVal;
        }


        /// <summary>
        /// Must run under m_dbLock. Existing Device objects are kept when their key is still
        /// present, and their pkey is refreshed from the current row.
        /// </summary>
        private void BuildDeviceMap()
        {
            // Reset dirty flags
            foreach (Device existing in m_deviceMap.Values)
            {
                existing.IsDirty = true;
            }

            // Add and merge queues
            Device device;
            // When the same key appears twice, the pkey is refreshed each time, so the last row's
            // pkey wins.
            string deviceKey = "";
            string reporting = "";

            foreach (DSYourSite.tblConfig_QueueRow queueRow in m_dsYourSite.tblConfig_Queue.Rows)
            {
                int nodeID = queueRow.tblEnterpriseConfig_NodeRow.NodeID;
                reporting = queueRow.Reporting;
                deviceKey = MakeDeviceKey(nodeID, DeviceType.Queue, reporting);

                if (m_deviceMap.TryGetValue(deviceKey, out device))
                {
                    device.IsDirty = false;
                    device.Pkey = queueRow.Pkey;
                }
                else
                {
                    m_deviceMap.Add(deviceKey, new Device(queueRow.Pkey));
                }
            }

            // Add and merge agents
            foreach (DSYourSite.tblConfig_AgentRow agentRow in m_dsYourSite.tblConfig_Agent.Rows)
            {
                int nodeID = agentRow.tblEnterpriseConfig_NodeRow.NodeID;
                reporting = agentRow.Reporting;
                deviceKey = MakeDeviceKey(nodeID, DeviceType.Agent, reporting);

                if (m_deviceMap.TryGetValue(deviceKey, out device))
                {
                    device.IsDirty = false;
                    device.Pkey = agentRow.Pkey;
                }
                else
                {
                    m_deviceMap.Add(deviceKey, new Device(agentRow.Pkey));
                }
            }

            // Add and merge media servers
            foreach (DSYourSite.tblEnterpriseConfig_NodeRow nodeRow in m_dsYourSite.tblEnterpriseConfig_Node.Rows)
            {
                int nodeID = nodeRow.NodeID;
                reporting = "000";
                deviceKey = MakeDeviceKey(nodeID, DeviceType.MediaServer, reporting);

                if (m_deviceMap.TryGetValue(deviceKey, out device))
                {
                    device.IsDirty = false;
                    device.Pkey = nodeRow.Pkey;
                }
                else
                {
                    m_deviceMap.Add(deviceKey, new Device(nodeRow.Pkey));
                }
            }

            // Remove dirty entries
            string[] deviceKeyArray = new string[m_deviceMap.Keys.Count];
            // Keys are copied first because removing entries from a Dictionary while enumerating
            // it throws.
            m_deviceMap.Keys.CopyTo(deviceKeyArray, 0);
            foreach (string key in deviceKeyArray)
            {
                if (m_deviceMap[key].IsDirty)
                {
                    m_deviceMap.Remove(key);
                }
            }
        }
        #endregion

        #region Internal: Get interface media type
        /// <summary>
        /// Node types not listed, including -1 for "not found", map to Unknown.
        /// </summary>
        private InterfaceMediaType GetInterfaceMediaType(int nodeType)
        {
            InterfaceMediaType mediaType = InterfaceMediaType.Unknown;

            switch ((NodeTypes)nodeType)
            {
                case NodeTypes.SX200ACD:
                case NodeTypes.SX2000ACD:
                case NodeTypes.SX200ACDwithRealTime:
                case NodeTypes.SX2000UCD:
                case NodeTypes.SX2000withMiTAI:
                case NodeTypes.ICP3300:
                case NodeTypes.ICP3300withMiTAI:
                case NodeTypes.Callator5000:
                case NodeTypes.SIP:
                    {
                        mediaType = InterfaceMediaType.Voice;
                        break;
                    }

                case NodeTypes.MCCEmail:
                    {
                        mediaType = InterfaceMediaType.Email;
                        break;
                    }

                // No node type of this tree is a fax server, so nothing maps to Fax.
                case NodeTypes.MCCWebChat:
                    {
                        mediaType = InterfaceMediaType.Chat;
                        break;
                    }

                default:
                    {
                        mediaType = InterfaceMediaType.Unknown;
                        break;
                    }
            }
            return mediaType;
        }
        #endregion

        #region Internal: Events
        /// <summary>
        /// Invokes each listener separately so one failing listener does not stop the rest from
        /// being notified.
        /// </summary>
        private void FireComEventHandler(ComEventHandler handler)
        {
            const string CLASS_METHOD = "DBConfig - FireComEventHandler";

            if (handler != null)
            {
                Delegate[] delegates = handler.GetInvocationList();
                // Invoke blocks until the form's thread runs the delegate; if that thread does not
                // pump messages, this call waits.
                for (int i = 0; i != delegates.Length; ++i)
                {
                    try
                    {
                        // This is required to switch apartments
                        m_syncForm.Invoke(delegates[i]);
                    }
                    // Ignore server is not operational errors
                    catch (COMException comEx)
                    {
                        // This HRESULT is dropped without logging; any other COMException is
                        // logged with the current stack trace.
                        if (comEx.ErrorCode != -2147352570)
                        {
                            StackTrace t = new StackTrace();
                            LoggerUtil.LogError(
                                CLASS_METHOD,
                                string.Format("{0}\r\n----\r\n{1}", comEx.ToString(), t.ToString()));
                        }
                    }
                    // Handle all other errors
                    catch (Exception ex)
                    {
                        LoggerUtil.LogComment(CLASS_METHOD,
                            "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}] Target:[{4}]",
                            ex.GetType().Name,
                            ex.Message,
                            delegates.Length,
                            i,
                            (delegates[i] != null && delegates[i].Target != null) ? delegates[i].Target.ToString() : "null");
                    }
                }
            }
        }
        private void OnDbLoadComplete(IAsyncResult result)
        {
            const string CLASS_METHOD = "DBConfig - OnDbLoadComplete";

            // EndInvoke rethrows any exception from LoadDBConfig; in that case the error is logged
            // and m_isLoading is cleared so a later BeginLoadDBConfig call can start a new load.
            try
            {
                m_asyncLoadDelegate.EndInvoke(result);
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(CLASS_METHOD, string.Format("Async DB load failed - {0}", ex.ToString()));
                m_isLoading = false;
                return;
            }
            // Cleared outside m_dbLock, so a new load may start while this callback is still
            // firing OnDBLoaded.
            m_isLoading = false;

            // Start the timer to reload original ds from server if we loaded cached config during boot
            lock (m_dbLock)
            {
                if (m_dsYourSiteLoadedFromCache)
                {
                    LoggerUtil.LogComment(CLASS_METHOD, "Last time we loaded DSYourSite from cache. Will try to reload from server in {0}",
                        TimeSpan.FromMilliseconds(m_ReloadDSYourSiteTimer.Interval).ToString());
                    // Stop then Start restarts the full one-minute interval.
                    m_ReloadDSYourSiteTimer.Stop();
                    m_ReloadDSYourSiteTimer.Start();
                }
            }

            LoggerUtil.LogComment(CLASS_METHOD, "Async DB load complete - firing notification");
            FireComEventHandler(OnDBLoaded);
        }
        private void OnResilientConfigDataChanged(ResilientConfigDataChangedArgs aArgs)
        {
            const string CLASS_METHOD = "DBConfig - OnResilientConfigDataChanged";

            LoggerUtil.LogComment(CLASS_METHOD, "DB Configuration changed - firing notification");
            lock (m_dbLock)
            {
                // Replaces the DataSet and rebuilds m_deviceMap so reporting lookups match it.
                m_dsYourSite = aArgs.YourSite;
                BuildDeviceMap();
            }
            // No change event is raised while a load is running; listeners instead get OnDBLoaded
            // when it finishes.
            if (!m_isLoading)
            {
                // We're idle so indicate that config has changed
                FireComEventHandler(OnDBConfigChanged);
            }
        }
        private void m_ReloadDSYourSiteTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            m_ReloadDSYourSiteTimer.Stop();

            // Try load from server again if timer expired
            ((IDBConfig)this).BeginLoadDBConfig();
        }
        #endregion

        #region Internal: Misc
        private sbyte GetReasonCode(string reasonString)
        {
            sbyte reasonCode;
            // For example "5" gives 5, while "200", "abc", null or an empty string give -99.
            if (!SByte.TryParse(reasonString, out reasonCode))
                return -99;

            return reasonCode;
        }

        private static string MakeDeviceKey(int nodeID, DeviceType deviceType, string reporting)
        {
            // Example: node 12, agent, "3001" gives "12-2-3001".
            return string.Format("{0}-{1}-{2}", nodeID, (int)deviceType, reporting);
        }
        #endregion
    }
}
