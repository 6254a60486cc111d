using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Alarms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQFramework;
using jaltaRen.Ivr.Common;
using jaltaRen.IQInterfaces;
namespace jaltaRen.Ivr.Common.Drivers
{
    /// <summary>
    /// Routes telephony events to per-device subscribers and fans out global connection and alarm
    /// events, all raised with Parent as the sender.
    /// </summary>
    public class DriverEventBroker
    {
        private object mSyncDriverEvtSubscribers = new object();
        /// <summary>
        /// One combined multicast delegate per device; all access goes through
        /// mSyncDriverEvtSubscribers.
        /// </summary>
        private Dictionary<IDeviceID, EventHandler<TelephonyEventArgs>> m_driverEventSubscribers;

        /// <summary>
        /// Driver representation of global driver events which may be fired at any time.
        /// </summary>
        protected event EventHandler<GlobalDriverEventArgs> globalDriverEvent;

        internal IDriver Parent { get; private set; }

        /// <summary>
        /// Starts as UNINITIALIZED and changes only when FireGlobalDriverEvent receives a
        /// DriverConnectionChangedArgs.
        /// </summary>
        public eConnectionStatus MiTAIProxyConnectionstatus { get; private set; }

        /// <summary>
        /// Instantiate a new global event broker object
        /// </summary>
        /// <param name="driver">Driver that owns this broker</param>
        internal DriverEventBroker(IDriver driver)
        {
            Parent = driver;
            m_driverEventSubscribers = new Dictionary<IDeviceID, EventHandler<TelephonyEventArgs>>();
            MiTAIProxyConnectionstatus = eConnectionStatus.UNINITIALIZED;
        }

        /// <summary>
        /// Subscribe Driver event of a specific device
        /// </summary>
        /// <param name="deviceID">device id to filter incoming driver event received subscriber by this method</param>
        /// <param name="handler">subscriber who request subscription</param>
        public void SubscribeDriverEvents(IDeviceID deviceID, EventHandler<TelephonyEventArgs> handler)
        {
            try
            {
                lock (mSyncDriverEvtSubscribers)
                {
                    // The first handler for a device creates the entry; later handlers are chained
                    // onto the same delegate, so subscribing one handler twice makes it run twice
                    // per event.
                    if (!m_driverEventSubscribers.ContainsKey(deviceID))
                        m_driverEventSubscribers.Add(deviceID, handler);
                    else
                        m_driverEventSubscribers[deviceID] += handler;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so callers get no sign that a subscription
                // was not recorded.
                Logger.Log(Level.Severe, "{0}-{1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Unsubscribe Driver event of a specific device
        /// </summary>
        /// <param name="deviceID">device id to filter incoming driver event received</param>
        /// <param name="handler">subscriber who request unsubscription</param>
        public void UnsubscribeDriverEvents(IDeviceID deviceID, EventHandler<TelephonyEventArgs> handler)
        {
            try
            {
                lock (mSyncDriverEvtSubscribers)
                {
                    if (m_driverEventSubscribers.ContainsKey(deviceID))
                    {
                        // Removing a handler that was never added leaves the delegate unchanged.
                        m_driverEventSubscribers[deviceID] -= handler;
                        // Drops the entry once its last handler is gone, so later instance events
                        // for this device find no subscriber.
                        if (m_driverEventSubscribers[deviceID] == null)
                            m_driverEventSubscribers.Remove(deviceID);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0}-{1}", ex.Message, ex.StackTrace);
            }
        }


        /// <summary>
        /// Fire broadcast Driver event
        /// </summary>
        /// <param name="args">Driver event to fire to all around</param>
        public void FireDriverEvent(TelephonyEventArgs args)
        {
            try
            {
                lock (mSyncDriverEvtSubscribers)
                {
                    // Broadcasts to every subscribed device while still holding the lock, so a
                    // handler that calls Subscribe or Unsubscribe runs into the same lock during
                    // this loop.
                    foreach (var handler in m_driverEventSubscribers.Values)
                    {
                        // The extra true argument is passed only on this broadcast path and not on
                        // the per-device path.
                        EventHelper.FireEvent(handler, Parent, args, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0}-{1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Fire Driver event of a certain device 
        /// </summary>
        /// <param name="args">Driver event to fire</param>
        public void FireDriverInstanceEvent(TelephonyEventArgs args)
        {
            try
            {
                // The handler is copied out under the lock and invoked after it is released, so
                // subscribers may change the table from inside their handler.
                EventHandler<TelephonyEventArgs> handler = null;
                lock (mSyncDriverEvtSubscribers)
                {
                    // A null TelephonyEvent or DeviceID throws here and ends up only in the log.
                    if (m_driverEventSubscribers.ContainsKey(args.TelephonyEvent.DeviceID))
                    {
                        handler = m_driverEventSubscribers[args.TelephonyEvent.DeviceID];
                    }
                }

                if (handler != null)
                {
                    EventHelper.FireEvent(handler, Parent, args);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0}-{1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Subscribe Global Driver event
        /// </summary>
        /// <param name="handler">subscriber who request subscription</param>
        public void SubscribeConnectionChanged(EventHandler<GlobalDriverEventArgs> handler)
        {
            globalDriverEvent += handler;
        }

        /// <summary>
        /// Unsubscribe Global Driver event
        /// </summary>
        /// <param name="handler">subscriber who request unsubscription</param>
        public void UnsubscribeConnectionChanged(EventHandler<GlobalDriverEventArgs> handler)
        {
            globalDriverEvent -= handler;
        }

        /// <summary>
        /// Fire Global Driver event and Track the Global event status.
        /// IVR Server shall check the MiTAIProxyConnectionstatus value to mainatin the MiTAIProxyService status.
        /// </summary>
        /// <param name="args">Global Driver event to fire</param>
        public void FireGlobalDriverEvent(GlobalDriverEventArgs args)
        {
            try
            {
                // The connection status is recorded before subscribers are notified, so a handler
                // that reads MiTAIProxyConnectionstatus already sees NewStatus.
                if (args != null && args is DriverConnectionChangedArgs)
                {
                    DriverConnectionChangedArgs connectionChanged = (DriverConnectionChangedArgs)args;
                    MiTAIProxyConnectionstatus = connectionChanged.NewStatus;
                }

                // Add, remove and this null check on globalDriverEvent take no lock.
                if (globalDriverEvent != null)
                {
                    EventHelper.FireEvent(globalDriverEvent, Parent, args);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0}-{1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Driver representation of alarm events which may be fired at any time.
        /// </summary>
        protected event EventHandler<AlarmEventArgs> alarmEvent;

        /// <summary>
        /// Subscribe Alarms driver events
        /// </summary>
        /// <param name="handler"></param>
        public void SubscribeAlarmEvents(EventHandler<AlarmEventArgs> handler)
        {
            alarmEvent += handler;
        }

        /// <summary>
        /// Unsubscribe Alarms driver events
        /// </summary>
        /// <param name="handler"></param>
        public void UnsubscribeAlarmEvents(EventHandler<AlarmEventArgs> handler)
        {
            alarmEvent -= handler;
        }

        /// <summary>
        /// Fire Alarm driver event
        /// </summary>
        /// <param name="e">driver event to be delievered</param>
        public void RaiseAlarmEvent(AlarmEventArgs e)
        {
            // No try/catch here, unlike the other Fire methods, so a handler exception propagates
            // to the caller.
            if (alarmEvent != null)
            {
                EventHelper.FireEvent(alarmEvent, Parent, e);
            }
        }

        /// <summary>
        /// Whenever the driver closed the connection with telephony server
        /// OR 
        /// MiTAIProxy Goes off-line 
        /// , it has to clear all subscription.
        /// </summary>
        internal void Clear()
        {
            // Empties only the per-device table; global, alarm and auditor subscriptions stay in
            // place.
            lock (mSyncDriverEvtSubscribers)
                m_driverEventSubscribers.Clear();
        }

        /// <summary>
        /// Auditor subscriptions are stored in a process-wide singleton, so every broker instance
        /// shares them.
        /// </summary>
        public void SubscribeAuditorControllerState(IDeviceID deviceID, EventHandler<AuditorControllerEventArgs> handler)
        {
            DriverEventBroker.AuditorControllerStateSingleton.Instance.SubscribeToAuditorControllerStateEvent(deviceID, handler);
        }

        public void UnsubscribeAuditorControllerState(IDeviceID deviceID, EventHandler<AuditorControllerEventArgs> handler)
        {
            DriverEventBroker.AuditorControllerStateSingleton.Instance.UnSubscribeFromAuditorControllerStateEvent(deviceID, handler);
        }

        public void FireAuditorControllerStateEvent(AuditorControllerEventArgs args)
        {
            try
            {
                EventHandler<AuditorControllerEventArgs> auditorControllerEventHandler = DriverEventBroker.AuditorControllerStateSingleton.Instance.GetHandler(args.deviceID);
                if (auditorControllerEventHandler != null)
                {
                    EventHelper.FireEvent(auditorControllerEventHandler, Parent, args);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0}-{1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Lazily created, process-wide table of auditor-state handlers keyed by device; mSyncObj
        /// guards both creation and the table.
        /// </summary>
        private class AuditorControllerStateSingleton
        {
            private static object mSyncObj = new object();
            private static AuditorControllerStateSingleton mInstance = null;

            private Dictionary<IDeviceID, EventHandler<AuditorControllerEventArgs>> mAuditorCtrlEventSubscribers;
            public static AuditorControllerStateSingleton Instance
            {
                get
                {
                    lock (mSyncObj)
                    {
                        if (mInstance == null)
                        {
                            mInstance = new AuditorControllerStateSingleton();
                        }
                        return mInstance;
                    }
                }
            }

            private AuditorControllerStateSingleton()
            {
                mAuditorCtrlEventSubscribers = new Dictionary<IDeviceID, EventHandler<AuditorControllerEventArgs>>();
            }

            public void SubscribeToAuditorControllerStateEvent(IDeviceID deviceID, EventHandler<AuditorControllerEventArgs> handler)
            {
                try
                {
                    lock (mSyncObj)
                    {
                        // Holds at most one handler per device; a second subscription for a device
                        // already present is ignored.
                        if (!mAuditorCtrlEventSubscribers.ContainsKey(deviceID))
                        {
                            mAuditorCtrlEventSubscribers.Add(deviceID, handler);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Severe, "{0}-{1}", ex.Message, ex.StackTrace);
                }
            }

            public void UnSubscribeFromAuditorControllerStateEvent(IDeviceID deviceID, EventHandler<AuditorControllerEventArgs> handler)
            {
                try
                {
                    lock (mSyncObj)
                    {
                        if (mAuditorCtrlEventSubscribers.ContainsKey(deviceID))
                        {
                            // Removes the device entry whatever handler is passed in.
                            mAuditorCtrlEventSubscribers.Remove(deviceID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Severe, "{0}-{1}", ex.Message, ex.StackTrace);
                }
            }


            public EventHandler<AuditorControllerEventArgs> GetHandler(IDeviceID deviceID)
            {
                EventHandler<AuditorControllerEventArgs> auditorControllerEventHandler = null;
                try
                {
                    lock (mSyncObj)
                    {
                        if (mAuditorCtrlEventSubscribers.ContainsKey(deviceID))
                        {
                            auditorControllerEventHandler = mAuditorCtrlEventSubscribers[deviceID];
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Severe, "{0}-{1}", ex.Message, ex.StackTrace);
                }

                return auditorControllerEventHandler;
            }

        }
    }
}
