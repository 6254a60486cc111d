using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib.Commands;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    /// <summary>
    /// Tracks every device object by key and routes switch events to it by monitor handle. All
    /// three maps and the monitor count are guarded by one lock, so a device is only ever created
    /// once per key.
    /// </summary>
    public class MitaiDeviceManager : IMitaiDeviceManager
    {
        private MitaiPbxConnection pbx;
        /// <summary>
        /// Keyed by DN, except line appearances, which use "prime-line" so that the same line DN
        /// under two primes does not collide.
        /// </summary>
        private Dictionary<string, MitaiDevice> devices = new Dictionary<string, MitaiDevice>();

        /// <summary>
        /// I don't know why the monitor handle in mitai can be 1, this was within the range of valid handles that could be assigned
        /// to a device, so the device would assume it was getting an event that belong to it.
        /// So this Global monitor handle (and the associated monitor handle of 1 it is associated with) was added to address
        /// this case.
        /// </summary>
        public uint GlobalMonitor { get; set; }

        private Dictionary<uint, MitaiDevice> monitorHandleMap = new Dictionary<uint, MitaiDevice>();
        /// <summary>
        /// Holds handles returned alongside a failed start-monitor call. Events that arrive on them
        /// can still reach the device until a confirmed handle replaces them.
        /// </summary>
        private Dictionary<uint, MitaiDevice> questionableMonitorHandleMap = new Dictionary<uint, MitaiDevice>();
        /// <summary>
        /// Devices whose monitors were dropped during failover. The GetCreate methods look here
        /// too, so a re-request during restore gets the same object back rather than a duplicate.
        /// </summary>
        private Dictionary<string, MitaiDevice> devicesToRestore = new Dictionary<string, MitaiDevice>();
        /// <summary>
        /// Counts only handles in monitorHandleMap. It is raised once per new handle, so re-setting
        /// an existing handle does not inflate it.
        /// </summary>
        private int validMonitorCount = 0;
        private object locker = new object();

        /// <summary>
        /// The maximum number of monitors that may be active at once.  Once the active monitor count reaches
        /// this value, MonitorCountLimitReached returns true.
        /// </summary>
        public int MaxNumberOfMonitors { get; set; }

        public MitaiPbxConnection Pbx
        {
            get { return pbx; }
            set { pbx = value; }
        }

        public MitaiDeviceManager()
        {
            // Defaults to no limit, so MonitorCountLimitReached stays false until a caller sets a
            // real cap.
            MaxNumberOfMonitors = int.MaxValue;
        }

        #region Agent stuff
        /// <summary>
        /// Retrieves a reference to an agent object.  If there was a prior agent reference for the given agent ID, then the same
        /// reference is returned.  This ensures that monitors are setup only once and no duplicate monitors are sent.
        /// </summary>
        /// <param name="dn">The agent's dn</param>
        /// <returns></returns>
        public MitaiAgentDevice GetCreateAgent(string dn)
        {
            lock (locker)
            {
                // Checks live devices first and then pending restores. A new object is made only
                // when both miss, so monitors are never duplicated for the same DN.
                MitaiDevice agent = FindDeviceIn(dn, devices);
                if (agent == null)
                {
                    agent = FindDeviceIn(dn, devicesToRestore);
                }
                if (agent == null)
                {
                    agent = new MitaiAgentDevice(dn, pbx);
                    devices[dn] = agent;
                }
                return agent as MitaiAgentDevice;
            }
        }

        /// <summary>
        /// Call to retrieve all agents that are currently being tracked.
        /// </summary>
        /// <returns></returns>
        public MitaiAgentDevice[] GetAllAgents()
        {
            return GetAllOfType<MitaiAgentDevice>();
        }
        #endregion

        #region Extension stuff

        /// <summary>
        /// Gets an extension object for the given extension.  This function ensures that there is only one extension object per extension.
        /// </summary>
        /// <param name="dn"></param>
        /// <returns></returns>
        public MitaiExtnDevice GetCreateExtn(string dn)
        {
            lock (locker)
            {
                MitaiDevice extension = FindDeviceIn(dn, devices);
                if (extension == null)
                {
                    extension = FindDeviceIn(dn, devicesToRestore);
                }
                if (extension == null)
                {
                    extension = new MitaiExtnDevice(dn, pbx);
                    devices[dn] = extension;
                }
                return extension as MitaiExtnDevice;
            }
        }

        private static MitaiDevice FindDeviceIn(string dn, IDictionary<string, MitaiDevice> map)
        {
            if (map.ContainsKey(dn))
            {
                return map[dn];
            }
            return null;
        }

        /// <summary>
        /// Gets all the extension objects the manager is currently tracking.
        /// </summary>
        /// <returns></returns>
        public MitaiExtnDevice[] GetAllExtensions()
        {
            return GetAllOfType<MitaiExtnDevice>();
        }

        /// <summary>
        /// Returns both live and pending-restore devices. A device sits in only one of the two
        /// maps, because SetMonitorHandle moves it out of the restore list and
        /// InvalidateAllActiveMonitors removes it from devices.
        /// </summary>
        public T[] GetAllOfType<T>() where T : MitaiDevice
        {
            lock (locker)
            {
                List<T> foundItems = new List<T>();
                foreach (MitaiDevice device in devices.Values)
                {
                    if (device is T)
                    {
                        foundItems.Add(device as T);
                    }
                }
                foreach (MitaiDevice device in devicesToRestore.Values)
                {
                    if (device is T)
                    {
                        foundItems.Add(device as T);
                    }
                }
                return foundItems.ToArray();
            }
        }
        #endregion

        #region Line appearance stuff
        /// <summary>
        /// Gets a reference to the line appearance object, given the prime (parent) dn and the line appearance (child) dn
        /// </summary>
        /// <param name="primeDN"></param>
        /// <param name="lineDN"></param>
        /// <returns>The line appearance device object or null if no matching line appearance exists.</returns>
        public MitaiLineAppearanceDevice GetLineAppearance(string primeDN, string lineDN)
        {
            string key = BuildLineKey(primeDN, lineDN);
            lock (locker)
            {
                if (!devices.ContainsKey(key))
                {
                    return null;
                }
                return devices[key] as MitaiLineAppearanceDevice;
            }
        }

        /// <summary>
        /// Gests all line appearances being tracked by this manager.
        /// </summary>
        /// <returns></returns>
        public MitaiLineAppearanceDevice[] GetAllLineAppearances()
        {
            return GetAllOfType<MitaiLineAppearanceDevice>();
        }
        private static string BuildLineKey(string primeDN, string lineDN)
        {
            // For example, prime "2001" and line "2005" give "2001-2005". This must match
            // MitaiLineAppearanceDevice.Key so that lookups agree.
            return string.Format("{0}-{1}", primeDN, lineDN);
        }
        /// <summary>
        /// Adds the line appearance to the internal line appearance collection.
        /// </summary>
        /// <param name="lineAppearance">The line appearance object to track.</param>
        public void AddLineAppearance(MitaiLineAppearanceDevice lineAppearance)
        {
            string key = BuildLineKey(lineAppearance.PrimeDN, lineAppearance.DN);
            lock (locker)
            {
                if (!devices.ContainsKey(key))
                {
                    devices[key] = lineAppearance;
                }
                else
                {
                    // A duplicate is ignored rather than replaced, so the first registered object
                    // keeps receiving events.
                    Logger.Log(Level.High, new Token(typeof(MitaiDeviceManager)), "{0} already exists", key);
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets a call control device for the given dn, if no device exists, null is returned.
        /// </summary>
        /// <param name="dn">The dn of the device to retrieve.</param>
        /// <returns>An agent, extension, or line appearance device, or null if not found.</returns>
        public MitaiDevice GetCallControlDevice(string dn)
        {
            lock (locker)
            {
                if (!devices.ContainsKey(dn))
                {
                    return null;
                }
                return devices[dn];
            }
        }
        
        /// <summary>
        /// Gets the device known to this device manager for the given dn that can be monitored.
        /// </summary>
        /// <param name="dn"></param>
        /// <returns>The extension, agent, or line appearance device, or null if not found</returns>
        public MitaiDevice GetMonitorableDevice(string dn)
        {
            lock (locker)
            {
                if (!devices.ContainsKey(dn))
                {
                    return null;
                }
                return devices[dn];
            }
        }

        /// <summary>
        /// Retrieves all devices that can be monitored.
        /// </summary>
        /// <returns></returns>
        public MitaiDevice[] GetAllMonitorableDevices()
        {
            return GetAllOfType<MitaiDevice>();
        }

        public MitaiQueueDevice GetCreateQueue(string dn)
        {
            lock (locker)
            {
                MitaiDevice queue = FindDeviceIn(dn, devices);
                if (queue == null)
                {
                    queue = FindDeviceIn(dn, devicesToRestore);
                }
                if (queue == null)
                {
                    queue = new MitaiQueueDevice(dn, pbx);
                    devices[dn] = queue;
                }
                return queue as MitaiQueueDevice;
            }
        }

        public MitaiQueueDevice[] GetAllQueues()
        {
            return GetAllOfType<MitaiQueueDevice>();
        }

        public MitaiTrunkDevice GetCreateTrunk(string dn)
        {
            lock (locker)
            {
                MitaiDevice trunk = FindDeviceIn(dn, devices);
                if (trunk == null)
                {
                    trunk = FindDeviceIn(dn, devicesToRestore);
                }
                if (trunk == null)
                {
                    trunk = new MitaiTrunkDevice(dn, pbx);
                    devices[dn] = trunk;
                }
                return trunk as MitaiTrunkDevice;
            }
        }

        public MitaiTrunkDevice[] GetAllTrunks()
        {
            return GetAllOfType<MitaiTrunkDevice>();
        }

        public MitaiRingGroupDevice GetCreateRingGroup(string dn)
        {
            lock (locker)
            {
                MitaiDevice ringGroup = FindDeviceIn(dn, devices);
                if (ringGroup == null)
                {
                    ringGroup = FindDeviceIn(dn, devicesToRestore);
                }
                if (ringGroup == null)
                {
                    ringGroup = new MitaiRingGroupDevice(dn, pbx);
                    devices[dn] = ringGroup;
                }
                return ringGroup as MitaiRingGroupDevice;
            }
        }

        public MitaiRingGroupDevice[] GetAllRingGroups()
        {
            return GetAllOfType<MitaiRingGroupDevice>();
        }

        /// <summary>
        /// Removes a device
        /// </summary>
        /// <param name="device"></param>
        public void RemoveDevice(MitaiDevice device)
        {
            string key = GetDeviceKey(device);
            lock (locker)
            {
                if (devices.ContainsKey(key))
                {
                    devices.Remove(key);
                }
                // Dropping the handle as well stops events from still reaching a device that is no
                // longer tracked.
                RemoveMonitorHandle(device.MonitorHandle);
                MitaiDevice questionableOwner;
                if (questionableMonitorHandleMap.TryGetValue(device.QuestionableMonitorHandle, out questionableOwner)
                    && questionableOwner == device)
                {
                    questionableMonitorHandleMap.Remove(device.QuestionableMonitorHandle);
                }
            }
        }

        private static string GetDeviceKey(MitaiDevice device)
        {
            string key;
            if (device is MitaiLineAppearanceDevice)
            {
                MitaiLineAppearanceDevice lineAppearance = device as MitaiLineAppearanceDevice;
                key = BuildLineKey(lineAppearance.PrimeDN, lineAppearance.DN);
            }
            else
            {
                key = device.DN;
            }
            return key;
        }

        /// <summary>
        /// The number of device objects being managed by this manager.
        /// </summary>
        public int Count
        {
            // Read without the lock and covers only live devices, not those pending restore.
            get { return devices.Count; }
        }

        /// <summary>
        /// The number of monitors that exist at this time.  Note, whenever a monitor event occurs and it is known that the
        /// monitor still exists, it updates this count.
        /// </summary>
        public int ActiveMonitorCount
        {
            get { return validMonitorCount; }
        }

        /// <summary>
        /// Clears the tracking done by this manager.
        /// </summary>
        public void Clear()
        {
            lock (locker)
            {
                // devicesToRestore is left alone here, so pending restores survive a Clear.
                devices.Clear();
                monitorHandleMap.Clear();
                validMonitorCount = 0;
                questionableMonitorHandleMap.Clear();
            }
        }

        /// <summary>
        /// Retrieves a device object for the given monitor handle.
        /// </summary>
        /// <param name="monitorHandle"></param>
        /// <returns></returns>
        public MitaiDevice GetDeviceForMonitorHandle(uint monitorHandle)
        {
            lock (locker)
            {
                MitaiDevice device = null;
                if (monitorHandleMap.ContainsKey(monitorHandle))
                {
                    device = monitorHandleMap[monitorHandle];
                }
                else if (questionableMonitorHandleMap.ContainsKey(monitorHandle))
                {
                    device = questionableMonitorHandleMap[monitorHandle];
                }
                if (device != null)
                {
                    // If a line appearance exists with the same prime and line DN, for example
                    // "2001-2001", it is preferred over the device found by handle. This is
                    // because a line monitor on the prime DN can share the prime's handle.
                    string key = BuildLineKey(device.DN, device.DN);
                    if (devices.ContainsKey(key))
                    {
                        device = devices[key];
                    }
                }
                return device;
            }
        }

        /// <summary>
        /// Associates the device with the monitor handle for the device.
        /// </summary>
        /// <param name="monitor">The device to associate with the device's monitor handle</param>
        public void SetMonitorHandle(MitaiDevice monitor)
        {
            lock (locker)
            {
                // Zero means no handle was granted. In that case only a questionable handle is
                // recorded, and the device is not counted or registered.
                if (monitor.MonitorHandle != 0)
                {
                    if (!monitorHandleMap.ContainsKey(monitor.MonitorHandle))
                    {
                        monitorHandleMap[monitor.MonitorHandle] = monitor;
                        validMonitorCount++;
                    }
                    // A confirmed handle supersedes any questionable entry for the same value.
                    if (questionableMonitorHandleMap.ContainsKey(monitor.MonitorHandle))
                    {
                        questionableMonitorHandleMap.Remove(monitor.MonitorHandle);
                    }
                    string key = GetDeviceKey(monitor);
                    // A successful monitor moves the device out of the restore list and back into
                    // the live devices.
                    if (devicesToRestore.ContainsKey(key))
                    {
                        devicesToRestore.Remove(key);
                    }
                    if (!devices.ContainsKey(key))
                    {
                        devices[key] = monitor;
                    }
                    // Raised while the lock is held, so handlers must not block on this manager
                    // from another thread.
                    InvokeOnMonitorStateChanged(new MonitorSetEventArgs(true));
                }
                else if (monitor.QuestionableMonitorHandle != 0)
                {
                    questionableMonitorHandleMap[monitor.QuestionableMonitorHandle] = monitor;
                }
            }
        }

        /// <summary>
        /// Removes the monitor from this device manager, rendering the device unable to receive events.
        /// </summary>
        /// <param name="monitorHandle"></param>
        public void RemoveMonitorHandle(uint monitorHandle)
        {
            lock (locker)
            {
                if (questionableMonitorHandleMap.ContainsKey(monitorHandle))
                {
                    questionableMonitorHandleMap.Remove(monitorHandle);
                }
                if (monitorHandleMap.ContainsKey(monitorHandle))
                {
                    monitorHandleMap.Remove(monitorHandle);
                    // Decremented only when the handle was really in the confirmed map, so the
                    // count cannot drift below the number of real monitors.
                    validMonitorCount--;
                    InvokeOnMonitorStateChanged(new MonitorSetEventArgs(false));
                }
            }
        }

        public bool MonitorCountLimitReached
        {
            get { return ActiveMonitorCount >= MaxNumberOfMonitors; }
        }

        public PF_MiTAI_EVENT NotifyOfEvent(PF_MiTAI_EVENT mitaiEvent)
        {
            string originalEventString = mitaiEvent.m_strEvent;
            MitaiDevice device = GetDeviceForMonitorHandle(mitaiEvent.m_hmon);
            MitaiLineAppearanceDevice sameDnLine = device as MitaiLineAppearanceDevice;
            if (sameDnLine != null && sameDnLine.PrimeDN == sameDnLine.DN)
            {
                // The prime shares the handle, so it is notified first and the line appearance after.
                MitaiDevice prime = GetCallControlDevice(sameDnLine.DN);
                if (prime != null)
                {
                    device = prime;
                }
            }

            // The event string is always rewritten, even when no device is found. In that case
            // "{0}" becomes "0".
            mitaiEvent = NotifyDeviceOfEvent(mitaiEvent, device, originalEventString);
            if (device != null)
            {
                MitaiDevice lineAppearance = GetLineAppearance(device.DN, device.DN);
                if (lineAppearance != null && lineAppearance != device)
                {
                    // The original template is passed in again, because the first call replaced
                    // "{0}" in the event's string already.
                    NotifyDeviceOfEvent(mitaiEvent, lineAppearance, originalEventString);
                }
            }
            else
            {
                // Unknown handles of 0 or the global monitor are expected, so they are logged at a
                // quieter level than any other stray handle.
                Level logLevel = mitaiEvent.m_hmon != 0 && mitaiEvent.m_hmon != GlobalMonitor ? Level.Low : Level.Informative;
                Logger.Log(this, logLevel, "Unable to find device for monitor handle {0} for event '{1}'", mitaiEvent.m_hmon, mitaiEvent.m_strEvent);
            }
            return mitaiEvent;
        }

        public bool IsHandleRecognised(uint monitorHandle)
        {
            lock (locker)
            {
                if (monitorHandle == GlobalMonitor
                    || monitorHandleMap.ContainsKey(monitorHandle)
                    || questionableMonitorHandleMap.ContainsKey(monitorHandle))
                {
                    return true;
                }
                return false;
            }
        }

        private static PF_MiTAI_EVENT NotifyDeviceOfEvent(PF_MiTAI_EVENT mitaiEvent, MitaiDevice device, string originalEventString)
        {
            string key = device != null ? device.Key : "0";
            // For example, "{0} ringing" sent to a line appearance with key "2001-2005" becomes
            // "2001-2005 ringing".
            mitaiEvent.m_strEvent = originalEventString.Replace("{0}", key);
            if (device != null)
            {
                device.NotifyOfEvent(mitaiEvent);
            }
            return mitaiEvent;
        }

        public bool IsDeviceMonitored(string dn)
        {
            MitaiDevice device = GetMonitorableDevice(dn);
            return device != null && device.IsMonitored;
        }

        public int PendingRestoreCount
        {
            // Read without the lock.
            get { return devicesToRestore.Count; }
        }

        public void InvalidateAllActiveMonitors()
        {
            // First pass: collect the devices that still need a monitor. Removing them inside this
            // loop would modify devices while it is being enumerated.
            lock (locker)
            {
                foreach (MitaiDevice device in devices.Values)
                {
                    if (device.NeedsMonitor)
                    {
                        devicesToRestore[GetDeviceKey(device)] = device;
                    }
                }
            }
            lock (locker)
            {
                foreach (MitaiDevice device in devicesToRestore.Values)
                {
                    // RemoveDevice touches devices and the handle maps, not devicesToRestore, so
                    // enumerating the restore list here stays valid. It takes the same lock again,
                    // which is allowed because the lock is re-entrant.
                    RemoveDevice(device);
                    // The handle is reset only after removal, because RemoveDevice uses the
                    // current handle to unmap it.
                    device.ResetMonitorHandle();
                }
            }
        }

        public List<MitaiDevice> GetAllMonitorsPendingRestore()
        {
            lock (locker)
            {
                return new List<MitaiDevice>(devicesToRestore.Values);
            }
        }

        public void ClearPendingList()
        {
            lock (locker)
            {
                devicesToRestore.Clear();
            }
        }

        public void CloseAllActiveMonitors(MitaiCommandResultHandler mitaiCommandResultHandler)
        {
            // Works on a snapshot array, so removing monitors during the loop does not disturb
            // enumeration.
            foreach (MitaiDevice device in GetAllMonitorableDevices())
            {
                if (device.IsMonitored)
                {
                    RemoveMonitorCommand stopDeviceMonitoringCommand =
                     new RemoveMonitorCommand(null,
                                              Guid.Empty,
                                              device,
                                              null,
                                              this,
                                              null);
                    stopDeviceMonitoringCommand.Execute();
                    if (stopDeviceMonitoringCommand.FatalErrorEncountered && mitaiCommandResultHandler != null)
                    {
                        mitaiCommandResultHandler.HandleFatalError(false);
                    }
                    // Marked so that a later InvalidateAllActiveMonitors queues it for restore.
                    device.NeedsMonitor = true;
                }
            }
            InvokeOnMonitorsFlushed(new MonitorsFlushedEventArgs());
        }

        private event MonitorSet onMonitorStateChanged;
        private void InvokeOnMonitorStateChanged(MonitorSetEventArgs args)
        {
            // Copying to a local first avoids a race with an unsubscribe happening between the
            // null check and the call.
            MonitorSet temp = onMonitorStateChanged;
            if (temp != null)
            {
                temp(this, args);
            }
        }
        public event MonitorSet OnMonitorStateChanged
        {
            add { onMonitorStateChanged += value; }
            remove { onMonitorStateChanged -= value; }
        }
        
        private event MonitorsFlushed onMonitorsFlushed;
        private void InvokeOnMonitorsFlushed(MonitorsFlushedEventArgs args)
        {
            MonitorsFlushed temp = onMonitorsFlushed;
            if (temp != null)
            {
                temp(this, args);
            }
        }

        public event MonitorsFlushed OnMonitorsFlushed
        {
            add { onMonitorsFlushed += value; }
            remove { onMonitorsFlushed -= value; }
        }
    }
}
