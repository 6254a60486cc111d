using System;
using System.Collections.Generic;

using jaltaRen.IQFramework;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Setups up basic driver operations for the system.
    /// Note to driver writers :: CreateCommand does not live in this driver base. This is a new interface methodolgy as of version 5.4. The general idea is that
    /// when a developer writes a driver, they embed functionality which specifies the ways in which other services of the system may interact with the driver via the user interface.
    /// The preferred methodology would be to place your CreateCommand service code in a region on your driver for easy location. Also, please refer to the sample drivers for educational purposes.
	/// </summary>
	public abstract class DriverBase : IDriver, IPlugin
	{
        #region public events
        /// <summary>
        /// Handlers added here get only log events that are not DeviceLogEventArgs; device log
        /// events go to the per-device subscribers instead.
        /// </summary>
        public void SubscribeLogEvents(EventHandler<TelephonyLogEventArgs> handler)
        {
            logEvent += handler;
        }
        public void UnsubscribeLogEvents(EventHandler<TelephonyLogEventArgs> handler)
        {
            logEvent -= handler;
        }
        protected event EventHandler<TelephonyLogEventArgs> logEvent;
        #endregion public events

        #region protected methods
        /// <summary>
        /// Generates a log event for this driver
        /// </summary>
        /// <param name="logEventArgs">The log event to generate</param>
        protected void FireLogEvent(TelephonyLogEventArgs logEventArgs)
        {
            // Device log events are routed only to subscribers of their own device and stamped
            // with this driver's ID first; all other log events go to the driver-wide logEvent.
            if (logEventArgs is DeviceLogEventArgs)
            {
                DeviceLogEventArgs deviceLogEventArgs = logEventArgs as DeviceLogEventArgs;
                deviceLogEventArgs.DriverID = this.DriverID;

                // The lock is held while handlers run, so a handler that subscribes or
                // unsubscribes device logs on another thread waits until every handler has
                // returned.
                lock (m_syncDeviceLog)
                {
                    // A device with no subscribers drops the event silently rather than falling
                    // back to the driver-wide log.
                    if(m_logDeviceSubscribers.ContainsKey(deviceLogEventArgs.DeviceID))
                        EventHelper.FireEvent(m_logDeviceSubscribers[deviceLogEventArgs.DeviceID], this, deviceLogEventArgs, true);
                }
            }
            else
                EventHelper.FireEvent(logEvent, this, logEventArgs);
        }
        #endregion protected methods

        #region device events
        /// <summary>
        /// Subscribes a handler to log events on a per device level
        /// </summary>
        /// <param name="deviceID">The device the handler is registering to listen to events on</param>
        /// <param name="handler">The handler that will receive events</param>
        public void SubscribeDeviceLogEvents(IDeviceID deviceID, EventHandler<TelephonyLogEventArgs> handler)
        {
            // Each device maps to one multicast delegate; a second subscription for the same
            // device is combined into it rather than replacing it.
            lock (m_syncDeviceLog)
            {
                if (!m_logDeviceSubscribers.ContainsKey(deviceID))
                    m_logDeviceSubscribers.Add(deviceID, handler);
                else
                    m_logDeviceSubscribers[deviceID] = (EventHandler<TelephonyLogEventArgs>)Delegate.Combine(m_logDeviceSubscribers[deviceID], handler);
            }
        }

        /// <summary>
        /// Unsubscribes a handler from receiving log events on a per device level
        /// </summary>
        /// <param name="deviceID">The device to unsubscribe from</param>
        /// <param name="handler">The handler that is no longer listening for device events</param>
        public void UnsubscribeDeviceLogEvents(IDeviceID deviceID, EventHandler<TelephonyLogEventArgs> handler)
        {
            lock (m_syncDeviceLog)
            {
                // Unsubscribing from a device with no entry does nothing.
                if (m_logDeviceSubscribers.ContainsKey(deviceID))
                {
                    m_logDeviceSubscribers[deviceID] = (EventHandler<TelephonyLogEventArgs>)Delegate.Remove(m_logDeviceSubscribers[deviceID], handler);

                    // Delegate.Remove returns null once the last handler is gone, and the entry is
                    // dropped then so ContainsKey stays false for devices nobody listens to.
                    if (m_logDeviceSubscribers[deviceID] == null)
                        m_logDeviceSubscribers.Remove(deviceID);
                }
            }
        }
        #endregion device events

        #region driver events
        /// <summary>
        /// Handles the circumstance where a subscriber wishes to subscribe only to events on the specified device
        /// </summary>
        /// <param name="deviceID">The device whose events you wish to subscribe on</param>
        /// <param name="handler">The handler that will receive events</param>
        public void SubscribeDriverEvents(IDeviceID deviceID, EventHandler<TelephonyEventArgs> handler)
        {
            // Uses the same combine pattern as the device log subscribers, under its own lock so
            // log and call events never block each other.
            lock (m_syncDriverEventSubscribers)
            {
                if (!m_driverEventSubscribers.ContainsKey(deviceID))
                    m_driverEventSubscribers.Add(deviceID, handler);
                else
                    m_driverEventSubscribers[deviceID] = (EventHandler<TelephonyEventArgs>)Delegate.Combine(m_driverEventSubscribers[deviceID], handler);
            }
        }

        /// <summary>
        /// Handles the circumstance where a subscriber wishes to unsubscribe from events on the specified device
        /// </summary>
        /// <param name="deviceID">The device whose events you wish to unsubscribe from</param>
        /// <param name="handler">The handler that will receive events</param>
        public void UnsubscribeDriverEvents(IDeviceID deviceID, EventHandler<TelephonyEventArgs> handler)
        {
            lock (m_syncDriverEventSubscribers)
            {
                if (m_driverEventSubscribers.ContainsKey(deviceID))
                {
                    m_driverEventSubscribers[deviceID] = (EventHandler<TelephonyEventArgs>)Delegate.Remove(m_driverEventSubscribers[deviceID], handler);

                    // As with log events, an empty entry is removed so the dictionary holds only
                    // devices with live handlers.
                    if (m_driverEventSubscribers[deviceID] == null)
                        m_driverEventSubscribers.Remove(deviceID);
                }
            }
        }

        /// <summary>
        /// Fires global (not device-specific) driver events
        /// </summary>
        /// <param name="args">Driver arguments for the event</param>
        protected void FireDriverEvent(TelephonyEventArgs args)
        {
            // Despite its name, this delivers the event to every device's subscribers, once per
            // device entry, not only to the device in args.
            lock (m_syncDriverEventSubscribers)
            {
                foreach (EventHandler<TelephonyEventArgs> handler in new List<EventHandler<TelephonyEventArgs>>(m_driverEventSubscribers.Values))
                    EventHelper.FireEvent(handler, this, args);
            }
        }
        /// <summary>
        /// Fires a device-specific event
        /// </summary>
        /// <param name="args">Driver arguments for the event</param>
        protected void FireDriverInstanceEvent(TelephonyEventArgs args)
        {
            lock (m_syncDriverEventSubscribers)
            {
                // Only subscribers of the event's own device are called; args.TelephonyEvent must
                // not be null or the lookup throws.
                if (m_driverEventSubscribers.ContainsKey(args.TelephonyEvent.DeviceID))
                    EventHelper.FireEvent(m_driverEventSubscribers[args.TelephonyEvent.DeviceID], this, args);
            }
        }
        #endregion driver events

        #region member variables
        //Events
        private object m_syncDriverEventSubscribers = new object();
        private object m_syncDeviceLog = new object();
        /// <summary>
        /// Keyed by IDeviceID, so lookups depend on how the device ID type implements equality and
        /// hashing.
        /// </summary>
        private Dictionary<IDeviceID, EventHandler<TelephonyEventArgs>> m_driverEventSubscribers;
        private Dictionary<IDeviceID, EventHandler<TelephonyLogEventArgs>> m_logDeviceSubscribers;

        //The target auditor
        private DriverAuditor m_auditor;
        #endregion member variables

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
		public DriverBase()
		{
            // Both dictionaries are created here because every subscribe and fire method uses them
            // without a null check.
            m_driverEventSubscribers = new Dictionary<IDeviceID, EventHandler<TelephonyEventArgs>>();
            m_logDeviceSubscribers = new Dictionary<IDeviceID, EventHandler<TelephonyLogEventArgs>>();
		}
        #endregion constructor

        #region abstract properties
        /// <summary>
        /// Return the driver interface ID, which is used to reference driver configurations and commands
        /// </summary>
        public abstract string DriverID
        {
            get;
        }
        /// <summary>
        /// Tells the outside world whether this driver has started properly or not
        /// </summary>
        public abstract bool Initialized
        {
            get;
        }
        #endregion abstract properties

        #region abstract methods
        /// <summary>
        /// Sets up a driver for further stuff (?)
        /// </summary>
        public abstract void Initialize();
        /// <summary>
        /// This is used to get the driver to perform a failover recovery or something
        /// </summary>
        public abstract void Recover();

        /// <summary>
        /// Handles async commands
        /// </summary>
        /// <param name="request">A command from a developer</param>
        public abstract void ExecuteCommandAsync(TelephonyRequestAsync request);

        /// <summary>
        /// Handles sync commands
        /// </summary>
        /// <param name="request">A command from a developer</param>
        public abstract TelephonyResponse ExecuteCommandSync(TelephonyRequestSync request);
        /// <summary>
        /// Called from StartDevice only while an auditor is registered.
        /// </summary>
        protected abstract void RegisterAuditDevice(IDeviceID deviceID);
        protected abstract void UnregisterAuditDevice(IDeviceID deviceID);
        #endregion abstract methods

        #region public methods

        /// <summary>
        /// Stops the driver, clears events.
        /// </summary>
        public virtual void Shutdown()
        {
            // Only driver event subscribers are cleared; device log subscribers and logEvent
            // handlers stay attached.
            lock (m_syncDriverEventSubscribers)
            {
                m_driverEventSubscribers.Clear();
            }
        }
        /// <summary>
        /// Registers an auditor with this driver instance
        /// </summary>
        public void RegisterAuditor(DriverAuditor auditor)
        {
            // The first registered auditor wins; later calls are ignored until UnregisterAuditor
            // clears it.
            if (Auditor == null)
                this.Auditor = auditor;
        }

        /// <summary>
        /// Unregisters the auditor from the driver instance
        /// </summary>
        public void UnregisterAuditor()
        {
            Auditor = null;
        }
        /// <summary>
        /// Starts a device to prepare it for messages.
        /// </summary>
        /// <param name="deviceID">The device ID to start</param>
        public virtual void StartDevice(IDeviceID deviceID)
        {
            // A device started while no auditor is registered is never registered with the
            // auditor, even if one is added later.
            if (Auditor != null)
                RegisterAuditDevice(deviceID);
        }
        /// <summary>
        /// Stops a device from sending/receiving messages
        /// </summary>
        /// <param name="deviceID">The device ID to stop</param>
        public virtual void StopDevice(IDeviceID deviceID)
        {
            // If the auditor was registered after the device started, this still asks to
            // unregister a device that was never registered.
            if (Auditor != null)
                UnregisterAuditDevice(deviceID);
        }
        #endregion public methods

        #region override methods
        public override string ToString()
        {
            return "[" + this.DriverID + "]";
        }
        #endregion override methods

        #region plugin
        /// <summary>
        /// What version of this plugin are we
        /// </summary>
        public Version PluginVersion { get { return new Version(); } }
        /// <summary>
        /// Returns the driver ID as the plugin ID.
        /// </summary>
        public string PluginID { get { return this.DriverID; } }
        #endregion plugin

        #region member properties
        /// <summary>
        /// A pointer to the system auditor
        /// </summary>
        protected DriverAuditor Auditor { get { return m_auditor; } private set { m_auditor = value; } }
        #endregion member properties
	}
}
