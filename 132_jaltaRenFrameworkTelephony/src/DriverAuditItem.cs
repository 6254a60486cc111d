using System;
using System.Reflection;
using jaltaRen.IQInterfaces;
using jaltaRen.IQFramework;
using jaltaRen.Framework.Configuration;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// This class represents an audit task that will execute when the audits idle timeout 
    /// </summary>
    public abstract class DriverAuditItem
    {
        /// <summary>
        /// The LockSync object for all global operations on data
        /// </summary>
        protected object m_lockSync = new object();

        /// <summary>
        /// Indicates if the task is executing the onlne task
        /// </summary>
        private bool m_bIsExecuting;

        /// <summary>
        /// The device this task was created for
        /// </summary>
        private IDeviceID m_deviceID;

        /// <summary>
        /// The number of times this audit has been executed with out a state update call
        /// </summary>
        private int m_consecutiveAudits;

        /// <summary>
        /// The timespan object for the time this audit item is allowed to do its work before it's timed out
        /// </summary>
        private TimeSpanTimeout m_timeoutAudit;

        /// <summary>
        /// The item timer is built from AuditItemTimeout, but ExecuteAuditAction later replaces its
        /// length with AuditTimeout, so this value only holds until the first execution.
        /// </summary>
        public DriverAuditItem(IDeviceID deviceID)
        {
            this.m_deviceID = deviceID;
            //*** Get the timeout from the settings and create a timespan object with it
            m_timeoutAudit = new TimeSpanTimeout((double)ConfigurationManagerSingleton.GetInstance.GetSection<ConfigurationSectionAuditor>().AuditItemTimeout);
            // Starts disabled so the item cannot time out before ExecuteAuditAction enables it and
            // starts the countdown.
            m_timeoutAudit.Enabled = false;
        }

        


        #region Accessor Methods

        /// <summary>
        /// READONLY indicates that the task is executing now  
        /// </summary>
        public bool IsExecuting
        {
            get { return this.m_bIsExecuting; }
            protected set { this.m_bIsExecuting = value; }
        }

        /// <summary>
        /// READONLY unique identifayer for this task
        /// </summary>
        public IDeviceID DeviceID
        {
            get { return this.m_deviceID; }
            private set { this.m_deviceID = value; }
        }

        /// <summary>
        /// Sets/Gets the consecutive audits
        /// </summary>
        protected int ConsecutiveAudits
        {
            get
            {
                int retVal;

                // Each get and set takes the lock separately, so an increment through this
                // property is a locked read followed by a separate locked write, not one atomic
                // step.
                lock (this.m_lockSync) { retVal = this.m_consecutiveAudits; }

                return retVal;
            }
            set
            {
                lock (this.m_lockSync) { this.m_consecutiveAudits = value; }
            }
        }

        /// <summary>
        /// Sets/Gets the timeout for the timespan object
        /// </summary>
        public double Timeout
        {
            get
            {
                double retVal;
                lock (this.m_lockSync) { retVal = this.m_timeoutAudit.Timeout; }
                return retVal;
            }

            set
            {
                // Changing the length also restarts the countdown, so the new timeout is measured
                // from this call and not from the earlier start.
                lock (this.m_lockSync)
                {
                    this.m_timeoutAudit.Timeout = value;
                    this.m_timeoutAudit.Reset();
                }
            }
        }

        /// <summary>
        /// For inheriters or influencer
        /// </summary>
        protected Object LockSync
        {
            get { return this.m_lockSync; }
        }
        #endregion

        #region Events

        /// <summary>
        /// Defines the Complete event for a DriverAuditItem
        /// </summary>
        private event EventHandler<EventArgs> m_Complete;

        /// <summary>
        /// Allows other objects to subscribe to the Complete event
        /// </summary>
        /// <param name="subscriber">the subscribing object</param>
        public void SubscribeCompleteEvent(EventHandler<EventArgs> subscriber)
        {
            EventHelper.SubscribeEvent<EventArgs>(ref m_Complete, subscriber);
        }



        /// <summary>
        /// Allows other subscribing objects to unsubscribe from the Complete event
        /// </summary>
        /// <param name="subscriber">object that subscribed and now wants to unsubscribe</param>
        public void UnsubscribeCompleteEvent(EventHandler<EventArgs> subscriber)
        {
            EventHelper.UnsubscribeEvent<EventArgs>(ref m_Complete, subscriber);
        }



        /// <summary>
        /// This will fire the Complete event so that all subscribed objects get this event
        /// </summary>
        /// <param name="eventArgs">the event message that is sent to the subscribers</param>
        public virtual void FireCompleteEvent(EventArgs eventArgs)
        {
            // IsExecuting is cleared before subscribers run, so a subscriber that re-evaluates
            // audits already sees this item as idle.
            FireLogEvent(new DeviceLogEventArgs("DriverAuditItem - FireCompleteEvent", eLogLevel.Verbose, eLogType.AuditItems, DeviceID, string.Format("{0} - Execution Complete.", this)));
            IsExecuting = false;

            //*** Handles a race condition where the Abort was called.
            if (m_timeoutAudit != null)
                m_timeoutAudit.Enabled = false;

            // Subscribers run on the caller's thread. The device's handler takes the device lock,
            // which the caller may already hold; the Monitor lock is re-entrant for the same
            // thread.
            EventHelper.FireEvent<EventArgs>(m_Complete, eventArgs);
        }
        #endregion

        #region Log Events

        /// <summary>
        /// Defines an event for telephony log requests
        /// </summary>
        private event EventHandler<DeviceLogEventArgs> m_LogEvent;

        /// <summary>
        /// Allows observers to subscribe to the DeviceLogEvent
        /// </summary>
        /// <param name="subscriber">the subscribing object</param>
        public void SubscribeLogEvent(EventHandler<DeviceLogEventArgs> subscriber)
        {
            EventHelper.SubscribeEvent<DeviceLogEventArgs>(ref m_LogEvent, subscriber);
        }


        /// <summary>
        /// Allows observers to unsubscribe from the DeviceLogEvent
        /// </summary>
        /// <param name="subscriber">the subscribing object</param>
        public void UnsubscribeLogEvent(EventHandler<DeviceLogEventArgs> subscriber)
        {
            EventHelper.UnsubscribeEvent<DeviceLogEventArgs>(ref m_LogEvent, subscriber);
        }



        /// <summary>
        /// This will fire the DeviceLogEvent so that all subscribed objects get this event
        /// </summary>
        /// <param name="eventArgs">the DeviceLogEvent data message that is sent to the subscribers</param>
        public void FireLogEvent(DeviceLogEventArgs eventArgs)
        {
            EventHelper.FireEvent<DeviceLogEventArgs>(m_LogEvent, eventArgs);
        }

        #endregion

        #region abstract methods
        /// <summary>
        /// This method will test to see if the current task should be executed.  For example some tasks should only 
        /// be executed if all the phantoms are (dropped or idle) or something else
        /// 
        /// Must be overriden and called by inheriters
        /// </summary>
        /// <returns>true if it should be executed now</returns>
        public abstract bool ShouldExecuteAuditAction();

        /// <summary>
        /// This method will be invoked by the driver all to allow the executing audit item another
        /// state update to do any work.   
        /// </summary>
        /// <param name="telephonyEvent">the current event, see remarks</param>
        /// <returns>the next request to exceute to do the audit task</returns>
        public abstract TelephonyRequest ProcessDriverEvent(TelephonyEvent telephonyEvent);
        #endregion

        #region Overriden public methods
        /// <summary>
        /// Returns the device DN and host address
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return DeviceID.DN + "-" + DeviceID.HostAddress;
        }



        /// <summary>
        /// Must be overriden by inherrieters if the timeout is used, which is default.   If this is 
        /// overriden without calling the base then the timeout static countdown will not work and will require override of this
        /// method.   If this method is not overridden the calling method will block until the item finishes
        /// </summary>
        public virtual TelephonyRequest GetTimeoutRequests()
        {
            // The base version only checks for timeout and always returns null, so the device
            // sends no driver request from it.
            TelephonyRequest telephonyRequestCollection = null;

            /// *** Replicates a ref type so lock can be done outside of check, otherwise we could have a deadlock since
            /// *** fireCompleteEvent is eventually called which causes the lock to wait after it's acquired.
            bool bFireCompleteEvent = false;
            
            /// *** Lock this to determine if we timeout
            lock (m_lockSync)
            {
                if (m_timeoutAudit != null)
                {
                    // The timer is disabled inside the same lock that found it expired, so a
                    // second caller sees a disabled timer and Complete fires only once per expiry.
                    if (m_timeoutAudit.TimeoutExceeded())
                    {
                        m_timeoutAudit.Enabled = false;
                        bFireCompleteEvent = true;
                    }
                }
            }



            /// *** If no lock is held and the timeout we timeout
            if (bFireCompleteEvent)
            {
                // The log and the Complete event are raised after the lock is released, so
                // subscribers never run while this item's lock is held.
                FireLogEvent(new DeviceLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Verbose, eLogType.AuditItems, DeviceID, string.Format("{0} - Timed out...", this)));
                FireCompleteEvent(EventArgs.Empty);
                IsExecuting = false;                
            }

            return telephonyRequestCollection;
        }



        /// <summary>
        /// Must be made virtual by most inheriters for initial connect of audit operation.
        /// </summary>
        public virtual TelephonyRequest ExecuteAuditAction()
        {

            /// *** Released within this lock to ensure the timespan can't be reset by the timeout
            lock (m_lockSync)
            {
                // The order matters: set the length, enable the timer, then reset it, so the
                // countdown starts at this execution and not at the last reset.
                m_timeoutAudit.Timeout = (double)ConfigurationManagerSingleton.GetInstance.GetSection<ConfigurationSectionAuditor>().AuditTimeout;

                m_timeoutAudit.Enabled = true;
                m_timeoutAudit.Reset();
            }
            // These run outside the item lock. Overriders that call the base should send their
            // first request only after it returns, so IsExecuting is already true.
            IsExecuting = true;
            // Counts executions since the last ResetConsecutiveAuditCount. Nothing here limits or
            // acts on the count.
            ConsecutiveAudits++;

            // Returning null sends nothing to the drivers. Overriders return the first request of
            // the audit.
            return null;
        }



        /// <summary>
        /// Aborts this audit, the default implemntation simulates the done event by putting the audit back in an unordoned
        /// state.    Usually done when the port is shutting down.
        /// </summary>
        public virtual void Abort()
        {
            // Stops the countdown without raising Complete, so the device is not notified and
            // still holds this item as its executing item.
            lock (m_lockSync) 
            { 
                m_timeoutAudit.Reset();
                m_timeoutAudit.Enabled = false;
            }
            IsExecuting = false;
        }



        /// <summary>
        /// Resets the consecutive audits
        /// </summary>
        public void ResetConsecutiveAuditCount()
        {
            // Goes through the locked property setter.
            this.ConsecutiveAudits = 0;
        }
        #endregion

        //*** Inheritor Protected methods
        #region Inheritables 

        /// <summary>
        /// Resets the timeout maintianed for a audit item
        /// </summary>
        protected void ResetAuditItemTimeout()
        {
            // Restarts the countdown with its current length. It does not enable a disabled timer.
            lock (m_lockSync) { m_timeoutAudit.Reset(); }
        }
        #endregion
        //*** End of class
    }
}
