/*
 * Abstract base for one audit action run against a single device. DriverAuditorDevice picks the
 * first item whose ShouldExecuteAuditAction is true. It then subscribes to Complete and calls
 * ExecuteAuditAction. While the item runs, it forwards driver events to ProcessDriverEvent and
 * polls GetTimeoutRequests as long as IsExecuting stays true. The item ends the run with
 * FireCompleteEvent, which clears IsExecuting and lets the device release its audit slot.
 */
using System;

using jaltaRen.IQInterfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common {
    public abstract class DriverAuditItem {
        #region Members

        private bool m_bIsExecuting;
        private IDeviceID m_deviceID;

        /// <summary>
        /// Protected so subclasses can lock on the same object; it guards ConsecutiveAudits, also
        /// exposed through LockSync.
        /// </summary>
        protected object m_lockSync = new object();
        private int m_consecutiveAudits;

        #endregion

        #region Constructors

        public DriverAuditItem(IDeviceID deviceID) {
            this.m_deviceID = deviceID;
        }

        #endregion

        #region Event Handlers

        private event EventHandler<EventArgs> m_Complete;
        public void SubscribeCompleteEvent(EventHandler<EventArgs> subscriber) {
            IQFramework.EventHelper.SubscribeEvent(ref m_Complete, subscriber);
        }

        public void UnsubscribeCompleteEvent(EventHandler<EventArgs> subscriber) {
            IQFramework.EventHelper.UnsubscribeEvent(ref m_Complete, subscriber);
        }

        public virtual void FireCompleteEvent(EventArgs eventArgs) {
            Logger.Log(Level.Verbose, this.DeviceID.Token, "{0} - Execution Complete.", this.ToString());

            // IsExecuting is cleared before subscribers run, so the device's completion handler
            // sees the item as finished.
            this.IsExecuting = false;
            IQFramework.EventHelper.FireEvent(this.m_Complete, eventArgs);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Dereferences DeviceID, so a null device makes logging and ToString throw.
        /// </summary>
        public override string ToString() {
            return this.DeviceID.DN + "-" + this.DeviceID.HostAddress;
        }

        #endregion

        #region Properties

        public bool IsExecuting {
            get {
                return this.m_bIsExecuting;
            }
            protected set {
                this.m_bIsExecuting = value;
            }
        }

        public IDeviceID DeviceID {
            get {
                return this.m_deviceID;
            }
            private set {
                this.m_deviceID = value;
            }
        }

        protected int ConsecutiveAudits {
            get {
                lock (this.m_lockSync) {
                    return m_consecutiveAudits;
                }
            }
            set {
                lock (this.m_lockSync) {
                    this.m_consecutiveAudits = value;
                }
            }
        }

        protected object LockSync {
            get {
                return this.m_lockSync;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Marks the item executing and counts one more consecutive audit, returning no requests.
        /// An override that needs this bookkeeping must call it. A null or empty result makes
        /// EvaluateAudit send nothing.
        /// </summary>
        public virtual TelephonyRequest[] ExecuteAuditAction() {
            this.IsExecuting = true;
            this.ConsecutiveAudits++;
            return null;
        }

        /// <summary>
        /// Only clears IsExecuting and does not raise Complete.
        /// </summary>
        public virtual void Abort() {
            this.IsExecuting = false;
        }

        /// <summary>
        /// Sets the counter back to zero under the lock. Otherwise it only grows with each
        /// ExecuteAuditAction.
        /// </summary>
        public void ResetConsecutiveAuditCount() {
            this.ConsecutiveAudits = 0;
        }

        public abstract bool ShouldExecuteAuditAction();

        public abstract void ProcessDriverEvent(TelephonyEvent telephonyEvent);

        /// <summary>
        /// Get any time-dependent requests that need to be executed after a specified amount of time
        /// </summary>
        public abstract TelephonyRequest GetTimeoutRequests();
        #endregion
    }
}
