using System;
using System.Collections.Generic;
using jaltaRen.IQInterfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// A class that handles the lifespan of a particular driver type for zero to many devices
    /// </summary>
    public abstract class DriverManager<T> : DriverBase where T : DriverInstance, new()
    {
        /// <summary>
        /// A dictionary that contains the driver instance of each device.
        /// The TKey of the dictionary is the device ID.
        /// </summary>
        private Dictionary<IDeviceID, T> m_driverInstanceList;

        /// <summary>
        /// Every read and write of the device dictionary locks on this object. Swapping it through
        /// SyncObject while other threads hold the old lock breaks mutual exclusion.
        /// </summary>
        private object m_syncObject = new object();
        /// <summary>
        /// Devices whose instances are still being set up and started, guarded by m_syncObject.
        /// </summary>
        private HashSet<IDeviceID> m_startingDevices = new HashSet<IDeviceID>();

        public DriverManager()
        {
            m_driverInstanceList = new Dictionary<IDeviceID, T>();
        }

        /// <summary>
        /// Exposed so that derived managers can lock on the same object as the instance dictionary.
        /// </summary>
        public object SyncObject
        {
            get { return m_syncObject; }
            set { m_syncObject = value; }
        }

        /// <summary>
        /// Callers that use the returned dictionary directly must lock SyncObject themselves. The
        /// manager's own methods always take that lock.
        /// </summary>
        public Dictionary<IDeviceID, T> DriverInstanceList
        {
            get { return m_driverInstanceList; }
            set { m_driverInstanceList = value; }
        }

        public override void Initialize()
        {
        }

        public override void Recover()
        {
        }

        /// <summary>
        /// The instance is added to the dictionary under the lock, but it is set up and started
        /// outside the lock. Until it has started, GetDriverInstance does not hand it out, so
        /// commands routed to this device cannot reach an instance that is not yet initialized.
        /// </summary>
        public override void StartDevice(IDeviceID deviceID)
        {
            try
            {
                T newInstance = default(T);

                bool created = CreateOrFetchDeviceInstance(deviceID, ref newInstance);

                if (created)
                {
                    // This check is a guard only. CreateOrFetchDeviceInstance always assigns a new
                    // T whenever it returns true.
                    if (newInstance != default(T))
                    {
                        try
                        {
                            //call the parent start to make sure things are setup correctly
                            base.StartDevice(deviceID);

                            //setup the instance correctly
                            SetupInstance(deviceID, ref newInstance);

                            // On new device only:
                            newInstance.Start();
                            lock (m_syncObject)
                            {
                                m_startingDevices.Remove(deviceID);
                            }
                        }
                        catch
                        {
                            lock (m_syncObject)
                            {
                                m_driverInstanceList.Remove(deviceID);
                                m_startingDevices.Remove(deviceID);
                            }
                            base.StopDevice(deviceID);
                            throw;
                        }
                    }
                }
                else
                {
                    // A second start for the same device leaves the running instance alone and
                    // only logs the duplicate.
                    Logger.Log(Level.Warning,
                        new Token(deviceID.ToRedirectToken()),
                        string.Format("{0} - Device already exists in the instance list. Unable to add it again.",
                            ToString()));
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and never thrown. If SetupInstance or Start fails, the
                // half-built instance is removed from the dictionary.
                Logger.Log(Level.Error, ex.ToString());
            }
        }

        protected virtual void SetupInstance(IDeviceID deviceId, ref T instance)
        {
            Logger.Log(Level.Info,
                                         deviceId.Token,
                                         string.Format("{0} - Created Instance for Device [{1}].",
                                             this,
                                             deviceId));

            // Auditor and Manager are assigned before Initialize, so that Initialize overrides can
            // already raise events and send audit requests.
            instance.Auditor = Auditor;
            instance.Manager = this;
            instance.Initialize(deviceId);
        }

        /// <summary>
        /// Returns true only when this call created the instance. On false, instance holds the
        /// entry that already existed. The lock makes the check and the insert atomic, so two
        /// concurrent starts create only one instance.
        /// </summary>
        protected bool CreateOrFetchDeviceInstance(IDeviceID deviceID, ref T instance)
        {
            bool created = false;

            lock (m_syncObject)
            {
                //if the device is already in the dictionary, don't do anything.
                if (!m_driverInstanceList.TryGetValue(deviceID, out instance))
                {
                    //create it
                    instance = new T();
                    m_driverInstanceList[deviceID] = instance;
                    m_startingDevices.Add(deviceID);
                    created = true;
                }
            }

            return created;
        }

        public override void StopDevice(IDeviceID deviceID)
        {
            T instance;

            try
            {
                // Starts as null so the code after the lock can tell whether the device was found.
                instance = default(T);

                //we lock the collection when we're removeing, but we use 
                // a temp variable so that the Stop() method doesn't hold the lock during shutdown. 
                // We would have to set the auditor to null so that the audit thread doesn't get 
                // trapped waiting for the lock.
                lock (m_syncObject)
                {
                    if (m_driverInstanceList.ContainsKey(deviceID))
                    {
                        instance = m_driverInstanceList[deviceID];
                        // Auditor is cleared while the lock is still held, so the audit path can
                        // no longer reach this instance while it is stopping.
                        instance.Auditor = null;
                        m_driverInstanceList.Remove(deviceID);
                    }
                    else
                    {
                        Logger.Log(Level.Info, deviceID.Token, string.Format("{0} - Device [{1}] did not exist in the instance list. Unable to remove it.", this, deviceID));
                    }
                }

                //As long as we stopped the instance, then by definition the device was edit 
                // in the instance list and we can unregister the device.
                if (instance != null)
                {
                    // Stop runs outside the lock, so a slow shutdown does not block lookups for
                    // other devices.
                    try
                    {
                        instance.Stop();
                        instance = default(T);
                    }
                    finally
                    {
                        // The base registration is removed whenever an instance was actually
                        // found, even if its Stop throws.
                        base.StopDevice(deviceID);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        protected override void ExecuteCommandAsync(TelephonyRequestAsync request)
        {
            try
            {
                // An unknown device gives null, and in that case the command is logged and
                // dropped.
                DriverInstance instance = (DriverInstance)GetDriverInstance(request.DeviceID);

                if (instance != null)
                    instance.ExecuteCommandAsync(request);
                else
                    Logger.Log(Level.Alert, request.DeviceID.Token, string.Format("{0} - Cannot execute async command: No driver instances found for {1}.", this, request.DeviceID));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Returns a TelephonyResponseFailure when the device is unknown or when the instance
        /// throws.
        /// </summary>
        protected override TelephonyResponse ExecuteCommandSync(TelephonyRequestSync request)
        {
            TelephonyResponse response = null;

            try
            {
                DriverInstance instance = (DriverInstance)GetDriverInstance(request.DeviceID);

                if(instance != null)
                {
                    response = instance.ExecuteCommandSync(request);
                }
                else
                {
                    string message = string.Format("{0} - Cannot execute sync command: No driver instances found for {1}.", this, request.DeviceID);
                    Logger.Log(Level.Alert, request.DeviceID.Token, message);
                    response = new TelephonyResponseFailure(request.DeviceID, message);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                response = new TelephonyResponseFailure(request.DeviceID, ex.Message);
            }

            return response;
        }

        public override List<IDeviceID> GetDevices()
        {
            // Returns a snapshot copied under the lock. Devices started or stopped afterwards do
            // not change the returned list.
            List<IDeviceID> deviceList = new List<IDeviceID>();

            lock (m_syncObject)
            {
                deviceList.AddRange(m_driverInstanceList.Keys);
            }

            return deviceList;
        }

        protected T GetDriverInstance(IDeviceID deviceID)
        {
            // Returns null (the default of T) for an unknown device or one still starting.
            T retVal = default(T);
            lock (m_syncObject)
            {
                try
                {
                    //locate the driver instance based upon the device id
                    if (m_driverInstanceList.ContainsKey(deviceID) && !m_startingDevices.Contains(deviceID))
                    {
                        retVal = m_driverInstanceList[deviceID];
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }
            return retVal;
        }

        #region event handlers
        protected void DriverInstance_AlarmEvent(object sender, jaltaRen.Framework.Common.Alarms.AlarmEventArgs e)
        {
            Logger.Log(Level.Info, string.Format("{0} - Raising alarm {1} to {2}", this, e.Type, e.AssociatedServer));
            EventBroker.RaiseAlarmEvent(e);
        }

        #endregion
    }
}
