/*
 * Schedules audits for one device and runs at most one DriverAuditItem at a time. AttemptAudit is
 * the periodic entry point. It first sends any timeout requests from the running item, then checks
 * the idle timer and a process-wide slot counter in IsAuditRequired. If an audit is due,
 * EvaluateAudit picks an item and sends its requests to every registered driver. The slot taken in
 * IsAuditRequired is held until OnAuditItemComplete, or until EvaluateAudit finds nothing to run.
 * Both paths release it and restart the timer.
 */
using System;
using System.Collections.Generic;

using jaltaRen.IQInterfaces;
using jaltaRen.Framework.Configuration;
using jaltaRen.IQFramework;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common {
    public class DriverAuditorDevice {
        #region Constructors

        /// <summary>
        /// Reads AuditTimeout from the auditor configuration section; the factory relies on this
        /// parameterless constructor.
        /// </summary>
        public DriverAuditorDevice() : this(ConfigurationManagerSingleton.GetInstance.GetSection<ConfigurationSectionAuditor>().AuditTimeout) {
        }

        public DriverAuditorDevice(int auditTimeout) {
            this.m_auditTimespanTimeout = new TimeSpanTimeout(auditTimeout);
        }

        #endregion

        #region Members

        /// <summary>
        /// Items are tried in list order, so earlier items win when several want to run.
        /// </summary>
        private List<DriverAuditItem> m_listAuditItems = new List<DriverAuditItem>();

        protected object m_lockSync = new object();

        private IDeviceID m_deviceID;
        /// <summary>
        /// Non-null from selection until OnAuditItemComplete clears it, and accessed only under
        /// m_lockSync.
        /// </summary>
        private DriverAuditItem m_executingAuditItem = null;
        private TimeSpanTimeout m_auditTimespanTimeout;

        #endregion

        #region Properties

        public IDeviceID DeviceID {
            get {
                return this.m_deviceID;
            }
            internal set {
                this.m_deviceID = value;
            }
        }

        /// <summary>
        /// Used for the proxy connection check and for the driver list. SendRequestToDrivers sends
        /// nothing while it is null.
        /// </summary>
        public DriverAuditor Auditor { get; internal set; }

        public bool DisableAuditor { get; set; }

        protected List<DriverAuditItem> ListAuditItems {
            get {
                lock (this.m_lockSync) {
                    return this.m_listAuditItems;
                }
            }
        }

        #endregion

        #region Overrides

        public override string ToString() {
            return this.DeviceID.DN + "-" + this.DeviceID.HostAddress;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Two separate locked phases: timeout requests from a running item go out before the next
        /// audit decision is made.
        /// </summary>
        public virtual void AttemptAudit() {
            bool auditRequired = false;
            TelephonyRequest timeoutRequests = null;



            lock (this.m_lockSync) {
                if (this.m_executingAuditItem != null && this.m_executingAuditItem.IsExecuting) {
                    timeoutRequests = this.m_executingAuditItem.GetTimeoutRequests();
                }
            }

            // Requests are sent after the lock is released.
            if (timeoutRequests != null) {
                SendRequestToDrivers(timeoutRequests);
            }

            lock (this.m_lockSync) {
                auditRequired = IsAuditRequired();
            }

            if (auditRequired) {
                EvaluateAudit();
            }
        }

        /// <summary>
        /// Returns true only when it keeps a simultaneous-audit slot for this device. The timer
        /// must have expired and the proxy must be CONNECTED. In every other case, any slot it took
        /// is given back before returning.
        /// </summary>
        private bool IsAuditRequired() {
            bool auditRequired = false;
            bool slotTaken = false;
            try {
                // Increment returns false when the global maximum is reached, and the audit is
                // postponed to a later AttemptAudit.
                if (SimultaneousCounterSingleton.Instance.Increment()) {
                    slotTaken = true;
                    if (m_auditTimespanTimeout.TimeoutExceeded() && this.Auditor.EventBroker.MiTAIProxyConnectionstatus == eConnectionStatus.CONNECTED) {
                        this.m_auditTimespanTimeout.Reset();
                        // The timer is stopped while the audit runs and restarts only through
                        // ResetAuditTimeout.
                        m_auditTimespanTimeout.Enabled = false;

                        auditRequired = true;
                    }
                    else {
                        // The slot was taken but no audit is due, so it is released at once.
                        SimultaneousCounterSingleton.Instance.Decrement();
                    }
                }
                else {
                    Logger.Log(Level.INFO, this.DeviceID.Token, "{0} - WARNING - Maximum Simultaneous Audits Reached {1}. Delaying Audit.", this.ToString(), SimultaneousCounterSingleton.Instance.Value.ToString());
                }
            }
            catch (Exception exp) {
                Logger.Log(Level.ERROR, exp.ToString());
                // A slot is released on failure only if it was taken and not yet handed over to an
                // audit. auditRequired is set last, so it is false whenever the try block throws.
                if (slotTaken && !auditRequired) {
                    SimultaneousCounterSingleton.Instance.Decrement();
                }
            }

            return auditRequired;
        }

        public virtual void Initialize() {
        }

        public virtual void Shutdown() {
        }

        /// <summary>
        /// Re-enables and restarts the idle timer; exceptions are logged, not thrown.
        /// </summary>
        public void ResetAuditTimeout() {
            try {
                lock (this.m_lockSync) {
                    m_auditTimespanTimeout.Enabled = true;
                    m_auditTimespanTimeout.Reset();
                }
            }
            catch (Exception exp) {
                Logger.Log(exp);
            }
        }

        protected void EvaluateAudit() {
            TelephonyRequest[] requests = null;

            // The timeout value is shown as minutes and seconds, for example 1200000 as 20m00s.
            TimeSpan lastTimeout = TimeSpan.FromMilliseconds(this.m_auditTimespanTimeout.Timeout);
            Logger.Log(Level.Verbose, this.DeviceID.Token, string.Format("{0} - Port state has been steady for {1:00}m{2:00}s. Evaluating Audit...", this.ToString(), System.Math.Floor(lastTimeout.TotalMinutes), lastTimeout.Seconds));

            lock (this.m_lockSync) {
                // A previously chosen item is kept. A new one is searched for only when none is
                // pending.
                if (this.m_executingAuditItem == null) {
                    foreach (DriverAuditItem auditItem in this.m_listAuditItems) {
                        if (auditItem.ShouldExecuteAuditAction()) {
                            this.m_executingAuditItem = auditItem;
                            break;
                        }
                    }
                }

                // Subscribing before ExecuteAuditAction ensures a completion raised during
                // execution reaches OnAuditItemComplete.
                if (this.m_executingAuditItem != null && !this.m_executingAuditItem.IsExecuting) {
                    this.m_executingAuditItem.SubscribeCompleteEvent(OnAuditItemComplete);
                    requests = this.m_executingAuditItem.ExecuteAuditAction();
                }
                else {
                    SimultaneousCounterSingleton.Instance.Decrement();
                    ResetAuditTimeout();
                }
            }

            if (requests != null && requests.Length > 0) {
                SendRequestToDrivers(requests);
            }
        }

        protected void SendRequestToDrivers(params TelephonyRequest[] requests) {
            if (requests == null) {
                return;
            }

            foreach (TelephonyRequest request in requests) {
                SendRequestToDrivers(request);
            }
        }

        /// <summary>
        /// Each request is sent to every driver the auditor reports as registered.
        /// </summary>
        protected void SendRequestToDrivers(TelephonyRequest request) {
            if (request == null || this.Auditor == null) {
                return;
            }

            foreach (IDriver driver in this.Auditor.GetRegisteredDrivers()) {
                driver.ExecuteCommand(request);
            }
        }

        /// <summary>
        /// Driver events reach only the currently chosen item and are dropped when none is chosen.
        /// </summary>
        public virtual void ProcessDriverEvent(object sender, TelephonyEventArgs eventArgs) {
            lock (this.m_lockSync) {
                if (this.m_executingAuditItem != null) {
                    this.m_executingAuditItem.ProcessDriverEvent(eventArgs.TelephonyEvent);
                }
            }
        }

        /// <summary>
        /// Detaches and clears the finished item. The finally block releases the audit slot and
        /// restarts the timer even when no item is found or unsubscribing throws.
        /// </summary>
        protected virtual void OnAuditItemComplete(object sender, EventArgs eventArgs) {
            try {
                lock (this.m_lockSync) {
                    if (this.m_executingAuditItem != null) {
                        this.m_executingAuditItem.UnsubscribeCompleteEvent(OnAuditItemComplete);
                        this.m_executingAuditItem = null;
                    }
                    else {
                        Logger.Log(Level.INFO, this.DeviceID.Token, "{0} - Warning: Can't find associated audit item.", this.ToString());
                    }
                }
            }
            catch (Exception exp) {
                Logger.Log(exp);
            }
            finally {
                SimultaneousCounterSingleton.Instance.Decrement();
                ResetAuditTimeout();
            }
        }

        #endregion
    }
}
