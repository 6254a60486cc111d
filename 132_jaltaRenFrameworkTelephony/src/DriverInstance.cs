/*
 * Base class for a per-device driver object. DriverManager creates one for each device, subscribes
 * to its log and telephony events, and assigns its Auditor. It then calls Initialize with the
 * device ID, followed by Start. The stored DeviceID is stamped onto outgoing device log events,
 * and telephony events are raised only when they carry a TelephonyEvent. Derived classes supply
 * the command handling and the Start, Stop and Shutdown behaviour.
 */
using System;
using jaltaRen.IQFramework;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    public abstract class DriverInstance
    {
        #region instance properties
        public IDeviceID DeviceID { get { return m_deviceID; } protected set { m_deviceID = value; } }
        public bool IsInitialized { get { return m_initialized; } protected set { m_initialized = value; } }
        /// <summary>
        /// Publicly settable so the owning manager can hand over its auditor before Initialize and
        /// clear it to null when the device is stopped.
        /// </summary>
        public IDriverAuditor Auditor { get { return m_driverAuditor; } set { m_driverAuditor = value; } }
        #endregion instance properties

        #region driver events
        public void SubscribeLogEvent(EventHandler<TelephonyLogEventArgs> subscriber)
        {
            EventHelper.SubscribeEvent(ref m_LogEvent, subscriber);
        }
        public void UnsubscribeLogEvent(EventHandler<TelephonyLogEventArgs> subscriber)
        {
            EventHelper.UnsubscribeEvent(ref m_LogEvent, subscriber);
        }
        private event EventHandler<TelephonyLogEventArgs> m_LogEvent;

        protected void FireLogEvent(TelephonyLogEventArgs logEventArgs)
        {
            // Attach the outgoing port
            if (logEventArgs is DeviceLogEventArgs)
            {
                DeviceLogEventArgs l_DeviceLogEventArgs = logEventArgs as DeviceLogEventArgs;
                // Uses whatever Initialize stored, so an instance that has not been initialized
                // stamps null here.
                l_DeviceLogEventArgs.DeviceID = m_deviceID;
            }

            EventHelper.FireEvent(m_LogEvent, logEventArgs, true);
        }
        #endregion driver events

        #region telephony events
        public void SubscribeDriverInstanceEvent(EventHandler<TelephonyEventArgs> subscriber)
        {
            EventHelper.SubscribeEvent(ref m_DriverInstanceEvent, subscriber);
        }
        public void UnsubscribeDriverInstanceEvent(EventHandler<TelephonyEventArgs> subscriber)
        {
            EventHelper.UnsubscribeEvent(ref m_DriverInstanceEvent, subscriber);
        }
        private event EventHandler<TelephonyEventArgs> m_DriverInstanceEvent;

        protected void FireDriverEvent(TelephonyEventArgs driverEventArgs)
        {
            // Events without a TelephonyEvent are dropped silently, because the manager routes
            // each event by TelephonyEvent.DeviceID.
            if (driverEventArgs.TelephonyEvent != null)
                EventHelper.FireEvent(m_DriverInstanceEvent, driverEventArgs);
        }
        #endregion telephony events

        #region private member variables
        private IDriverAuditor m_driverAuditor;
        private IDeviceID m_deviceID;
        private bool m_initialized;
        #endregion private member variables

        #region public abstract methods
        /// <summary>
        /// Get the telephony driver ID for the driver instance
        /// </summary>
        public abstract string DriverID
        {
            get;
        }
        #endregion public abstract methods

        #region instance abstract methods
        public abstract void Shutdown();
        public abstract void Start();
        public abstract void Stop();
        public abstract void ExecuteCommandAsync(TelephonyRequest request);
        public abstract TelephonyResponse ExecuteCommandSync(TelephonyRequest request);
        #endregion instance abstract methods

        #region constructor
        public DriverInstance()
        {
        }
        #endregion constructor

        #region instance methods
        /// <summary>
        /// called immediately after the DriverInstance is instantiated
        /// </summary>
        public virtual void Initialize(IDeviceID deviceID)
        {
            // Only the ID is stored here; an override that skips the base call leaves DeviceID
            // null for log stamping.
            m_deviceID = deviceID;
        }
        /// <summary>
        /// Tells a driver instance to relax and recover, what happens behind the scenes is largely depending
        /// on the specific driver instance.
        /// </summary>
        public virtual void Recover()
        {
        }
        /// <summary>
        /// Sends an auditor request to the associated auditor.
        /// </summary>
        protected void SendDriverAuditorRequest(TelephonyRequest request)
        {
            // With no auditor assigned, the request is discarded without any log entry.
            if (Auditor != null)
                Auditor.SendAuditRequestToDriver(request, this.DriverID);
        }
        #endregion instance methods
    }
}
