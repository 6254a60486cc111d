/*
 * Loads WFM settings from the 32-bit view of the local-machine registry into fields that are
 * exposed through read-only properties, and keeps them current while the process runs. GetInstance
 * hands out a shared instance, and construction reads the common values under
 * c_VERSION5_WFM_SUBKEY first and then the switch-to-node map under the NodesMapping subkey. On
 * the first load, WMI watchers are started for the two report folder values and for each value
 * already under NodesMapping. Their events reach RegistryChanged, which reloads the matching group
 * and raises ReportFolderChanged when ReportFolder itself changed. The watcher table and its
 * started flag are static, so every instance shares them.
 */
using System;
using System.Management;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Security.Cryptography;

namespace jaltaRen.WFM.Controller.Common
{
    public class RegistryManager
    {
        /// <summary>
        /// Handler signature for ReportFolderChanged; the arguments carry no data, so subscribers
        /// read the new path from ReportFolder.
        /// </summary>
        public delegate void ReportFolderChangedHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised from RegistryChanged inside the WMI watcher's event callback, after the common
        /// values have been reloaded, and only if a handler is attached at that moment.
        /// </summary>
        public event ReportFolderChangedHandler ReportFolderChanged;
        
        /// <summary>
        /// Opened read-only in the 32-bit registry view; if it is missing it is created, so the
        /// reads below fall back to their defaults.
        /// </summary>
        private const string c_VERSION5_WFM_SUBKEY = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise\WFM";
        /// <summary>
        /// Each value here maps one switch: the value name is the integer switch id and the value
        /// data is the node id.
        /// </summary>
        private const string c_VERSION5_WFM_NODESMAPPING_SUBKEY = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise\WFM\NodesMapping";
        private const string c_VERSION5_WFM_TYPE = @"Type";
        private const string c_VERSION5_WFM_VERSION = @"Version";
        private const string c_VERSION5_WFM_SOCKET_PORT = @"Socket_Port";
        private const string c_VERSION5_WFM_SOCKET_USERNAME = @"Socket_Username";
        private const string c_VERSION5_WFM_SOCKET_PASSWORD = @"Socket_Password";
        private const string c_VERSION5_WFM_HEARTBEATINTERVAL = @"HeartBeatInterval";
        private const string c_VERSION5_WFM_COLLECTINGINTERVAL_DEMAND = @"CollectingInterval_Demand";
        private const string c_VERSION5_WFM_COLLECTINGINTERVAL_NONDEMAND = @"CollectingInterval_NonDemand";
        private const string c_VERSION5_WFM_COLLECTINGOFFSET = @"CollectingOffset";
        private const string c_VERSION5_WFM_REPORTFOLDER = @"ReportFolder";
        private const string c_VERSION5_WFM_REPORTFOLDER_KEEPLOCALFILES = @"ReportFolder_KeepLocalFiles";
        private const string c_VERSION5_WFM_FTPSERVER_ADDRESS = @"FTPServer_Address";
        private const string c_VERSION5_WFM_FTPSERVER_PORT = @"FTPServer_Port";
        private const string c_VERSION5_WFM_FTPSERVER_USERNAME = @"FTPServer_Username";
        private const string c_VERSION5_WFM_FTPSERVER_PASSWORD = @"FTPServer_Password";
        private const string c_VERSION5_WFM_FTPSERVER_BASEPATH = @"FTPServer_BasePath";
        private const string c_VERSION5_WFM_XCEEDLICENSEKEY = @"XceedLicenseKey";
        private const string c_VERSIONS_WFM_RENNOVAN_INCLUDE_MULTIMEDIA = @"Rennovan_Include_Multimedia";

        private string m_Type = null;
        private string m_Version = null;
        private int m_SocketPort;
        private string m_SocketUsername = null;
        private string m_socketPassword = null;
        private int m_HeartBeatInterval;
        private int m_CollectingInterval_Demand;
        private int m_CollectingInterval_NonDemand;
        private int m_CollectingOffset;
        private string m_ReportFolder = null;
        private string m_ReportFolder_KeepLocalfiles = null;
        private string m_FTPServerAddress = null;
        private int m_FTPServerPort;
        private string m_FTPServerUsername = null;
        private string m_FTPServerPassword = null;
        private string m_FTPServerBasePath = null;
        private string m_XceedLicenseKey = null;
        /// <summary>
        /// Replaced as a whole by InitializeNodesMapping, never edited in place, so a dictionary
        /// obtained earlier through NodeMapping keeps the old contents.
        /// </summary>
        private Dictionary<int, string> m_NodeMapping = new Dictionary<int, string>();

        /// <summary>
        /// Only these two values under the main key get their own watchers. A change to any other
        /// common value is picked up only when one of these changes, because that triggers a full
        /// reload.
        /// </summary>
        private static List<string> WFMRegistryValuesToWatch = new List<string>() {c_VERSION5_WFM_REPORTFOLDER, c_VERSION5_WFM_REPORTFOLDER_KEEPLOCALFILES};
        /// <summary>
        /// Static, so watchers are started by the first load in the process and skipped on every
        /// later reload or construction.
        /// </summary>
        private static bool m_RegChangeWatchersInitialized = false;
        /// <summary>
        /// Keyed by subkey + '~' + value name; the key is checked before subscribing, so the same
        /// value is never watched twice.
        /// </summary>
        private static Dictionary<string, ManagementEventWatcher> m_RegChangeWatchers = new Dictionary<string, ManagementEventWatcher>();

        public string Type { get { return m_Type; } }
        public string Version { get { return m_Version; } }
        public int SocketPort { get { return m_SocketPort; } }
        public string SocketUsername { get { return m_SocketUsername; } }
        public string SocketPassword { get { return m_socketPassword; } }
        internal int HeartBeatInterval { get { return m_HeartBeatInterval; } }
        public int CollectingInterval_Demand { get { return m_CollectingInterval_Demand; } }
        public int CollectingInterval_NonDemand { get { return m_CollectingInterval_NonDemand; } }
        internal int CollectingOffset { get { return m_CollectingOffset; } }
        public string ReportFolder { get { return m_ReportFolder; } }
        public string ReportFolder_KeepLocalfiles { get { return m_ReportFolder_KeepLocalfiles; } }
        internal string FTPServerAddress { get { return m_FTPServerAddress; } }
        internal int FTPServerPort { get { return m_FTPServerPort; } }
        internal string FTPServerUsername { get { return m_FTPServerUsername;} }
        internal string FTPServerPassword { get { return m_FTPServerPassword;} }
        internal string FTPServerBasePath { get { return m_FTPServerBasePath;} }
        internal string XceedLicenseKey { get { return m_XceedLicenseKey; } }
        public Dictionary<int, string> NodeMapping { get { return m_NodeMapping; } }

        private string m_Rennovan_Include_Multimedia;
        public string Rennovan_Include_Multimedia { get { return m_Rennovan_Include_Multimedia; } }

        #region singleton
        private static RegistryManager m_Instance = null;
        private static readonly object m_InstanceLock = new object();
		/// <summary>
		/// Reads both groups right away. The common values come first because that step also starts
		/// the watchers on the first load.
		/// </summary>
		public RegistryManager()
		{
            InitializeCommonValues();
            InitializeNodesMapping();
        }

        public static RegistryManager GetInstance()
        {
            // This check is locked, so two threads calling at once share a single
            // instance.
            lock (m_InstanceLock)
            {
            if( m_Instance == null )
            {
                m_Instance = new RegistryManager();
            }
            }

            return m_Instance;
        }

		#endregion

        #region HandleRegistryChanges

        /// <summary>
        /// Rereads every common value from the main key, whichever value triggered the call, and
        /// overwrites the fields one by one.
        /// </summary>
        private void InitializeCommonValues()
        {
            Logger.Log(Level.Verbose, "Initializing RegistryManager...");
            // Reloads coming from RegistryChanged reach here with the flag already set, so they
            // only reread values.
            if (!m_RegChangeWatchersInitialized)
            {
                // Subscribe for ZENVAFENEdge changes to the Registry and re-initialize the common values if the 'WFM' key changes
				WFMRegistryValuesToWatch.ForEach(v => SubscribeForWFMRegistryChanges(c_VERSION5_WFM_SUBKEY, v));
                SubscribeForWFMNodeMappingRegistryChanges();

                m_RegChangeWatchersInitialized = true;
            }

            // The key is created if it is absent, so the reads below always have a key and return
            // their defaults on a fresh machine.
            RegistryKey registryKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, c_VERSION5_WFM_SUBKEY, false);
            if(registryKey == null)
                registryKey = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, c_VERSION5_WFM_SUBKEY, RegistryKeyPermissionCheck.ReadSubTree);
            try
            {

            m_Type = registryKey.GetValue(c_VERSION5_WFM_TYPE, string.Empty).ToString();
            m_Version = registryKey.GetValue(c_VERSION5_WFM_VERSION, string.Empty).ToString();

            // GetValue returns the boxed default 0 when the value is missing, giving "0". The
            // empty check covers a value stored as empty text, and text that is not a number makes
            // Int32.Parse throw out of this method after the finally block closes the key. For
            // example, a stored "8080" gives 8080.
            string socketPort = registryKey.GetValue(c_VERSION5_WFM_SOCKET_PORT, 0).ToString();
            m_SocketPort = Int32.Parse((socketPort != string.Empty) ? socketPort : "0");

            m_SocketUsername = registryKey.GetValue(c_VERSION5_WFM_SOCKET_USERNAME, string.Empty).ToString();

            // The stored text goes through Decrypt. If that throws, the raw text is kept as the
            // password, so a value stored without encryption still works.
            var cryptoProvider = new jaltaRen.Security.Cryptography.CryptoProvider();
            string socketPassword = registryKey.GetValue(c_VERSION5_WFM_SOCKET_PASSWORD, string.Empty).ToString();
            try
            {
                m_socketPassword = cryptoProvider.Decrypt(socketPassword);
            }
            catch (Exception ex)
            {
                // Only the warning is logged; the exception details are dropped.
                Logger.Log(Level.Warning, "Unable to decrypt socket password from the registry! Trying to use the value itself instead");
                m_socketPassword = socketPassword;
            }

            // Same parsing pattern as the socket port: a missing or empty value gives 0.
            string collectionInterval_Demand = registryKey.GetValue(c_VERSION5_WFM_COLLECTINGINTERVAL_DEMAND, 0).ToString();
            m_CollectingInterval_Demand = Int32.Parse((collectionInterval_Demand != string.Empty) ? collectionInterval_Demand : "0");

            string collectionInterval_NonDemand = registryKey.GetValue(c_VERSION5_WFM_COLLECTINGINTERVAL_NONDEMAND, 0).ToString();
            m_CollectingInterval_NonDemand = Int32.Parse((collectionInterval_NonDemand != string.Empty) ? collectionInterval_NonDemand : "0");

            // 15 is the fallback both when the value is missing and when it is stored empty.
            string collectingOffset = registryKey.GetValue(c_VERSION5_WFM_COLLECTINGOFFSET, 15).ToString();
            m_CollectingOffset = Int32.Parse((collectingOffset != string.Empty) ? collectingOffset : "15");

            m_ReportFolder = registryKey.GetValue(c_VERSION5_WFM_REPORTFOLDER, string.Empty).ToString();

            // Kept as text ("Y" when missing) and not parsed; callers interpret it.
            m_ReportFolder_KeepLocalfiles = registryKey.GetValue(c_VERSION5_WFM_REPORTFOLDER_KEEPLOCALFILES, "Y").ToString();

            m_FTPServerAddress = registryKey.GetValue(c_VERSION5_WFM_FTPSERVER_ADDRESS, string.Empty).ToString();

            // Missing or empty falls back to 21, for example a stored "2121" gives 2121.
            string ftpServerPort = registryKey.GetValue(c_VERSION5_WFM_FTPSERVER_PORT, 21).ToString();
            m_FTPServerPort = Int32.Parse((ftpServerPort != string.Empty) ? ftpServerPort : "21");

            m_FTPServerUsername = registryKey.GetValue(c_VERSION5_WFM_FTPSERVER_USERNAME, string.Empty).ToString();

            // Same decrypt-or-use-raw fallback as the socket password.
            var ftpCryptoProvider = new jaltaRen.Security.Cryptography.CryptoProvider();
            string ftpPassword = registryKey.GetValue(c_VERSION5_WFM_FTPSERVER_PASSWORD, string.Empty).ToString();
            try
            {
                m_FTPServerPassword = ftpCryptoProvider.Decrypt(ftpPassword);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Unable to decrypt FTP password from the registry! Trying to use the value itself instead");
                m_FTPServerPassword = ftpPassword;
            }

            m_FTPServerBasePath = registryKey.GetValue(c_VERSION5_WFM_FTPSERVER_BASEPATH, "/ftp/switches/").ToString();

            m_XceedLicenseKey =
                registryKey.GetValue(c_VERSION5_WFM_XCEEDLICENSEKEY, "XXXXX-XXXXX-XXXXX-XXXX").ToString();

            // Kept as text, with "N" when missing.
            m_Rennovan_Include_Multimedia = registryKey.GetValue(c_VERSIONS_WFM_RENNOVAN_INCLUDE_MULTIMEDIA, "N").ToString();
            }
            finally
            {
                // Runs even when a Parse above throws, so the key handle is released either way.
                registryKey.Close();
            }
        }

        /// <summary>
        /// Rebuilds the switch map from the NodesMapping values. Entries are added or updated for
        /// names that parse as integers and have non-empty data, and all others are dropped. For
        /// example, values "12"="A", "x"="B" and "13"="" with a prior entry 14 give {12:"A"}.
        /// </summary>
        private void InitializeNodesMapping()
        {
            //Check if this key exists before reading
            RegistryKey registryKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, c_VERSION5_WFM_NODESMAPPING_SUBKEY, false);
            // Creating the key when missing lets GetValueNames below return an empty list instead
            // of failing on a null key.
            if (registryKey == null)
                registryKey = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, c_VERSION5_WFM_NODESMAPPING_SUBKEY, RegistryKeyPermissionCheck.ReadSubTree);

            var validSwitches = new List<int>();
            // The map is built in a copy so readers of m_NodeMapping see either the old map or the
            // finished new one, never a half-filled one.
            var nodeMapping = new Dictionary<int, string>(m_NodeMapping);

            var valueNames = registryKey.GetValueNames();
            foreach (var valueName in valueNames)
            {
                int switchId;
                if (valueName != "(Default)" && Int32.TryParse(valueName, out switchId))
                {
                    var nodeId = registryKey.GetValue(valueName, string.Empty).ToString();
                    if (nodeId != string.Empty)
                    {
                        if (nodeMapping.ContainsKey(switchId))
                            nodeMapping[switchId] = nodeId;
                        else
                            nodeMapping.Add(switchId, nodeId);

                        // Only switches with a usable node id are recorded; the removal step uses
                        // this list to drop everything else.
                        validSwitches.Add(switchId);
                    }
                }
            }

            //Now, remove any keys in the dictionary that is not in the newly read list this means that the switch was removed from the registry file
            var invalidSwitches = nodeMapping.Keys.Except(validSwitches).ToList();
            invalidSwitches.ForEach(k => nodeMapping.Remove(k));
            // Swapping the reference publishes the whole new map at once.
            m_NodeMapping = nodeMapping;

            registryKey.Close();
        }

        //Initialze HeartBeatInterval if not in registry
        public void InitializeHeartBeatInterval(int defaultHeartBeatInterval)
        {
            // Only opens the key; unlike the loaders above, it does not create it.
            using (RegistryKey registryKey =
                RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, c_VERSION5_WFM_SUBKEY, false))
            {
                // The caller's default is passed as GetValue's fallback, so a missing value yields
                // that default. For example, a default of 30 with no stored value gives "30",
                // which parses to 30.
                string heartBeatInterval = registryKey.GetValue(c_VERSION5_WFM_HEARTBEATINTERVAL, defaultHeartBeatInterval)
                    .ToString();
                m_HeartBeatInterval = (heartBeatInterval != string.Empty) ? Int32.Parse(heartBeatInterval) : defaultHeartBeatInterval;
            }
        }

        /// <summary>
        /// Subscribes for changes in WFM. To monitor a registry key to repopulate config
        /// </summary>
        /// <param name="subkeyName">The Path of the Registry Key to Watch</param>
        /// <param name="valueName">The RegistryValue NAME to watch</param>
        private void SubscribeForWFMRegistryChanges(string subkeyName, string valueName)
        {
            try
            {
                //if we're already listening to this key and value, don't start another listener
                if (m_RegChangeWatchers.ContainsKey(((subkeyName + '~') + valueName)))
                    return; //exit if it already exists

                // Builds a WMI RegistryValueChangeEvent query for one value. Backslashes are
                // doubled and single quotes escaped because WQL string literals use them as
                // escapes, so SOFTWARE\A becomes SOFTWARE\\A in the query.
                var query = new WqlEventQuery("SELECT * FROM RegistryValueChangeEvent WHERE Hive = 'HKEY_LOCAL_MACHINE' AND KeyPath = '" + subkeyName.Replace(@"\", @"\\").Replace("'", @"\'") + "' AND ValueName='" + valueName.Replace(@"\", @"\\").Replace("'", @"\'") + "'");
                var watcher = new ManagementEventWatcher(query);
                // Events go to this instance's RegistryChanged, so reloads update the instance
                // that created the watcher.
                watcher.EventArrived += new EventArrivedEventHandler(RegistryChanged);
                watcher.Start();
                Logger.Log(Level.Info,
                    "Started monitoring WFM registry for {0}{1} changes",
                    subkeyName.Contains("NodesMapping") ? @"NodesMapping\" : "", valueName);
                // The watcher is recorded only after Start succeeds, so a failed value is not in
                // the table and can be subscribed again later.
                m_RegChangeWatchers[((subkeyName + '~') + valueName)] = watcher;
            }
            catch (Exception ex)
            {
                // Failure is logged, not thrown, so settings still load and only live updates for
                // this value are lost.
                Logger.Log(Level.Warning,
                    "Failed to subscribe to changes in the WFM registry for " + valueName + ". Changes will not be monitored. You'll need to restart WFM service to apply config changes\n" + ex);
            }
        }
        /// <summary>
        /// Subscribes one watcher per value present under NodesMapping at the time of the call. It
        /// runs only on the first load, so values added later have no watcher of their own and are
        /// read only when a watched value changes.
        /// </summary>
        private void SubscribeForWFMNodeMappingRegistryChanges()
        {
            using (RegistryKey registryKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine,
                c_VERSION5_WFM_NODESMAPPING_SUBKEY, false))
            {
                // At the first load this runs before InitializeNodesMapping creates the key, so an
                // absent key means no node watchers are started.
                if (registryKey != null)
                {
                    var valueName = registryKey.GetValueNames();
                    foreach (var value in valueName)
                    {
                        if (!m_RegChangeWatchers.ContainsKey(c_VERSION5_WFM_NODESMAPPING_SUBKEY + '~' + value))
                            SubscribeForWFMRegistryChanges(c_VERSION5_WFM_NODESMAPPING_SUBKEY, value);
                    }
                }
            }
        }

        /// <summary>
        /// This function is executed whenever a watched WFM registry value is changed.
        /// It re-reads the changed settings and raises ReportFolderChanged when the report folder changes
        /// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event Arguments.</param>
        private void RegistryChanged(object sender, EventArrivedEventArgs e)
        {
            // KeyPath arrives unescaped, in the same form as the subkey constants, so the exact
            // string comparisons below can match.
            string subKeyName = e.NewEvent.Properties["KeyPath"].Value.ToString();
            string valueName = e.NewEvent.Properties["ValueName"].Value.ToString();

            Logger.Log(Level.Info, "{0}{1} has changed in the WFM registry",
                subKeyName.Contains("NodesMapping") ? @"NodesMapping\" : "", valueName);

            // The comparison is exact and case-sensitive, so a path reported with different casing
            // matches neither branch and nothing is reloaded.
            if (subKeyName == c_VERSION5_WFM_SUBKEY)
            {
                InitializeCommonValues();

                // A KeepLocalFiles change reloads the values but does not raise the event.
                if (valueName == c_VERSION5_WFM_REPORTFOLDER && ReportFolderChanged != null)
                {
                    Logger.Log(Level.Info, "New value of ReportFolder: {0}", (m_ReportFolder));
                    var args = new EventArgs();
                    ReportFolderChanged(this, args);
                }
            }
            else if (subKeyName == c_VERSION5_WFM_NODESMAPPING_SUBKEY)
            {
                // Any change to a watched node value rebuilds the whole map, which also picks up
                // switches added or removed since the last read.
                InitializeNodesMapping();
            }
        }

       
        #region Finalizers

        /// <summary>
        /// Stops every watcher in the shared static table, including ones started by other
        /// instances.
        /// </summary>
        ~RegistryManager()
        {
            Logger.Log(Level.Info, "Finalizing RegistryManager...");
            foreach (string registryKey in m_RegChangeWatchers.Keys)
            {
                Logger.Log(Level.Verbose, "Stopping registry monitoring watcher for {0}", registryKey);
                m_RegChangeWatchers[registryKey].Stop();
            }
        }

        #endregion
    }
    #endregion
}
