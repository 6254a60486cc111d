/*
 * An abstract controller takes ownership of the driver plugins that a configuration map names for
 * it. It starts and stops those drivers for one device, forwards commands to them, and passes
 * their events and logs on to its own subscribers. Calls must follow this order: the constructor
 * leaves the status UNINITIALIZED, and Initialize picks drivers by ControllerID or
 * ControllerIDShort and moves the status to DISCONNECTED. Connect then subscribes to each driver
 * and starts the device, setting CONNECTED, and Disconnect undoes this. Shutdown disconnects and
 * clears back to UNINITIALIZED. The status field gates Connect, Disconnect, Recover and
 * ExecuteCommandSync. The device ID stored by Connect is reused later by Shutdown, the device-log
 * subscription methods and FireLogEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.IQInterfaces;
using jaltaRen.IQFramework;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Contains all the runtime code used for controllers.
    /// </summary>
    [Obsolete("Contains all the runtime code used for controllers. No longer in use.")]
    public abstract class ControllerBase : IController, IDisposable, IAsyncCommandProcessor, ISyncCommandProcessor, IPlugin
    {
        /// <summary>
        /// Provides a constructor for the ControllerBase class.
        /// </summary>
        public ControllerBase()
        {
            // IsInitialized treats every value except UNINITIALIZED as initialized, so Connect,
            // Disconnect and ExecuteCommandSync throw until Initialize has found drivers.
            ControllerStatus = eControllerStatus.UNINITIALIZED;

            m_driverList = new List<IDriver>();

            m_dependentControllers = new List<string>();
            // This virtual call runs a derived override before the derived constructor body. The
            // dependency list must already exist, which is why it is created on the line above.
            SetDependentControllers();
        }

        #region PROPERTIES

        /// <summary>
        /// Gets or sets the Controller Configuration Relative Path value.
        /// </summary>
        public string ConfigurationRelativePath
        {
            get { return m_configPath; }
            set { m_configPath = value; }
        }

        /// <summary>
        /// Controller ID unique to each controller.
        /// </summary>
        public abstract string ControllerID
        {
            get;
        }

        /// <summary>
        /// A second key that FindControllerConfiguration accepts. FireLogEvent also writes it as
        /// the Section of log entries that are not device logs.
        /// </summary>
        protected abstract string ControllerIDShort
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating the controller's status.
        /// </summary>
        public eControllerStatus ControllerStatus
        {
            get { return m_controllerStatus; }
            protected set { m_controllerStatus = value; }
        }

        /// <summary>
        /// Gets a list of the controllers the ControllerBase Object is dependent upon. (Server Controllers)
        /// </summary>
        public List<string> DependentControllers
        {
            // Returns the live list rather than a copy, so SetDependentControllers overrides and
            // callers add entries to it directly.
            get { return m_dependentControllers; }
        }
        
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        /// <summary>
        /// Gets whether the controller has been initialized.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                bool retVal = false;

                // DISCONNECTED and CONNECTED both count as initialized here.
                if(m_controllerStatus != eControllerStatus.UNINITIALIZED)
                {
                    retVal = true;
                }

                return retVal;
            }
        }

        public Version PluginVersion
        {
            get 
            {
                // A parameterless Version is 0.0, so every controller reports that version.
                return new Version();
            }
        }

        public string PluginID
        {
            // The plugin identity is the controller identity, so the two cannot differ.
            get { return ControllerID; }
        }

        #endregion

        #region EVENTS

        private string m_configPath = "\\Controllers\\ControllerConfiguration.xml";

        // Event Controller Events
        private event EventHandler<TelephonyEventArgs> m_ControllerEvent;

        /// <summary>
        /// Suscribes an EventHandler to the ControllerEvent event.
        /// </summary>
        public void SubscribeControllerEvent(EventHandler<TelephonyEventArgs> handler)
        {
            // Once Connect has run, handlers added here receive driver events passed on by
            // OnDriverEvent.
            this.m_ControllerEvent += handler;
        }

        /// <summary>
        /// Unsuscribes an EventHandler to the ControllerEvent event.
        /// </summary>
        public void UnsubscribeControllerEvent(EventHandler<TelephonyEventArgs> handler)
        {
            this.m_ControllerEvent -= handler;
        }

        // Log Events
        private event EventHandler<TelephonyLogEventArgs> m_LogEvent;

        /// <summary>
        /// Suscribes an EventHandler to the LogEvent event.
        /// </summary>
        public void SubscribeLogEvent(EventHandler<TelephonyLogEventArgs> handler)
        {
            this.m_LogEvent += handler;
        }

        /// <summary>
        /// Unsuscribes an EventHandler to the LogEvent event.
        /// </summary>
        public void UnsubscribeLogEvent(EventHandler<TelephonyLogEventArgs> handler)
        {
            this.m_LogEvent -= handler;
        }

        /// <summary>
        /// Only drivers already in the list when this runs get the handler, so it has an effect
        /// only after Initialize has filled the list.
        /// </summary>
        public void SubscribeDriverLogEventHandler(EventHandler<TelephonyLogEventArgs> handler)
        {
            if(m_driverList != null)
            {
                foreach(IDriver driver in m_driverList)
                {
                    driver.SubscribeLogEvents(handler);
                }
            }
        }

        public void UnsubscribeDriverLogEventHandler(EventHandler<TelephonyLogEventArgs> handler)
        {
            if (m_driverList != null)
            {
                foreach (IDriver driver in m_driverList)
                {
                    driver.UnsubscribeLogEvents(handler);
                }
            }
        }

        public void SubscribeDriverDeviceLogEventHandler(EventHandler<TelephonyLogEventArgs> handler)
        {
            if (m_driverList != null)
            {
                foreach (IDriver driver in m_driverList)
                {
                    // Uses the device stored by Connect. Before Connect runs, that field is still
                    // null.
                    driver.SubscribeDeviceLogEvents(m_deviceID, handler);
                }
            }
        }

        public void UnsubscribeDriverDeviceLogEventHandler(EventHandler<TelephonyLogEventArgs> handler)
        {
            if (m_driverList != null)
            {
                foreach (IDriver driver in m_driverList)
                {
                    driver.UnsubscribeDeviceLogEvents(m_deviceID, handler);
                }
            }
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Initialize ControllerBase for use.
        /// </summary>
        /// <param name="driverList">List of initialized Driver Plugins.</param>
        /// <param name="controllerConfig">Configured driver types keyed by controller name.</param>
        public void Initialize(List<IDriver> driverList, Dictionary<string, List<string>>controllerConfig)
        {
            // Re-initializing first disconnects the stored device and empties the driver list, so
            // drivers from an earlier call do not pile up.
            if(this.IsInitialized)
            {
                this.Shutdown();
            }

            // Shutdown resets the status to UNINITIALIZED, so this block runs on a repeat call as
            // well as the first.
            if(!this.IsInitialized)
            {
                // Example: with config { "CTRL_A": ["DriverX", "DriverY"] } and ControllerID
                // "CTRL_A", m_driverTypes becomes that two-item list. With no matching key it
                // keeps its empty value, and the else branch below logs that no drivers are
                // configured. A null dictionary throws in the foreach.
                this.FindControllerConfiguration(controllerConfig);
                
                if(m_driverTypes != null && m_driverTypes.Count > 0)
                {
                    // The drivers returned here for the configured type names are the ones this
                    // controller will start, stop and send commands to.
                    List<IDriver> driverObjectList = ClassHelper.GetTypeFromList<IDriver>(driverList.ToArray(), m_driverTypes);

                    if(driverObjectList.Count > 0)
                    {
                        m_driverList.AddRange(driverObjectList);
                        // Only a non-empty match moves the status out of UNINITIALIZED. In both
                        // failure branches the controller stays uninitialized, and a later Connect
                        // throws.
                        m_controllerStatus = eControllerStatus.DISCONNECTED;

                        this.FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Error, eLogType.FW_CONTROLLERS, string.Format("Successfully Initialized {0}.", this.ControllerID)));
                    }
                    else
                    {
                        this.FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Error, eLogType.FW_CONTROLLERS, string.Format("Failed to initialize {0}. Could not find drivers against configuration.", this.ControllerID)));
                    }
                }
                else
                {
                    this.FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Error, eLogType.FW_CONTROLLERS, string.Format("Failed to initialize {0}. Could not find any configured drivers.", this.ControllerID)));
                }
            }
        }

        /// <summary>
        /// Shut down ControllerBase.
        /// </summary>
        public void Shutdown()
        {
            if(this.IsInitialized)
            {
               // Stops the device that the last Connect started, using the stored ID, before the
               // drivers are dropped.
               this.Disconnect(m_deviceID);

               m_driverList.Clear();
               // A new list is assigned rather than calling Clear because m_driverTypes may be the
               // very list held in the caller's configuration dictionary. Clearing it would empty
               // that entry.
               m_driverTypes = new List<string>();

               m_controllerStatus = eControllerStatus.UNINITIALIZED;
            }
        }

        /// <summary>
        /// Connect the controller for use.
        /// </summary>
        public virtual void Connect(IDeviceID deviceID)
        {
            if(!this.IsInitialized)
            {
                throw new InvalidOperationException(String.Format("[{0}] - Has not been properly initialized. Cannot connect.", this.ControllerID));
            }

            this.FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Event, eLogType.FW_CONTROLLERS, string.Format("Attempting to connect {0}...", this.ControllerID)));

            try
            {
                // The ID is stored first so that Shutdown, the device-log subscription methods and
                // FireLogEvent can use it later.
                this.m_deviceID = deviceID;
                
                if(m_driverList != null)
                {
                    foreach(IDriver driver in m_driverList)
                    {
                        // Subscribing before StartDevice means any events a driver raises while
                        // starting are already passed on.
                        driver.SubscribeDriverEvents(deviceID, OnDriverEvent);
                        driver.SubscribeDeviceLogEvents(deviceID, OnDriverLogEvent);

                        driver.StartDevice(deviceID);
                    }
                }

                // The status reaches CONNECTED only if every driver started without throwing. An
                // exception is logged and not rethrown, which keeps the earlier status and leaves
                // any drivers started before the failure running.
                this.m_controllerStatus = eControllerStatus.CONNECTED;

                this.FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Event, eLogType.FW_CONTROLLERS, string.Format("successfully connected {0}...", this.ControllerID)));

            }
            catch(Exception e)
            {
                this.FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), e.Message, e.StackTrace));
            }

        }

        /// <summary>
        /// Disconnect the controller from use.
        /// </summary>
        public virtual void Disconnect(IDeviceID deviceID)
        {
            if(!this.IsInitialized)
            {
                throw new InvalidOperationException(String.Format("Uninitialized"));
            }

            this.FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Event, eLogType.FW_CONTROLLERS, string.Format("Attempting to disconnect {0}...", this.ControllerID)));
            try
            {
                if(m_driverList != null)
                {
                    foreach(IDriver driver in m_driverList)
                    {
                        // Stopping before unsubscribing lets events raised during the stop still
                        // reach this controller.
                        driver.StopDevice(deviceID);

                        driver.UnsubscribeDriverEvents(deviceID, OnDriverEvent);
                        driver.UnsubscribeDeviceLogEvents(deviceID, OnDriverLogEvent);
                    }
                }


                // When called from Shutdown, this DISCONNECTED value is replaced right away by
                // UNINITIALIZED.
                this.m_controllerStatus = eControllerStatus.DISCONNECTED;

                this.FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Event, eLogType.FW_CONTROLLERS, string.Format("Successfully disconnected {0}.", this.ControllerID)));

               
            }
            catch(Exception e)
            {
               // The exception is only logged, so Shutdown goes on to clear the drivers even if a
               // driver failed to stop.
               this.FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), e.Message, e.StackTrace));
            }
        }

        public virtual void Recover()
        {
            // The base implementation only enforces the initialization precondition and does
            // nothing else.
            if(!this.IsInitialized)
            {
                throw new InvalidOperationException(String.Format("Uninitialized"));
            }
        }

        #endregion

        #region OVERRIDE METHODS

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retVal = false;

            // Any IController with the same ControllerID counts as equal, even a different
            // instance. The is check also fails for null.
            if(obj != null && obj is IController)
            {
                if(((IController)obj).ControllerID == this.ControllerID)
                {
                    retVal = true;
                }
            }


            return retVal;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        public override string ToString()
        {
            return this.ControllerID;
        }

        public virtual TelephonyResponse ExecuteCommandSync(TelephonyRequestSync request)
        {
            TelephonyResponse retVal = null;

            if(!this.IsInitialized)
            {
                throw new InvalidOperationException(string.Format("{0} Controller has not been initialized!", this.ControllerID));
            }

            // The first driver to return a non-null response wins, and later drivers are not
            // asked. Example: with drivers [A, B], if A returns null and B returns a response, B's
            // response is returned. With no response at all, the result is null.
            foreach(IDriver driver in m_driverList)
            {
                retVal = driver.ExecuteCommandSync(request);

                if(retVal != null)
                {
                    break;
                }
            }

            return retVal;
        }

        public virtual bool ExecuteCommandAsync(TelephonyRequestAsync request)
        {
            // Unlike the sync path, this does not check initialization. It sends the request to
            // every driver and returns true whenever at least one driver exists, whatever each
            // driver does with it. An empty list gives false.
            bool retVal = false;

            foreach(IDriver driver in m_driverList)
            {
                driver.ExecuteCommandAsync(request);
                retVal = true;
            }

            return retVal;
        }
        #endregion

        #region PRIVATE METHODS

        protected void FindControllerConfiguration(Dictionary<string, List<string>> controllerConfig)
        {
            foreach(KeyValuePair<string, List<string>> pair in controllerConfig)
            {
                // The first entry whose key equals either the full or the short ID is used.
                // Dictionary enumeration order is not defined, so if both keys are present, either
                // one may be picked.
                if(pair.Key == this.ControllerID || pair.Key == this.ControllerIDShort)
                {
                    // This keeps a reference to the configuration's own list, not a copy.
                    m_driverTypes = pair.Value;
                    break;
                }
            }
        }

        #endregion

        #region VIRTUAL METHODS

        /// <summary>
        /// Set controllers if dependecies between controllers exist.
        /// </summary>
        protected virtual void SetDependentControllers()
        {
            // do nothing
        }

        #endregion

        #region EVENT HANDLERS

        /// <summary>
        /// Driver events are republished unchanged to the ControllerEvent subscribers. The method
        /// is virtual so a derived controller can intercept them.
        /// </summary>
        public virtual void OnDriverEvent(Object sender, TelephonyEventArgs e)
        {
            FireControllerEvent(e);
        }

        protected void OnDriverLogEvent(Object sender, TelephonyLogEventArgs e)
        {
            // Driver device logs go straight to subscribers and skip the tagging that FireLogEvent
            // applies.
            EventHelper.FireEvent<TelephonyLogEventArgs>(this.m_LogEvent, e);
        }

        #endregion

        #region FIRE EVENTS

        protected void FireLogEvent(TelephonyLogEventArgs logEventArgs)
        {
            this.FireLogEvent(this, logEventArgs);
        }

        protected void FireLogEvent(object sender, TelephonyLogEventArgs logEventArgs)
        {
            // Device logs are stamped with this controller's ID, and with the connected device
            // when they carry none. All other logs get ControllerIDShort as their Section.
            if(logEventArgs is DeviceLogEventArgs)
            {
                DeviceLogEventArgs log = logEventArgs as DeviceLogEventArgs;

                log.ControllerID = ControllerID;

                if(log.DeviceID == null)
                {
                    log.DeviceID = m_deviceID;    
                }
            }
            else
            {
                logEventArgs.Section = this.ControllerIDShort;
            }


            EventHelper.FireEvent<TelephonyLogEventArgs>(this.m_LogEvent, logEventArgs, true);
        }
        
        protected void FireControllerEvent(TelephonyEventArgs args)
        {
            EventHelper.FireEvent<TelephonyEventArgs>(this.m_ControllerEvent, args);
        }

        #endregion

        #region PRIVATE VARIABLES

        /// <summary>
        /// Starts empty, so an Initialize call with no matching key takes the no-configured-drivers
        /// branch instead of using stale types.
        /// </summary>
        private List<string> m_driverTypes = new List<string>();

        private eControllerStatus m_controllerStatus;
        private List<IDriver> m_driverList;
        private List<string> m_dependentControllers;
        /// <summary>
        /// Set only by Connect and null until then. Shutdown and FireLogEvent read it.
        /// </summary>
        private IDeviceID m_deviceID;
     
        private bool m_enabled = true;

        #endregion

        #region IDispose Members

        public void Dispose()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
