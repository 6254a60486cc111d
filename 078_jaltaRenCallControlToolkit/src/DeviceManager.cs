using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.IO;
using System.Threading;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Security;

using RTStreamClientType = jaltaRen.RTStream.ClientType;
using NodeFamily = jaltaRen.Lookup.NodeFamilies;

namespace jaltaRen.CallControl.Toolkit
{
    /// <summary>
    /// Maintains a list of devices and is the primary object for controlling callseems that represents
    /// the physical telephones. For example a user might have three phones,
    /// which are pbxs in the system and would have three separate device classes. 
    /// Each device can be in a different state in each device class.
    /// </summary>
    public class DeviceManager
    {
        /// <summary>
        ///The client connection handle required for connection to a server
        /// </summary>
        private ClientWrapper clientWrapper;

        /// <summary>
        /// Connected port
        /// </summary>
        private int connectedPort;

        /// <summary>
        /// Gets the Connection State of the DeviceManager
        /// </summary>
        public ConnectionState ConnectionState
        {
            get { return this.connectionState; }
        }

        /// <summary>
        /// Gets a value indicating whether the client is connected to the server or not
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return this.connectionState == ConnectionState.Connected;
            }
        }

        /// <summary>
        /// Gets address of the server to which the client is connected to
        /// </summary>
        public string ConnectedAddress
        {
            get
            {
                return connectedAddress;
            }
        }

        /// <summary>
        /// Gets the port number of the server to which the client is connected to
        /// </summary>
        public int ConnectedPort
        {
            get
            {
                return this.connectedPort;
            }
        }

        /// <summary>
        /// Gets username of the server to which the client is connected to
        /// </summary>
        public string ConnectedUsername
        {
            get
            {
                return connectedUsername;
            }
        }

        /// <summary>
        /// Gets password of the server to which the client is connected to
        /// </summary>
        public string ConnectedPassword
        {
            get
            {
                return connectedPassword;
            }
        }

        /// <summary>
        /// Gets or sets the connection timeout value of the server.
        /// </summary>
        public int ConnectTimeout
        {
            get { return this.connectTimeout; }
            set { if (value >= 0) this.connectTimeout = value; } // Must be greater or equal to zero ==> Invinite        
        }

        /// <summary>
        /// Gets a list of all the objects maintained by this DeviceManager
        /// </summary>
        public List<Device> ManagedDevices
        {
            // All devices.
            get { return this.managedDevices.ListIf(delegate { return true; }); }
        }

        /// <summary>
        /// Gets a list of all devices which generate events
        /// </summary>
        public List<Device> MonitoredDevices
        {
            get { return this.managedDevices.ListIf(delegate(Device device) { return device.IsMonitored; }); }
        }

        /// <summary>
        /// Gets the enterprise configuration information
        /// </summary>
        public Enterprise Enterprise
        {
            get { return this.enterprise; }
        }

        /// <summary>
        /// Gets the collection of nodes configured in YourSite with node family type of voice
        /// </summary>
        /// <remarks>
        /// YourSite may be configured with multiple node types. Current contact center management
        /// supports the following node types: voice, outbound, and workforce. Within the CTI Toolkit,
        /// this collection is limited to only the nodes with a node family type of voice.
        /// </remarks>
        public TSDictionary<string, Node> Nodes
        {
            get { return this.nodes; }
        }

        /// <summary>
        /// Gets an indication of whether the configuration is valid or not
        /// </summary>
        public bool IsConfigurationValid
        {
            get
            {
                return ( this.Enterprise != null && this.Nodes.Count > 0 );
            }
        }

        #region Attributes

        /// <summary>
        /// Lists of all managed devices (agents, extensions, queues)
        /// </summary>
        private TSDictionary<string, Device> managedDevices = new TSDictionary<string, Device>();

        /// <summary>
        /// List of incoming calls to a device by a device
        /// </summary>
        private TSDictionary<string, Device> callsReceived = new TSDictionary<string, Device>();

        /// <summary>
        /// List of devices that have been engaged
        /// </summary>
        private TSDictionary<Guid, Device> actionsPerformed = new TSDictionary<Guid, Device>();

        /// <summary>
        /// Dictionary of voice media streams (servers). They are managed from data received via OnMediaTimeChanged. 
        /// Index is the server's IPAddress. This object contains the node data (normalized YourSite node table, node 
        /// table row, and node attributes 3300 rows), its respective voice media streams, the media coordinator stream data,
        /// as well as the media coordinator stream processes, and media coordinator stream statistics.
        /// </summary>
        private TSDictionary<string, Node> nodes = new TSDictionary<string, Node>();

        /// <summary>
        /// Indication of whether the client is currently connecting to the server or not
        /// </summary>
        private ConnectionState connectionState = ConnectionState.Disconnected;

        private string connectedAddress = String.Empty;

        private string connectedUsername = String.Empty;

        private string connectedPassword = String.Empty;

        /// <summary>
        /// Object used as a statement that defines a block of code that is to be executed as an 
        /// atomic operation by only one thread at a time.
        /// </summary>
        private object connectSync = new object();

        /// <summary>
        /// AutoResetEvent is a synchronization primitive.
        /// When an autoreset event is signaled, the first thread that calls WaitOne stops waiting
        /// and the system returns the event to the non-signaled state.
        /// </summary>
        private AutoResetEvent connectSignal = new AutoResetEvent(false);
        private AutoResetEvent loginSignal = new AutoResetEvent(false);

        /// <summary>
        /// Connection timeout
        /// </summary>
        private int connectTimeout = 10000;

        private Enterprise enterprise;

        private bool isLicensed = false;

        /// <summary>
        /// The one and only DeviceManager instance
        /// </summary>
        public static readonly DeviceManager Instance = new DeviceManager();
        
        #endregion

        #region Construction and Initialization

        //=========================================================================================
        /// <summary>
        /// Private constructor to avoid multiple instances
        /// </summary>
        private DeviceManager()
        {
        }

        /// <summary>
        /// Creates separate process to load configuration and 
        /// if successful spawn status logger
        /// </summary>
        private void LoadConfiguration()
        {
            // synchronization model used due to EF 4.1 sql errors if using multiple
            // instances. Current issue relates to connection level, however may be
            // related to an interim build.
            Thread worker = new Thread(LoadConfigurationWorker);
            // The worker runs on its own thread, so Connect returns and raises Connected before
            // the configuration is loaded; callers that need YourSite, Nodes or devices must wait
            // for ConfigurationLoaded.
            worker.Start();
        }

        /// <summary>
        /// In addition to releasing managed devices, enterprise and node configuration are
        /// released.
        /// </summary>
        private void UnloadConfiguration()
        {
            UnloadNodes();

            lock (dsYourSiteSync)
            {
                if (this.dsYourSite != null)
                {
                    this.dsYourSite.Dispose();
                    this.dsYourSite = null;
                }
                
                this.enterprise = null;
            }
        }

        /// <summary>
        /// Conditionally creates the YourSite configuration dataset(s) which contains all the
        /// normalized YourSite SQL database tables for servers, curent employee, current agents,
        /// and current queues. Conditionally creates the Enterprise configuration. Conditionally
        /// creates the Node configuration.
        /// </summary>
        /// <remarks>
        /// Conditionally means if they don't already exist.
        /// </remarks>
        private void LoadConfigurationWorker()
        {
            // Holding dsYourSiteSync for the whole load keeps the YourSite property and
            // GetReasonCode blocked until the dataset, enterprise and nodes are built; a second
            // call after a successful load does nothing because dsYourSite is no longer null.
            lock (dsYourSiteSync)
            {
                if (this.dsYourSite == null)
                {
                    if (Authenticate())
                    {
                        this.dsYourSite = LoadYourSite();
                        if (this.dsYourSite != null)
                        {
                            this.LoadEnterprise();
                            this.LoadNodes();

                            //////////////////////////////////////////////////////////////
                            // REMARK: LAST ACTION IN RETRIEVE CONFIGURATION REQUEST
                            this.OnConfigurationLoaded(EventArgs.Empty); //<== *****
                            //////////////////////////////////////////////////////////////

                            if (IsConfigurationValid)
                            {
                                Utility.LogVerbose("DSYourSite configuration data retrieved, and appears to be valid.");
                            }
                            else
                            {
                                Utility.LogWarning("DSYourSite configuration data retrieved, but may be invalid.");
                                Utility.LogWarning("Check Enterprise and Node configuration database tables to ensure at least one voice media server is defined.");
                            }
                        }
                        else
                        {
                            Utility.LogError("DSYourSite configuration data retrieval failed.");
                        }
                    }
                    else
                    {
                        Utility.LogError("DSYourSite configuration data retrieval failed. Failure to authenticate.");
                    }
                }
            }
        }

        /// <summary>
        /// Loads the current YourSite configuration from version cache or applicable
        /// configuration services
        /// </summary>
        /// <returns></returns>
        private static DSYourSite LoadYourSite()
        {
            DSYourSite result = null;

            // Normal operational mode should be to not use the cache. 
            // ALWAYS is good during development by using callcontrol elements, which
            // in turn use the DeviceManager. 
            switch (Global.CacheLoad)
            {
                // Always prefers the cache and falls back to the service only when the cache file
                // is missing or unreadable.
                case CacheOption.Always:
                    result = LoadYourSiteFromCache();
                    if ( result == null ) result = LoadYourSiteFromConfigService();
                    break;

                // OnlyIfNeeded prefers the service and falls back to the cache only when the
                // service fails.
                case CacheOption.OnlyIfNeeded:
                    result = LoadYourSiteFromConfigService();
                    if ( result == null ) result = LoadYourSiteFromCache();
                    break;

                case CacheOption.Never:
                    result = LoadYourSiteFromConfigService();
                    break;
            }

            // A freshly loaded cache is written back as well; with CacheSave set to OnlyIfNeeded
            // the save is skipped because the file already exists.
            if ((result != null) && (Global.CacheSave != CacheOption.Never))
            {
                SaveYourSiteToCache(result);
            }

            return result;
        }

        private static DSYourSite LoadYourSiteFromConfigService()
        {
            DSYourSite result;

            try
            {
                EnterpriseConfigService service = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();
                if (service != null)
                {

                    Stopwatch stopwatch = new Stopwatch();
                    stopwatch.Start();
                    SyncYourSiteResponse response = service.SyncYourSite(new SyncYourSiteRequest());
                    // A response with errors is never converted; both failure paths below converge
                    // on a null result.
                    result = response.HasErrors ? null : ((SyncResponse<DSYourSite>)response).ConvertToDataSet();
                    stopwatch.Stop();

                    // A dataset that converted but carries row errors is rejected as well, so
                    // callers only ever see null or an error-free dataset.
                    if ((result != null) && !result.HasErrors)
                    {
                        Utility.LogVerbose(String.Format("DSYourSite loaded from configuration service in time {0}", stopwatch.Elapsed));
                    }
                    else
                    {
                        Utility.LogError("DSYourSite from configuration service has DataSet errors.");
                        result = null;
                    }
                }
                else
                {
                    Utility.LogError("Configuration service is unavailable.");
                    result = null;
                }
            }
            catch (Exception eX)
            {
                Utility.LogException(eX);
                result = null;
            }

            return result;
        }

        private static DSYourSite LoadYourSiteFromCache()
        {
            // Constraints are off so the merge of cached XML cannot throw on ordering or foreign
            // keys between tables; the dataset's own HasErrors check below is the only validation.
            DSYourSite result = new DSYourSite() { EnforceConstraints = false };

            try
            {
                string cacheFile = Path.Combine(Global.CachePath, Global.CacheFile);
                DataSet loadDataSet = new DataSet();
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                using (StreamReader sr = new StreamReader(cacheFile))
                {
                    loadDataSet.ReadXml(sr);
                    // ReadXml into a plain DataSet first and then Merge, so the typed tables pick
                    // up rows by table name from whatever schema the file carries.
                    result.Merge(loadDataSet);
                    stopwatch.Stop();
                }
                if (result.HasErrors == false)
                {
                    Utility.LogVerbose(String.Format("DSYourSite loaded from cache {0} in time {1}", cacheFile, stopwatch.Elapsed));
                }
                else
                {
                    Utility.LogError(String.Format("DSYourSite from cache {0} has DataSet errors.", cacheFile));
                    result = null;
                }
            }
            catch (Exception eX)
            {
                Utility.LogException(eX);
                result = null;
            }

            return result;
        }

        private static void SaveYourSiteToCache(DSYourSite dsYourSite)
        {
            try
            {
                string cacheFile = Path.Combine(Global.CachePath, Global.CacheFile);

                // LoadYourSite already filters out Never, but this method also guards itself so it
                // can be called from elsewhere.
                if (Global.CacheSave == CacheOption.Never)
                {
                    return;
                }

                // With OnlyIfNeeded an existing cache is never overwritten, so it keeps the first
                // configuration saved even when the service later returns newer data.
                if ((Global.CacheSave == CacheOption.OnlyIfNeeded) && File.Exists(cacheFile))
                {
                    Utility.LogVerbose(String.Format("DSYourSite cache {0} already exists; bypassing save.", cacheFile));
                    return;
                }

                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                if (File.Exists(cacheFile))
                {
                    // The old file is removed before writing so a shorter dataset does not leave
                    // trailing content behind.
                    File.Delete(cacheFile);
                }

                // The schema is written with the data so LoadYourSiteFromCache can rebuild typed
                // columns on the next load.
                dsYourSite.WriteXml(cacheFile, XmlWriteMode.WriteSchema);

                stopwatch.Stop();
                Utility.LogVerbose(String.Format("DSYourSite saved to cache {0} in time {1}", cacheFile, stopwatch.Elapsed));
            }
            catch (Exception eX)
            {
                Utility.LogException(eX);
            }
        }

        private void LoadEnterprise()
        {
            DataRow[] enterpriseRows = this.dsYourSite.tblEnterpriseConfig_Enterprise.Select();
            // Only the first enterprise row is used; any further rows are ignored.
            if (enterpriseRows.Length > 0)
            {
                // The as-cast yields null when the row is not the typed enterprise row, which is
                // reported as the table not existing.
                DSYourSite.tblEnterpriseConfig_EnterpriseRow er = enterpriseRows[0] as DSYourSite.tblEnterpriseConfig_EnterpriseRow;
                if (er != null)
                {
                    this.enterprise = new Enterprise(er);
                }
                else
                {
                    Utility.LogError("DSYourSite table tblEnterpriseConfig_Enterprise does not exist.");
                }
            }
            else
            {
                Utility.LogError("DSYourSite table tblEnterpriseConfig_Enterprise has zero rows.");
            }

            if (this.enterprise == null)
            {
                Utility.LogError("Unable to load Enterprise configuration.");
            }

            return;
        }

        private void LoadNodes()
        {
            // Unloading first removes earlier media time monitors so a reload does not register
            // the same node twice.
            this.UnloadNodes();
            DataRow[] nodeRows = this.dsYourSite.tblEnterpriseConfig_Node.Select();
            foreach (DataRow d in nodeRows)
            {
                DSYourSite.tblEnterpriseConfig_NodeRow nodeRow = (DSYourSite.tblEnterpriseConfig_NodeRow)d;
                // Only nodes whose type has a non-null family equal to Voice are kept; other node
                // families are silently dropped.
                bool isVoiceNode = (!nodeRow.tblLookup_NodeTypeRow.IsFKNodeFamilyNull()) && (nodeRow.tblLookup_NodeTypeRow.FKNodeFamily == (int)NodeFamily.Voice);
                if (isVoiceNode)
                {
                    // Nodes are keyed by IPAddress, so a second voice node with the same address
                    // is skipped with a warning and keeps the first node's NodeID and name.
                    if (!this.nodes.ContainsKey(nodeRow.IPAddress))
                    {
                        Node node = new Node(nodeRow.IPAddress, nodeRow.Pkey, nodeRow.NodeID, nodeRow.Name, IsHotDeskingNode(nodeRow));
                        this.nodes.Add(node.IPAddress, node);
                        // A media time monitor is added only for nodes kept in the dictionary,
                        // matching the removal loop in UnloadNodes; clientWrapper must be set
                        // before this runs.
                        this.clientWrapper.DataLink.AddMediaTimeMonitor(node.Pkey, true);
                    }
                    else
                    {
                        Utility.LogWarning(String.Format("Duplicate PBX IPAddress of {0} found for Node {1}", nodeRow.IPAddress, nodeRow.NodeID));
                    }
                }
            }
            if (this.nodes.Count < 1)
            {
                Utility.LogError("Unable to load Node configuration. No voice media configured in YourSite.");
            }
            return;
        }

        private void UnloadNodes()
        {
            if (this.nodes.Count > 0)
            {
                // Monitors are removed while clientWrapper is still set; Disconnect calls
                // UnloadConfiguration before it clears clientWrapper for this reason.
                foreach (Node n in this.nodes.Dictionary.Values)
                {
                    this.clientWrapper.DataLink.RemoveMediaTimeMonitor(n.Pkey);
                }
                
                this.nodes.Clear();
            }
            
            return;
        }

        /// <summary>
        /// Returns hot-desking indications as configured in YourSite configuration tables
        /// </summary>
        /// <returns></returns>
        private static bool IsHotDeskingNode(DSYourSite.tblEnterpriseConfig_NodeRow nodeRow)
        {
            var attr3300 = nodeRow.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows();

            // Hot desking is reported only when exactly one attribute row exists; zero rows or
            // more than one row both give false.
            return (attr3300.Length == 1 && attr3300[0].HasACDHotDesking);
        }

        /// <summary>
        /// Retrieves the license information from the licensing service.
        /// </summary>
        /// <returns></returns>
        private LicenseInformation LoadLicenseInformation()
        {
            LicenseInformation result = null;
            try
            {
                // This call may log in as a side effect when no login exists yet, using the stored
                // connection address and credentials.
                if (Authenticate())
                {

                    jaltaRen.Configuration.EnterpriseServices.Client.Management.LicensingService service = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Management.CreateLicensingService();
                    if (service != null)
                    {
                        GetLicenseInformationResponse countResponse = service.GetLicenseInformation(new GetLicenseInformationRequest());
                        if (countResponse != null)
                        {
                            if (!countResponse.HasErrors)
                            {
                                result = countResponse.License;
                            }
                            else
                            {
                                Utility.LogError(countResponse.Error.Message);
                            }
                        }
                        else
                        {
                            Utility.LogError("Unable to retrieve license information from licensing service.");
                        }
                    }
                    else
                    {
                        Utility.LogError("Unable to access licensing service.");
                    }
                }
                else
                {
                    Utility.LogError("Authentication failed while retrieving license information.");
                }
            }
            catch (Exception e)
            {
                Utility.LogException(e);
            }
            return result;
        }

        /// <summary>
        /// Updates user access via proper credentials from calling thread/task, service class, etc.
        /// Sets the CurrentIdentity of the client based on the authentication result. 
        ///   CurrentIdentity is a "ClientIdentity". CurrentIdentity available after a successful 
        ///   login.
        /// Must be called prior to establishing initial connection...
        /// </summary>
        /// <returns></returns>
        private bool Authenticate()
        {
            // An existing login counts as success.
            LoginStatus authenticationStatus = LoginStatus.Success;

            if (!Authentication.Instance.IsLoggedIn)
            {
                if (!String.IsNullOrEmpty(this.ConnectedAddress))
                {
                    // A non-empty username with any non-null password, including an empty one,
                    // uses a user login; otherwise the process identity is used.
                    if (!String.IsNullOrEmpty(this.ConnectedUsername) && this.ConnectedPassword != null)
                    {
                        //
                        // LoginUser(string serverAddress, string serverKey, string userName, string password, bool keepCredentials, string applicationName, string userIpAddression, string userOs)
                        // - serverAddress is the server's ip address or fully qualified domain.
                        // - userName is the account name.
                        // - password password for the user account.
                        // - keepCredentials to NOT maintain access after authentication.
                        // - applicationName is an arbitrary name or description of function or intent.
                        // - userIpAddresss IP address of the authenticating entity.
                        // - userOs Operating System name of the authenticating entity.
                        //
                        authenticationStatus = Authentication.Instance.LoginUser(this.ConnectedAddress, this.ConnectedUsername, this.ConnectedPassword, true, "CTIToolkit", null, null);
                        Utility.LogVerbose(String.Format("Authentication with ZENVAFEN server {0} for user {1} completed with result: {2}", this.ConnectedAddress, this.ConnectedUsername, authenticationStatus));
                    }
                    else
                    {
                        //
                        // LoginProcess(string serverAddress) - Process identity security model.
                        // - serverAddress is the server's ip address or fully qualified domain, etc.
                        // 
                        authenticationStatus = Authentication.Instance.LoginProcess(this.ConnectedAddress);
                        Utility.LogVerbose(String.Format("ZENVAFEN authentication with ZENVAFEN server {0} for process completed with result: {1}", this.ConnectedAddress, authenticationStatus));
                    }
                }
                else
                {
                    // Without an address there is nothing to log in to, so the result is forced to
                    // a non-success status.
                    authenticationStatus = LoginStatus.FailedUnknown;
                    Utility.LogError("Authentication failed, ConnectedAddress not specified");
                }
            }

            return (authenticationStatus == LoginStatus.Success);
        }

        #endregion

        #region DataSets 

        /// <summary>
        /// During DeviceManager.Connect the YourSite configuration (set of normalized SQL tables
        /// in a DataSet) is synchronized with the yourSite configuration. The YourSite configuration
        /// hold all the employee and agent queue information required to control and monitor
        /// agents.
        /// </summary>
        private DSYourSite dsYourSite;

        /// <summary>
        /// The YourSite DataSet (DSYourSite) is a collection of normalized SQL tables in
        /// a DataSet object. The enterprise configuration is a single instance of this collection,
        /// and contains the SQL table that defines an this enterprise.
        /// </summary>
        private object dsYourSiteSync = new object();

        /// <summary>
        /// Gets the YourSite configuration data.
        /// </summary>
        internal DSYourSite YourSite
        {
            get
            {
                DSYourSite result;
                lock (dsYourSiteSync)
                {
                    result = dsYourSite;
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the client connection wrapper.
        /// </summary>
        internal ClientWrapper ClientWrapper
        {
            get { return this.clientWrapper; }
        }

        /// <summary>
        /// Gets the devices that have been engaged.
        /// </summary>
        internal TSDictionary<Guid, Device> ActionsPerformed
        {
            get { return this.actionsPerformed; }
        }

        /// <summary>
        /// Gets the incoming calls to a device by a device.
        /// </summary>
        internal TSDictionary<string, Device> CallsReceived
        {
            get { return this.callsReceived; }
        }
        #endregion

        #region Event Delegating Mechanism

        /// <summary>
        /// Occurs when there is a change in the status of either
        /// the client or the client's connection to the server.
        /// </summary>
        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Occurs when the server starts sending events about
        /// the state of the device.
        /// </summary>
        public event EventHandler<EventArgs> ConfigurationLoaded;

        public event EventHandler<CallInfoReceivedEventArgs> CallInfoReceived_NoDevice;

        /// <summary>
        /// Fires when there is a change in the status of either
        /// the client or the client's connection to the server.
        /// </summary>
        private void OnConnectionStateChanaged(ConnectionStateChangedEventArgs args)
        {
            // We are not detecting the very first "Connecting" state
            if (this.connectionState != args.State)
            {
                // Save
                this.connectionState = args.State;

                // Fire the event
                if (this.ConnectionStateChanged != null)
                    this.ConnectionStateChanged(this, args);
            }
        }

        /// <summary>
        /// Fires when the configuration is loaded
        /// </summary>
        private void OnConfigurationLoaded(EventArgs args)
        {
            // Fire the event
            if (this.ConfigurationLoaded != null)
                this.ConfigurationLoaded(this, args);
        }

        internal void OnCallInfoReceived_NoDevice(CallInfoReceivedEventArgs args)
        {
            if (this.CallInfoReceived_NoDevice != null)
            {
                this.CallInfoReceived_NoDevice(this, args);
            }
        }
        #endregion


        #region Methods

        /// <summary>
        /// Connect needs to know the address of the Call Control Server, the port on which it will communicate (esp relevant for CTI), together with a username and password that the CCS will verify against the on-premise user database.
        ///  Connection attempts trigger events in device manager objects. Using the Connect function of the CCS class to attempt a connection to the server component, the CCS will pass the username and password to the server component, which in turn, will validate those credentials against users defined at the pbx device.
        ///  Should the username/password not be valid, the Device Manager object will throw the HandleACKEvent (from ACKArgs being returned with a -100 value for RC) on both the device level and the CCS object.
        /// </summary>
        /// <param name="ipAddress">The address portion of a address:port combination. All client devices (CCS and telephony) use an IP address to communicate to the server and to peer client devices.</param>
        /// <param name="port">The port portion of a address:port combination. All client devices (CCS and telephony) use an IP address paired with a fixed port for the client type to communicate to the server and to peer client devices. A fixed port number for each of the various client types reflects the understanding that client devices serve specific purposes</param>
        /// <param name="username">The user's on-premise RTClient username</param>
        /// <param name="password">The user's on-premise RTClient password</param>
        /// <returns>Successful connect will transition the Call Control Server into a connected state</returns>		
        private bool ConnectToServer(string address, int port, string username, string password)
        {
            // Disconnect if connected, or if a client from a dropped link remains.
            if (this.IsConnected || this.clientWrapper != null)
            {
                // A reconnect tears down devices, configuration and login before the new
                // credentials are stored.
                this.Disconnect();
            }

            // The credentials are stored before Authenticate because it reads them through the
            // Connected properties.
            this.connectedAddress = address;
            this.connectedPort = port;
            this.connectedUsername = username;
            this.connectedPassword = password;

            // Already authenticated (logged in), such that user identifier can be supplied to constructor.
            bool result = this.Authenticate();
            // A failed login returns false with the credentials still stored and no client
            // created.
            if (!result)
            {
                return result;
            }

            // Trap any unhandled exception that occurs after we connect to the client and down the streets.
            // If one of those functions fail, we do not want the caller to think this function failed.
            try
            {
                // Events are registered before Connect so the connection ACK cannot arrive before
                // its handler is attached.
                this.clientWrapper = new ClientWrapper(address, port, true);
                this.clientWrapper.ConnectionReqSent = DateTime.Now;
                this.RegisterClientWrapperEvents(this.clientWrapper);
                this.clientWrapper.Client.Connect();

                // Wait for connection ACK.
                if (this.connectSignal.WaitOne(this.ConnectTimeout, false))
                {
                    // Login to the server, where the user's identity was supplies with constructor of the client instance.
                    this.clientWrapper.Client.Login(Authentication.Instance.CurrentIdentity.Name ?? this.connectedUsername, "", RTStreamClientType.eAPIToolkit);

                    // Wait for login ACK.
                    if (this.loginSignal.WaitOne(this.ConnectTimeout, false))
                    {
                        if (!isLicensed)
                        {
                            // The explicit Disconnect clears isLicensed and credentials; the
                            // finally block then calls Disconnect again, which is harmless because
                            // state is already cleared.
                            Disconnect();
                            Utility.LogError("Not licensed");
                            throw new LicenseException("Not licensed");
                        }

                        // Retrieve YourSite from Resolver server and store data in the dataset.
                        this.LoadConfiguration();

                        ////////////////////////////////////////
                        // REMARK: LAST THING DONE ON CONNECT
                        this.OnConnectionStateChanaged(new ConnectionStateChangedEventArgs(ConnectionState.Connected));
                        ////////////////////////////////////////
                    }
                    else
                    {
                        Utility.LogError(string.Format("No login ACK received from server within {0} milliseconds.", this.ConnectTimeout));
                    }
                }
                else
                {
                    Utility.LogError(string.Format("No connection ACK received from server within {0} milliseconds.", this.ConnectTimeout));
                }
            }
            catch (Exception e)
            {
                Utility.LogException(e);

                // Trap the exception higher up the chain, that uses this function...
                throw;
            }
            finally
            {
                // Any path that did not reach Connected, including timeouts and exceptions, leaves
                // no partial client, devices or login behind.
                if (!this.IsConnected)
                {
                    this.Disconnect();
                }
            }
            return ( this.IsConnected );
        }

        /// <summary>
        /// This is the only legitimate overload on connect.
        /// </summary>
        /// <param name="address">Address of the server to which the client should connect to</param>
        /// <param name="username">Username to connect to the server</param>
        /// <param name="password">Password to connect to the server</param>
        /// <param name="port">Port number to connect to the server</param>
        /// <returns>true or false based on the connection state</returns>
        public bool Connect(string address, int port, string username, string password)
        {
            return this.ConnectToServer(address, port, username, password);
        }

        /// <summary>
        /// This should no longer be used because NuGet synchronization provides the correct CTI toolkit port. See the other Connect.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool Connect(string address, int port)
        {
            // The current user is paired with an empty password, which Authenticate treats as a
            // user login because the password is not null.
            return this.ConnectToServer(address, port, NTAccountManager.GetCurrentUser(), string.Empty);
        }

        /// <summary>
        /// Disconnect method disconnects the client connection to the server.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Oh yea, and if not connected, do we have any managed device objects? AND their event handlers!
                /////////////////////////////////
                this.ReleaseAllDevices();
                /////////////////////////////////

                this.UnloadConfiguration();

                if (this.clientWrapper != null)
                {
                    if (this.IsConnected)
                    {
                        // Disconnecting is raised only when the manager was connected, so a failed
                        // connect goes straight to Disconnected.
                        this.OnConnectionStateChanaged(new ConnectionStateChangedEventArgs(ConnectionState.Disconnecting));
                    }

                    this.clientWrapper.Client.Disconnect();

                    // might need to wait here
                    Thread.Sleep(1000);

                    // unhook all the events
                    this.UnregisterClientWrapperEvents(this.clientWrapper);
                    this.clientWrapper = null;
                }

                // Clear the conected server & device details.
                this.connectedAddress = string.Empty;
                this.connectedPort = 0;
                this.connectedUsername = string.Empty;
                this.connectedPassword = string.Empty;
                // Clearing the licence flag makes the next connect depend on a fresh login ACK.
                this.isLicensed = false;

                // Discard call and action sessions.
                if (this.callsReceived != null)
                {
                    this.callsReceived.Clear();

                }
                if (this.actionsPerformed != null)
                {
                    this.actionsPerformed.Clear();
                }

                // Logout.
                if (Authentication.Instance.IsLoggedIn)
                {
                    Authentication.Instance.Logout();
                }

                // Fire event at very end.
                this.OnConnectionStateChanaged(new ConnectionStateChangedEventArgs(ConnectionState.Disconnected));
            }
            catch (Exception e)
            {
                Utility.LogException(e);
                // Exceptions are logged and rethrown, so a caller inside ConnectToServer's finally
                // block may replace its original exception.
                throw;
            }

            return;
        }

        /// <summary>
        /// Retrieve the list of agents that exist for all employees.
        /// </summary>
        /// <returns></returns>
        public List<Device> GetAgentsForAllEmployees()
        {
            return this.GetAgentsByLogin(null);
        }

        /// <summary>
        /// Retrieve any agents that exist in YourSite, with employee's login id (login username)
        /// as specified parameter. Reference DeviceManager.YourSite dataset.
        /// </summary>
        /// <param name="username"></param>
        /// <returns>True if a device actually created</returns>
        public List<Device> GetAgentsByLogin(string username)
        {
            if (this.YourSite == null)
            {
                // The configuration loads asynchronously after Connect, so calling this too early
                // throws ConfigurationException.
                throw new ConfigurationException();
            }

            List<Device> agents = new List<Device>();
            // A null or empty username selects every employee and turns off the not-found
            // exceptions.
            bool allUsernames = (String.IsNullOrEmpty(username));

            // Quotes in the username are doubled so the value stays inside the filter literal; for
            // example O'Neil becomes O''Neil.
            DataRow[] userRows = this.YourSite.tblConfig_Attributes_User_Employee.Select(allUsernames ? "" : string.Format("LoginUserName = '{0}'", EscapeFilterValue(username)), "LoginUserName ASC");
            if (userRows.Length > 0)
            {
                foreach (DataRow userRow in userRows)
                {
                    DSYourSite.tblConfig_Attributes_User_EmployeeRow euRow = (DSYourSite.tblConfig_Attributes_User_EmployeeRow)userRow;

                    DataRow[] assocAgentRows = YourSite.tblConfig_Agent.Select(string.Format("FKEmployee = '{0}'", euRow.FKEmployee), "Reporting ASC");
                    if (assocAgentRows.Length > 0)
                    {
                        foreach (DataRow assocAgentRow in assocAgentRows)
                        {
                            DSYourSite.tblConfig_AgentRow assocRow = (DSYourSite.tblConfig_AgentRow)assocAgentRow;

                            // Agents with no node, or on a node whose family is null or not Voice,
                            // are skipped silently.
                            bool isAgentType = (assocRow.tblEnterpriseConfig_NodeRow != null) && (!assocRow.tblEnterpriseConfig_NodeRow.tblLookup_NodeTypeRow.IsFKNodeFamilyNull()) && (assocRow.tblEnterpriseConfig_NodeRow.tblLookup_NodeTypeRow.FKNodeFamily == (int)NodeFamily.Voice);
                            if (isAgentType)
                            {
                                // GetDevice returns an existing managed device or creates one, so
                                // repeated calls return the same Device objects.
                                Device agent = this.GetDevice(assocRow.Reporting, assocRow.tblEnterpriseConfig_NodeRow.IPAddress, DeviceType.Agent);
                                if (agent != null)
                                {
                                    agents.Add(agent);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With a single username an employee with no agents is an error; when
                        // listing all employees such employees are skipped.
                        if (!allUsernames)
                        {
                            throw new CallControlException(String.Format("Employee '{0}' has no associated agents.", username), null, ExceptionCode.NoAgentsForEmployee);
                        }
                    }
                }
            }
            else
            {
                if (!allUsernames)
                {
                    throw new CallControlException(String.Format("No employee with login: '{0}'", username), null, ExceptionCode.NoEmployeeForUsername);
                }
            }
            return agents;
        }

        /// <summary>
        /// Retrieve the list of all enterprise agents as defined in YourSite (SQL tables) and
        /// create DeviceManagement device objects. If zero agents exist, then an empty list is returned. 
        /// For example, in the ASP.NET MVC sample, this will produce seven agents in Call Flow's default 
        /// enterprise, first by Service then alphanumerically by Login (User name).
        /// </summary>
        /// <returns></returns>
        public List<Device> GetAllAgents()
        {
            if (this.YourSite == null)
            {
                throw new ConfigurationException();
            }

            List<Device> agents = new List<Device>();

            DataRow[] assocAgentRows = YourSite.tblConfig_Agent.Select("", "Reporting ASC");
            if (assocAgentRows.Length > 0)
            {
                foreach (DataRow assocAgentRow in assocAgentRows)
                {
                    DSYourSite.tblConfig_AgentRow assocRow = (DSYourSite.tblConfig_AgentRow)assocAgentRow;
                    // The same voice-node filter as GetAgentsByLogin; agents on other node
                    // families never become devices.
                    bool isAgentType = (assocRow.tblEnterpriseConfig_NodeRow != null) && (!assocRow.tblEnterpriseConfig_NodeRow.tblLookup_NodeTypeRow.IsFKNodeFamilyNull()) && (assocRow.tblEnterpriseConfig_NodeRow.tblLookup_NodeTypeRow.FKNodeFamily == (int)NodeFamily.Voice);
                    if (isAgentType)
                    {
                        Device agent = this.GetDevice(assocRow.Reporting, assocRow.tblEnterpriseConfig_NodeRow.IPAddress, DeviceType.Agent);
                        if (agent != null)
                        {
                            agents.Add(agent);
                        }
                    }
                }
            }
            return agents;
        }

        /// <summary>
        /// Gets all the extensions in the pbx
        /// </summary>
        /// <returns></returns>
        public List<Device> GetAllExtensions()
        {
            if (this.YourSite == null)
            {
                throw new ConfigurationException();
            }

            List<Device> extensions = new List<Device>();

            DataRow[] assocStationRows = YourSite.tblConfig_Extension.Select("", "Reporting ASC");
            if (assocStationRows.Length > 0)
            {
                foreach (DataRow assocStationRow in assocStationRows)
                {
                    DSYourSite.tblConfig_ExtensionRow assocRow = (DSYourSite.tblConfig_ExtensionRow)assocStationRow;
                    bool isVoiceType = (assocRow.tblEnterpriseConfig_NodeRow != null) && (!assocRow.tblEnterpriseConfig_NodeRow.tblLookup_NodeTypeRow.IsFKNodeFamilyNull()) && (assocRow.tblEnterpriseConfig_NodeRow.tblLookup_NodeTypeRow.FKNodeFamily == (int)NodeFamily.Voice);
                    if (isVoiceType)
                    {
                        Device extension = this.GetDevice(assocRow.Reporting, assocRow.tblEnterpriseConfig_NodeRow.IPAddress, DeviceType.Extension);
                        if (extension != null)
                        {
                            extensions.Add(extension);
                        }
                    }
                }
            }
            return extensions;
        }

        /// <summary>
        /// Gets the primary key for an employee by login name and password.
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public Guid GetEmployeePrimaryKeyByLogin(string loginName, string password)
        {
            if (this.YourSite == null)
            {
                throw new ConfigurationException();
            }

            Guid result = Guid.Empty;

            DataRow[] userRows = this.YourSite.tblConfig_Attributes_User_Employee.Select(string.Format("LoginUserName = '{0}' and Password = '{1}'", EscapeFilterValue(loginName), EscapeFilterValue(password)), "LoginUserName ASC");
            if (userRows.Length > 0)
            {
                DSYourSite.tblConfig_Attributes_User_EmployeeRow euRow = (DSYourSite.tblConfig_Attributes_User_EmployeeRow)userRows[0];
                result = euRow.FKEmployee;
            }
            // Guid.Empty means no employee matched.
            return result;
        }

        /// <summary>
        /// Gets the extensions associated to the loginName (user login name) an password.
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public List<Device> GetExtensionsByLogin(string loginName, string password)
        {
            if (this.YourSite == null)
            {
                throw new ConfigurationException();
            }

            List<Device> extensions = new List<Device>();

            Guid employeeKey = Guid.Empty;

            DataRow[] userRows = this.YourSite.tblConfig_Attributes_User_Employee.Select(string.Format("LoginUserName = '{0}' and Password = '{1}'", EscapeFilterValue(loginName), EscapeFilterValue(password)), "LoginUserName ASC");
            if (userRows.Length > 0)
            {
                DSYourSite.tblConfig_Attributes_User_EmployeeRow euRow = (DSYourSite.tblConfig_Attributes_User_EmployeeRow)userRows[0];
                employeeKey = euRow.FKEmployee;
            }

            // When no employee matched, the key stays Guid.Empty and the lookup is made with that
            // value.
            DataRow[] assocExtensionRows = this.YourSite.tblConfig_EmployeeExtensionMembers.Select(string.Format("FKEmployee = '{0}'", employeeKey));

            if (assocExtensionRows.Length > 0)
            {
                foreach (DataRow assocExtensionRow in assocExtensionRows)
                {
                    DSYourSite.tblConfig_EmployeeExtensionMembersRow eeRow = (DSYourSite.tblConfig_EmployeeExtensionMembersRow)assocExtensionRow;

                    DataRow[] extensionRows = this.YourSite.tblConfig_Extension.Select(string.Format("PKey = '{0}'", eeRow.FKExtension));
                    if (extensionRows.Length == 0)
                    {
                        continue;
                    }
                    // Only the first extension row for each member key is used.
                    DSYourSite.tblConfig_ExtensionRow extensionRow = extensionRows[0] as DSYourSite.tblConfig_ExtensionRow;

                    bool isExtensionType = (extensionRow.tblEnterpriseConfig_NodeRow != null) && (!extensionRow.tblEnterpriseConfig_NodeRow.tblLookup_NodeTypeRow.IsFKNodeFamilyNull()) && (extensionRow.tblEnterpriseConfig_NodeRow.tblLookup_NodeTypeRow.FKNodeFamily == (int)NodeFamily.Voice);
                    if (isExtensionType)
                    {
                        Device extension = this.GetDevice(extensionRow.Reporting, extensionRow.tblEnterpriseConfig_NodeRow.IPAddress, DeviceType.Extension);
                        if (extension != null)
                        {
                            extensions.Add(extension);
                        }
                    }
                }
            }
            return extensions;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted DataTable filter literal.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // Null passes through unchanged; single quotes are doubled, so it's becomes it''s.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Gets list queues that exist for all voice media nodes.
        /// </summary>
        /// <returns></returns>
        public List<Device> GetAllQueues()
        {
            if (this.YourSite == null)
            {
                throw new ConfigurationException();
            }

            List<Device> queues = new List<Device>();

            DataRow[] assocQueueRows = YourSite.tblConfig_Queue.Select("", "Reporting ASC");
            if (assocQueueRows.Length > 0)
            {
                foreach (DataRow assocQueueRow in assocQueueRows)
                {
                    DSYourSite.tblConfig_QueueRow assocRow = (DSYourSite.tblConfig_QueueRow)assocQueueRow;

                    bool isVoiceType = (assocRow.tblEnterpriseConfig_NodeRow != null) && (!assocRow.tblEnterpriseConfig_NodeRow.tblLookup_NodeTypeRow.IsFKNodeFamilyNull()) && (assocRow.tblEnterpriseConfig_NodeRow.tblLookup_NodeTypeRow.FKNodeFamily == (int)NodeFamily.Voice);
                    if (isVoiceType)
                    {
                        Device queue = this.GetDevice(assocRow.Reporting, assocRow.tblEnterpriseConfig_NodeRow.IPAddress, DeviceType.Queue);
                        if (queue != null)
                        {
                            queues.Add(queue);
                        }
                    }
                }
            }
            return queues;
        }

        /// <summary>
        /// Gets all device of all types managed by the device manager
        /// </summary>
        /// <returns></returns>
        public List<Device> GetAllDevices()
        {
            // Agents come first, then extensions, then queues, each sorted by Reporting within its
            // group.
            List<Device> devices = this.GetAllAgents();
            devices.AddRange(this.GetAllExtensions());
            devices.AddRange(this.GetAllQueues());
            return devices;
        }

        /// <summary>
        /// Gets the reason code.
        /// </summary>
        /// <param name="isMakeBusyCode"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        internal sbyte GetReasonCode(bool isMakeBusyCode, Guid deviceId)
        {
            // The lock keeps the dataset from being disposed by UnloadConfiguration during the
            // lookup; it is re-entrant with the lock inside YourSite.
            lock (dsYourSiteSync)
            {
                if (isMakeBusyCode)
                {
                    var row = this.YourSite.tblConfig_MakeBusyReasonCode.FindByPkey(deviceId);
                    // A missing row passes null, which fails to parse and becomes -99.
                    return GetReasonCode(row == null ? null : row.Reporting);
                }

                var row2 = this.YourSite.tblConfig_DNDReasonCode.FindByPkey(deviceId);
                return GetReasonCode(row2 == null ? null : row2.Reporting);
            }
        }

        /// <summary>
        /// Gets the reason code.
        /// </summary>
        /// <param name="reasonString">The reason string.</param>
        /// <returns></returns>
        private static sbyte GetReasonCode(string reasonString)
        {
            sbyte result;

            if ( sbyte.TryParse(reasonString, out result) == false )
            {
                // -99 marks an unknown or unparsable reason; values outside -128 to 127 also fail
                // to parse, so 200 gives -99.
                return -99;
            }

            return result;
        }

        /// <summary>
        /// Gets the specified device.
        /// If the device type is queue the deviceId could refer to the DialableAddress or the Reporting (queue table) column. If the DialableAddress or Reporting column name begins with the letter "P" it is considered a Reporting column name and then the method will just use that Reporting value and get the queue by the Reporting. 
        /// </summary>
        /// <param name="deviceID">The queue ID for device type Queue, agent ID for type Agent and extension ID for type Extension</param>
        /// <param name="nodeID">The node ID associated with same YourSite config and ID specified by nodeID (node table key value).</param>
        /// <param name="deviceType">Manager external device type. Could be any of Agent, Extension or Queue</param>
        /// <returns>Returns a reference to a device object. If not exist, returns null or log error accordingly.</returns>
        /// <remarks>
        /// If more than one node of same type exists wit the same DID, Reporting, or Extension and the intended call controlled resource exists on the non-default node,
        /// then the NodeID significantly increases the liklihood of proper address resolution.
        /// </remarks>
        public Device GetDevice(string deviceID, string nodeID, DeviceType deviceType)
        {
            // Devices can only be created on a logged-in client.
            if (this.clientWrapper == null || !this.clientWrapper.Client.IsLoggedIn)
            {
                Utility.LogError("This method requires a previously established authenticated connection to the server.");
                return null;
            }
            if (string.IsNullOrEmpty(deviceID))
            {
                Utility.LogError("Device ID was not specified.");
                return null;
            }
            if (string.IsNullOrEmpty(nodeID))
            {
                Utility.LogError(string.Format("Node ID was not specified for device ID {0}", deviceID));
                return null;
            }

            // Since can reference DataManager.Node by PBXIPAddress or index, need to obtain IP Address when client defines ID as something else.
            // Process conditioned by...
            //    (typeof(nodeID) == string)
            //    And
            //    (this.nodes.ContainsKey(nodeID) == false)
            string pbxIPAddress = this.FindPbxIpAddressByNodeId(nodeID);

            if (this.nodes.ContainsKey(pbxIPAddress) == false)
            {
                Utility.LogError(string.Format("Unknown node ID {0} for node {1}. Unable to get device ID {2}.", pbxIPAddress, nodeID, deviceID));
                return null;
            }

            // A queue ID that does not start with P, in any case, is treated as a dialable address
            // and converted to the Reporting value before the key is built.
            if (deviceType == DeviceType.Queue && deviceID.StartsWith("P", StringComparison.CurrentCultureIgnoreCase) == false)
            {
                deviceID = Lookup.QueueReportingByDialable(this.nodes[pbxIPAddress], deviceID);
            }

            // Keys combine device ID, node IP address and type, so the same ID on two nodes or as
            // two types gives separate devices.
            string key = Utility.MakeDeviceKey(deviceID, pbxIPAddress, deviceType.ToString());
            Device d = this.managedDevices.Get(key);
            if (d != null)
            {
                return d;
            }

            // Non-existing queues are not allowed; however, this is NOT true for agents and extensions! 
            d = DeviceFactory.Create(this.nodes[pbxIPAddress], deviceID, deviceType);
            if (d != null)
            {
                // The key is rebuilt from the created device, since the factory may normalise the
                // ID; the lookup above used the caller's ID.
                key = Utility.MakeDeviceKey(d.DeviceID, d.PBXIPAddress, d.DeviceType.ToString());
                this.managedDevices.Add(key, d);
            }
            else
            {
                Utility.LogError(string.Format("Failed to create Device ID {0}, with type {1}, on PBX {2}", deviceID, deviceType, pbxIPAddress));
            }

            return d;
        }

        /// <summary>
        /// Node IPAddress is used to identify nodes, during GetDevice or ReleaseDevice. Yet only
        /// PeripheralId is supplied from IVR. This function will find the actual IPAddress when
        /// supplied either PeripheralId (aka. nodeID) or Node Name to facilitate expanded
        /// interoperability. Determining the IP address and any overrides to the client's
        /// specified node value is also recorded in log. If IP Address can not be determined, the
        /// initial supplied peripheralId is returned, and will result in other code (GetDevice or
        /// ReleaseDevice) failing over to that node (IP Address) which was specified by the client.
        /// </summary>
        /// <param name="nodeID">
        /// PeripheralId of node, which is not the same as node key (Pkey), but an enterprise unique
        /// identifier of the node as assigned by the customer's administrative staff. 
        /// Node.Name is accepted, but PeripheralId is expected.
        /// </param>
        /// <remarks>
        /// Someone may have supplied an existing IPAddress, and therefore no need to interrogate Node configuration data,
        /// but handled import exceptions just in case we can't retrieve node configuration form YourSite... at least not
        /// without exasperating an exceptional situation by adding to the chain of called functions.
        /// This is obviously not as efficiant as it could be, but quality now, performance later.
        /// </remarks>
        private string FindPbxIpAddressByNodeId(string nodeID)
        {
            // An exact match on a node IP address wins over any NodeID or name.
            if (this.nodes.ContainsKey(nodeID))
            {
                return nodeID;
            }

            int nodeNumber;
            if (int.TryParse(nodeID, out nodeNumber))
            {
                // The first node with a matching NodeID is used; a numeric name can still match in
                // the name search when no NodeID matches.
                List<Node> nodeList1 = this.nodes.ListIf(node => node.NodeID == nodeNumber);
                if (nodeList1.Count > 0)
                {
                    Utility.LogVerbose(string.Format("Found PBX IP Address {0} for media server with ID {1}", nodeList1[0].IPAddress, nodeID));
                    return nodeList1[0].IPAddress;
                }
            }

            // Names are compared ignoring case; the first match wins.
            List<Node> nodeList2 = this.nodes.ListIf(node => node.Name.Equals(nodeID, StringComparison.InvariantCultureIgnoreCase));
            if (nodeList2.Count > 0)
            {
                Utility.LogVerbose(string.Format("Found PBX IP Address {0} for media server with name {1}", nodeList2[0].IPAddress, nodeID));
                return nodeList2[0].IPAddress;
            }

            return nodeID;
        }

        /// <summary>
        /// Overload that accepts Device, which mostly refers to devices supplied via managed devices list.
        /// </summary>
        public Device ReleaseDevice(Device device)
        {
            // Throws when device is null, since its fields are read directly.
            return ReleaseDevice(device.DeviceID, device.PBXIPAddress, device.DeviceType);
        }

        /// <summary>
        /// Releases the Device from the application. Typically used to release resources during
        /// termination. The Node configuration remains intact and is released when the
        /// DeviceManager.Disconnect method is called.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="nodeID">
        /// Specifies to which node the specified device ID belongs. In most cases PBXIPAddress is
        /// used. Any connected node count be failed over to at run time. Therefore, the fact that
        /// nodeID is IP Address rather than node ID (as it used to be) shouldn't break Windows
        /// services and Windows Forms alike.
        /// </param>
        /// <param name="deviceType"></param>
        /// <returns>The Device object that was released. Returns null if not found.</returns>
        public Device ReleaseDevice(string deviceID, string nodeID, DeviceType deviceType)
        {
            if (string.IsNullOrEmpty(nodeID))
            {
                // Consistent with GetDevice.
                Utility.LogError(string.Format("Node ID was not specified for device ID {0}", deviceID));
                return null;
            }

            // Since can reference DataManager.Node by PBXIPAddress or index, need to obtain IP Address when client defines ID as something else.
            // Process conditioned by...
            //    (typeof(nodeID) == string)
            //    And
            //    (this.nodes.ContainsKey(nodeID) == false)
            string pbxIPAddress = this.FindPbxIpAddressByNodeId(nodeID);
            if (this.nodes.ContainsKey(pbxIPAddress) == false)
            {
                Utility.LogError(string.Format("Unknown node ID {0} for node {1}. Unable to release device ID {2}.", pbxIPAddress, nodeID, deviceID));
                return null;
            }

            string key = Utility.MakeDeviceKey(deviceID, pbxIPAddress, deviceType.ToString());
            Device d = this.managedDevices.Get(key);
            if (d != null)
            {
                // Remove monitors first...
                d.RemoveMonitor();

                // Preserve status Remove from dictionary first, or these events will come in on other threads after the remove
                // and add it to the managed devices dictionary.
                // Remove not needed if can't actually release entory.
                this.managedDevices.Remove(key);
            }
            else
            {
                Utility.LogVerbose(string.Format("Device {0} on PBX {1} is not loaded. Nothing to release.", deviceID, pbxIPAddress));
            }

            return d;
        }

        /// <summary>
        /// Exits managed devices dictionary using null predicate.
        /// </summary>
        /// <param name="predicate">Reference parameter to a validation function whose return value determines if the device should be disposed or not</param>
        /// <returns>Count of devices released</returns>
        /// <example>
        /// The following code fragment releases and counts all employee (agents):
        /// <code>	
        /// int deviceCount = DeviceManager.Instance.ReleaseDevicesUsingPredicate(delegate(Device device){ return device.DeviceType == DeviceType.Agent; });
        /// </code>
        /// </example>
        public int ReleaseDevicesUsingPredicate(Predicate<Device> predicate)
        {
            // The matching devices are copied to a list first, so releasing them does not change
            // the collection being walked.
            List<Device> devices = this.managedDevices.ListIf(predicate);
            // The count is of devices matched, taken before release.
            int result = devices.Count;
            foreach (Device d in devices)
            {
                this.ReleaseDevice(d);
            }
            return result;
        }

        /// <summary>
        /// Release all managed devices.
        /// </summary>
        public int ReleaseAllDevices()
        {
            return this.ReleaseDevicesUsingPredicate(delegate { return true; });
        }

        public int ReleaseAllAgents()
        {
            return this.ReleaseDevicesUsingPredicate(device => device.DeviceType == DeviceType.Agent);
        }

        public int ReleaseAllExtensions()
        {
            return this.ReleaseDevicesUsingPredicate(device => device.DeviceType == DeviceType.Extension);
        }

        public int ReleaseAllQueues()
        {
            return this.ReleaseDevicesUsingPredicate(device => device.DeviceType == DeviceType.Queue);
        }

        /// <summary>
        /// Bugzilla 7227 Add call detail information to associate with the device.
        /// NOTE: Null device is null, for all intense punurse however related to registered device for now.
        /// </summary>
        /// <param name="mitaiCallID"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        [Obsolete("AddCallDetail(int mitaiCallID, string nodeID, string extension, string key, string value) has been deprecated as of DraleLio v7. Please use AddCallDetail(string mitaiGlobalCallID, string nodeID, string extension, string key, string value", true)]
        public void AddCallDetail(int mitaiCallID, string nodeID, string extension, string key, string value)
        {
        }

        /// <summary>
        /// Deprecated overload that accepts a numeric MiTAI call id.
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="nodeID"></param>
        /// <param name="mitaiCallID"></param>
        [Obsolete("AddClientCallDetailMonitor_NoDevice, int mitaiCallID) has been deprecated. Please use AddClientCallDetailMonitor_NoDevice(DateTime timeStamp, string nodeID, string mitaiGlobalCallID", true)]
        public void AddClientCallDetailMonitor_NoDevice(DateTime timeStamp, string nodeID, int mitaiCallID)
        {
        }

        /// <summary>
        /// Bugzilla 7227 Add call detail information to associate with the device.
        /// NOTE: Null device is null, for all intense punurse however related to registered device for now.
        /// </summary>
        /// <param name="mitaiGloballCallID"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddCallDetail(string mitaiGlobalCallID, string nodeID, string extension, string key, string value)
        {
            // The licence is queried from the service on every call, which may also log in.
            LicenseInformation licenseInformation = this.LoadLicenseInformation();
            if (licenseInformation == null || (!licenseInformation.IsLicensedForCTIDeveloperTookitServer))
            {
                throw new LicenseException("API Toolkit Server is not licensed.");
            }

            // A missing connection is only logged; the call continues and is stopped later only by
            // the node check or the null client check.
            if (this.clientWrapper == null || (!this.clientWrapper.Client.IsLoggedIn))
            {
                Utility.LogError("This method requires a previously established authenticated connection to the server.");
            }

            if (string.IsNullOrEmpty(nodeID))
            {
                Utility.LogError(string.Format("Node ID not supplied for with extension {0}", extension));
                return;
            }

            // Since can reference DataManager.Node by PBXIPAddress or index, need to obtain IP Address when client defines ID as something else.
            // Process conditioned by...
            //    (typeof(nodeID) == string)
            //    And
            //    (this.nodes.ContainsKey(nodeID) == false)
            string pbxIPAddress = this.FindPbxIpAddressByNodeId(nodeID);
            if (this.nodes.ContainsKey(pbxIPAddress) == false)
            {
                Utility.LogError(string.Format("Unknown node ID {0} for node {1}.", pbxIPAddress, nodeID));
                return;
            }

            if (this.clientWrapper != null)
            {
                // The call detail is sent with the current local time and the node key, not its IP
                // address.
                this.clientWrapper.Client.ClientCallDetailsCtrl.AddClientCallDetail(DateTime.Now, this.nodes[pbxIPAddress].Pkey, extension, string.Empty, key, value, mitaiGlobalCallID);
            }
        }

        /// <summary>
        /// Bugzilla 7227 Add a monitor for call detail in a device not attached to the scope of a device.
        /// </summary>
        /// <param name="mitaiCallID"></param>
        /// <param name="extension"></param>
        public void AddClientCallDetailMonitor_NoDevice(DateTime timeStamp, string nodeID, string mitaiGlobalCallID)
        {
            // As in AddCallDetail, the licence check runs on every call and throws when the
            // licence cannot be retrieved.
            LicenseInformation licenseInformation = this.LoadLicenseInformation();
            if (licenseInformation == null || (!licenseInformation.IsLicensedForCTIDeveloperTookitServer))
            {
                throw new LicenseException("API Toolkit Server is not licensed.");
            }
            if (clientWrapper == null || (!clientWrapper.Client.IsLoggedIn))
            {
                Utility.LogError("This method requires a previously established authenticated connection to the server.");
            }

            if (string.IsNullOrEmpty(nodeID))
            {
                Utility.LogError(string.Format("Node ID not supplied for MiTAI call id {0}", mitaiGlobalCallID));
                return;
            }

            // Since can reference DataManager.Node by PBXIPAddress or index, need to obtain IP Address when client defines ID as something else.
            // Process conditioned by...
            //    (typeof(nodeID) == string)
            //    And
            //    (this.nodes.ContainsKey(nodeID) == false)
            string pbxIPAddress = this.FindPbxIpAddressByNodeId(nodeID);
            if (this.nodes.ContainsKey(pbxIPAddress) == false)
            {
                Utility.LogError(string.Format("Unknown node ID {0} for node {1}.", pbxIPAddress, nodeID));
                return;
            }

            if (this.clientWrapper != null)
            {
                // The monitor uses the supplied timeStamp and the node key.
                this.clientWrapper.Client.ClientCallDetailsCtrl.AddClientCallDetailMonitor(timeStamp, this.nodes[pbxIPAddress].Pkey, string.Empty, mitaiGlobalCallID);
            }
        }
        #endregion

        #region Client Events

        private void RegisterClientWrapperEvents(ClientWrapper aClientWrapper)
        {
            aClientWrapper.Client.BeginConnectionAttempt += Client_BeginConnectionAttempt;
            aClientWrapper.Client.ConnectionAck += Client_ConnectionAck;
            aClientWrapper.Client.LoginRC += Client_LoginRC;
            aClientWrapper.Client.DisconnectEvent += Client_DisconnectEvent;
            aClientWrapper.Client.Ack += Client_Ack;
            aClientWrapper.Client.ConfigDataChanged += Client_ConfigDataChanged;
            aClientWrapper.Client.RecoveryComplete += Client_RecoveryComplete;
            aClientWrapper.DataLink.MediaTimeChanged += DataLink_MediaTimeChanged;
            aClientWrapper.DataLink.StreamStatsChanged += DataLink_StreamStatsChanged;
            aClientWrapper.DataLink.Alarms += DataLink_Alarms;
            aClientWrapper.Monitor.ExtensionStateChanged += Monitor_ExtensionStateChanged;
            aClientWrapper.Monitor.AgentStateChanged += Monitor_AgentStateChanged;
            aClientWrapper.Monitor.EmployeeStateChanged += Monitor_EmployeeStateChanged;
            aClientWrapper.Monitor.QueueNow += Monitor_QueueNow;
            aClientWrapper.Monitor.QueueTotals += Monitor_QueueTotals;
            aClientWrapper.Monitor.VisualQueueSnapshot += Monitor_VisualQueueSnapshot;
            aClientWrapper.Monitor.VisualQueueDelta += Monitor_VisualQueueDelta;
            aClientWrapper.Client.ClientCallDetailsCtrl.ClientCallDetailsReceived += ClientCallDetailsCtrl_ClientCallDetailsReceived;
            aClientWrapper.Client.ClientCallDetailsCtrl.ClientCallAnnotationsReceived += ClientCallDetailsCtrl_ClientCallAnnotationsReceived;
            return;
        }


        /// <summary>
        /// Must mirror RegisterClientWrapperEvents exactly, or the old client keeps calling into
        /// this manager after Disconnect.
        /// </summary>
        private void UnregisterClientWrapperEvents(ClientWrapper aClientWrapper)
        {
            aClientWrapper.Client.BeginConnectionAttempt -= Client_BeginConnectionAttempt;
            aClientWrapper.Client.ConnectionAck -= Client_ConnectionAck;
            aClientWrapper.Client.LoginRC -= Client_LoginRC;
            aClientWrapper.Client.DisconnectEvent -= Client_DisconnectEvent;
            aClientWrapper.Client.Ack -= Client_Ack;
            aClientWrapper.Client.ConfigDataChanged -= Client_ConfigDataChanged;
            aClientWrapper.Client.RecoveryComplete -= Client_RecoveryComplete;
            aClientWrapper.DataLink.MediaTimeChanged -= DataLink_MediaTimeChanged;
            aClientWrapper.DataLink.StreamStatsChanged -= DataLink_StreamStatsChanged;
            aClientWrapper.DataLink.Alarms -= DataLink_Alarms;
            aClientWrapper.Monitor.ExtensionStateChanged -= Monitor_ExtensionStateChanged;
            aClientWrapper.Monitor.AgentStateChanged -= Monitor_AgentStateChanged;
            aClientWrapper.Monitor.EmployeeStateChanged -= Monitor_EmployeeStateChanged;
            aClientWrapper.Monitor.QueueNow -= Monitor_QueueNow;
            aClientWrapper.Monitor.QueueTotals -= Monitor_QueueTotals;
            aClientWrapper.Monitor.VisualQueueSnapshot -= Monitor_VisualQueueSnapshot;
            aClientWrapper.Monitor.VisualQueueDelta -= Monitor_VisualQueueDelta;
            aClientWrapper.Client.ClientCallDetailsCtrl.ClientCallDetailsReceived -= ClientCallDetailsCtrl_ClientCallDetailsReceived;
            aClientWrapper.Client.ClientCallDetailsCtrl.ClientCallAnnotationsReceived -= ClientCallDetailsCtrl_ClientCallAnnotationsReceived;
            return;
        }


        /// <summary>
        /// This method is TCP connection event handler that is alerted when client has completed making
        /// a connection.
        /// </summary>
        /// <param name="sender">Object that originated this event</param>
        /// <param name="e">A SrvrConnectionAttempt eventargs object which provides
        /// information about the connection attempt event</param>
        private void Client_BeginConnectionAttempt(object sender, SrvrConnectionAttemptEventArgs e)
        {
            // All client handlers share connectSync, so state changes from the client's threads
            // are applied one at a time.
            lock (this.connectSync)
            {
                this.OnConnectionStateChanaged(new ConnectionStateChangedEventArgs(ConnectionState.Connecting));
            }
        }

        /// <summary>
        /// This method is TCP connection event handler that is alerted when the
        /// client completes a connection handshake with the server.
        /// </summary>
        /// <param name="sender">Object that originated this event</param>
        /// <param name="e">A SrvrConnectionAck eventargs object that contains server
        /// information regarding the connection, such as the server version ID.</param>
        private void Client_ConnectionAck(object sender, SrvrConnectionAckEventArgs e)
        {
            lock (this.connectSync)
            {
                // A rejected connection records the ACK time but does not set the signal, so
                // ConnectToServer waits for its timeout.
                this.clientWrapper.ConnectionAckReceived = DateTime.Now;
                if (e.Accepted)
                {
                    // Connection was established
                    this.connectSignal.Set();
                }
            }
        }

        /// <summary>
        /// This method is a DataLink event handler that is alerted when the client receives
        /// a login response.
        /// </summary>
        /// <param name="sender">Object that originated this event</param>
        /// <param name="e">A SrvrRCMessage EventsArgs object that contains
        /// response code information.</param>
        private void Client_LoginRC(object sender, SrvrLoginAckEventArgs e)
        {
            lock (this.connectSync)
            {
                Utility.LogVerbose(string.Format("{0} - Login RC {1} received for client with handle {2}", DateTime.Now.ToString("hh:mm:ss"), e.RC, this.clientWrapper.Client.ConnectionHandle));
            }
        }

        /// <summary>
        /// This method is a DataLink event handler that is alerted when the client link to the
        /// server is broken.
        /// </summary>
        /// <param name="sender">Object that originated this event, in this case the RTClient
        /// object that is reporting the event.</param>
        /// <param name="e">Standard EventArgs object that contains nothing.</param>
        private void Client_DisconnectEvent(object sender, EventArgs e)
        {
            lock (this.connectSync)
            {
                this.OnConnectionStateChanaged(new ConnectionStateChangedEventArgs(ConnectionState.Disconnected));
            }
        }

        /// <summary>
        /// This method is the DataLink event handler that is alerted when the client receives
        /// an ACK from the server for a previously issued ClientMessage issued by the client.
        /// </summary>
        /// <param name="sender">Object that originated this event</param>
        /// <param name="e">An SrvrACK Eventargs object that contains information about the
        /// previously sent ClientMessage this ACK is for.</param>
        private void Client_Ack(object sender, SrvrAckEventArgs e)
        {
            lock (this.connectSync)
            {
                try
                {
                    string evntString = string.Format("ClientMsgTag={0}, MsgType={1}, RC={2}, RCType={3}, SeqNumber={4}", e.Msg.ClientMsgTag, e.Msg.MsgType, e.Msg.RC, e.Msg.RCType, e.Msg.SeqNumber);
                    Utility.LogVerbose(evntString);

                    if (e.Msg.OriginatingMessage != null)
                    {
                        switch (e.Msg.OriginatingMessage.MsgType)
                        {
                            case ClientMsgType.Login:
                                jaltaRen.RTClient.RTClient instance = sender as jaltaRen.RTClient.RTClient;
                                if (instance != null)
                                {
                                    // Return codes 210 and 211 mark the login as unlicensed; the
                                    // signal is set so ConnectToServer stops waiting and reports
                                    // the failure.
                                    if (e.Msg.RC == 210 || e.Msg.RC == 211)
                                    {
                                        this.isLicensed = false;
                                        this.loginSignal.Set();
                                    }
                                    else
                                    {
                                        // Any other return code counts as licensed, even when the
                                        // client is not yet logged in.
                                        this.isLicensed = true;
                                    }

                                    // The login wait ends only once the client reports it is
                                    // logged in, or on the licence rejection above.
                                    if (instance.IsLoggedIn)
                                    {
                                        this.loginSignal.Set();
                                    }
                                }
                                break;

                            case ClientMsgType.DeviceCtrl:
                                // The cast yields null for a different message type, which the
                                // catch below logs.
                                DeviceCtrlMsg msg = e.Msg.OriginatingMessage as DeviceCtrlMsg;

                                // Need info for device actions
                                Guid deviceId = msg.DevicePkey;

                                // verify we are still monitoring this device
                                Device device = this.ActionsPerformed.Get(deviceId);
                                if (device != null)
                                {
                                    device.LastActionStatus = e.Msg.RC;
                                    device.LastActionReason = e.Msg.RCType.ToString();
                                    device.LastActionType = msg.ActionType.ToString();
                                    // Status fields are filled before the signal is set so a
                                    // waiting thread reads the new values.
                                    device.ActionSignal.Set();
                                }
                                break;

                            default:
                                break;
                        }
                    }

                }
                catch (Exception eX)
                {
                    Utility.LogException(eX);
                }
            }
        }

        /// <summary>
        /// This event is only ever going to be alerted for the CallControlServer client class
        ///   Assignment which devices are being watched for changes to YourSite,
        ///  Understanding which devices are being watched for changes to YourSite,
        /// Unassigning which devices are being watched for changes to YourSite,
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// The scope of this event may not be clear. But there is a possiblity that it relates to
        /// RemoteConfig (or perhaps, remote configuration, which is not the same thing).
        /// </remarks>
        private void Client_ConfigDataChanged(object sender, EventArgs e)
        {
            lock (this.connectSync)
            {
            }
        }

        /// <summary>
        /// Handles recovery complete event. Used for reconnection of the server.
        /// </summary>
        private void Client_RecoveryComplete(object sender, EventArgs e)
        {
            lock (this.connectSync)
            {
                // Recovery raises Connected again; it fires only when the state had changed, for
                // example after a DisconnectEvent.
                OnConnectionStateChanaged(new ConnectionStateChangedEventArgs(ConnectionState.Connected));
            }
        }

        /// <summary>
        /// Handles a reconnect event. This method will transition a client from the occasionally
        /// connected state (due to network hiccup or server overload), to a fully
        /// connected state.
        /// </summary>
        /// <remarks>
        /// This doesn't seem to be specific to reconnect but rather covers a range of media
        /// activity.
        /// </remarks>
        /// <param name="sender">Object that originated this event, in this case the RTClient
        /// object that is reporting the event.</param>
        /// <param name="e">MediaTimeChangedEventArgs object that contains a new media time.</param>
        private void DataLink_MediaTimeChanged(object sender, MediaTimeChangedEventArgs e)
        {
            // Nodes are matched by NodeID, not IP address; only the first match is updated.
            List<Node> mediaNodes = this.nodes.ListIf(n => e.NodeID == n.NodeID);
            if (mediaNodes.Count > 0)
            {
                Node node = mediaNodes[0];
                node.AcdTime = e.ACDTime;
                node.SmdrTime = e.SMDRTime;
            }
        }

        /// <summary>
        /// Handles a media stream stats event.
        /// </summary>
        private static void DataLink_StreamStatsChanged(object sender, StreamStatsChangedEventArgs e)
        {
        }

        /// <summary>
        /// Not yet implemented. Event handler.
        /// </summary>
        private static void DataLink_Alarms(object sender, AlarmEventArgs e)
        {
        }

        private void Monitor_ExtensionStateChanged(object sender, jaltaRen.RTClient.ExtensionStateChangedEventArgs e)
        {
            Device device = this.FindDeviceByPkey(e.DevicePKey);
            if (device == null)
            {
                // Events for keys that are not managed are dropped.
                return; // From CMM-27160 for some reason the monitor is sending messages for devices that do not exist - identity unknown.
            }
            device.OnDeviceStateChanged(new jaltaRen.CallControl.Toolkit.ExtensionStateChangedEventArgs(device, e));
        }

        private void Monitor_AgentStateChanged(object sender, jaltaRen.RTClient.AgentStateChangedEventArgs e)
        {
            Device device = this.FindDeviceByPkey(e.DevicePKey);
            if (device == null)
            {
                return;
            }
            device.OnDeviceStateChanged(new jaltaRen.CallControl.Toolkit.AgentStateChangedEventArgs(device, e));
        }

        private static void Monitor_EmployeeStateChanged(object sender, jaltaRen.RTClient.EmployeeStateChangedEventArgs e)
        {
            // EmployeeStateChangedEventArgs is not currently processed.
        }

        private void Monitor_QueueNow(object sender, jaltaRen.RTClient.QueueNowEventArgs e)
        {
            // The as-cast drops events whose key belongs to a managed device that is not a Queue.
            Queue queue = this.FindDeviceByPkey(e.DevicePKey) as Queue;
            if (queue == null)
            {
                return;
            }
            queue.OnQueueNow(new jaltaRen.CallControl.Toolkit.QueueNowEventArgs(e));
        }

        private void Monitor_QueueTotals(object sender, jaltaRen.RTClient.QueueTotalsEventArgs e)
        {
            Queue queue = this.FindDeviceByPkey(e.DevicePKey) as Queue;
            if (queue == null)
            {
                return;
            }
            queue.OnQueueTotals(new jaltaRen.CallControl.Toolkit.QueueTotalsEventArgs(e));
        }

        private void Monitor_VisualQueueSnapshot(object sender, jaltaRen.RTClient.VisualQueueSnapshotEventArgs e)
        {
            Queue queue = this.FindDeviceByPkey(e.DevicePKey) as Queue;
            if (queue == null)
            {
                return;
            }
            queue.OnVisualQueueSnapshot(new jaltaRen.CallControl.Toolkit.VisualQueueSnapshotEventArgs(e));
        }

        private void Monitor_VisualQueueDelta(object sender, jaltaRen.RTClient.VisualQueueDeltaEventArgs e)
        {
            Queue queue = this.FindDeviceByPkey(e.DevicePKey) as Queue;
            if (queue == null)
            {
                return;
            }
            queue.OnVisualQueueDelta(new jaltaRen.CallControl.Toolkit.VisualQueueDeltaEventArgs(e));
        }

        /// <summary>
        /// Manager object which has dictionaried all the managed devices. This should not be
        /// exposed in the public interface of DeviceManger.
        /// </summary>
        /// <param name="pkey"></param>
        /// <returns></returns>
        private Device FindDeviceByPkey(Guid pkey)
        {
            // A linear search over all managed devices, since they are keyed by ID, address and
            // type rather than by key.
            return this.managedDevices.Dictionary.Values.FirstOrDefault(device => device.Pkey.Equals(pkey));
        }

        private void ClientCallDetailsCtrl_ClientCallDetailsReceived(object sender, ClientCallDetailsEventArgs e)
        {
            string mitaiGlobalCallID = e.MiTAICallID;
            Guid nodeKey = e.Media; // "registerid"
            // The call key pairs the global call ID with the node key, so the same call ID on two
            // nodes maps to different devices.
            string callKey = Utility.MakeCallKey(mitaiGlobalCallID, nodeKey);

            Voice device = this.CallsReceived.Get(callKey) as Voice; // Monitor key of the call for which you'd like to capture a call detail record.
            if (device != null)
            {
                device.OnCallInfoReceived(new CallInfoReceivedEventArgs(new CallInfo(mitaiGlobalCallID, e.CallInfo)));
                Utility.LogVerbose(String.Format("Firing CallInfoReceived on Device {0} for CallID {1}.", device.DeviceID, mitaiGlobalCallID));
            }
            else
            {
                Utility.LogVerbose(String.Format("No device associated with CallID {0}. CallInfoReceived event not fired.", mitaiGlobalCallID));
            }

            // The device-less event always fires, whether or not a device also received the
            // details.
            this.OnCallInfoReceived_NoDevice(new CallInfoReceivedEventArgs(new CallInfo(mitaiGlobalCallID, e.CallInfo)));
        }

        private void ClientCallDetailsCtrl_ClientCallAnnotationsReceived(object sender, ClientCallAnnotationsEventArgs e)
        {
            string mitaiGlobalCallID = e.MiTAICallID;
            Guid nodeKey = e.Media; // "registerid"
            string callKey = Utility.MakeCallKey(mitaiGlobalCallID, nodeKey);

            Voice device = this.CallsReceived.Get(callKey) as Voice; // Monitor key of the call for which you'd like to capture a call detail record.
            if (device != null)
            {
                CallNote[] notes = CallNote.CreateNotesFromAnnotations(e.Annotations);
                // Empty annotation sets are logged and not raised to the device.
                if (notes.Length > 0)
                {
                    device.OnCallNotesReceived(new CallNotesReceivedEventArgs(mitaiGlobalCallID, notes));
                    Utility.LogVerbose(String.Format("Firing CallNotesReceived on Device {0} for CallID {1}.", device.DeviceID, mitaiGlobalCallID));
                }
                else
                {
                    Utility.LogVerbose(String.Format("Received zero length annotations on Device {0} for CallID {1}.", device.DeviceID, mitaiGlobalCallID));
                }
            }
            else
            {
                Utility.LogVerbose(String.Format("No device associated with CallID {0}. CallNotesReceived event not fired.", mitaiGlobalCallID));
            }
        }
        #endregion


    }
}
