/*
 * Tracks a set of drivers and per-device auditors, and runs a background thread that periodically
 * asks each device auditor to audit. Drivers are registered by ID and subscribed to global events.
 * Each device auditor registered afterwards is subscribed to device events on every driver
 * registered at that moment, and those events are routed back to it by device ID. The audit thread
 * wakes every 10 seconds or when signalled, copies the enabled flag and the auditor list under the
 * shared lock, and audits only while enabling is on and the event broker reports a connected
 * proxy. Call Initialize to start the thread and Shutdown to stop it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common.Drivers;
using jaltaRen.Ivr.Common.Performance;
using jaltaRen.IQInterfaces;


namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Base Audit class to monitor drivers directly related to a platform.
    /// </summary>
    public abstract class DriverAuditor :
        IDriverAuditor,
        IPlugin
    {
        #region Private Members

        #region Class Const(s)

        /// <summary>
        /// How long each loop of the audit thread waits; signalling m_resetThread ends the wait
        /// early.
        /// </summary>
        private const int cAuditEvaluationRate = 10000; // 10s
        private const int cDriversEventPollRate = 500;
        
        #endregion

        /// <summary>
        /// Toggled through Enabled and read by the audit thread under m_lockAudit at the start of
        /// each cycle.
        /// </summary>
        private bool m_bAuditingEnabled = false;
        /// <summary>
        /// Guards both dictionaries and the enabled flag; Monitor locks are re-entrant, so methods
        /// that call each other while holding it do not deadlock.
        /// </summary>
        private object m_lockAudit = new object();

        /// <summary>
        /// Keyed by DriverID. Registering the same ID twice keeps the first driver and does not
        /// subscribe the second one's events.
        /// </summary>
        protected Dictionary<string, IDriver> m_dicDrivers = new Dictionary<string, IDriver>();
        /// <summary>
        /// One auditor per device ID; registering an ID that is already present is ignored.
        /// </summary>
        private Dictionary<IDeviceID, DriverAuditorDevice> m_dicDeviceAuditors = new Dictionary<IDeviceID, DriverAuditorDevice>();

        /// <summary>
        /// Auto-reset, so one Set wakes the audit thread's current or next wait once.
        /// </summary>
        private AutoResetEvent m_resetThread;
        private Thread m_threadAudit;
        /// <summary>
        /// Loop condition for the audit thread; it is written without the lock and only takes
        /// effect once the thread wakes.
        /// </summary>
        private bool m_bAuditRunning = false;

        #endregion

        #region Properties

        /// <summary>
        /// Returns unique plugin id
        /// </summary>
        public abstract string PluginID { get; }

        public abstract List<string> ListDriverID { get; }

        public bool Enabled
        {
            get
            {
                bool bRet = false;

                lock (m_lockAudit)
                {
                    bRet = m_bAuditingEnabled;
                }

                return bRet;
            }
            set
            {
                lock (m_lockAudit)
                {
                    // Only a false-to-true change resets every device auditor's timeout, and only
                    // a true-to-false change logs a warning; assigning the current value again
                    // just stores it. ResetDeviceAuditorTimeouts re-enters the lock already held
                    // here.
                    if (value && !m_bAuditingEnabled)
                    {
                        Logger.Log(Level.INFORMATIONAL, "{0} - Enabled... ", this);

                        ResetDeviceAuditorTimeouts();
                    }
                    else if (!value && m_bAuditingEnabled) // Was enabled
                    {
                        Logger.Log(Level.WARNING, "{0} - Disabled... ", this);
                    }

                    m_bAuditingEnabled = value;
                }
            }
        }

        /// <summary>
        /// Taken from whichever DriverBase was registered last; it stays null until one is, and the
        /// audit thread reads it on every enabled cycle.
        /// </summary>
        public DriverEventBroker EventBroker { get; private set; }

        public Version PluginVersion
        {
            get
            {
                return new Version();
            }
        }

        #endregion

        #region Construction/Destruction
        /// <summary>
        /// Base Audit Constructor
        /// </summary>
        public DriverAuditor()
        {
            // Starts unsignalled, so the first audit cycle waits the full 10 seconds.
            m_resetThread = new AutoResetEvent(false);

            Logger.Log(DriverPerformanceCounterSingleton.Instance, Level.INFORMATIONAL, "{0} - DriverAuditor::Initializing Performance Counters.", this);
        }

        #endregion

        #region Public Methods
        public override string ToString()
        {
            return "[" + PluginID + "]";
        }

        public virtual void Initialize()
        {
            Logger.Log(Level.INFORMATIONAL, "{0} - Initializing... ", this);

            // Starts the audit thread; Shutdown stops it again.
            InitializeAuditThread();
        }

        public virtual void Shutdown()
        {
            Logger.Log(Level.INFORMATIONAL, "{0} - Shutting down... ", this);

            TerminateAuditThread();
        }

        public void RegisterDriver(IDriver driver)
        {
            // Runs before the lock and before the duplicate-ID check, so even a driver whose ID is
            // already registered replaces EventBroker if it is a DriverBase.
            AssignDriverEventBroker(driver as DriverBase);

            lock (m_lockAudit)
            {
                Logger.Log(Level.INFORMATIONAL, "{0} - Registering Driver [{1}]... ", 
                    this, driver.DriverID);

                // A driver registered after a device auditor is not subscribed to that device's
                // events, because device subscriptions are made only inside RegisterDeviceAuditor.
                if (!m_dicDrivers.ContainsKey(driver.DriverID))
                {
                    m_dicDrivers.Add(driver.DriverID, driver);

                    SubscribeDriverEvent(driver);
                }
            }
        }

        private void AssignDriverEventBroker(DriverBase driverBase)
        {
            // Drivers that are not DriverBase leave the current broker unchanged.
            if (driverBase == null)
                return;

            EventBroker = driverBase.EventBroker;
        }

        /// <summary>
        /// Removes only the global-event subscriptions. Once the dictionary is cleared,
        /// UnsubscribeDeviceDriverEvents no longer reaches these drivers, so unregister device
        /// auditors first if their device subscriptions must be dropped.
        /// </summary>
        public void UnregisterDriver()
        {
            lock (m_lockAudit)
            {
                try
                {
                    Logger.Log(Level.INFORMATIONAL, "{0} - Unregistering All Drivers ({1})... ",
                        this, m_dicDrivers.Count);

                    if (m_dicDrivers != null && m_dicDrivers.Count > 0)
                    {
                        foreach (var driver in m_dicDrivers.Values)
                        {
                            Logger.Log(Level.WARNING, "{0} - Unregistering Driver [{1}]... ",
                                 this, driver.DriverID);

                            UnsubscribeDriverEvent(driver);
                        }

                        m_dicDrivers.Clear();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }
        }

        public List<IDriver> GetRegisteredDrivers()
        {
            List<IDriver> listDrivers;

            lock (m_lockAudit)
            {
                // Copies the values under the lock, so later registrations do not change the
                // returned list.
                listDrivers = m_dicDrivers.Values.ToList();
            }

            return listDrivers;
        }

        public void RegisterDeviceAuditor<T>(IDeviceID deviceID)
            where T : DriverAuditorDevice, new()
        {
            lock (m_lockAudit)
            {
                if (!m_dicDeviceAuditors.ContainsKey(deviceID))
                {
                    T deviceAuditor = null;

                    // With drivers present the factory also receives this auditor, so the new
                    // device auditor can be given the registered drivers; with none it is created
                    // from the device ID alone.
                    if (m_dicDrivers != null && m_dicDrivers.Count > 0)
                    {
                        // Create the proper device auditor and assign it's drivers
                        deviceAuditor = DriverAuditorFactory<T>.CreateDriverDeviceAuditor(deviceID, this);
                    }
                    else
                    {
                        deviceAuditor = DriverAuditorFactory<T>.CreateDriverDeviceAuditor(deviceID);
                    }

                    // A null from the factory means nothing is stored or subscribed. Otherwise the
                    // auditor is stored, then subscribed, then initialized, all under the lock.
                    if (deviceAuditor != null)
                    {
                        m_dicDeviceAuditors.Add(deviceID, deviceAuditor);

                        SubscribeDeviceDriverEvents(deviceID);

                        deviceAuditor.Initialize();

                        Logger.Log(Level.INFORMATIONAL, deviceID.Token, "{0} - Registered Device Auditor for [{1}:{2}]", this, deviceID.DN, deviceID.HostAddress);
                    }
                }
            }
        }

        public void UnregisterDeviceAuditor(IDeviceID deviceID)
        {
            lock (m_lockAudit)
            {
                if (m_dicDeviceAuditors.ContainsKey(deviceID))
                {
                    // Shut down first, then detach its device events from each driver still
                    // registered.
                    m_dicDeviceAuditors[deviceID].Shutdown();
                    UnsubscribeDeviceDriverEvents(deviceID);

                    m_dicDeviceAuditors[deviceID] = null;
                    m_dicDeviceAuditors.Remove(deviceID);

                    Logger.Log(Level.WARNING, deviceID.Token, "{0} - Unregistered Device Auditor for [{1}:{2}]", this, deviceID.DN, deviceID.HostAddress);
                }
            }
        }

        public void SubscribeDriverEvent(IDriver driver)
        {
            // Global events go to OnGlobalDriverEvent, which does nothing unless a subclass
            // overrides it.
            driver.SubscribeEvents(OnGlobalDriverEvent, null);
        }

        public void UnsubscribeDriverEvent(IDriver driver)
        {
            driver.UnsubscribeEvents(OnGlobalDriverEvent, null);
        }

        public void SetAuditTimeoutValue(int timeoutValue)
        {
            try
            {
                TimeSpan ts = TimeSpan.FromMilliseconds(timeoutValue);

                Logger.Log(Level.INFORMATIONAL, "{0} - Setting Audit Timeout To {1:00}m{2:00}s", 
                    this, System.Math.Floor(ts.TotalMinutes), ts.Seconds);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        public void SendAuditRequestToDriver(TelephonyRequest request, string originatingDriverID)
        {
            lock (m_lockAudit)
            {
                // Skips any driver whose DriverID or PluginID equals originatingDriverID. For
                // example, drivers A, B and C with origin "B" send the request to A and C only.
                // Commands execute while the lock is held.
                var driversOnline = m_dicDrivers.Values
                    .Where(d => d.DriverID != originatingDriverID && d.PluginID != originatingDriverID);

                foreach (var driver in driversOnline)
                {
                    driver.ExecuteCommand(request);
                }
            }
        }

        #endregion
        
        #region Private Methods

        protected void InitializeAuditThread()
        {
            m_threadAudit = new Thread(new ThreadStart(AuditThread));
            m_threadAudit.Name = "Elderix Drivers Auditor Thread";
            // A background thread does not keep the process alive on exit.
            m_threadAudit.IsBackground = true;

            // Set before Start so the loop condition is already true when the thread first checks
            // it.
            m_bAuditRunning = true;
            m_threadAudit.Start();
        }

        protected void TerminateAuditThread()
        {
            // Clear the flag first, then wake the wait so the loop sees it at once. Join allows 5
            // seconds before Abort is used.
            m_bAuditRunning = false;
            m_resetThread.Set();

            if (!m_threadAudit.Join(5000))
                m_threadAudit.Abort();
        }

        /// <summary>
        /// This is the main thread, it simply sits in a loop, evaluating
        /// devices every 10 seconds and checking if any need auditing.
        /// </summary>
        protected void AuditThread()
        {
            try
            {
                // Reused every cycle; DoAudit refills it, so auditors run without holding the
                // lock.
                var listDeviceAuditors = new List<DriverAuditorDevice>(); ; // Local copy to protect global ones
                bool bLocalAuditingEnabled = false;

                while (m_bAuditRunning)
                {
                    try
                    {
                        // Returns after the timeout or on Set; either way the running flag is
                        // checked before the next cycle.
                        m_resetThread.WaitOne(cAuditEvaluationRate, false);

                        // Make a local copy of these values so we don't keep the lock.
                        lock (m_lockAudit)
                        {
                            bLocalAuditingEnabled = m_bAuditingEnabled;
                        }

                        // No audit happens while disabled or while the broker's proxy status is
                        // anything other than CONNECTED.
                        if (bLocalAuditingEnabled &&
                            EventBroker.MiTAIProxyConnectionstatus == eConnectionStatus.CONNECTED)
                            DoAudit(ref listDeviceAuditors);

                    }
                    catch (ThreadAbortException) // Special clean up
                    {
                        // The runtime re-raises ThreadAbortException at the end of this block, so
                        // the outer handler also logs it; clearing the flag ends the loop.
                        m_bAuditRunning = false;

                        Logger.Log(Level.WARNING, "{0} - Audit Thread Aborted.", this);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        protected virtual void DoAudit(ref List<DriverAuditorDevice> localListDeviceAuditors)
        {
            lock (m_lockAudit)
            {
                // The snapshot is taken under the lock and audited outside it. An auditor
                // unregistered during a cycle can still be audited in that cycle.
                localListDeviceAuditors.Clear();
                localListDeviceAuditors.AddRange(m_dicDeviceAuditors.Values);
            }

            // Time to audit.
            foreach (var da in localListDeviceAuditors)
            {
                // Auditors flagged DisableAuditor are skipped but stay registered.
                if (da.DisableAuditor == false)
                    da.AttemptAudit();
            }
        }

        public void SubscribeDeviceDriverEvents(IDeviceID deviceID)
        {
            lock (m_lockAudit)
            {
                foreach (var driver in m_dicDrivers.Values)
                {
                    // Only drivers registered at this moment receive the device subscription.
                    driver.SubscribeDeviceEvents(deviceID, OnDriverEvent);
                }
            }
        }

        public void UnsubscribeDeviceDriverEvents(IDeviceID deviceID)
        {
            lock (m_lockAudit)
            {
                foreach (var driver in m_dicDrivers.Values)
                {
                    driver.UnsubscribeDeviceEvents(deviceID, OnDriverEvent);
                }
            }
        }

        // May be raised by a driver in our auditor
        protected void OnDriverEvent(object sender, TelephonyEventArgs telephonyEventArgs)
        {
            lock (m_lockAudit)
            {
                // Events for devices without a registered auditor are dropped. ProcessDriverEvent
                // runs while the lock is held.
                if (m_dicDeviceAuditors.ContainsKey(telephonyEventArgs.TelephonyEvent.DeviceID))
                    m_dicDeviceAuditors[telephonyEventArgs.TelephonyEvent.DeviceID].ProcessDriverEvent(sender, telephonyEventArgs);
            }
        }

        protected virtual void OnGlobalDriverEvent(object sender, GlobalDriverEventArgs args)
        {
        }

        private void ResetDeviceAuditorTimeouts()
        {
            // Called from the Enabled setter while it already holds the lock.
            lock (m_lockAudit)
            {
                foreach (var da in m_dicDeviceAuditors.Values)
                    da.ResetAuditTimeout();
            }
        }
        #endregion
    }
}
