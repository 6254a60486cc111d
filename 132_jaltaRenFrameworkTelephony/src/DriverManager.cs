using System;
using System.Collections.Generic;
using System.Reflection;

using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// This class handles a driver that requires individual instances
    /// </summary>
    /// <typeparam name="T">A DriverInstance derived class</typeparam>
    public abstract class DriverManager<T> : DriverBase where T : DriverInstance, new()
    {
        /// <summary>
        /// Stores a list of driver instances for driver management purposes
        /// </summary>
        private Dictionary<IDeviceID, T> m_driverInstanceList;
        /// <summary>
        /// Guards m_driverInstanceList; replacing it through SyncObject while another thread holds
        /// the old lock lets both threads touch the list at once.
        /// </summary>
        private object m_syncObject = new object();
        /// <summary>
        /// Devices whose instances are still being initialized and started, guarded by m_syncObject.
        /// </summary>
        private HashSet<IDeviceID> m_startingDevices = new HashSet<IDeviceID>();
        /// <summary>
        /// Creates a new DriverManager for telephones that will require driver instance handling.
        /// </summary>
        public DriverManager()
        {
            m_driverInstanceList = new Dictionary<IDeviceID, T>();
        }
        /// <summary>
        /// Provide a property to manage the thread locking for the driver instance dictionary.
        /// </summary>
        public object SyncObject
        {
            get { return m_syncObject; }
            set { m_syncObject = value; }
        }
        /// <summary>
        /// A list of currently open instances with their associated handlers
        /// </summary>
        public Dictionary<IDeviceID, T> DriverInstanceList { get { return m_driverInstanceList; } set { m_driverInstanceList = value; } }

        /// <summary>
        /// Called when the system wants to establish an environment. Not used.
        /// </summary>
        public override void Initialize()
        {
        }
        /// <summary>
        /// Accomplishes the goal of call recovery during a failover page -> ports are all open atm so this isn't used. True computing
        /// may suck because of this, but in RTC, that doesn't exists.
        /// </summary>
        public override void Recover()
        {

        }
        public override string ToString()
        {
            return "[" + this.DriverID + "]";
        }
        /// <summary>
        /// Establishes a new driver instance of this type
        /// </summary>
        /// <param name="deviceID">The name</param>
        public override void StartDevice(IDeviceID deviceID)
        {
            T driverInstance = null;
            try
            {
                // Only creating and adding the instance happens under the lock; Initialize and
                // Start run outside it so slow startup does not block other devices.
                lock (m_syncObject)
                {
                    if (!m_driverInstanceList.ContainsKey(deviceID) && !m_startingDevices.Contains(deviceID))
                    {
                        // The instance is put in the list only after it is started, so commands
                        // cannot reach it while it is still being initialized.
                        driverInstance = new T();
                        driverInstance.Auditor = Auditor;
                        m_startingDevices.Add(deviceID);

                        FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Verbose, eLogType.Device, string.Format("Adding port [{0}] to the instance list", deviceID)));
                    }
                }

                if (driverInstance != null)
                {
                    base.StartDevice(deviceID);

                    // Subscriptions are made before Initialize and Start so log and call events
                    // raised during startup reach this manager.
                    driverInstance.SubscribeLogEvent(new EventHandler<TelephonyLogEventArgs>(DriverInstance_LogEvent));
                    driverInstance.SubscribeDriverInstanceEvent(new EventHandler<TelephonyEventArgs>(DriverInstance_DriverEventHandler));

                    driverInstance.Initialize(deviceID);
                    driverInstance.Start();

                    lock (m_syncObject)
                    {
                        m_startingDevices.Remove(deviceID);
                        m_driverInstanceList[deviceID] = driverInstance;
                    }
                }
                else
                    FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Warning, eLogType.Device, string.Format("The port [{0}] already exists in the instance list. Unable to add it again.", deviceID)));
            }
            catch (Exception e)
            {
                // Any exception is logged as a device log event and swallowed; a failed start
                // is released and unsubscribed so the device can be started again.
                FireLogEvent(new DeviceLogEventArgs(MethodBase.GetCurrentMethod(), deviceID, e.Message, e.StackTrace));
                if (driverInstance != null)
                {
                    lock (m_syncObject)
                    {
                        m_startingDevices.Remove(deviceID);
                    }
                    driverInstance.UnsubscribeLogEvent(new EventHandler<TelephonyLogEventArgs>(DriverInstance_LogEvent));
                    driverInstance.UnsubscribeDriverInstanceEvent(new EventHandler<TelephonyEventArgs>(DriverInstance_DriverEventHandler));
                }
            }
        }

        /// <summary>
        /// Halts a channel driver
        /// </summary>
        /// <param name="deviceID">The name of the driver it was started with</param>
        public override void StopDevice(IDeviceID deviceID)
        {
            try
            {
                T driverInstance = null;

                lock (m_syncObject)
                {
                    if (m_driverInstanceList.ContainsKey(deviceID))
                    {
                        driverInstance = m_driverInstanceList[deviceID];
                        // The instance is taken out of the list under the lock; unsubscribing and
                        // stopping run outside it.
                        driverInstance.Auditor = null;

                        m_driverInstanceList.Remove(deviceID);
                    }
                    else
                        FireLogEvent(new TelephonyLogEventArgs(MethodBase.GetCurrentMethod(), eLogLevel.Warning, eLogType.Device, string.Format("The portID [{0}] did not exists in the instance list. Unable to remove it.", deviceID)));
                }

                if (driverInstance != null)
                {
                    // Unsubscribing with a new delegate works because delegate equality compares
                    // target and method, not the instance.
                    driverInstance.UnsubscribeLogEvent(new EventHandler<TelephonyLogEventArgs>(DriverInstance_LogEvent));
                    driverInstance.UnsubscribeDriverInstanceEvent(new EventHandler<TelephonyEventArgs>(DriverInstance_DriverEventHandler));
                    // Events raised by Stop are not forwarded, because the handlers were removed
                    // first.
                    driverInstance.Stop();
                    driverInstance = null;

                    base.StopDevice(deviceID);
                }
            }
            catch (Exception e)
            {
                FireLogEvent(new DeviceLogEventArgs(MethodBase.GetCurrentMethod(), deviceID, e.Message, e.StackTrace));
            }
        }
        /// <summary>
        /// Handles async commands
        /// </summary>
        /// <param name="request">A telephony request</param>
        public override void ExecuteCommandAsync(TelephonyRequestAsync request)
        {
            try
            {
                // Requests for a device that has not been started are logged as warnings and
                // otherwise ignored.
                DriverInstance l_DriverInstance = (DriverInstance)this.GetDriverInstance(request.DeviceID);
                if (l_DriverInstance != null)
                    l_DriverInstance.ExecuteCommandAsync(request);
                else
                    FireLogEvent(new DeviceLogEventArgs("DriverManager - ExecuteCommandAsync", eLogLevel.Warning, eLogType.Device, request.DeviceID, string.Format("Cannot execute async command: No driver instances found for {0} in driver {1}.", request.DeviceID, this.DriverID)));
            }
            catch (Exception e)
            {
                FireLogEvent(new DeviceLogEventArgs(MethodBase.GetCurrentMethod(), request.DeviceID, e.Message, e.StackTrace));
            }
        }

        /// <summary>
        /// Handles sync commands
        /// </summary>
        /// <param name="request">A telephony request</param>
        public override TelephonyResponse ExecuteCommandSync(TelephonyRequestSync request)
        {
            TelephonyResponse response = null;
            try
            {
                DriverInstance l_DriverInstance = (DriverInstance)this.GetDriverInstance(request.DeviceID);

                // A missing instance or an exception yields a failure response.
                if (l_DriverInstance != null)
                    response = l_DriverInstance.ExecuteCommandSync(request);
                else
                {
                    string l_ErrorMessage = string.Format("Cannot execute sync command: No driver instances found for {0} in driver {1}.", request.DeviceID, this.DriverID);

                    FireLogEvent(new DeviceLogEventArgs("DriverManager - ExecuteCommandSync", eLogLevel.Warning, eLogType.Device, request.DeviceID, l_ErrorMessage));

                    response = new TelephonyResponseFailure(request.DeviceID, l_ErrorMessage);
                }
            }
            catch (Exception e)
            {
                DeviceLogEventArgs logEventArgs = new DeviceLogEventArgs(MethodBase.GetCurrentMethod(), request.DeviceID, e.Message, e.StackTrace);
                logEventArgs.DeviceID = request.DeviceID;
                FireLogEvent(logEventArgs);
                response = new TelephonyResponseFailure(request.DeviceID, e.Message);
            }
            return response;
        }

        /// <summary>
        /// Matches the device ID with the driver instance module
        /// </summary>
        /// <param name="deviceID">The device ID to perform the search</param>
        /// <returns>The driver instance associated with the device ID or null</returns>
        protected T GetDriverInstance(IDeviceID deviceID)
        {
            T driverInstance = null;

            lock (m_syncObject)
            {
                try
                {
                    // The lookup is only guarded by the lock; a null deviceID makes ContainsKey
                    // throw, and that is logged with null returned.
                    if (m_driverInstanceList.ContainsKey(deviceID))
                        driverInstance = m_driverInstanceList[deviceID];
                }
                catch (Exception exc)
                {
                    FireLogEvent(new DeviceLogEventArgs(MethodBase.GetCurrentMethod(), deviceID, exc.Message, exc.StackTrace));
                }
            }
            return driverInstance;
        }
        protected void DriverInstance_LogEvent(object sender, TelephonyLogEventArgs e)
        {
            FireLogEvent(e);
        }
        protected void DriverInstance_DriverEventHandler(object sender, TelephonyEventArgs e)
        {
            FireDriverInstanceEvent(e);
        }
    }
}
