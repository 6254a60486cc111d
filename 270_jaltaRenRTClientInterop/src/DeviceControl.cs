namespace jaltaRen.RTClient.Interop
{
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.Monitoring.Client;
    using jaltaRen.RTStream;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default COM interface for controlling monitors and other device functions.
    /// </summary>
    [ComSourceInterfaces(typeof(IDeviceControlEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2603f068-869d-43db-8f7c-b69abd191bdc")]
    [ProgId("jaltaRen.RTClient.Interop.RTClientInteropAdapter")]
    public class DeviceControl : IDeviceControl
    {
        /// <summary>
        /// Simple delegate to communicate with the INTEROP layer.
        /// </summary>
        /// <param name="eventCount">Maps to EventCount property.</param>
        /// <param name="pauseMS">Maps to PauseMS property.</param>
        private delegate void SendEventsCallback(int eventCount, int pauseMS);

        // Private members
        /// <summary>
        /// Reference to parent implementation.
        /// </summary>
        private RTClientInteropAdapter m_parent;

        /// <summary>
        /// Dictionary for tracking up time of media servers (NodeID,UpSince).
        /// </summary>
        private Dictionary<int, DateTime> m_mediaServerMap;

        /// <summary>
        /// Time when MEDIAPULSE was last received.
        /// </summary>
        private DateTime m_lastPulseTime = DateTime.Now;

        #region Public events

        /// <summary>
        /// Fires when a publically exposed hook has a <code>QueueNowData</code> event.
        /// </summary>
        public event QueueNowDataHandler OnQueueNowData;

        /// <summary>
        /// Fires when a publically exposed hook has an <code>AgentStateData</code> event.
        /// </summary>
        public event AgentStateDataHandler OnAgentStateData;

        /// <summary>
        /// See public interface for this event's description.
        /// </summary>
        public event DeviceControlLoginAckHandler OnLoginAgentReturn;

        /// <summary>
        /// See public interface for this event's description.
        /// </summary>
        public event DeviceControlAckHandler OnLogoutAgentReturn;

        /// <summary>
        /// See public interface for this event's description.
        /// </summary>
        public event DeviceControlAckHandler OnSetMKBReturn;

        /// <summary>
        /// See public interface for this event's description.
        /// </summary>
        public event DeviceControlAckHandler OnRemoveMKBReturn;

        /// <summary>
        /// See public interface for this event's description.
        /// </summary>
        public event DeviceControlAckHandler OnSetDNDReturn;

        /// <summary>
        /// See public interface for this event's description.
        /// </summary>
        public event DeviceControlAckHandler OnRemoveDNDReturn;
        #endregion

        #region Constructors
        /// <summary>
        /// This class is COM visible, and should not be GC'd so internal scope is used for its constructor.
        /// </summary>
        /// <param name="parent">DeviceControl's parent object.</param>
        internal DeviceControl(RTClientInteropAdapter parent)
        {
            // Keep this parent reference: DBConfig, RTClient and SyncForm are all reached through
            // it.
            m_parent = parent;
            // The map starts empty and is filled by SetMediaServerTimeMonitors or SetAgentMonitor.
            m_mediaServerMap = new Dictionary<int, DateTime>();
        }
        #endregion

        #region IDeviceControl implementation - Wrapper methods

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="queuePkey">String representation of the queue's primary key.</param>
        void IDeviceControl.SetQueueMonitorByPkey(string queuePkey)
        {
            // new Guid throws FormatException on a malformed string and ArgumentNullException on
            // null, before any monitor is touched.
            Guid pkey = new Guid(queuePkey);
            m_parent.RTClient.Monitors.AddQueueNowMonitor(pkey);
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="queuePkey">String representation of the queue's primary key.</param>
        void IDeviceControl.RemoveQueueMonitorByPkey(string queuePkey)
        {
            Guid pkey = new Guid(queuePkey);
            m_parent.RTClient.Monitors.RemoveQueueNowMonitor(pkey);
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="agentPkey">String representation of the agents's primary key.</param>
        void IDeviceControl.SetAgentMonitorByPkey(string agentPkey)
        {
            Guid pkey = new Guid(agentPkey);
            m_parent.RTClient.Monitors.AddAgentStateMonitor(pkey);
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="agentPkey">String representation of the agents's primary key.</param>
        void IDeviceControl.RemoveAgentMonitorByPkey(string agentPkey)
        {
            Guid pkey = new Guid(agentPkey);
            m_parent.RTClient.Monitors.RemoveAgentStateMonitor(pkey);
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="extension">Agent's extension.</param>
        /// <param name="agentPkey">String representation of the agents's primary key.</param>
        void IDeviceControl.LoginAgentByPkey(string extension, string agentPkey)
        {
            // The pkey is parsed before any call is made, so a bad key never reaches DeviceCtrl.
            Guid pkey = new Guid(agentPkey);
            m_parent.RTClient.DeviceCtrl.AgentLogin(pkey, extension);
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="extension">Agent's extension.</param>
        /// <param name="agentPkey">String representation of the agents's primary key.</param>
        void IDeviceControl.LogoutAgentByPkey(string extension, string agentPkey)
        {
            Guid pkey = new Guid(agentPkey);
            m_parent.RTClient.DeviceCtrl.AgentLogout(pkey, extension);
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="agentPkey">String representation of the agents's primary key.</param>
        /// <param name="extension">Agent's extension.</param>
        /// <param name="code">Make busy code.</param>
        void IDeviceControl.SetMKBByPkey(string agentPkey, string extension, string code)
        {
            Guid pkey = new Guid(agentPkey);
            // A null is passed for the final argument of AgentSetMKB, as in every MKB and DND call
            // in this class.
            m_parent.RTClient.DeviceCtrl.AgentSetMKB(pkey, extension, code, null);
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="agentPkey">String representation of the agents's primary key.</param>
        /// <param name="extension">Agent's extension.</param>
        void IDeviceControl.RemoveMKBByPkey(string agentPkey, string extension)
        {
            Guid pkey = new Guid(agentPkey);
            m_parent.RTClient.DeviceCtrl.AgentRemMKB(pkey, extension, null);
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="extension">Agent's extension.</param>
        void IDeviceControl.SetDNDByPkey(string extension)
        {
            // No agent key is available here, so Guid.Empty is passed and the call is identified
            // only by extension.
            m_parent.RTClient.DeviceCtrl.AgentSetDND(Guid.Empty, extension, null);
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="extension">Agent's extension.</param>
        void IDeviceControl.RemoveDNDByPkey(string extension)
        {
            // Guid.Empty is passed here as well, for the same reason as SetDNDByPkey.
            m_parent.RTClient.DeviceCtrl.AgentRemDND(Guid.Empty, extension, null);
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        void IDeviceControl.PingWrapper()
        { }

        /// <summary>
        /// Will add monitors for all media servers.
        /// </summary>
        public void SetMediaServerTimeMonitors()
        {
            // Without DBConfig this method does nothing at all, unlike the other lookups, which
            // throw.
            if (m_parent.DBConfig != null)
            {
                IMediaServerIterator mediaIter = ((IDBConfig)m_parent.DBConfig).GetMediaServerIterator();
                // A fresh map is built so that servers no longer returned by the iterator are
                // dropped when it replaces m_mediaServerMap.
                Dictionary<int, DateTime> serverMap = new Dictionary<int, DateTime>();
                string nodeName = "";
                int nodeID;
                string reporting, ipAddress;
                int postBotPort, dbPort;
                while (mediaIter.GetNext(out nodeName, out nodeID, out reporting, out ipAddress, out postBotPort, out dbPort))
                {
                    DateTime upsince;
                    // Known servers keep their current uptime and get no second monitor.
                    if (m_mediaServerMap.TryGetValue(nodeID, out upsince))
                    { // We have seen this server before, assume that uptime is the same till we recieve otherwise
                        serverMap.Add(nodeID, upsince);
                    }
                    else
                    { // Mark it as new and add a monitor
                        // New servers start at MinValue, meaning unknown, until a media time event
                        // arrives.
                        serverMap.Add(nodeID, DateTime.MinValue);
                        // nodeName is parsed as a Guid here, so a name that is not in Guid format
                        // throws FormatException and leaves m_mediaServerMap unchanged.
                        m_parent.RTClient.DataLink.AddMediaTimeMonitor(new Guid(nodeName), true);
                    }
                }
                // The swap happens only after the whole iteration succeeds, so an exception part
                // way through keeps the previous map.
                m_mediaServerMap = serverMap;
            }
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        void IDeviceControl.SetQueueMonitor(int nodeID, string reporting)
        {
            if (m_parent.DBConfig != null)
            {
                Guid pkey;
                if (m_parent.DBConfig.GetQueueByReporting(nodeID, reporting, out pkey))
                {
                    m_parent.RTClient.Monitors.AddQueueNowMonitor(pkey);
                    return;
                }
                // Reached only when the lookup fails; the successful path returns before this
                // line.
                throw new ApplicationException(string.Format("Cannot find queue - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));

            }
            // Every reporting-based call requires DBConfig, and callers get
            // InvalidOperationException when it is absent.
            throw new InvalidOperationException("Cannot look up device, DBConfig not present");
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        void IDeviceControl.RemoveQueueMonitor(int nodeID, string reporting)
        {
            string source = "DeviceControl - RemoveQueueMonitor";
            if (m_parent.DBConfig != null)
            {
                Guid pkey;
                if (m_parent.DBConfig.GetQueueByReporting(nodeID, reporting, out pkey))
                {
                    m_parent.RTClient.Monitors.RemoveQueueNowMonitor(pkey);
                    return;
                }
                // Removing an unknown queue only logs a warning, whereas adding one throws. This
                // makes a removal of something never added harmless.
                LoggerUtil.LogWarning(source, string.Format("Cannot find queue - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
                return;
            }
            throw new InvalidOperationException("Cannot look up device, DBConfig not present");
        }



        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        void IDeviceControl.SetAgentMonitor(int nodeID, string reporting)
        {
            if (m_parent.DBConfig != null)
            {
                Guid pkey;
                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    Guid nodeGuid;
                    // When the node is already tracked, the short-circuit skips GetNodeByReporting
                    // entirely. If the node lookup fails, the agent monitor is still added, just
                    // without uptime tracking.
                    if (!m_mediaServerMap.ContainsKey(nodeID) && m_parent.DBConfig.GetNodeByReporting(nodeID, out nodeGuid))
                    { // If this is a new media server, lets add a media monitor, and track its uptime
                        // The entry is added before the monitor, and MinValue marks the uptime as
                        // unknown until HandleMediaTimeChangedEvent sets it.
                        m_mediaServerMap.Add(nodeID, DateTime.MinValue);
                        // This overload passes no second argument, unlike the call in
                        // SetMediaServerTimeMonitors, which passes true.
                        m_parent.RTClient.DataLink.AddMediaTimeMonitor(nodeGuid);
                    }
                    m_parent.RTClient.Monitors.AddAgentStateMonitor(pkey);
                    return;
                }
                throw new ApplicationException(string.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
            }
            throw new InvalidOperationException("Cannot look up device, DBConfig not present");
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        void IDeviceControl.RemoveAgentMonitor(int nodeID, string reporting)
        {
            string source = "DeviceControl - RemoveAgentMonitor";
            if (m_parent.DBConfig != null)
            {
                Guid pkey;
                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    m_parent.RTClient.Monitors.RemoveAgentStateMonitor(pkey);
                    return;
                }
                // This mirrors RemoveQueueMonitor: a missing agent on removal is logged, not
                // thrown.
                LoggerUtil.LogWarning(source, string.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
                return;
            }
            throw new InvalidOperationException("Cannot look up device, DBConfig not present");
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        /// <param name="extension">Agent's extension.</param>
        void IDeviceControl.LoginAgent(int nodeID, string reporting, string extension)
        {
            if (m_parent.DBConfig != null)
            {
                Guid pkey;
                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    m_parent.RTClient.DeviceCtrl.AgentLogin(pkey, extension);
                    return;
                }
                throw new ApplicationException(string.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
            }
            throw new InvalidOperationException("Cannot look up device, DBConfig not present");
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        /// <param name="extension">Agent's extension.</param>
        void IDeviceControl.LogoutAgent(int nodeID, string reporting, string extension)
        {
            if (m_parent.DBConfig != null)
            {
                Guid pkey;
                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    m_parent.RTClient.DeviceCtrl.AgentLogout(pkey, extension);
                    return;
                }
                throw new ApplicationException(string.Format("Cannot find agent NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
            }
            throw new InvalidOperationException("Cannot look up device, DBConfig not present");
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        /// <param name="extension">Agent's extension.</param>
        /// <param name="code">Make busy code.</param>
        void IDeviceControl.SetMKB(int nodeID, string reporting, string extension, string code)
        {
            if (m_parent.DBConfig != null)
            {
                Guid pkey;
                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    m_parent.RTClient.DeviceCtrl.AgentSetMKB(pkey, extension, code, null);
                    return;
                }
                throw new ApplicationException(string.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}] Extension:[{2}]", nodeID, reporting, extension));
            }
            throw new InvalidOperationException("Cannot look up device, DBConfig not present");
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        /// <param name="extension">Agent's extension.</param>
        void IDeviceControl.RemoveMKB(int nodeID, string reporting, string extension)
        {
            if (m_parent.DBConfig != null)
            {
                Guid pkey;
                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    m_parent.RTClient.DeviceCtrl.AgentRemMKB(pkey, extension, null);
                    return;
                }
                throw new ApplicationException(string.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}] Extension:[{2}]", nodeID, reporting, extension));
            }
            throw new InvalidOperationException("Cannot look up device, DBConfig not present");
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        /// <param name="extension">Agent's extension.</param>
        void IDeviceControl.SetDND(int nodeID, string reporting, string extension)
        {
            if (m_parent.DBConfig != null)
            {
                Guid pkey;
                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    m_parent.RTClient.DeviceCtrl.AgentSetDND(pkey, extension, null);
                    return;
                }
                throw new ApplicationException(string.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
            }
            throw new InvalidOperationException("Cannot look up device, DBConfig not present");
        }

        /// <summary>
        /// See public interface for this method's description.
        /// </summary>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        /// <param name="extension">Agent's extension.</param>
        void IDeviceControl.RemoveDND(int nodeID, string reporting, string extension)
        {
            if (m_parent.DBConfig != null)
            {
                Guid pkey;
                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    m_parent.RTClient.DeviceCtrl.AgentRemDND(pkey, extension, null);
                    return;
                }
                throw new ApplicationException(string.Format("Cannot find agent - NodeID:[{0}] Extension:[{1}]", nodeID, extension));
            }
            throw new InvalidOperationException("Cannot look up device, DBConfig not present");
        }


        #endregion

        #region Public utility
        /// <summary>
        /// Handles server ack messages for non-AGENTLOGIN messages.
        /// </summary>
        /// <param name="e">Event args associated with the acknowledgement.</param>
        internal void HandleAck(SrvrAckEventArgs e)
        {
            string source = "DeviceControl - HandleAck";

            // Acks whose originating message is not a DeviceCtrlMsg are ignored silently.
            DeviceCtrlMsg msg = e.Msg.OriginatingMessage as DeviceCtrlMsg;
            if (msg != null)
            {
                LoggerUtil.LogComment(source, "Received DeviceControl Ack - Type:[{0}] ReturnCode:[{1}]", msg.ActionType, e.Msg.RC);
                int returnCode = e.Msg.RC;

                // These defaults are overwritten by FindAgentByPkey, which throws instead of
                // returning when the agent is not found.
                int nodeID = 0;
                string reporting = "";
                switch (msg.ActionType)
                {
                    // Both login variants report through the login event, which also carries the
                    // extension from the original message; a login without groups, as
                    // LoginAgent sends it, goes out as AgentLoginToAllGroups.
                    case DeviceCtrlActionType.AgentLogin:
                    case DeviceCtrlActionType.AgentLoginToAllGroups:
                        // If FindAgentByPkey throws, no listener is notified of this ack.
                        FindAgentByPkey(msg.DevicePkey, out nodeID, out reporting);
                        FireDeviceControlLoginReturn(OnLoginAgentReturn, nodeID, reporting, msg.Extn, returnCode);
                        break;

                    case DeviceCtrlActionType.AgentLogout:
                        FindAgentByPkey(msg.DevicePkey, out nodeID, out reporting);
                        FireDeviceControlReturn(OnLogoutAgentReturn, nodeID, reporting, returnCode);
                        break;

                    case DeviceCtrlActionType.ExtnRemDND:
                        FindAgentByPkey(msg.DevicePkey, out nodeID, out reporting);
                        FireDeviceControlReturn(OnRemoveDNDReturn, nodeID, reporting, returnCode);
                        break;

                    case DeviceCtrlActionType.AgentRemMKB:
                        FindAgentByPkey(msg.DevicePkey, out nodeID, out reporting);
                        FireDeviceControlReturn(OnRemoveMKBReturn, nodeID, reporting, returnCode);
                        break;

                    case DeviceCtrlActionType.ExtnSetDND:
                        FindAgentByPkey(msg.DevicePkey, out nodeID, out reporting);
                        FireDeviceControlReturn(OnSetDNDReturn, nodeID, reporting, returnCode);
                        break;

                    case DeviceCtrlActionType.AgentSetMKB:
                        FindAgentByPkey(msg.DevicePkey, out nodeID, out reporting);
                        FireDeviceControlReturn(OnSetMKBReturn, nodeID, reporting, returnCode);
                        break;

                    default:
                        // Any other action type throws, so adding a new DeviceCtrlActionType
                        // requires a case here.
                        throw new NotImplementedException(string.Format("Unhandled message type - {0}", msg.ActionType));
                }
            }
        }

        /// <summary>
        /// Handles media time changed events.
        /// </summary>
        /// <param name="e">Event args associated with the event.</param>
        internal void HandleMediaTimeChangedEvent(MediaTimeChangedEventArgs e)
        {
            // Updates are applied only to servers already tracked. Events for unknown nodes are
            // dropped so the map never grows outside SetMediaServerTimeMonitors or
            // SetAgentMonitor.
            if (m_mediaServerMap.ContainsKey((int)e.NodeID))
            {
                // The reported ACD time replaces whatever PulseMediaServerTime had advanced it to,
                // and it also clears the MinValue "unknown" marker so pulses start advancing it.
                m_mediaServerMap[(int)e.NodeID] = e.ACDTime;
            }
        }

        /// <summary>
        /// Handles queue now data events.
        /// </summary>
        /// <param name="e">Event args associated with the event.</param>
        internal void HandleQueueNowEvent(QueueNowEventArgs e)
        {
            FireQueueNowEvent(OnQueueNowData, e);
        }

        /// <summary>
        /// Handles agent state data events.
        /// </summary>
        /// <param name="e">Event args associated with the event.</param>
        internal void HandleAgentStateChangedEvent(AgentStateChangedEventArgs e)
        {
            // AvailableState is overwritten on the shared event args before listeners see them, so
            // the value that arrives is always the mapped GUI state.
            e.Stats.AvailableState = GetAgentAvailableState(e.Stats);
            FireAgentStateChangedEvent(OnAgentStateData, e);
        }

        /// <summary>
        /// Maps <code>jaltaRen.Realtime.AgentStateData.EventState</code> to the state on the GUI.
        /// </summary>
        internal sbyte GetAgentAvailableState(jaltaRen.Realtime.AgentStateData data)
        {
            AgentStates state = (AgentStates)data.EventState;
            // 2 is the default for any state not listed below.
            sbyte availState = 2;
            switch (state)
            {
                case AgentStates.ACD:
                    availState = (sbyte)0;
                    break;
                case AgentStates.Idle:
                    availState = (sbyte)1;
                    break;
                case AgentStates.LogIn:
                    availState = (sbyte)11;
                    break;
                case AgentStates.Worktimer:
                    availState = (sbyte)9;
                    break;
                case AgentStates.OffHook:
                case AgentStates.DND:
                case AgentStates.ACDHold:
                case AgentStates.NonACDHold:
                case AgentStates.OutboundHold:
                case AgentStates.MKB:
                case AgentStates.SystemMKB:
                case AgentStates.Outbound:
                case AgentStates.NonACD:
                    // For busy-type states, a reason code of -99 gives 2, and any other code gives
                    // 11, the same value as idle.
                    if (GetReasonCode(data) == -99)
                    {
                        availState = 2;
                    }
                    else
                    {
                        availState = (sbyte)11;
                    }
                    break;
            }

            return availState;
        }

        /// <summary>
        /// Returns the reason code when the reason code was caused by make busy or DND.
        /// </summary>
        /// <param name="data">The event agent state event data to parse.</param>
        /// <returns>The reason code.</returns>
        private sbyte GetReasonCode(jaltaRen.Realtime.AgentStateData data)
        {
            // The reason value is read through either the make-busy table or the DND table
            // depending on ReasonCodeIsMkb. DBConfig is dereferenced without a null check here.
            if (data.ReasonCodeIsMkb)
            {
                // The returned code is an sbyte, so it is compared against -99 by the caller.
                return m_parent.DBConfig.GetMakeBusyCode(data.ReasonCodeIfMakeBusyOrDnd);
            }
            else
            {
                return m_parent.DBConfig.GetDndCode(data.ReasonCodeIfMakeBusyOrDnd);
            }
        }

        /// <summary>
        /// Adds MEDIAPULSE to all media servers that are up.
        /// </summary>
        internal void PulseMediaServerTime()
        {
            // Snapshot the keys first, because writing to m_mediaServerMap[key] while enumerating
            // Keys would invalidate the enumerator and throw.
            int[] nodes = new int[m_mediaServerMap.Keys.Count];
            m_mediaServerMap.Keys.CopyTo(nodes, 0);
            for (int i = 0; i != nodes.Length; i++)
            {
                // DateTime.MinValue marks a server whose uptime has not been reported yet, so it
                // is left alone rather than advanced from year one.
                if (m_mediaServerMap[nodes[i]] != DateTime.MinValue)
                { // Only add the period between the last pulse and now
                    // Only the time since the previous pulse is added. For example, a server up
                    // since 09:00:00 with the last pulse at 10:00:00 and now at 10:00:30 becomes
                    // 09:00:30.
                    m_mediaServerMap[nodes[i]] = m_mediaServerMap[nodes[i]].Add(DateTime.Now - m_lastPulseTime);
                }
            }
            // This must run after the loop so the next pulse measures its interval from this one.
            // Moving it earlier would make every interval zero.
            m_lastPulseTime = DateTime.Now;
        }
        #endregion

        #region Private helpers
        /// <summary>
        /// Finds the agent based on a pkey.
        /// </summary>
        /// <param name="pkey">Primary key of the agent.</param>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        private void FindAgentByPkey(Guid pkey, out int nodeID, out string reporting)
        {
            if (m_parent.DBConfig != null)
            {
                // On failure the message includes whatever nodeID and reporting the lookup left in
                // its out parameters.
                if (!m_parent.DBConfig.GetAgentByPkey(pkey, out nodeID, out reporting))
                {
                    throw new ApplicationException(string.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot look up device, DBConfig not present");
            }
        }

        /// <summary>
        /// Calls the associated <code>QueueNowData</code> event.
        /// </summary>
        private void FireQueueNowEvent(QueueNowDataHandler handler, QueueNowEventArgs e)
        {
            string source = "DeviceControl - FireQueueNowEvent";
            LoggerUtil.LogComment(source, string.Format("Pkey:[{0}]", e.DevicePKey));
            // Without subscribers, nothing is looked up and only the comment is logged.
            if (handler != null)
            {
                int nodeID = 0;
                string reporting = "";
                // The queue pkey is translated to nodeID and reporting because listeners receive
                // those rather than the Guid.
                if (m_parent.DBConfig.GetQueueByPkey(e.DevicePKey, out nodeID, out reporting))
                {
                    // Each listener is invoked on its own, so one failing listener does not stop
                    // the rest.
                    Delegate[] listeners = handler.GetInvocationList();
                    for (int i = 0; i != listeners.Length; i++)
                    {
                        try
                        {
                            // SyncForm.Invoke marshals the call to that form's UI thread and
                            // blocks until the listener returns. The argument order must match the
                            // QueueNowDataHandler signature.
                            m_parent.SyncForm.Invoke(listeners[i], new object[]{ nodeID, reporting, e.Stats.AvailableAgents,
                                                                                        e.Stats.ACD, e.Stats.CW, e.Stats.Idle, e.Stats.LW,
                                                                                        e.Stats.NonACD, e.Stats.Out, e.Stats.State, e.Stats.Unavailable});
                        }
                        catch (COMException ex) // Listener has a possible communication error
                        {
                            // -2147352570 is 0x80020006 as a signed int, the error the existing
                            // note names. It is skipped to avoid logging every event for such
                            // listeners.
                            if (ex.ErrorCode != -2147352570)
                            { // Only log errors that don't equal 0x80020006h - Defunct com object and cannot be cleaned up
                                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                                LoggerUtil.LogError(source, string.Format("{0}\r\n----\r\n{1}", ex.ToString(), trace.ToString()));
                            }
                        }
                        catch (Exception ex) // Ignore other errors, as we don't want a listener throwing exceptions, to take down the entire server
                        {
                            // Non-COM listener failures are logged as comments with the listener's
                            // index and are not rethrown.
                            LoggerUtil.LogComment(source, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", ex.GetType().Name, ex.Message, listeners.Length, i);
                        }
                    }
                }
                else
                {
                    LoggerUtil.LogWarning(source, "Cannot find queue - Pkey:[{0}]", e.DevicePKey);
                }
            }

        }

        /// <summary>
        /// Calls the associated <code>AgentStateData</code> event.
        /// </summary>
        private void FireAgentStateChangedEvent(AgentStateDataHandler handler, AgentStateChangedEventArgs e)
        {
            string source = "DeviceControl - FireAgentStateChangedEvent";
            LoggerUtil.LogComment(source, string.Format("Pkey:[{0}]", e.DevicePKey));
            if (handler != null)
            {
                int nodeID = 0;
                string reporting = "";
                if (m_parent.DBConfig.GetAgentByPkey(e.DevicePKey, out nodeID, out reporting))
                {
                    DateTime upSince;
                    // If the agent's node is not tracked, listeners receive MinValue as the
                    // up-since time.
                    if (!m_mediaServerMap.TryGetValue(nodeID, out upSince))
                    {
                        upSince = DateTime.MinValue;
                    }
                    Delegate[] listeners = handler.GetInvocationList();
                    for (int i = 0; i != listeners.Length; i++)
                    {
                        try
                        {
                            // The argument order must match AgentStateDataHandler. upSince is the
                            // node's media time as last set by events and pulses.
                            m_parent.SyncForm.Invoke(listeners[i], new object[]{ nodeID, reporting, e.Stats.AvailableState,
                                                                                        e.Stats.EventState, (int)GetReasonCode(e.Stats),
                                                                                        e.Stats.EventStartedAt, e.Stats.Extension, upSince });
                        }
                        catch (COMException ex) // Listener has a possible communication error
                        {
                            if (ex.ErrorCode != -2147352570)
                            { // Only log errors that don't equal 0x80020006h - Defunct com object and cannot be cleaned up
                                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                                LoggerUtil.LogError(source, string.Format("{0}\r\n----\r\n{1}", ex.ToString(), trace.ToString()));
                            }
                        }
                        catch (Exception ex) // Ignore other errors, as we don't want a listener throwing exceptions, to take down the entire server
                        {
                            LoggerUtil.LogComment(source, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", ex.GetType().Name, ex.Message, listeners.Length, i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls the associated COM method(s) event(s).
        /// </summary>
        /// <param name="handler">Handler (event delegate) to call.</param>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        /// <param name="returnCode">Return code from the Ack.</param>
        private void FireDeviceControlReturn(DeviceControlAckHandler handler, int nodeID, string reporting, int returnCode)
        {
            string source = "DeviceControl - FireDeviceControlReturn";
            LoggerUtil.LogComment(source, string.Format("NodeID:[{0}] Reporting[{1}] ReturnCode:[{2}]", nodeID, reporting, returnCode));
            if (handler != null)
            {
                // A snapshot of the invocation list is taken, so listeners added or removed during
                // dispatch don't affect this round.
                Delegate[] listeners = handler.GetInvocationList();
                for (int i = 0; i != listeners.Length; i++)
                {
                    try
                    {
                        // The arguments must match DeviceControlAckHandler: node, reporting,
                        // return code.
                        m_parent.SyncForm.Invoke(listeners[i], new object[]{ nodeID, reporting, returnCode });
                    }
                    catch (COMException ex) // Listener has a possible communication error
                    {
                        if (ex.ErrorCode != -2147352570)
                        { // Only log errors that don't equal 0x80020006h - Defunct com object and cannot be cleaned up
                            System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                            LoggerUtil.LogError(source, string.Format("{0}\r\n----\r\n{1}", ex.ToString(), trace.ToString()));
                        }
                    }
                    catch (Exception ex) // Ignore other errors, as we don't want a listener throwing exceptions, to take down the entire server
                    {
                        LoggerUtil.LogComment(source, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", ex.GetType().Name, ex.Message, listeners.Length, i);
                    }
                }
            }
        }

        /// <summary>
        /// Calls the associated COM method(s) event(s).
        /// </summary>
        /// <param name="handler">Handler (event delegate) to call.</param>
        /// <param name="nodeID">Integer representation of the agent's node ID.</param>
        /// <param name="reporting">String representation of the agent's reporting.</param>
        /// <param name="extension">Agent's extension.</param>
        /// <param name="returnCode">Return code from the Ack.</param>
        private void FireDeviceControlLoginReturn(DeviceControlLoginAckHandler handler, int nodeID, string reporting, string extension, int returnCode)
        {
            string source = "DeviceControl - FireDeviceControlLoginReturn";
            LoggerUtil.LogComment(source, string.Format("NodeID:[{0}] Reporting:[{1}] Extension:[{2}] ReturnCode:[{3}]", nodeID, reporting, extension, returnCode));
            if (handler != null)
            {
                Delegate[] listeners = handler.GetInvocationList();
                for (int i = 0; i != listeners.Length; i++)
                {
                    try
                    {
                        // The login ack handler takes the extension as well, in this order.
                        m_parent.SyncForm.Invoke(listeners[i], new object[]{ nodeID, reporting, extension, returnCode });
                    }
                    catch (COMException ex) // Listener has a possible communication error
                    {
                        if (ex.ErrorCode != -2147352570)
                        { // Only log errors that don't equal 0x80020006h - Defunct com object and cannot be cleaned up
                            System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                            LoggerUtil.LogError(source, string.Format("{0}\r\n----\r\n{1}", ex.ToString(), trace.ToString()));
                        }
                    }
                    catch (Exception ex) // Ignore other errors, as we don't want a listener throwing exceptions, to take down the entire server
                    {
                        LoggerUtil.LogComment(source, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", ex.GetType().Name, ex.Message, listeners.Length, i);
                    }
                }
            }
        }
        #endregion
    }
}
