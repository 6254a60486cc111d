/*
 * Loads telephony driver plugins and driver auditor plugins from one directory, binds them to each
 * other, and tears them down again in reverse order. Initialize builds two plugin factories over
 * the same path, subscribes to and initializes each driver, initializes each auditor and applies
 * the auditor configuration section to it, binds each auditor to the loaded drivers whose IDs it
 * lists, and then subscribes to configuration changes. Shutdown undoes these steps in reverse:
 * configuration events, auditor bindings, auditors, then drivers. Driver connection changes are
 * logged and passed to OnConnectionChanged subscribers, fatal driver errors are logged, and
 * derived classes supply the device list and the port setup.
 */
using jaltaRen.IQInterfaces;
using System;
using System.Collections.Generic;
using jaltaRen.IQFramework;
using System.IO;
using System.Reflection;

using jaltaRen.Common;
using jaltaRen.Ivr.Common.Drivers;
using jaltaRen.Framework.Configuration;
using jaltaRen.Framework.Common.Alarms;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Hosts and controls the telephony driver plugins and their auditors.
    /// </summary>
    public abstract class TelephonyEngine<T> where T: IPort
    {
        #region Private Instance Data
        /// <summary>
        /// Loaded drivers keyed by DriverID. Add throws on a duplicate ID, and LoadDrivers catches
        /// that, so a second driver with the same ID is unsubscribed and shut down instead of being
        /// kept.
        /// </summary>
        private Dictionary<string, IDriver> m_dicDrivers = new Dictionary<string,IDriver>();
        /// <summary>
        /// Every auditor the auditor factory returned. AssignDriverAuditors, the configuration
        /// handler and Shutdown all iterate it, and UnloadDriverAuditors empties it.
        /// </summary>
        private List<IDriverAuditor> m_listAllAuditors = new List<IDriverAuditor>();
        #endregion


        #region Private Constants
        /// <summary>
        /// Subfolder name used when Initialize gets no path; it is combined with the folder of the
        /// executing assembly.
        /// </summary>
        private const string cDriversDirectory = "Drivers";
        #endregion


        #region Constructors

        public TelephonyEngine()
        {
        }
        #endregion



        public abstract List<IDeviceID> DeviceIDs { get; }

        protected abstract void SetupPorts();

        /// <summary>
        /// Set to true only at the end of Initialize and back to false at the end of Shutdown, so
        /// an exception partway through Initialize leaves it false.
        /// </summary>
        private bool m_bInitialized = false;
        public bool IsInitialized 
        {
            get { return m_bInitialized; }
            protected set { m_bInitialized = value; }
        }

        #region Private Methods
        /// <summary>
        /// Both factories are created in Initialize, and LoadDrivers and LoadDriverAuditors use
        /// them, so those loaders can only run after the factories exist.
        /// </summary>
        private PluginFactory<IDriver> m_driverFactory = null;
        private PluginFactory<IDriverAuditor> m_auditorFactory = null;
        #endregion

        #region Protected Properties
        protected Dictionary<string, IDriver> Drivers
        {
            get { return m_dicDrivers; }
        }
        #endregion


        public override string ToString()
        {
            return "[TelEng]";
        }

        #region Public Methods
        public virtual void Initialize(string driverPath)
        {
            Logger.Log(Level.Info, string.Format("{0} - Initializing Telephony Engine.", this.ToString()));

            // For example, a null or empty driverPath with the assembly in a folder Svc gives
            // Svc\Drivers. Any other value is used exactly as given.
            string subPath = string.IsNullOrEmpty(driverPath) == true ?
                                Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), cDriversDirectory) :
                                driverPath;

            Logger.Log(Level.Info, string.Format("{0} - The driver path is {1}.", this.ToString(), subPath));

            // Both factories scan the same directory; each is asked for a different plugin
            // interface.
            m_driverFactory = new PluginFactory<IDriver>(new DirectoryInfo(subPath));
            m_auditorFactory = new PluginFactory<IDriverAuditor>(new DirectoryInfo(subPath));

            // The handler only logs the assembly name and returns null, so it adds a log line for
            // each failed lookup and does not resolve anything.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

            // Drivers must be loaded before auditors are assigned, because AssignDriverAuditors
            // finds drivers by ID in m_dicDrivers.
            LoadDrivers();
            LoadDriverAuditors();
            AssignDriverAuditors();

            // From here on, an auditor configuration change re-applies the enable flag and the
            // timeout to every loaded auditor.
            ConfigurationManagerSingleton.GetInstance.SubscribeConfigurationManagerEvents(OnConfigurationManagerEvent);

            IsInitialized = true;
        }

        public virtual void Initialize()
        {
            // An empty path selects the default Drivers folder next to the assembly.
            Initialize(string.Empty);
        }

        public virtual void Shutdown()
        {
            Logger.Log(Level.Alert, string.Format("{0} - Shutting down Telephony Engine.", this.ToString()));

            // Configuration events are dropped first, so the auditor handler no longer walks the
            // list that is about to be cleared.
            ConfigurationManagerSingleton.GetInstance.UnsubscribeConfigurationManagerEvents(OnConfigurationManagerEvent);

            // Bindings are removed while both auditors and drivers are still alive; after that the
            // auditors, then the drivers, are shut down.
            UnassignDriverAuditors();
            UnloadDriverAuditors();
            UnloadDrivers();

            // Removal works even with a new delegate instance, because delegates compare equal
            // when their target and method match.
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(CurrentDomain_AssemblyResolve);

            IsInitialized = false;
        }

        protected virtual void OnConfigurationManagerEvent(object sender, ConfigurationManagerEventArgs eventArgs)
        {
            // A change to the telephony section is only logged; no setting is re-applied.
            if(eventArgs.Section is ConfigurationSectionTelephony)
            {
                Logger.Log(Level.Info, string.Format("{0} - Telephony Configuration Changed. Updating Settings.", this));
                return;
            }
            else if (eventArgs.Section is ConfigurationSectionAuditor)
            {
                Logger.Log(Level.Info, string.Format("{0} - Auditor Configuration Changed. Updating Settings.", this));
                ConfigurationSectionAuditor currentAuditorConfigSection = (ConfigurationSectionAuditor)eventArgs.Section;
                // The foreach casts every entry to DriverAuditor, so each auditor plugin must
                // derive from that class.
                foreach (DriverAuditor auditor in m_listAllAuditors)
                {
                    auditor.Enabled = currentAuditorConfigSection.AuditEnabled;
                    auditor.SetAuditTimeoutValue(currentAuditorConfigSection.AuditTimeout);
                }
            }
        }

        virtual protected Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Logger.Log(Level.Alert, string.Format("{0} - Assembly Resolved Issue! {1}", this, args.Name));
            // Returning null tells the runtime that this handler cannot supply the assembly, so
            // the load fails as it would without the handler.
            return null;
        }

        /// <summary>
        /// No-op alarm hook for derived engines; each driver is subscribed to it at load time.
        /// </summary>
        protected virtual void OnAlarmEvent(object sender, AlarmEventArgs e)
        {

        }

        protected void OnGlobalDriverEvent(object sender, GlobalDriverEventArgs e)
        {
            try
            {
                // Other GlobalDriverEventArgs types are ignored. Exceptions from the handlers,
                // including their null-argument checks, are logged here and not passed back to the
                // raising driver.
                if (e is DriverConnectionChangedArgs)
                {
                    HandleDriverConnectionChanged(e as DriverConnectionChangedArgs);
                }
                else if (e is DriverFatalErrorArgs)
                {
                    HandleDriverFatalError(e as DriverFatalErrorArgs);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        protected virtual void HandleDriverFatalError(DriverFatalErrorArgs driverFatalErrorArgs)
        {
            if (driverFatalErrorArgs == null)
            {
                throw new ArgumentNullException("driverFatalErrorArgs");
            }

            // For example, Message "Link lost" and Source "Drv" give "Link lost, Source: Drv". A
            // null or empty Message gives "Unknown Fatal Error", and Source is dropped.
            string logMessage = string.IsNullOrEmpty(driverFatalErrorArgs.Message) ?
                   "Unknown Fatal Error" :
                   driverFatalErrorArgs.Message + ", Source: " + driverFatalErrorArgs.Source;

            Logger.Log(Level.Fatal, logMessage);
        }

        /// <summary>
        /// Called when a driver connection has changed. Currently this DOES NOT cover switchover or an
        /// underlying connection issue like a ping timeout for a VRU session. Currently these types of
        /// connection changes are handled via an alarm event.
        /// Additionally this method accumulates the connection changes by driver and then raises a
        /// driver connection changed event to the database (either up or down). A call to this method more then
        /// one time will report on only the last connection state. If the driver changes state (from online->offline
        /// or offline->online) the driver's device must be removed from the events to send list to avoid duplicates.
        /// </summary>
        virtual protected void HandleDriverConnectionChanged(DriverConnectionChangedArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // e.Devices must not be null, because its Count is read for the log line.
            Logger.Log(Level.Info, string.Format("{0} - Driver connection Changed: {1}, {2} devices affected.", this, e.ToString(), e.Devices.Count));
            
            // Passes the same args object to the OnConnectionChanged subscribers through
            // EventsHelper.
            EventsHelper.Fire(m_onConnectionChanged, e);        
        }

        #region Private Methods
        private void LoadDrivers()
        {
            Logger.Log(Level.Info, string.Format("{0} - Loading Driver Plugins", this));

            List<IDriver> plugins = m_driverFactory.GetPluginList();

            // A null plugin list skips loading and the count log entirely.
            if (plugins != null)
            {
                foreach (IDriver driver in plugins)
                {
                    try
                    {
                        Logger.Log(Level.Info, string.Format("{0} - Loading and subscribing to events [{1}]", this, driver));
                        
                        // Events are subscribed before Initialize so events raised during
                        // initialization reach the engine. On failure the catch undoes the
                        // subscription.
                        driver.SubscribeEvents(OnGlobalDriverEvent, OnAlarmEvent);
                        driver.Initialize();
                        
                        // A driver whose Initialize or Add throws is left out of the dictionary,
                        // and its event subscription is removed and it is shut down.
                        m_dicDrivers.Add(driver.DriverID, driver);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                        try
                        {
                            driver.UnsubscribeEvents(OnGlobalDriverEvent, OnAlarmEvent);
                            // A failure during this cleanup is logged, and the loop continues with
                            // the next plugin.
                            driver.Shutdown();
                        }
                        catch (Exception shutdownEx)
                        {
                            Logger.Log(shutdownEx);
                        }
                    }
                }
                Logger.Log(Level.Info, string.Format("{0} - Loaded {1} Drivers.", this, m_dicDrivers.Count));
            }
        }

        private void UnloadDrivers()
        {
            Logger.Log(Level.Info, string.Format("{0} - Unloading {1} Driver Plugins", this, m_dicDrivers.Count));

            // Each driver is unsubscribed and shut down even if an earlier one throws. Errors here
            // are written to the console rather than to the logger.
            foreach (IDriver driver in m_dicDrivers.Values)
            {
                try
                {
                    Logger.Log(Level.Alert, string.Format("{0} - Unloading Driver {1}", this, driver));
                    driver.UnsubscribeEvents(OnGlobalDriverEvent, OnAlarmEvent);
                    driver.Shutdown();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message + ex.StackTrace);
                }
            }

            // Clearing the dictionary lets a later Initialize add the same driver IDs again
            // without a duplicate-key exception.
            m_dicDrivers.Clear();
        }

        private void LoadDriverAuditors()
        {
            Logger.Log(Level.Info, string.Format("{0} - Loading Driver Auditor Plugins", this));
            // Factory results are appended to the shared list that later assignment, configuration
            // updates and shutdown all use.
            m_listAllAuditors.AddRange(m_auditorFactory.GetPluginList());
            if (m_listAllAuditors != null)
            {
                foreach (DriverAuditor auditor in m_listAllAuditors)
                {
                    try
                    {
                        Logger.Log(Level.Info, string.Format("{0} - Loading [{1}]", this, auditor.PluginID));

                        // An exception from one auditor is logged and the loop moves on, but that
                        // auditor stays in the list and is still assigned and shut down later.
                        auditor.Initialize();
                        // The auditor section is fetched again for each setting and for each
                        // auditor.
                        auditor.Enabled = ConfigurationManagerSingleton.GetInstance.GetSection<ConfigurationSectionAuditor>().AuditEnabled;
                        auditor.SetAuditTimeoutValue(ConfigurationManagerSingleton.GetInstance.GetSection<ConfigurationSectionAuditor>().AuditTimeout);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }
                Logger.Log(Level.Info, string.Format("{0} - Loaded {1} Driver Auditors.", this, m_listAllAuditors.Count));
            }
        }

        private void UnloadDriverAuditors()
        {
            // The auditor list is cleared afterwards, so calling Initialize again after Shutdown
            // loads a fresh set of auditors.
            Logger.Log(Level.Info, string.Format("{0} - Unloading {1} Driver Auditor Plugins",this, m_listAllAuditors.Count));

            foreach (DriverAuditor auditor in m_listAllAuditors)
            {
                try
                {
                    Logger.Log(Level.Info, string.Format("{0} - Unloading Drive Auditor Plugins {1}", this, auditor.PluginID));
                    auditor.Shutdown();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }

            m_listAllAuditors.Clear();
        }

        private void AssignDriverAuditors()
        {
            try
            {
                Logger.Log(Level.Info, string.Format("{0} - Assigning Driver Auditor to Drivers.", this));

                foreach (DriverAuditor auditor in m_listAllAuditors)
                {
                    Logger.Log(Level.Info, string.Format("{0} - Attempting to assign {1} Drivers to {2}.", this, auditor.ListDriverID.Count, auditor.PluginID));
                    // IDs that an auditor lists but that match no loaded driver are skipped
                    // without logging.
                    foreach (string id in auditor.ListDriverID)
                    {
                        if (m_dicDrivers.ContainsKey(id))
                        {
                            //The auditor and driver bind 1-to-1, so it's ok to establish 2-way binding
                            auditor.RegisterDriver(m_dicDrivers[id]);
                            m_dicDrivers[id].RegisterAuditor(auditor);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A single try wraps both loops, so one exception stops the assignment for every
                // remaining auditor and driver ID.
                Logger.Log(ex);
            }
        }

        private void UnassignDriverAuditors()
        {
            try
            {
                Logger.Log(Level.Alert, string.Format("{0} - Unassigning Driver Auditor from Drivers.", this));

                foreach (DriverAuditor auditor in m_listAllAuditors)
                {
                    // Auditors are unbound first and then drivers. An exception in either loop
                    // skips everything after it, because both share one try.
                    auditor.UnregisterDriver();
                }
                foreach (IDriver driver in m_dicDrivers.Values)
                {
                    driver.UnregisterAuditor();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        #endregion

        /// <summary>
        /// Backing delegate for OnConnectionChanged. The custom add and remove change it directly
        /// with += and -=.
        /// </summary>
        private Action<DriverConnectionChangedArgs> m_onConnectionChanged;
        public event Action<DriverConnectionChangedArgs> OnConnectionChanged
        {
            add { m_onConnectionChanged += value;}
            remove { m_onConnectionChanged -= value; }
        }
        #endregion
    }
}
