using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jaltaRen.IQFramework.IQLogging;
using jaltaRen.IQFramework;
using jaltaRen.IQInterfaces;
using System.Reflection;


namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Watches registered drivers and passes their events to one auditor per device. Drivers are
    /// keyed by DriverID and auditors by device ID. One lock guards both dictionaries and the
    /// enabled flag.
    /// </summary>
    public abstract class DriverAuditor : IDriverAuditor , IPlugin
    {
        #region Members 

        // { BEGIN CONSTANTS

        // How often we perform the device audit checks.
        private const int cAuditEvaluationRate = 15000; // 15 seconds

        // How often we poll the Driver events queue.
        private const int cDriversEventPollRate = 500; // .5 seconds

        // } END CONSTANTS


        // Drivers we're Auditing
        private Dictionary<string, IDriver> m_dicDrivers =
            new Dictionary<string, IDriver>();

        // Device Auditors
        private Dictionary< IDeviceID, DriverAuditorDevice > m_dicDeviceAuditors =
            new Dictionary<IDeviceID, DriverAuditorDevice>();

        // Synchronization.
        private object m_lockAudit = new object();

        // Flag for enabling/disabling whether or no the auditor Audits the devices.
        private bool m_bAuditingEnabled = false;

        // Buffer to handle the Driver Events.  Done to speed up Audit response so the Audit
        // is immediately ready to StartWatch the device timeout .
        private MessageBuffer<TelephonyEventArgs> m_messageBuffer;

        // The autoreset event used for triggering the checking/auditing of the associated Devices.
        private AutoResetEvent m_resetThread;

        // The thread that does it all.
        private Thread m_threadAudit;

        // Flag to tell the thread when to die.
        private bool m_bAuditRunning = false;


        #endregion


        #region Properties

        // The abstracyed method for getting the PluginID.
        public abstract string PluginID { get; }

        // The abstracyed method for getting the List of DriverID's for the Plugin that
        // the DriverAuditor should Audit. 
        public abstract List<string> ListDriverID { get; }


        // Flag for enabling/disabling whether the auditors Audits its Devices.
        public bool Enabled
        {
            // Check whether or not the Driver is enabled/disabled.
            get { lock (m_lockAudit) return m_bAuditingEnabled; }
            // Only a change from disabled to enabled resets the device timeouts, so devices start
            // a full audit window after being switched on. Setting true while already enabled
            // changes nothing.
            set
            {
                // Synchronize Access.
                lock (m_lockAudit)
                {
                    // Check if it was disabled, and then set it to enabled.
                    // Reset the Audit countdown on all devices .
                    if (value && !m_bAuditingEnabled)
                    {
                        this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(), 
                            eLogLevel.Verbose, 
                            eLogType.DBUG,
                            string.Format("{0} - Enabled... ", this)));
                        // This runs while the lock is held. ResetDeviceAuditorTimeouts takes the
                        // same lock again, which works because Monitor locks are re-entrant on one
                        // thread.
                        this.ResetDeviceAuditorTimeouts();
                    }

                    // It was enabled and set to disabled.
                    else if (!value && m_bAuditingEnabled)
                    {
                        this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(),
                            eLogLevel.Verbose,
                            eLogType.DBUG,
                            string.Format("{0} - Disabled... ", this)));
                    }

                    // Set the flag.
                    m_bAuditingEnabled = value;
                }
            }
        }

        public Version PluginVersion
        {
            // This always reports version 0.0, whatever the build.
            get { return new Version(); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The buffer lets driver threads hand off events without waiting on the audit lock. It
        /// holds at most 2000 messages.
        /// </summary>
        public DriverAuditor()
        {
            this.m_resetThread = new AutoResetEvent(false);
            this.m_messageBuffer = new MessageBuffer<TelephonyEventArgs>();
            this.m_messageBuffer.LoggingHeader = "Auditing";
            this.m_messageBuffer.DataRate = 100;
            this.m_messageBuffer.PollingRate = 250;
            this.m_messageBuffer.MaxBufferSize = 2000;
        }

        #endregion

        private event EventHandler<TelephonyLogEventArgs> m_Logging;
        public void SubscribeLoggingEvent(EventHandler<TelephonyLogEventArgs> subscriber)
        {
            EventHelper.SubscribeEvent<TelephonyLogEventArgs>(ref m_Logging, subscriber);
        }
        public void UnsubscribeLoggingEvent(EventHandler<TelephonyLogEventArgs> subscriber)
        {
            EventHelper.UnsubscribeEvent<TelephonyLogEventArgs>(ref m_Logging, subscriber);
        }
        public void FireLoggingEvent(TelephonyLogEventArgs eventArgs)
        {
            EventHelper.FireEvent<TelephonyLogEventArgs>(this.m_Logging, eventArgs);
        }

        public override string ToString()
        {
            return "[" + this.PluginID + "]";
        }


        #region IDriverAuditor Methods


        /// <summary>
        /// The audit thread starts before the buffer, and the buffer's handlers are attached after
        /// it has started.
        /// </summary>
        public virtual void Initialize()
        {
            this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(), 
                eLogLevel.Verbose, 
                eLogType.DBUG,
                string.Format("{0} - Initializing... ", this)));
            this.InitializeAuditThread();
            this.m_messageBuffer.Start();
            this.m_messageBuffer.ProcessMessageEvent +=
                new EventHandler<MessageBufferEventArgs<TelephonyEventArgs>>(OnDriverMessageBufferEvent);
            this.m_messageBuffer.LogEvent += OnDeviceAuditorLogEvent;
        }


        /// <summary>
        /// The audit thread is stopped first, so no audit pass runs while the buffer handlers are
        /// detached and the buffer stops.
        /// </summary>
        public virtual void Shutdown()
        {
            this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(), 
                eLogLevel.Verbose, 
                eLogType.DBUG,
                string.Format("{0} - Shutting down... ", this)));
            this.TerminateAuditThread();
            this.m_messageBuffer.LogEvent -= OnDeviceAuditorLogEvent;
            this.m_messageBuffer.ProcessMessageEvent -=
                new EventHandler<MessageBufferEventArgs<TelephonyEventArgs>>(OnDriverMessageBufferEvent);
            this.m_messageBuffer.Stop();
        }


        #region Driver Methods

        /// <summary>
        /// This methods registers the specified driver to
        /// be Audited.
        /// </summary>
        /// <param name="driver">Driver to audit</param>
        public void RegisterDriver(IDriver driver)
        {
            // Synchronize the access to the Audit data.
            lock (this.m_lockAudit)
            {
                this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(), 
                    eLogLevel.Verbose, 
                    eLogType.DBUG,
                    string.Format("{0} - Registering Driver [{1}]... ", this, driver.DriverID)));

                // A duplicate DriverID is ignored, and the driver registered first is kept. A null
                // driver throws here on the DriverID access.
                if (!this.m_dicDrivers.ContainsKey(driver.DriverID))
                {
                    this.m_dicDrivers.Add(driver.DriverID, driver);
                }
            }
        }

        /// <summary>
        /// This method unregisters ALL drivers that were to be
        /// exchanged for Event information..
        /// </summary>
        public void UnregisterDriver()
        {
            // Synchronize the access to the Audit data.
            lock (this.m_lockAudit)
            {
                // This only clears the dictionary. Device subscriptions already made on those
                // drivers are not undone.
                this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(), 
                    eLogLevel.Verbose, 
                    eLogType.DBUG,
                    string.Format("{0} - Unregistering All Drivers ({1})... ", this, this.m_dicDrivers.Count)));
                this.m_dicDrivers.Clear();
            }
        }

        /// <summary>
        /// This methods unregisters the specified driver to
        /// be Audited.
        /// </summary>
        /// <param name="driver">Driver to audit</param>
        public void UnregisterDriver(IDriver driver)
        {
            // Synchronize the access to the Audit data.
            lock (this.m_lockAudit)
            {
                this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(), 
                    eLogLevel.Verbose, 
                    eLogType.DBUG,
                    string.Format("{0} - Unregistering Driver [{1}]... ", this, driver.DriverID)));
                if (this.m_dicDrivers.ContainsKey(driver.DriverID))
                {
                    this.m_dicDrivers.Remove(driver.DriverID);
                }
            }
        }

        #endregion


        #region Device Auditor Methods

        /// <summary>
        /// This methods registers the specified devices to
        /// have the @DriverAuditorDevice monitor them.
        /// </summary>
        /// <param name="deviceID">DeviceID to have the Device Auditor monitor.</param>
        public void RegisterDeviceAuditor<T>(IDeviceID deviceID)
            where T : DriverAuditorDevice, new()
        {
            var DeviceIDs = new List<IDeviceID>();
            DeviceIDs.Add( deviceID );
            this.RegisterDeviceAuditor<T>(DeviceIDs);
        }

        /// <summary>
        /// This methods registers the specified devices to
        /// have the @DriverAuditorDevice monitor them.
        /// </summary>
        /// <param name="listDeviceID">List of DeviceID's to have the Device Auditor monitor.</param>
        public void RegisterDeviceAuditor<T>(List<IDeviceID> listDeviceID)
            where T : DriverAuditorDevice, new()
        {
            // Synchronize access to the Data Structure.
            lock (this.m_lockAudit)
            {
                // Go through all the DeviceID's that are to be monitored.
                foreach (IDeviceID deviceID in listDeviceID)
                {
                    // Check for uniqueness, if not unique, then we already
                    // know about this device.
                    if (!this.m_dicDeviceAuditors.ContainsKey(deviceID))
                    {
                        // T is a class, so this starts as null. It stays null if the factory
                        // fails, and then the device is skipped.
                        T driverAuditorDevice = default( T );

                        // When no drivers are registered yet, the auditor is created without them.
                        // Drivers registered later are not subscribed for devices that already
                        // have auditors.
                        if (this.m_dicDrivers != null && this.m_dicDrivers.Count > 0)
                        {
                            driverAuditorDevice = DriverAuditorFactory<T>.CreateDriverDeviceAuditor(deviceID, this.m_dicDrivers);
                        }

                        else
                        {
                            driverAuditorDevice = DriverAuditorFactory<T>.CreateDriverDeviceAuditor(deviceID);
                        }

                        // If were able to create the Device Auditor, then add the Device ID and the Device Auditor.
                        if ( driverAuditorDevice != default( T ) )
                        {
                            // The auditor is added and subscribed before Initialize, so any events
                            // it raises during start-up are already routed.
                            this.m_dicDeviceAuditors.Add(deviceID, driverAuditorDevice);
                            driverAuditorDevice.SubscribeLogEvent(OnDeviceAuditorLogEvent);

                            // Subscribe the Device and Driver for the Telephony Devices Events.
                            this.SubscribeDeviceDriverEvents(deviceID);

                            // Initialize the Device Auditor and have it start Auditing.
                            driverAuditorDevice.Initialize();

                            this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(), 
                                eLogLevel.Event,
                                eLogType.DBUG,
                                string.Format("{0} - Registered Device Auditor for [{1}:{2}]",
                                this,
                                deviceID.DN,
                                deviceID.HostAddress)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This methods removes the specified device from
        /// being monitored by a @DriverAuditorDevice.
        /// </summary>
        /// <param name="deviceID">DeviceID to be removed from DriverAuditorDevice's Audit.</param>
        public void UnregisterDeviceAuditor(IDeviceID deviceID)
        {
            var DeviceIDs = new List<IDeviceID>();
            DeviceIDs.Add( deviceID );
            this.UnregisterDeviceAuditor(DeviceIDs);
        }


        /// <summary>
        /// This methods removes the specified devices from
        /// being monitored by a @DriverAuditorDevice.
        /// </summary>
        /// <param name="listDeviceID">List of DeviceID's to be removed from DriverAuditorDevice's Audit.</param>
        public void UnregisterDeviceAuditor(List<IDeviceID> listDeviceID)
        {
            // Synchronize access to the Data Structure.
            lock (this.m_lockAudit)
            {
                // Go through all the DeviceID's that are to be removed from monitoring.
                foreach (DeviceID deviceID in listDeviceID)
                {
                    // Check if we have the specified device being monitored.
                    if (this.m_dicDeviceAuditors.ContainsKey(deviceID))
                    {
                        // Shutdown the Device Auditor.
                        this.m_dicDeviceAuditors[deviceID].Shutdown();

                        // Unsubscribe to the Driver events associated with the Device Auditor.
                        this.UnsubscribeDeviceDriverEvents(deviceID);

                        // This runs before Remove because it looks the auditor up through the
                        // dictionary.
                        m_dicDeviceAuditors[deviceID].UnsubscribeLogEvent(OnDeviceAuditorLogEvent);

                        // Remove the Device ID/Device Auditor.
                        this.m_dicDeviceAuditors.Remove(deviceID);

                        this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(), 
                            eLogLevel.Event,
                            eLogType.DBUG,
                            string.Format("{0} - Unregistered Device Auditor for [{1}:{2}]",
                            this,
                            deviceID.DN,
                            deviceID.HostAddress)));
                    }
                }
            }
        }


        #endregion


        #region Driver Event Subscriptions


        /// <summary>
        /// This methods set up the Driver/Device Subscriptions to communicate
        /// Driver events.
        /// </summary>
        public void SubscribeDeviceDriverEvents(IDeviceID deviceID)
        {
            // Synchronize access to the Data Structure.
            lock (this.m_lockAudit)
            {
                // Subscribe to the Driver events.
                foreach (IDriver driver in this.m_dicDrivers.Values)
                {
                    // The handler only enqueues events. Because of that, driver callbacks never
                    // wait on the audit lock.
                    driver.SubscribeDriverEvents(deviceID, this.OnDriverEvent);
                }
            }
        }


        /// <summary>
        /// This methods tears down the Driver/Device Subscriptions for
        /// communicating Driver events.
        /// </summary>
        public void UnsubscribeDeviceDriverEvents(IDeviceID deviceID)
        {
            // Synchronize access to the Data Structure.
            lock (this.m_lockAudit)
            {
                foreach (IDriver driver in this.m_dicDrivers.Values)
                {
                    driver.UnsubscribeDriverEvents(deviceID, this.OnDriverEvent);
                }
            }
        }

        #endregion


        #region DriverAuditor Methods
        /// <summary>
        /// This only logs the value and does not store it. For example, 95000 ms is shown as
        /// "01m35s". Minutes are not capped at 59, so 3700000 ms is shown as "61m40s".
        /// </summary>
        public void SetAuditTimeoutValue(int timeoutValue)
        {
            try
            {
                TimeSpan tspan = TimeSpan.FromMilliseconds(timeoutValue);

                this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(), 
                    eLogLevel.Verbose, 
                    eLogType.DBUG,
                    string.Format("{0} - Setting Audit Timeout To {1:00}m{2:00}s",
                    this,
                    System.Math.Floor(tspan.TotalMinutes),
                    tspan.Seconds)));
            }

            catch (Exception x)
            {
                this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(),
                    x.Message, 
                    x.StackTrace));
            }
        }


        /// <summary>
        /// This methods sends the specified Audit request out to all
        /// the Drivers that are *NOT* the one that the request originated from.
        /// </summary>
        /// <param name="request">Request to send to the Drivers</param>
        /// <param name="originatingDriverID">Driver the request originated from.</param>
        public void SendAuditRequestToDriver(TelephonyRequest request, string originatingDriverID)
        {
            // Synchronize access to the Data Structure.
            lock (this.m_lockAudit)
            {
                // Go through all the Drivers.
                foreach (IDriver driver in this.m_dicDrivers.Values)
                {
                    // Check if it is *NOT* the same Driver.
                    if (driver.DriverID != originatingDriverID &&
                        driver.PluginID != originatingDriverID)
                    {
                        // Check if it's an Asynchronous request, if so, send it off to be done.
                        if (request is TelephonyRequestAsync)
                        {
                            // A driver is skipped if either its DriverID or its PluginID matches
                            // the originator. A request that is neither async nor sync is sent to
                            // no one.
                            driver.ExecuteCommandAsync(request as TelephonyRequestAsync);
                        }

                        // It's a Synchronous request, send it off to be done.
                        else if (request is TelephonyRequestSync)
                        {
                            driver.ExecuteCommandSync(request as TelephonyRequestSync);
                        }
                    }
                }
            }
        }
        #endregion

        #endregion


        #region Utility Methods

        /// <summary>
        /// The thread is a background thread, so it does not keep the process alive.
        /// </summary>
        protected void InitializeAuditThread()
        {
            this.m_threadAudit = new Thread(new ThreadStart(this.AuditThread));
            this.m_threadAudit.Name = "Elderix Drivers Auditor Thread";
            this.m_threadAudit.IsBackground = true;

            // Enable the thread.
            this.m_bAuditRunning = true;

            // Start it.
            this.m_threadAudit.Start();
        }


        /// <summary>
        /// Method to properly shutdown the worker thread, here is our general logic:
        ///     1/ Set the terminate flag to signal the thread.
        ///     2/ Join the thread and wait for a reasonable amount of time for it to terminate.
        ///     3/ Force termination if it is still active.
        /// </summary>
        protected void TerminateAuditThread()
        {
            // Disable the thread.
            this.m_bAuditRunning = false;
            this.m_resetThread.Set();

            // Wait for a Join on the thread for this amount of time.
            if (!this.m_threadAudit.Join(cDriversEventPollRate * 10))
            {
                // Force it to close.
                this.m_threadAudit.Abort();
            }
        }


        /// <summary>
        /// Thread method to perform the service device auditing.
        /// </summary>
        protected void AuditThread()
        {
            // Wrap it all for proper error handling and notification.
            try
            {
                // Work object.
                List<DriverAuditorDevice> listAuditServices = new List<DriverAuditorDevice>();

                // Flag for whether we're auditing during this iteration.
                bool isAuditEnabled = false;
                while (this.m_bAuditRunning)
                {
                    try
                    {
                        // Each pass waits up to 15 s, or less if the event is set.
                        this.m_resetThread.WaitOne(cAuditEvaluationRate, false);

                        // Lock access to the device's properties.
                        lock (this.m_lockAudit)
                        {
                            // Put the current checked services in a work object.
                            listAuditServices.Clear();
                            // The list is a snapshot, so AttemptAudit runs outside the lock and
                            // registration calls are not blocked during an audit pass.
                            listAuditServices.AddRange(m_dicDeviceAuditors.Values);
                            isAuditEnabled = m_bAuditingEnabled;
                        }

                        // Check if we're enabled..
                        if (isAuditEnabled)
                        {
                            foreach (DriverAuditorDevice device in listAuditServices)
                            {
                                device.AttemptAudit();
                            }
                        }
                    }

                    // This will occur when Abort is called, so now we can exit the thread safely.
                    catch (ThreadAbortException)
                    {
                        // The runtime re-raises ThreadAbortException at the end of this catch, so
                        // the loop ends in any case.
                        this.m_bAuditRunning = false;
                        this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(), 
                            eLogLevel.Verbose, 
                            eLogType.DBUG,
                            string.Format("{0} - Audit Thread Aborted.", this)));
                    }

                    catch (Exception x)
                    {
                        this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(),
                            x.Message, 
                            x.StackTrace));
                    }
                }
            }
			catch (Exception ex)
			{
                this.FireLoggingEvent(new TelephonyLogEventArgs(MethodInfo.GetCurrentMethod(),
                    ex.Message, 
                    ex.StackTrace));
			}
        }


        protected void OnDeviceAuditorLogEvent(object sender, TelephonyLogEventArgs e)
        {
            this.FireLoggingEvent(e);
        }


        protected void OnDriverEvent(object sender, TelephonyEventArgs telephonyEventArgs)
        {
            this.m_messageBuffer.Enqueue(telephonyEventArgs);
        }


        /// <summary>
        /// Events for devices without an auditor are dropped. ProcessDriverEvent runs under the
        /// lock, one event at a time.
        /// </summary>
        protected void OnDriverMessageBufferEvent(object sender, MessageBufferEventArgs<TelephonyEventArgs> e)
        {
            lock (this.m_lockAudit)
            {
                // Check if were auditing the Device.
                if (this.m_dicDeviceAuditors.ContainsKey(e.Msg.TelephonyEvent.DeviceID))
                {
                    this.m_dicDeviceAuditors[e.Msg.TelephonyEvent.DeviceID].ProcessDriverEvent(sender, e.Msg);
                }
            }
        }


		/// <summary>
		/// This method resets the Audit time out for all associated 
		/// Device Auditors.
		/// </summary>
		private void ResetDeviceAuditorTimeouts()
		{
			lock ( this.m_lockAudit )
			{
				// Go through all the Device Auditors.
				foreach ( DriverAuditorDevice deviceAuditor in this.m_dicDeviceAuditors.Values )
				{
                    deviceAuditor.ResetAuditTimeout();
				}
			}
		}

		#endregion
	}
}
