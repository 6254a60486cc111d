using System;
using System.Collections.Generic;
using jaltaRen.IQInterfaces;
using jaltaRen.Threading;
using jaltaRen.Framework.Common.Alarms;
using jaltaRen.Ivr.Common.Drivers;
using System.Reflection;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Base class defines the methods and events for all driver plugins to implmenent
    /// 
    /// Note: Implementing classes are expected to have a 'state variable' to determine
    /// wheter the telephony device has been initialized.
    /// 
    /// </summary>
    public abstract class DriverBase: IDriver, jaltaRen.IQInterfaces.IPlugin
    {
        /// <summary>
        /// Both lock objects are per instance. Neither one is used by the code in this class.
        /// </summary>
        private object m_syncDriverEventSubscribers = new object();
        private object m_syncDeviceLog = new object();

        #region Abstract Properties
        /// <summary>
        /// Unique identifer for the driver
        /// </summary>
        public abstract string DriverID { get; }

        #endregion

        #region Abstract Methods
        public abstract void Initialize();

        /// <summary>
        /// Request the driver to return the list of devices available on the telephony board
        /// </summary>
        /// <returns>List of devices available on the board</returns>
        public abstract List<IDeviceID> GetDevices();

        public abstract List<IDeviceID> GetOutOfServiceDevices();

        public abstract List<IDeviceID> GetOutOfServiceDevices(string ipFilter);

        /// <summary>
        /// Gets called  during the startup process. Should be able to check the health of 
        /// all the startedup devices and flip-back the state to 'Running'
        /// </summary>            
        public abstract void Recover();

        /// <summary>
        /// Method to send Asynchronous Request to driver for dispatching a command to the 
        /// telephonyboard
        /// </summary>
        /// <param name="request">Telephony Request to be executed at the driver level</param>
        protected abstract void ExecuteCommandAsync(TelephonyRequestAsync request);

        /// <summary>
        /// Method to send Synchronous Request to driver for dispatching a command to the 
        /// telephonyboard
        /// </summary>
        /// <param name="request">Telephony Request to be executed at the driver level</param>
        protected abstract TelephonyResponse ExecuteCommandSync(TelephonyRequestSync request);

        #region Auditing Abstract Methods
        /// <summary>
        /// Registers a device id with the audit thread to be audited at a regular frequency. 
        /// </summary>
        /// <param name="deviceID">The device id to register with the audit thread.</param>
        protected abstract void RegisterAuditDevice(IDeviceID deviceID);

        /// <summary>
        /// Unregisters a device id with the audit thread to stop being audited at a regular frequency. 
        /// </summary>
        /// <param name="deviceID">The device id to remove from the audit thread.</param>
        protected abstract void UnregisterAuditDevice(IDeviceID deviceID);
        #endregion

        #region ThreadPool Accessors
        
        /// <summary>
        /// The flag and the pool are static, so every driver shares one pool. The check and the set
        /// are not under a lock.
        /// </summary>
        private static bool IsThreadPoolInitialized { get; set; }
        internal static jaltaRen.Threading.ThreadPool ThreadPool { get; set; }

        protected static void InitializeThreadPool()
        {
            if(ThreadPool ==  null && !IsThreadPoolInitialized)
            {
                // The pool is started before the flag is set. If StartThreadPool throws,
                // ThreadPool is already assigned and the flag stays false.
                ThreadPool = new jaltaRen.Threading.ThreadPool(5, 15, true, "Drivers Thread Pool");
                ThreadPool.StartThreadPool();
                IsThreadPoolInitialized = true;
            }
        }

        /// <summary>
        /// Stopping the pool affects every driver using it, not only the caller.
        /// </summary>
        protected static void ShutdownThreadPool()
        {
            if(IsThreadPoolInitialized && ThreadPool != null)
            {
                ThreadPool.StopThreadPool();
                ThreadPool = null;
                IsThreadPoolInitialized = false;
            }
        }
        #endregion
        #endregion

        #region Events Management - 
        public DriverEventBroker EventBroker { get ; private set; }

        public void SubscribeDeviceEvents(IDeviceID deviceID, EventHandler<TelephonyEventArgs> driverEventHandler)
        {
            if (deviceID == null)
                throw new ArgumentNullException("deviceID");
            // A null handler is not checked here. It is passed straight to the broker.
            EventBroker.SubscribeDriverEvents(deviceID, driverEventHandler);
        }

        public void UnsubscribeDeviceEvents(IDeviceID deviceID, EventHandler<TelephonyEventArgs> driverEventHandler)
        {
            if (deviceID == null)
                throw new ArgumentNullException("deviceID");
            EventBroker.UnsubscribeDriverEvents(deviceID, driverEventHandler);
        }
        #endregion
      
        #region Properties
        public virtual bool Initialized { get; protected set; }

        /// <summary>
        /// The public property returns the same value as the explicit IPlugin property below,
        /// the assembly version.
        /// </summary>
        public Version PluginVersion
        {
            get
            {
                return ((jaltaRen.IQInterfaces.IPlugin)this).PluginVersion;
            }
        }

        string jaltaRen.IQInterfaces.IPlugin.PluginID
        {
            get
            {
                return this.DriverID;
            }
        }

        System.Version jaltaRen.IQInterfaces.IPlugin.PluginVersion
        {
            get
            {
                // This is the version of the derived driver's assembly.
                return GetType().Assembly.GetName().Version;
            }
        }

        public string PluginID
        {
            get
            {
                return DriverID;
            }
        }
        
        protected DriverAuditor Auditor { get; private set; }
        
        #endregion

        #region Construction/Destruction
        
        /// <summary>
        /// Base constructor.
        /// </summary>
        public DriverBase()
        {
            // The broker is created per instance and is never null after construction.
            EventBroker = new DriverEventBroker(this);
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            return string.Format("[{0}]", this.DriverID);
        }
        #endregion
        #region Event Subscriber Methods

        public void SubscribeEvents(
            EventHandler<GlobalDriverEventArgs> globalDriverEventHandler,
            EventHandler<AlarmEventArgs> alarmEvent)
        {
            this.EventBroker.SubscribeConnectionChanged(globalDriverEventHandler);
            this.EventBroker.SubscribeAlarmEvents(alarmEvent);
        }            

        public void UnsubscribeEvents(
            EventHandler<GlobalDriverEventArgs> globalDriverEventHandler,
            EventHandler<AlarmEventArgs> alarmEvent)
        {
            EventBroker.UnsubscribeConnectionChanged(globalDriverEventHandler);
            EventBroker.UnsubscribeAlarmEvents(alarmEvent);
        }

        #endregion Event Subscriber Methods


        #region IPluggableComponent Implementation

        /// <summary>
        /// To Shutdown the driver
        /// </summary>
        public virtual void Shutdown()
        {
            // Clearing the broker removes the event subscriptions. It does not stop the shared
            // thread pool.
            this.EventBroker.Clear();
        }

        #endregion

        #region ITelephonyDriver Implementation

        #region Auditing
        /// <summary>
        /// The first auditor wins. Later calls are ignored until UnregisterAuditor is called.
        /// </summary>
        public void RegisterAuditor(DriverAuditor auditor)
        {
            if (Auditor == null)
            {
                Auditor = auditor;
            }
        }

        public void UnregisterAuditor()
        {
            Auditor = null;
        }
        #endregion

        #region Start/Stop Device
        /// <summary>
        /// Devices are registered for auditing only when an auditor is present. Devices started
        /// before RegisterAuditor are never registered.
        /// </summary>
        public virtual void StartDevice(IDeviceID deviceID)
        {
            //register the device with the auditor.
            if (Auditor != null)
            {
                RegisterAuditDevice(deviceID);
            }
        }
        public virtual void StopDevice(IDeviceID deviceID)
        {
            //unregister the device with the auditor.
            if (Auditor != null)
            {
                UnregisterAuditDevice(deviceID);
            }
        }
        #endregion

        /// <summary>
        /// Sync requests return the driver's response. Async requests, and any other request type,
        /// return null.
        /// </summary>
        public TelephonyResponse ExecuteCommand(TelephonyRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            TelephonyResponse rValue = null;

            if (request is TelephonyRequestSync)
                rValue = this.ExecuteCommandSync(request as TelephonyRequestSync);
            else if (request is TelephonyRequestAsync)
                this.ExecuteCommandAsync(request as TelephonyRequestAsync);

            return rValue;
        }

        #endregion ITelephonyDriver Implementation
    }
}
