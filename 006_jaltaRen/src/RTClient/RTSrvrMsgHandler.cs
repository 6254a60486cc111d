/*
 * Base for handlers that send requests through a realtime client and process the server messages
 * passed to Handle. When the client has recovery enabled at construction, subclasses record each
 * added monitor in a map keyed by monitor type and device key and drop it again on removal.
 * RecoverMonitors resends what remains. Remove requests are mapped to their matching add type so
 * both paths build the same key. VerifyConnection guards outgoing commands with separate errors
 * for no connection and no login.
 */
using System;
using System.Collections.Generic;
 
using jaltaRen.RTStream;


namespace jaltaRen.RTClient
{
    public abstract class RTSrvrMsgHandler
    {
        protected RTClient m_client;
        /// <summary>
        /// Null unless recovery was enabled when the handler was built; each map method checks for
        /// null and then does nothing, and the map itself is the lock object.
        /// </summary>
        protected Dictionary<string, MonitorMsg> m_activeMonitorMap;

        protected internal abstract void Handle(SrvrMsg msg);

        public RTClient Client
        {
            get { return m_client; }
        }

        protected RTSrvrMsgHandler(RTClient client)
        {
            m_client = client;
            // Read once here: turning recovery on later leaves this handler without a map.
            if (m_client.IsRecoveryEnabled)
            {
                m_activeMonitorMap = new Dictionary<string, MonitorMsg>();
            }
        }

        /// <summary>
        /// Connection is checked before login, so a disconnected client reports
        /// NotConnectedException even if it was never logged in; a null client also gives
        /// NotConnectedException.
        /// </summary>
        protected void VerifyConnection()
        {
            if (m_client == null || !m_client.IsConnected)
            {
                throw new NotConnectedException();
            }

            if (!m_client.IsLoggedIn)
            {
                throw new NotLoggedInException();
            }
        }

        /// <summary>
        /// Sends every remembered monitor again, in dictionary order. The monitors are copied under
        /// the lock that save and remove use, then sent.
        /// </summary>
        internal void RecoverMonitors()
        {
            if (m_activeMonitorMap != null)
            {
                List<MonitorMsg> msgs;
                lock (m_activeMonitorMap)
                {
                    // Copying the values lets the sends run outside the lock, so saving or
                    // removing monitors is not blocked while messages go out.
                    msgs = new List<MonitorMsg>(m_activeMonitorMap.Values);
                }

                foreach (MonitorMsg msg in msgs)
                {
                    m_client.SendMsg(msg);
                }
            }
        }

        protected void SaveMonitorMessage(MonitorMsg msg)
        {
            if (m_activeMonitorMap != null)
            {
                // Keyed by the message's own add type, which RemoveMonitorMessage reaches by
                // translating remove types.
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);

                lock (m_activeMonitorMap)
                {
                    // A second add for the same type and device keeps the first stored message;
                    // the new one is not kept.
                    if (!m_activeMonitorMap.ContainsKey(key))
                    {
                        m_activeMonitorMap.Add(key, msg);
                    }
                }
            }
        }

        protected void RemoveMonitorMessage(MonitorType monitorType, Guid devicePkey)
        {
            if (m_activeMonitorMap != null)
            {
                // For example RemoveQueueNow with device key d maps to AddQueueNow, giving the key
                // "AddQueueNow-d" that SaveMonitorMessage stored; an unrecognized type throws here
                // only when the map exists.
                string key = MakeMonitorKey(GetAddMonitorType(monitorType), devicePkey);

                lock (m_activeMonitorMap)
                {
                    if (m_activeMonitorMap.ContainsKey(key))
                    {
                        m_activeMonitorMap.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Formats the enum name, a dash and the GUID in its default hyphenated form, so one device
        /// can hold a separate entry per monitor type.
        /// </summary>
        protected static string MakeMonitorKey(MonitorType monitorType, Guid devicePkey)
        {
            return string.Format("{0}-{1}", monitorType, devicePkey.ToString());
        }

        /// <summary>
        /// Maps each remove monitor type to its add counterpart; the initial value is replaced in
        /// every listed case, and any type not listed throws.
        /// </summary>
        protected static MonitorType GetAddMonitorType(MonitorType monitorType)
        {
            MonitorType addType = MonitorType.AddAgentState;

            switch (monitorType)
            {
                case MonitorType.RemoveAgentState:
                    addType = MonitorType.AddAgentState;
                    break;

                case MonitorType.RemoveAgentShift:
                    addType = MonitorType.AddAgentShift;
                    break;

                case MonitorType.RemoveQueueByPeriod:
                    addType = MonitorType.AddQueueByPeriod;
                    break;

                case MonitorType.RemoveQueueGroupByPeriod:
                    addType = MonitorType.AddQueueGroupByPeriod;
                    break;

                case MonitorType.RemoveQueueNow:
                    addType = MonitorType.AddQueueNow;
                    break;

                case MonitorType.RemoveAgentGroup:
                    addType = MonitorType.AddAgentGroup;
                    break;

                case MonitorType.RemoveQueueGroupNow:
                    addType = MonitorType.AddQueueGroupNow;
                    break;

                case MonitorType.RemoveQueueGroupTotals:
                    addType = MonitorType.AddQueueGroupTotals;
                    break;

                case MonitorType.RemoveQueueTotals:
                    addType = MonitorType.AddQueueTotals;
                    break;

                case MonitorType.RemoveExtensionState:
                    addType = MonitorType.AddExtensionState;
                    break;

                case MonitorType.RemoveEmployeeState:
                    addType = MonitorType.AddEmployeeState;
                    break;

                case MonitorType.RemovePBXTime:
                    addType = MonitorType.AddPBXTime;
                    break;

                case MonitorType.RemoveStreamStats:
                    addType = MonitorType.AddStreamStats;
                    break;

                case MonitorType.RemoveAlarm:
                    addType = MonitorType.AddAlarm;
                    break;

                case MonitorType.RemoveVisualQueue:
                    addType = MonitorType.AddVisualQueue;
                    break;

                case MonitorType.RemoveEmployeeMultiMediaState:
                    addType = MonitorType.AddEmployeeMultiMediaState;
                    break;

                case MonitorType.RemoveEmployeeAdherence:
                    addType = MonitorType.AddEmployeeAdherence;
                    break;

                case MonitorType.RemoveActualEventAdherence:
                    addType = MonitorType.AddActualEventAdherence;
                    break;

                case MonitorType.RemoveOutOfAdherence:
                    addType = MonitorType.AddOutOfAdherence;
                    break;

                case MonitorType.RemoveCallbackGlobal:
                    addType = MonitorType.AddCallbackGlobal;
                    break;

                case MonitorType.RemovePort:
                    addType = MonitorType.AddPort;
                    break;

                // Presence maps to itself, so its key uses the same type for add and remove.
                case MonitorType.Presence:
                    addType = MonitorType.Presence;
                    break;

                case MonitorType.RemoveAgentInbox:
                     addType = MonitorType.AddAgentInbox;
                    break;

                case MonitorType.RemoveEmployeeShiftDay:
                    addType = MonitorType.AddEmployeeShiftDay;
                    break;
                case MonitorType.RemoveExtensionNow:
                    addType = MonitorType.AddExtensionNow;
                    break;
                case MonitorType.RemoveIVRState:
                    addType = MonitorType.AddIVRState;
                    break;
                case MonitorType.RemoveConcurrentAgents:
                    addType = MonitorType.AddConcurrentAgents;
                    break;
                // Add types such as AddQueueNow are not cases, so passing one throws
                // ArgumentException naming the monitorType parameter.
                default:
                    throw new ArgumentException("Monitor type is unrecognized", "monitorType");
            }

            return addType;
        }
    }

    /// <summary>
    /// Thrown by VerifyConnection when the client is null or not connected.
    /// </summary>
    public class NotConnectedException : Exception
    {
        public NotConnectedException() : base("Realtime client is not connected to the realtime server")
        {
        }
    }

    /// <summary>
    /// Thrown by VerifyConnection when the client is connected but not logged in.
    /// </summary>
    public class NotLoggedInException : Exception
    {
        public NotLoggedInException() : base("Realtime client is connected but not logged in to the realtime server")
        {
        }
    }
}
