using System;
using System.Linq;
using jaltaRen.IQInterfaces;
using System.Threading;

using jaltaRen.Framework.Common.Alarms;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Base for one driver's state on one device. A manager creates it with the parameterless
    /// constructor, then sets Auditor and Manager before it calls Initialize, and only then calls
    /// Start.
    /// </summary>
    public abstract class DriverInstance
    {

        #region Abstract Methods
        /// <summary>
        /// The ID given to this driver type
        /// </summary>
        public abstract string DriverID { get; }

        /// <summary>
        /// Shutsdown the driver instance and cancels any other activity.
        /// </summary>
        public abstract void Shutdown();

        /// <summary>
        /// Starts all internal activities
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Disables all internal activities and stops notifications from being raised
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// Executes the provided command asynchronously.
        /// </summary>
        public abstract void ExecuteCommandAsync(TelephonyRequest request);

        /// <summary>
        /// Executes the provided command synchronously.
        /// </summary>
        public abstract TelephonyResponse ExecuteCommandSync(TelephonyRequest request);
        #endregion

        #region Properties
        /// <summary>
        /// The driver manager for this driver instance
        /// </summary>
        public DriverBase Manager { get; set; }

        /// <summary>
        /// This is static, so every instance of every derived driver type shares one pool. The
        /// first Initialize that finds it empty takes the pool from DriverBase.
        /// </summary>
        protected static jaltaRen.Threading.ThreadPool ThreadPool { get; set; }

        #endregion

        /// <summary>
        /// Raises an alarm event
        /// </summary>
        protected void RaiseAlarmEvent(AlarmEventArgs e)
        {
            // This uses DeviceID and Manager, so it must not run before Initialize has set the
            // device and the manager has been assigned.
            Logger.Log(Level.Info, DeviceID.Token, string.Format("{0} Alarm event {1} Status {2}", this, e.Type, e.Severity));
            Manager.EventBroker.RaiseAlarmEvent(e);
        }

        protected void FireDriverEvent(TelephonyEventArgs driverEventArgs)
        {
            // Manager must already be set. An instance that was never set up by a manager throws
            // here.
            Manager.EventBroker.FireDriverInstanceEvent(driverEventArgs);
        }

        /// <summary>
        /// The ID given to this device
        /// </summary>
        public IDeviceID DeviceID { get; protected set; }

        /// <summary>
        /// Determines if this instance has been initialized.
        /// </summary>
        public bool IsInitialized { get; protected set; }

        /// <summary>
        /// Gets or sets the auditor associated with this driver
        /// </summary>
        public IDriverAuditor Auditor { get; set; }

        public DriverInstance()
        {

        }

        #region Public Methods
        /// <summary>
        /// Returns descriptive text about this object
        /// </summary>
        public override string ToString()
        {
            // ToString feeds most log lines, so DeviceID must be set before it is called. Before
            // Initialize it throws. The opening "[" has no closing bracket.
            return "[" + DriverID + "(" +  DeviceID.DN + "-" + DeviceID.HostAddress + ")";
        }

        /// <summary>
        /// Called to initialize this driver instance
        /// </summary>
        public virtual void Initialize(IDeviceID deviceID)
        {
            // The device is set before the pool check, so a derived override that calls base first
            // can rely on DeviceID being set.
            DeviceID = deviceID;

            //if the threadpool is set at the static driver level,
            //then set it at the driver instance level
            if (DriverBase.ThreadPool != null && ThreadPool == null)
            {
                // The pool is copied only once, while the static is still null. A later change to
                // DriverBase.ThreadPool does not reach instances.
                ThreadPool = DriverBase.ThreadPool;
            }
        }

        /// <summary>
        /// Default implementation of recover - a no-op.  If a particular driver needs to recover after 
        /// a reset, then this method should be overridden.
        /// </summary>
        public virtual void Recover()
        {
        }
        #endregion

        /// <summary>
        /// Forwards a specified driver request to the driver auditor if one is instantiated.
        /// </summary>
        protected void SendDriverAuditorRequest(TelephonyRequest request)
        {
            // StopDevice clears Auditor before it stops the instance, so audit requests made
            // during shutdown are dropped here instead of being sent.
            if (Auditor != null)
            {
                Auditor.SendAuditRequestToDriver(request, this.DriverID);
            }
        }
    }
}
