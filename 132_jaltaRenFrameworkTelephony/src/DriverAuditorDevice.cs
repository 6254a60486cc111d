using System;
using System.Collections.Generic;
using jaltaRen.IQInterfaces;
using System.Threading;
using jaltaRen.IQFramework;
using jaltaRen.Framework.Configuration;
using System.Reflection;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Defines a device auditor, making sure the device gets audited when necessary and attempts to keep it in a working 
    /// online state as long as it possibly can.    Keeps track of which audites have been executed on which mutliple drivers at once
    /// Handles queueing of priority audit item status and re-tries them at the nearest opportunity.
    /// 
    /// Created by the DriverAuditor class on a device by device basis.  Has complete control over the drivers associated with a device
    /// and passes all requests along to drivers to execute.
    /// </summary>
    public class DriverAuditorDevice
    {
        /// <summary>
        /// Handles synchronization of all member data operations
        /// </summary>
        protected object m_lockSync = new object();

        #region Members

        /// <summary>
        /// The device ID for this driver
        /// </summary>
        private IDeviceID m_deviceID;

        /// <summary>
        /// The collection of drivers that this auditor object can send requests to and that are associated with this device
        /// This auditor has complete control over the drivers associated with its device Id.   No other entity will send 
        /// requests to the drivers to execute.
        /// </summary>
        private Dictionary<string, IDriver> m_dicDrivers = new Dictionary<string, IDriver>();

        /// <summary>
        /// The collection of audit items that are qeued up and available to execute this audit
        /// </summary>
        private List<DriverAuditItem> m_listAuditItems = new List<DriverAuditItem>();

        /// <summary>
        /// The currently executing audit item that is currently doing its work and is locking this audit down
        /// </summary>
        private DriverAuditItem m_executingAuditItem;

        /// <summary>
        /// The timespan object that maintains the timeout idle event for this auditor
        /// </summary>
        private TimeSpanTimeout m_auditTimespanTimeout;
        #endregion


        #region Accessor Methods

        /// <summary>
        /// Sets/Gets the associated Device ID for this object.
        /// </summary>
        public IDeviceID DeviceID
        {
            // Set by the factory after construction, so it is null inside the constructor and in
            // anything the constructor calls.
            get { return m_deviceID; }
            internal set { m_deviceID = value; }
        }



        /// <summary>
        /// Sets/Gets the collection of current drivers that are monitoring/acting on this device (phantoms)
        /// </summary>
        public Dictionary<string, IDriver> Drivers
        {
            // The dictionary reference is stored as given, not copied. Changes made by whoever
            // built it are seen here.
            get { return m_dicDrivers; }
            set { m_dicDrivers = value; }
        }



        /// <summary>
        /// READONLY the timespan object used to derive the idle time for this auditor
        /// </summary>
        protected TimeSpanTimeout TimespanTimeout
        {
            get
            {
                TimeSpanTimeout retVal = null;
                lock (m_lockSync) { retVal = m_auditTimespanTimeout; }
                return retVal;
            }
        }



        /// <summary>
        /// READONLY the collection of audit items that are currently available
        /// </summary>
        protected List<DriverAuditItem> ListAuditItems
        {
            get
            {
                List<DriverAuditItem> retVal = null;
                // Only the reference read is locked. Enumerating the list afterwards happens
                // outside the lock.
                lock (m_lockSync) { retVal = m_listAuditItems; }
                return retVal;
            }
            //no set this is threadsafe because it returns the heap copy reference only
        }
        #endregion



        #region Events

        /// <summary>
        /// Defines an event for telephony log requests
        /// </summary>
        private event EventHandler<TelephonyLogEventArgs> m_LogEvent;



        /// <summary>
        /// Allows observers to subscribe to the TelephonyLogEvent
        /// </summary>
        /// <param name="subscriber">the subscribing object</param>
        public void SubscribeLogEvent(EventHandler<TelephonyLogEventArgs> subscriber)
        {
            EventHelper.SubscribeEvent<TelephonyLogEventArgs>(ref m_LogEvent, subscriber);
        }



        /// <summary>
        /// Allows observers to unsubscribe from the LogEvent
        /// </summary>
        /// <param name="subscriber">the subscribing object</param>
        public void UnsubscribeLogEvent(EventHandler<TelephonyLogEventArgs> subscriber)
        {
            EventHelper.UnsubscribeEvent<TelephonyLogEventArgs>(ref m_LogEvent, subscriber);
        }



        /// <summary>
        /// This will fire the TelephonyLogEvent so that all subscribed objects get this event
        /// </summary>
        /// <param name="logEventArgs">the event message that is sent to the subscribers</param>
        public void FireLogEvent(TelephonyLogEventArgs logEventArgs)
        {
            //*** Fill in the Device ID if available
            if (logEventArgs is DeviceLogEventArgs)
            {
                (logEventArgs as DeviceLogEventArgs).DeviceID = DeviceID;
            }
            // Fills in this device's ID before forwarding, so item logs without an ID still carry
            // the device.
            EventHelper.FireEvent<TelephonyLogEventArgs>(m_LogEvent, logEventArgs, true);
        }


        #endregion

        #region Contructors

        /// <summary>
        /// Creates a device based auditor, happy audit timeout is default
        /// </summary>
        public DriverAuditorDevice() : this(ConfigurationManagerSingleton.GetInstance.GetSection<ConfigurationSectionAuditor>().AuditTimeout)
        { }



        /// <summary>
        /// Create a device based auditor
        /// </summary>
        /// <param name="auditTimeout">The idle time before the audit cycle resumes</param>
        public DriverAuditorDevice(int auditTimeout)
        {
            // The argument is a whole number of milliseconds, passed on to the timer as the idle
            // period that must pass before audits are evaluated.
            this.m_auditTimespanTimeout = new TimeSpanTimeout(auditTimeout);        //idle timeout, once it is exceeded the audit begins
        }


        #endregion

        #region Virtual and shared methods

        /// <summary>
        /// Simpler way to see what it is without cast
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return DeviceID.DN + "-" + DeviceID.HostAddress;
        }



        /// <summary>
        /// Called by auditor because its done for now
        /// If we are all online, we don't want to bother the rest
        /// </summary>
        public virtual void AttemptAudit()
        {
            bool bEvalAudit = false;

            //*** Determine if we have a current audit already executing.   If we do call that 
            lock (m_lockSync)
            {
                // While an item runs, each call polls it for timeout under the device lock. If it
                // has expired, its Complete handler re-enters this same lock on the same thread.
                if (m_executingAuditItem != null)
                {
                    //*** If we are already executing an audit (serialized, so we know we don't audit drivers in parralell strange conditions will result),
                    //*** Keep calling the audit routeins in the dedicated auditors
                    if (m_executingAuditItem.IsExecuting)
                    {
                        SendRequestToDrivers(m_executingAuditItem.GetTimeoutRequests());
                    }
                }

                //*** Determine if this timespan has exceeded, if it has it means we have enough idle time to re-evaluate potential audit items
                if (m_auditTimespanTimeout.TimeoutExceeded())
                {
                    // Reset and disable so the idle evaluation triggers once. ResetAuditTimeout
                    // re-enables the timer after the item completes or when no item is found.
                    m_auditTimespanTimeout.Reset();
                    m_auditTimespanTimeout.Enabled = false;
                    bEvalAudit = true;

                }
            }

            if (bEvalAudit)
            {
                // Called outside the lock because EvaluateAudit takes the lock itself and logs
                // first.
                EvaluateAudit();
            }
        }



        /// <summary>
        /// Must be overriden and the base called at the beginning.   Attaches to the log event of the auditor classes so it can become
        /// federated
        /// </summary>
        public virtual void Initialize()
        {
            //*** Subscribetoo all auditor classes
            foreach (DriverAuditItem driverDeviceAuditor in ListAuditItems)
            {
                // A new delegate over the same target and method compares equal, so the matching
                // unsubscribe in Shutdown can remove it.
                driverDeviceAuditor.SubscribeLogEvent(new EventHandler<DeviceLogEventArgs>(OnAuditItemLogEvent));
            }

        }



        /// <summary>
        /// Must be overriden and the base class called at the beginning.   
        /// 
        /// Unsubscribes from all events
        /// 
        /// NOT IMPLEMENTED AT THIS TIME SO AUDTIOR ASSUMES CONTROL OF POOLED PORT OBJECTS EVEN WHEN THEY ARE IN
        /// THEIR SLEEP CYCLE.
        /// 
        /// </summary>
        public virtual void Shutdown()
        {           
            //*** Unsubscribe from all audit items
            foreach (DriverAuditItem auditItem in ListAuditItems)
            {
                auditItem.UnsubscribeLogEvent(new EventHandler<DeviceLogEventArgs>(OnAuditItemLogEvent));            
            }

        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Will reset the timeout tiummer to the predefined auditor timespanm or reset it back to that number if it was changed
        /// while performing another task.
        /// </summary>
        public void ResetAuditTimeout()
        {
            lock (m_lockSync)
            {
                // Order: reload the configured length, enable, then restart, so a timer disabled
                // by AttemptAudit counts a full idle period again.
                TimespanTimeout.Timeout = (double)ConfigurationManagerSingleton.GetInstance.GetSection<ConfigurationSectionAuditor>().AuditTimeout;
                TimespanTimeout.Enabled = true;
                TimespanTimeout.Reset();
            }
        }



        /// <summary>
        /// Evaluates the current audit item and sends requests to the drivers that are associated with this instance of
        /// the object.   Usually occurs whenm a certain time indicates the port hasnt been used in a few seconds
        /// 
        /// Only invoked upon timer timeout, to reset the timeout timer ResetAuditTimer
        /// </summary>
        protected void EvaluateAudit()
        {
            // The timer length is in milliseconds. For example, 90000 ms is logged as 01m30s:
            // Floor of 1.5 minutes is 1, and Seconds is 30.
            TimeSpan ts = TimeSpan.FromMilliseconds(TimespanTimeout.Timeout);

            FireLogEvent(new DeviceLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Verbose, eLogType.AuditItems, DeviceID, string.Format("{0} - Port has been idle for {1:00}m{2:00}s. Evaluating Audit...", this, System.Math.Floor(ts.TotalMinutes), ts.Seconds)));

            lock (m_lockSync)
            {

                //*** If the current audit item is null than an audit item was never executed or did not unsubscribe to the finished event
                if (m_executingAuditItem == null)
                {
                    //*** If it is null it means no audit is currently executing and the device is idle, meaning all requests are complete and we are waiting for a state update event
                    foreach (DriverAuditItem auditItem in m_listAuditItems)
                    {
                        //*** Any item that is not executing and can be executed will be set as the current audit item.
                        if (auditItem.ShouldExecuteAuditAction())
                        {
                            m_executingAuditItem = auditItem;
                            break;
                        }
                    }
                }

                //*** Make sure we still have an item not executing, because of break only index matters
                if (m_executingAuditItem != null && !m_executingAuditItem.IsExecuting)
                {
                    // Subscribed on every start and removed in OnAuditItemComplete, so exactly one
                    // handler is attached per run.
                    m_executingAuditItem.SubscribeCompleteEvent(new EventHandler<EventArgs>(OnAuditItemComplete));
                    // The item starts and its first request is sent while the device lock is held,
                    // so driver events handled in ProcessDriverEvent wait for it.
                    SendRequestToDrivers(m_executingAuditItem.ExecuteAuditAction());
                }
                else
                {
                    FireLogEvent(new DeviceLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Warning, eLogType.AuditItems, DeviceID, string.Format("{0} - Could not find Audit item or it is aready executing. Re-evaluating audit later...", this)));
                    // Re-enables the idle timer disabled in AttemptAudit. Without this, no later
                    // evaluation would happen.
                    ResetAuditTimeout();            //reset it so we can try again later, hopefully an item will be available to be evaluated soon
                }
            }
        }



        /// <summary>
        /// Sends the requests out to all server drivers
        /// </summary>
        /// <param name="request">the request to send to the drivers</param>
        protected void SendRequestToDrivers(TelephonyRequest request)
        {

            //*** Validate Request is not null
            if (request != null)
            {
                // The same request object goes to every driver of the device. A request that is
                // neither async nor sync is sent to none.
                foreach (IDriver driver in this.Drivers.Values)
                {
                    if (request is TelephonyRequestAsync)
                    {
                        driver.ExecuteCommandAsync(request as TelephonyRequestAsync);
                    }
                    else if (request is TelephonyRequestSync)
                    {
                        driver.ExecuteCommandSync(request as TelephonyRequestSync);
                    }
                }
            }
        }
        #endregion

        #region Event Processors

        /// <summary>
        /// Meant to be overriden by inheriters.   Should fully onverride this event since it has all driver evnet subscriptions (for all drivers)
        /// do not include logic to update devices.   This utility will allow audit items to process all incoming device events as part of the state determination
        /// algorithim.
        /// </summary>
        /// <param name="sender">future use</param>
        /// <param name="eventArgs"></param>
        public virtual void ProcessDriverEvent(object sender, TelephonyEventArgs eventArgs)
        {
            //*** It uses a lock to ensure the auditor doesn't do anything while we process this logic here
            lock (m_lockSync)
            {

                //*** Only if the auditor is currently performing an audit
                if (m_executingAuditItem != null)
                {
                    // Driver events reach the item only while it is the executing item. After
                    // completion they are dropped.
                    TelephonyRequest telephonyRequestCollection = m_executingAuditItem.ProcessDriverEvent(eventArgs.TelephonyEvent);

                    //*** Test for empty colleciton, no actions to take, may have already went idle or done
                    SendRequestToDrivers(telephonyRequestCollection);
                }
            }
            //*** Else we dont do anything since there is no audit executing
        }



        /// <summary>
        /// Called by the audit item always 
        /// </summary>
        /// <param name="sender">the audit item in context that has completed</param>
        /// <param name="eventArgs">the event data, not used</param>
        protected virtual void OnAuditItemComplete(object sender, EventArgs eventArgs)
        {

            lock (m_lockSync)
            {
                if (m_executingAuditItem != null)
                {
                    // Removes the handler added in EvaluateAudit. It must happen before clearing
                    // the field so it targets the right item.
                    m_executingAuditItem.UnsubscribeCompleteEvent(new EventHandler<EventArgs>(OnAuditItemComplete));
                    m_executingAuditItem = null;
                }
                else
                {
                    FireLogEvent(new DeviceLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Verbose, eLogType.AuditItems, DeviceID, string.Format("{0} - Warning: Can't find associated audit item.", this)));
                }
            }
            // Always restarts the idle period, even when no item was found, so audits resume after
            // the next idle window.
            ResetAuditTimeout();
        }



        /// <summary>
        /// This fires the audit item log event to any subscribes (should be parent auditor object)
        /// </summary>
        /// <param name="sender">The audit item calling the event</param>
        /// <param name="eventArgs">The event arguments</param>
        protected void OnAuditItemLogEvent(object sender, DeviceLogEventArgs eventArgs)
        {
            FireLogEvent(eventArgs);       //*** Will usually be meant for the audit, encapsulated on this level by the telephony dll instance
        }
        #endregion
        //*** End of class
    }
}
