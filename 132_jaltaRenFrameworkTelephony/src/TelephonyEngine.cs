/*
 * Abstract base that loads driver and driver-auditor plugins from a Drivers folder beside the
 * executing assembly, binds auditors to drivers by driver ID, and keeps one port per device ID.
 * Initialize loads drivers, then auditors, then binds them and subscribes to configuration and log
 * events; Shutdown unsubscribes, removes every port, unbinds, and unloads auditors before drivers.
 * Subclasses supply InitializeDevice and ShutdownDevice, which AddDevices, RemoveDevices and
 * SetDevices call to create and tear down ports. Log events from plugins and the configuration
 * manager are routed to LoggerUtil by level.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Collections.Generic;
using jaltaRen.IQFramework;
using jaltaRen.IQInterfaces;
using jaltaRen.IQFramework.IQLogging;
using jaltaRen.Framework.Configuration;
using System.Resources;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// T is the port type; the engine creates each port through InitializeDevice and holds it in
    /// the port dictionary until RemoveDevices passes it to ShutdownDevice.
    /// </summary>
    public abstract class TelephonyEngine<T> : ITelephonyEngine, IDeviceContainer
    where T : IPort
    {
        /// <summary>
        /// Both plugin factories scan this same subfolder of the executing assembly's directory, so
        /// driver and auditor assemblies sit side by side.
        /// </summary>
        private const string cDriversDirectory = "Drivers";

        /// <summary>
        /// Built in the constructor; GetPluginList is called on it each time LoadDrivers runs.
        /// </summary>
        private PluginFactory<IDriver> m_driverFactory;
        private PluginFactory<IDriverAuditor> m_auditorFactory;
        /// <summary>
        /// Keyed by device ID, so a device counts as already open through the key's equality;
        /// AddDevices and RemoveDevices keep one port per key.
        /// </summary>
        private Dictionary<IDeviceID, T> m_dicPorts = new Dictionary<IDeviceID, T>();
        /// <summary>
        /// Keyed by DriverID; AssignDriverAuditors looks drivers up here by the IDs each auditor
        /// lists.
        /// </summary>
        private Dictionary<string, IDriver> m_dicDrivers = new Dictionary<string, IDriver>();
        /// <summary>
        /// Filled by LoadDriverAuditors and emptied by UnloadDriverAuditors;
        /// OnConfigurationManagerEvent walks it to push new settings.
        /// </summary>
        private List<IDriverAuditor> m_listAllAuditors = new List<IDriverAuditor>();
        private bool m_bInitialized;

        #region Abstract Methods

        /// <summary>
        /// Called by AddDevices once for each device ID not already open; the returned port is
        /// stored under that ID.
        /// </summary>
        protected abstract T InitializeDevice(IDeviceID devID);
        /// <summary>
        /// Called by RemoveDevices with the stored port before its entry is removed from the
        /// dictionary.
        /// </summary>
        protected abstract void ShutdownDevice(T device);

        #endregion

        /// <summary>
        /// Only builds the two factories over the Drivers folder next to the assembly; no plugin is
        /// loaded until Initialize.
        /// </summary>
        public TelephonyEngine()
        {
            // Load plugins from the specified directory.
            string strFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), cDriversDirectory);
            m_driverFactory = new PluginFactory<IDriver>(new DirectoryInfo(strFile));
            m_auditorFactory = new PluginFactory<IDriverAuditor>(new DirectoryInfo(strFile));
        }

        #region Properties

        public List<IDeviceID> DeviceIDs
        {
            get
            {
                // Returns a new list rather than the live key collection, so Shutdown can hand it
                // to RemoveDevices, which deletes dictionary entries while looping over the list;
                // looping over Keys itself would throw.
                List<IDeviceID> portList = new List<IDeviceID>();
                portList.AddRange(m_dicPorts.Keys);
                return portList;
            }
        }

        public int DeviceCount
        {
            get { return m_dicPorts.Count; }
        }

        /// <summary>
        /// Set true at the end of Initialize and false at the end of Shutdown; subclasses may also
        /// set it.
        /// </summary>
        public bool IsInitialized
        {
            get { return m_bInitialized; }
            protected set { m_bInitialized = value; }
        }

        /// <summary>
        /// Returns the engine's own dictionary, not a copy, so changes made through it skip the
        /// InitializeDevice and ShutdownDevice calls that AddDevices and RemoveDevices make.
        /// </summary>
        protected Dictionary<IDeviceID, T> Devices
        {
            get { return m_dicPorts; }
        }

        protected Dictionary<string, IDriver> ListDrivers
        {
            get { return m_dicDrivers; }
        }
        #endregion

        #region Methods
        /// <summary>
        ///  Initialize the TelephonyEngine.
        /// </summary>
        public virtual void Initialize()
        {
            LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Initializing Telephony Engine.", ToString()));

            // Drivers must be loaded before auditors are assigned, because AssignDriverAuditors
            // binds only to drivers already in the driver dictionary.
            LoadDrivers();
            LoadDriverAuditors();
            AssignDriverAuditors();

            // Subscribe to configuration change events to dynamically change stuff!
            ConfigurationManagerSingleton.GetInstance.SubscribeConfigurationManagerEvents(OnConfigurationManagerEvent);
            // Log messages from the configuration manager go through the same level switch as
            // plugin log events.
            ConfigurationManagerSingleton.GetInstance.SubscribeLogEvents(OnPluginLoggingEvent);

            // Set even if some plugins failed, because load errors are caught and logged per
            // plugin.
            IsInitialized = true;
        }

        /// <summary>
        /// Shutsdown the TelephonyEngine and all its drivers.
        /// </summary>
        public virtual void Shutdown()
        {
            LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Shutting down Telephony Engine.", ToString()));

            // Unsubscribing first stops configuration changes from being pushed to auditors while
            // they are unassigned and unloaded below.
            ConfigurationManagerSingleton.GetInstance.UnsubscribeLogEvents(OnPluginLoggingEvent);
            ConfigurationManagerSingleton.GetInstance.UnsubscribeConfigurationManagerEvents(OnConfigurationManagerEvent);

            // Ports are shut down while their drivers are still loaded; DeviceIDs gives a copy, so
            // removal can edit the dictionary during the loop.
            RemoveDevices(DeviceIDs);
            // Reverse of Initialize: unbind, then unload auditors, then unload drivers.
            UnassignDriverAuditors();
            UnloadDriverAuditors();
            UnloadDrivers();

            IsInitialized = false;
        }

        /// <summary>
        /// Tell the TelephonyDevice containers what TelephonyDevices to add control and monitoring to.
        /// </summary>
        /// <param name="portsToAdd">A list of TelephonyDevices that need to be added and monitored.</param>
        public void AddDevices(List<IDeviceID> portsToAdd)
        {
            // A null list throws here at Count. Each ID already open, including a repeat inside
            // the same list, is logged and skipped: adding A, B, A with nothing open creates ports
            // for A and B and logs A once as already opened.
            LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Adding {1} devices to Telephony Engine.", ToString(), portsToAdd.Count));

            // Now start adding the devices 
            T port;
            foreach (IDeviceID devID in portsToAdd)
            {
                if (!m_dicPorts.ContainsKey(devID))
                {
                    // No try here: if InitializeDevice throws, ports created earlier in the loop
                    // stay open and the remaining IDs are not added.
                    port = InitializeDevice(devID);
                    m_dicPorts.Add(devID, port);
                }
                else
                {
                    LoggerUtil.LogComment(MethodInfo.GetCurrentMethod(), string.Format("{0} - Not adding [{1}] - already opened.", ToString(), devID.ToString()));
                }
            }
        }

        /// <summary>
        /// Tell the TelephonyDevice containers what TelephonyDevices to stop controlling and monitoring.
        /// </summary>
        /// <param name="portsToRemove">A list of TelephonyDevices that need to be stopped.</param>
        public void RemoveDevices(List<IDeviceID> portsToRemove)
        {
            // IDs that are not open are only logged, so removing an unknown or already removed
            // device has no other effect.
            LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Removing {1} devices from Telephony Engine.", ToString(), portsToRemove.Count));

            // Remove the ports that need removed.
            foreach (IDeviceID devID in portsToRemove)
            {
                if (m_dicPorts.ContainsKey(devID))
                {
                    // The port is shut down before its entry is dropped; if ShutdownDevice throws,
                    // the entry stays and later IDs in the list are not processed.
                    ShutdownDevice(m_dicPorts[devID]);
                    m_dicPorts.Remove(devID);
                }
                else
                {
                    LoggerUtil.LogComment(MethodInfo.GetCurrentMethod(), string.Format("{0} - Not removing [{1}] - not opened.", ToString(), devID.ToString()));
                }
            }
        }

        /// <summary>
        /// Set the devices for this spawn. This method will remove any open devices that are not in the
        /// masterDeviceList.
        /// </summary>
        public void SetDevices(List<IDeviceID> masterDeviceList)
        {
            // Works on a diff against the current ports: with A and B open and a master list of B
            // and C, A is removed, C is added and B keeps running. Both loops cast each ID to
            // DeviceID, so another IDeviceID implementation throws InvalidCastException.
            List<IDeviceID> removePortList = new List<IDeviceID>();
            List<IDeviceID> addPortList = new List<IDeviceID>();

            // First find out what none-existent ports need to be added and start them up.
            foreach (DeviceID newport in masterDeviceList)
            {
                if (!m_dicPorts.ContainsKey(newport)) { addPortList.Add(newport); }
            }

            // Now find out what ports need removing that are existent that don't exist in the master port list.
            foreach (DeviceID existport in m_dicPorts.Keys)
            {
                // List.Contains compares by equality one element at a time, so this check is
                // linear in the master list for each open port.
                if (!masterDeviceList.Contains(existport))
                {
                    removePortList.Add(existport);
                }
            }

            // Removals are collected first and applied after the loop because RemoveDevices edits
            // the dictionary whose keys were being enumerated above; removals run before
            // additions.
            this.RemoveDevices(removePortList);
            this.AddDevices(addPortList);
        }
        #endregion

        #region Overridden Methods

        public override string ToString()
        {
            // Used as the prefix of this engine's log messages, including where the engine itself
            // is passed to string.Format.
            return "[TelEng]";
        }

        #endregion
        
        #region Event Handling


        /// <summary>
        /// Event handler for configuration changes through ConfigurationManagerSingleton.
        /// This is setup to trigger configuration changes to the driver plugin assemblies.
        /// </summary>
        public virtual void OnConfigurationManagerEvent(object sender, ConfigurationManagerEventArgs eventArgs)
        {
            if (eventArgs.Section is ConfigurationSectionTelephony)
            {
                LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Telephony Configuration Changed. Updating Settings.", this));
                ConfigurationSectionTelephony telephony = (ConfigurationSectionTelephony)eventArgs.Section;
            }
            else if (eventArgs.Section is ConfigurationSectionAuditor)
            {
                LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Auditor Configuration Changed. Updating Settings.", this));
                ConfigurationSectionAuditor settings = (ConfigurationSectionAuditor)eventArgs.Section;
                // Each loaded auditor gets the new enabled flag and timeout; there is no try, so
                // an exception from one auditor leaves the later ones unchanged.
                foreach (DriverAuditor auditor in m_listAllAuditors)
                {
                    auditor.Enabled = settings.AuditEnabled;
                    auditor.SetAuditTimeoutValue(settings.AuditTimeout);
                }
            }
        }
        /// <summary>
        /// Log events coming from plugins.
        /// </summary>
        private void OnPluginLoggingEvent(object sender, TelephonyLogEventArgs e)
        {
            // Maps the event's level to the matching LoggerUtil call; only errors carry the stack
            // trace, and any other level is dropped by the default branch.
            switch (e.LogLevel)
            {
                case eLogLevel.Error:
                    LoggerUtil.LogError(e.ClassMethod, e.LogType, e.Message, e.StackTrace);
                    break;

                case eLogLevel.Warning:
                    LoggerUtil.LogWarning(e.ClassMethod, e.LogType, e.Message);
                    break;

                case eLogLevel.Comment:
                    LoggerUtil.LogComment(e.ClassMethod, e.LogType, e.Message);
                    break;

                case eLogLevel.Event:
                    LoggerUtil.LogEvent(e.ClassMethod, e.LogType, e.Message);
                    break;

                case eLogLevel.Verbose:
                    LoggerUtil.LogVerbose(e.ClassMethod, e.LogType, e.Message);
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region Driver, Auditor, and Assignment Helpers

        /// <summary>
        /// Loads up driver plugins into our dictionary.
        /// </summary>
        private void LoadDrivers()
        {
        // A null plugin list loads nothing and skips the count message. Each driver is subscribed
        // to logging before Initialize, so messages raised while it initializes reach
        // OnPluginLoggingEvent.
        LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Loading Driver Plugins", this));
            List<IDriver> drivers = m_driverFactory.GetPluginList();
            if (drivers != null)
            {
                foreach (IDriver driver in drivers)
                {
                    try
                    {
                        LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Loading [{1}]", this, driver.DriverID));
                        driver.SubscribeLogEvents(OnPluginLoggingEvent);
                        driver.Initialize();
                        // Just add to the driver dictionary for track-keeping.
                        m_dicDrivers.Add(driver.DriverID, driver);
                    }
                    catch (Exception exc)
                    {
                        // A driver that fails to subscribe or initialize is logged and left out of
                        // the dictionary. The same happens when Add meets a DriverID already
                        // loaded, after that driver's Initialize has run.
                        LoggerUtil.LogError(MethodInfo.GetCurrentMethod(), exc.Message, exc.StackTrace);
                    }
                }
                LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Loaded {1} Drivers.", this, m_dicDrivers.Count));
            }
        }

        private void UnloadDrivers()
        {
            // Each driver is unsubscribed and then shut down; a failure is written to the console,
            // not the log, and the loop moves on. The dictionary is cleared whether or not every
            // driver shut down.
            LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Unloading {1} Driver Plugins", this, m_dicDrivers.Count));
            foreach (IDriver driver in m_dicDrivers.Values)
            {
                try
                {
                    LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Unloading {1}", this, driver));
                    driver.UnsubscribeLogEvents(OnPluginLoggingEvent);
                    driver.Shutdown();
                }
                catch (Exception exc)
                {
                    System.Console.WriteLine(exc.Message + exc.StackTrace);
                }
            }
            m_dicDrivers.Clear();
        }

        /// <summary>
        /// Loads driver auditor plugins into our list.
        /// </summary>
        private void LoadDriverAuditors()
        { 
            // Appends the factory's plugins to the list, then subscribes, initializes and
            // configures each one as a DriverAuditor; failures are logged per auditor, and a
            // failed auditor stays in the list.
            LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Loading Driver Auditor Plugins", this));
            m_listAllAuditors.AddRange(m_auditorFactory.GetPluginList());
            if (m_listAllAuditors != null)
            {
                foreach (DriverAuditor auditor in m_listAllAuditors)
                {
                    try
                    {
                        LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Loading [{1}]", this, auditor.PluginID));
                        auditor.SubscribeLoggingEvent(OnPluginLoggingEvent);
                        auditor.Initialize();
                        // Settings are read for every auditor, so all get the same enabled flag
                        // and timeout, the same values OnConfigurationManagerEvent applies later.
                        ConfigurationSectionAuditor config = ConfigurationManagerSingleton.GetInstance.GetSection<ConfigurationSectionAuditor>();
                        auditor.Enabled = config.AuditEnabled;
                        auditor.SetAuditTimeoutValue(config.AuditTimeout);
                    }
                    catch (Exception exc)
                    {
                        LoggerUtil.LogError(MethodInfo.GetCurrentMethod(), exc.Message, exc.StackTrace);
                    }
                }
                LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Loaded {1} Driver Auditors.", this, m_listAllAuditors.Count));
            }
        }

        private void UnloadDriverAuditors()
        {
            LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Unloading {1} Driver Auditor Plugins", this, m_listAllAuditors.Count));
            foreach (DriverAuditor auditor in m_listAllAuditors)
            {
                try
                {
                    LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Unloading {1}", this, auditor.PluginID));
                    // Shutdown runs before unsubscribing, so an auditor's shutdown log messages
                    // are still received; if Shutdown throws, that auditor stays subscribed.
                    auditor.Shutdown();
                    // The list is cleared after the loop, like the driver dictionary.
                    auditor.UnsubscribeLoggingEvent(OnPluginLoggingEvent);
                }
                catch (Exception exc)
                {
                    System.Console.WriteLine(exc.Message + exc.StackTrace);
                }
            }
            m_listAllAuditors.Clear();
        }

        /// <summary>
        /// Create the Driver<--->Auditor symbiosis
        /// </summary>
        private void AssignDriverAuditors()
        {
            // A single try wraps the whole loop, so one failing registration stops all later
            // assignments. Listed IDs with no loaded driver are skipped: an auditor listing X and
            // Y with only X loaded is bound to X alone.
            try
            {
                LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Assigning Driver Auditor to Drivers.", this));
                foreach (DriverAuditor auditor in m_listAllAuditors)
                {
                    LoggerUtil.LogComment(MethodInfo.GetCurrentMethod(), string.Format("{0} - Attempting to assign {1} Drivers to {2}.", this, auditor.ListDriverID.Count, auditor.PluginID));
                    foreach (string driverId in auditor.ListDriverID)
                    {
                        if (m_dicDrivers.ContainsKey(driverId))
                        { 
                            // Bind the driver and auditor together. Drivers pass configuration information to auditors (e.g. commands)
                            // and Auditors execute on that information to audit the driver.
                            auditor.RegisterDriver(m_dicDrivers[driverId]);
                            // The link is made in both directions, which UnassignDriverAuditors
                            // undoes from both sides.
                            m_dicDrivers[driverId].RegisterAuditor(auditor);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LoggerUtil.LogError(MethodInfo.GetCurrentMethod(), exc);
            }
        }

        /// <summary>
        /// Attempts to unassign any existing DriverAuditors from their assigned Drivers.
        /// </summary>
        private void UnassignDriverAuditors()
        {
            // Auditors drop all their drivers first, then every loaded driver unregisters its
            // auditor, including drivers never assigned one. As in AssignDriverAuditors, one
            // exception ends the rest.
            try
            {
                LoggerUtil.LogWarning(MethodInfo.GetCurrentMethod(), string.Format("{0} - Unassigning Driver Auditor from Drivers.", this));
                foreach (DriverAuditor auditor in m_listAllAuditors)
                {
                    auditor.UnregisterDriver();
                }

                foreach (IDriver driver in m_dicDrivers.Values)
                {
                    driver.UnregisterAuditor();
                }
            }
            catch (Exception exc)
            {
                LoggerUtil.LogError(MethodInfo.GetCurrentMethod(), exc);
            }
        }
        #endregion
    }
}
