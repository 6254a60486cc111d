/*
 * Serves real-time agent and employee adherence data to workforce-management clients over socket
 * connections, as a lazily created singleton on top of SocketServerRTDataCollector. The base class
 * reports connects and disconnects, and each handle gets a TotalViewSocketClient wrapper in a
 * dictionary that every other method looks up first. Incoming bytes go through OnDataReceived,
 * which joins them with any cached partial data. ParseBuffer then splits them into
 * comma-terminated records, checks sequence numbers and queues complete messages. A client must
 * log in (OnLogin), which sends an init message and starts heartbeats, and then send a status
 * request, which starts the real-time feed. Initial states are collected into a download message
 * that is flushed when the base class signals that all states are initialized, while later changes
 * are sent one message at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Reporting;
using jaltaRen.RTClient;
using jaltaRen.WFM.Controller.Common;
using jaltaRen.WFM.Controller.Common.Types;
using jaltaRen.Framework.Common;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    /// <summary>
    /// Acts only through the overridden hooks, so the base class decides when each Send, Queue or
    /// Signal method runs; the Queue hooks for agents and employees do nothing here.
    /// </summary>
    public class TotalViewRealTimeAgentAdherence : SocketServerRTDataCollector
    {
        #region Fields

        /// <summary>
        /// Created on first read of Instance and reused after that; the constructor is private, so
        /// the getter is the only way to obtain the object.
        /// </summary>
        private static TotalViewRealTimeAgentAdherence m_Instance = null;
        /// <summary>
        /// Keyed by the base class's socket handle. An entry is added on connect and removed only
        /// by RemoveSocketClient. Every handler checks ContainsKey first, so a call for an unknown
        /// or removed handle does nothing.
        /// </summary>
        private Dictionary<long, TotalViewSocketClient> m_TotalViewSocketClients;
        /// <summary>
        /// Compared with the login message's username in OnLogin; it is read from the registry
        /// once, at construction.
        /// </summary>
        private string m_Username;
        /// <summary>
        /// Read from the registry. When that value is empty, the constructor replaces it with a
        /// fixed default chosen by subtype.
        /// </summary>
        private string m_Password;
        /// <summary>
        /// Static, so the Instance getter can set it from the registry type before the constructor
        /// runs; the constructor reads it to pick the default password and the multimedia flag.
        /// </summary>
        private static TotalViewSubtype m_subType = TotalViewSubtype.TotalView;
        /// <summary>
        /// Gates both employee-state methods. It is true only when the subtype is Rennovan and the
        /// registry flag is exactly "Y"; string.Equals is ordinal and case-sensitive, so "y" leaves
        /// it false.
        /// </summary>
        private bool m_shouldIncludeMultimediaRennovan = false;
        #endregion

        #region Constructors

        private TotalViewRealTimeAgentAdherence() : base(0, true, true, false, true)
        {
            // Must exist before any connect callback, because SocketClientConnectedHandler adds to
            // it directly.
            m_TotalViewSocketClients = new Dictionary<long, TotalViewSocketClient>();

            RegistryManager reg = RegistryManager.GetInstance();
            m_Username = reg.SocketUsername;
            m_Password = reg.SocketPassword;
            // Repeats the Rennovan mapping the Instance getter already applied, so the subtype is
            // Rennovan whenever the registry type is "Rennovan".
            if (reg.Type == "Rennovan")
            {
                m_subType = TotalViewSubtype.Rennovan;
            }
            if ((m_subType == TotalViewSubtype.Rennovan) && (reg.Rennovan_Include_Multimedia.Equals("Y")))
            {
                m_shouldIncludeMultimediaRennovan = true;
            }
            // Only an exact empty string triggers the default; Monet, Rennovan and all other types
            // each get their own fixed value.
            if (m_Password == string.Empty)
            {
                if (m_subType == TotalViewSubtype.Monet)
                {
                    m_Password = "monet";
                }
                else if (m_subType == TotalViewSubtype.Rennovan)
                {
                    m_Password = "Rennovan";
                }
                else
                {
                    m_Password = "IEX";
                }
            }
            // Format "F" writes the enum member name, for example "Rennovan", into the log prefix.
            Logger.Log(Level.Info,
                       "[{0}] Real Time Agent Adherence initializing. Username [{1}]",
                       m_subType.ToString("F"),
                       m_Username);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Maps the registry type to a subtype only on the first call: "Monet" and "Rennovan" map
        /// to their members, and any other value maps to TotalView. Later calls return the cached
        /// instance without reading the registry again.
        /// </summary>
        public static TotalViewRealTimeAgentAdherence Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    switch (RegistryManager.GetInstance().Type)
                    {
                        case "Monet":
                            m_subType = TotalViewSubtype.Monet;
                            break;
                        case "Rennovan":
                            m_subType = TotalViewSubtype.Rennovan;
                            break;
                        default:
                            m_subType = TotalViewSubtype.TotalView;
                            break;
                    }
                    m_Instance = new TotalViewRealTimeAgentAdherence();
                }
                return m_Instance;
            }
        }
        #endregion

        #region TP Server Delegate Implementations

        protected override void SocketClientConnectedHandler(long socketClientHandle)
        {
            try
            {
                Logger.Log(Level.Verbose, "Creating TotalView/Rennovan Socket Client with handle:{0}", socketClientHandle);
                // Wraps the base class's handler and heartbeat interval for this handle.
                // Dictionary.Add throws on a duplicate handle; that exception is caught and
                // logged, and the existing wrapper stays in place.
                m_TotalViewSocketClients.Add(socketClientHandle, new TotalViewSocketClient(this, m_SocketClients[socketClientHandle].Handler, m_SocketClients[socketClientHandle].HeartBeatInterval));
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, e.ToString()));
            }
        }

        protected override void SocketClientDisconnectedHandler(long socketClientHandle)
        {
            try
            {
                // Delegates to RemoveSocketClient, which disposes the wrapper and drops it from
                // the dictionary.
                RemoveSocketClient(socketClientHandle);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, e.ToString()));
            }
        }

        #endregion


        #region SocketServerDataCollector Methods

        /// <summary>
        /// Left empty, so a logged-out real-time stream causes no message to the client.
        /// </summary>
        protected override void RTStreamLoggedOut(long socketClientHandle)
        {

        }

        protected override void SendServerOnlineMsg(long socketClientHandle)
        {
            try
            {
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null)
                {
                    // The init message carries the client's heartbeat interval. OnLogin calls this
                    // method only after the credentials match, so a client learns the interval
                    // only after a successful login.
                    InitMsg msg = new InitMsg(m_TotalViewSocketClients[socketClientHandle].HeartBeatInterval);
                    m_TotalViewSocketClients[socketClientHandle].SendMessage(msg);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, e.ToString()));
            }
        }

        /// <summary>
        /// Left empty, so no message goes out when the server comes back online.
        /// </summary>
        protected override void SendServerBackOnlineMsg(long socketClientHandle)
        {
        }

        protected override void SendServerOfflineMsg(long socketClientHandle)
        {
            try
            {
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null)
                {
                    Logger.Log(Level.Verbose, "TotalViewRTA: SendServerOfflineMsg, then removing socket client");
                    // The termination message is sent before the client is removed, because
                    // RemoveSocketClient disposes the wrapper and drops the entry.
                    SessionTerminationMsg msg = new SessionTerminationMsg();
                    m_TotalViewSocketClients[socketClientHandle].SendMessage(msg);
                    RemoveSocketClient(socketClientHandle);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, e.ToString()));
            }
        }

        protected override void SendAgentStateChanged(long socketClientHandle, ExtendedAgentStateChangedEventArgs e)
        {
            try
            {
                // Events whose EventStartedAt is DateTime.MinValue are skipped and not sent.
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null && e.Stats.EventStartedAt != DateTime.MinValue)
                {
                   // Shifts the start time by the PBX clock offset. For example, a start of
                   // 10:00:00 with an offset of +5 seconds is reported as 10:00:05.
                   DateTime newEventStartTime = e.Stats.EventStartedAt + e.TimeDifferenceWithPBX;
                    AgentStatusChangeMsg msg = new AgentStatusChangeMsg(
                        new AgentStateInfo(
                            e.DevicePKey,
                            e.MediaNodePKey,
                            e.AgentReporting,
                            e.Stats,
                            newEventStartTime,
                            e.Stats.EventState,
                            e.MKB_RC
                            )
                        );
                    // Each change goes out as its own AgentStatusChangeMsg, unlike initial states,
                    // which are batched.
                    m_TotalViewSocketClients[socketClientHandle].SendMessage(msg);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        protected override void QueueAgentStateChanged(ExtendedAgentStateChangedEventArgs e)
        {
        }

        protected override void SendAgentStateInitialized(long socketClientHandle, ExtendedAgentStateChangedEventArgs e)
        {
            try
            {
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null && e.Stats.EventStartedAt != DateTime.MinValue)
                {
                    // Applies the same PBX offset as SendAgentStateChanged, so initial and changed
                    // states use one time base.
                    DateTime newEventStartTime = e.Stats.EventStartedAt + e.TimeDifferenceWithPBX;
                    AgentStateInfo msg = new AgentStateInfo(
                            e.DevicePKey,
                            e.MediaNodePKey,
                            e.AgentReporting,
                            e.Stats,
                            newEventStartTime,
                            e.Stats.EventState,
                            e.MKB_RC
                            );
                    // Only appends to the client's download message. Nothing reaches the client
                    // until SignalAllAgentStateInitialized sends the batch.
                    m_TotalViewSocketClients[socketClientHandle].DownloadMsg.AddAgentState(msg);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }


        protected override void SignalAllAgentStateInitialized(long socketClientHandle, EventArgs e)
        {
            try
            {
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null)
                {
                    // Sends the batch built by SendAgentStateInitialized, then clears it so a
                    // later snapshot does not repeat these entries.
                    m_TotalViewSocketClients[socketClientHandle].SendDownloadMessage();
                    m_TotalViewSocketClients[socketClientHandle].DownloadMsg.Clear();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        protected override void SignalAllEmployeeStateInitialized(long socketClientHandle, EventArgs e)
        {
            try
            {
                Logger.Log(Level.Verbose, "Sending All Employee State Initialized Msg");
                // Mirrors the agent flush but clears the employee download message that
                // SendEmployeeStateInitialized fills.
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null)
                {
                    m_TotalViewSocketClients[socketClientHandle].SendDownloadMessage();
                    // Checks the handle again before clearing, so the clear is skipped if the
                    // entry is no longer in the dictionary after the send.
                    if (m_TotalViewSocketClients.ContainsKey(socketClientHandle))
                    {
                        Logger.Log(Level.Verbose, "Clearing download message after sending all employee state initialized");
                        m_TotalViewSocketClients[socketClientHandle].DownloadEmployeeMsgRennovan.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        protected override void QueueAgentStateInitialized(long socketClientHandle, ExtendedAgentStateChangedEventArgs e)
        {
        }

        protected override void SendEmployeeStateChanged(long socketClientHandle, ExtendedEmployeeStateChangedEventArgs e)
        {
            try
            {
                // Has the same MinValue guard as the agent path, but the time below is passed
                // without a PBX offset.
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null && e.Stats.EventStartedAt != DateTime.MinValue)
                {
                    // Employee changes are sent only when the multimedia flag is set; otherwise
                    // the event is dropped silently.
                    if (m_shouldIncludeMultimediaRennovan)
                    {
                        Logger.Log(Level.Trace, "Sending Employee Status Changed for {0} with event state: {1}", e.EmployeeReporting, e.Stats.EventState);
                        RennovanEmployeeStatusChangeMsg msg = new RennovanEmployeeStatusChangeMsg(
                       new RennovanEmployeeStateInfo(
                           e.DevicePKey,
                           e.EmployeeReporting,
                           e.Stats,
                           e.Stats.EventStartedAt,
                           e.Stats.EventState,
                           e.MKB_RC,
                         e.NodeFamily
                           )
                       );
                        m_TotalViewSocketClients[socketClientHandle].SendMessage(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        protected override void QueueEmployeeStateChanged(ExtendedEmployeeStateChangedEventArgs e)
        {
        }

        protected override void SendEmployeeStateInitialized(long socketClientHandle, ExtendedEmployeeStateChangedEventArgs e)
        {
            try
            {
                // Has no EventStartedAt check, unlike SendEmployeeStateChanged, so states with a
                // MinValue start time still enter the batch.
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null)
                {
                    if (m_shouldIncludeMultimediaRennovan)
                    {
                        Logger.Log(Level.Trace, "WFM: Preparing employeeStateInfoRennovan message and calling DownloadEmployeeMsgRennovan.AddEmployeeState");
                        RennovanEmployeeStateInfo employeeStateInfoRennovan = new RennovanEmployeeStateInfo(
                         e.DevicePKey,
                             e.EmployeeReporting,
                             e.Stats,
                             e.Stats.EventStartedAt,
                             e.Stats.EventState,
                             e.MKB_RC,
                             e.NodeFamily
                         );
                        // Batched like agent initial states and sent when
                        // SignalAllEmployeeStateInitialized runs.
                        m_TotalViewSocketClients[socketClientHandle].DownloadEmployeeMsgRennovan.AddEmployeeState(employeeStateInfoRennovan);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }


        protected override void QueueEmployeeStateInitialized(long socketClientHandle, ExtendedEmployeeStateChangedEventArgs e)
        {
            // Only logs; an employee initial state queued this way never reaches the client.
            Logger.Log(Level.Verbose, "Queue Employee State Initialized - no action taken, this is unsupported in Rennovan");
        }

        public override void SendHeartbeatMessage(long socketClientHandle, object sender)
        {
            try
            {
                // Taken before inbound processing, so the age below is measured from the start of
                // this tick.
                DateTime now = DateTime.Now;
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null)
                {
                    // Handles queued inbound messages first. ParseBuffer refreshes
                    // LastHeartBeatResponseReceived for each parsed message, so any valid traffic
                    // counts as proof the client is alive.
                    m_TotalViewSocketClients[socketClientHandle].ProcessInboundMessages(null);
                    TimeSpan timeSinceLastResponse = now - m_TotalViewSocketClients[socketClientHandle].LastHeartBeatResponseReceived;
                    // The timeout is more than twice the interval. With an interval of 30, a gap
                    // of 61 seconds terminates the session, while a gap of exactly 60 sends
                    // another heartbeat request.
                    if (timeSinceLastResponse.TotalSeconds > (2 * m_TotalViewSocketClients[socketClientHandle].HeartBeatInterval))
                    {
                        Logger.Log(Level.Error, string.Format("{0}: We have not received a heart beat response in {1} seconds. Closing Socket.", MethodInfo.GetCurrentMethod().Name, timeSinceLastResponse.TotalSeconds));
                        SessionTerminationMsg stmp = new SessionTerminationMsg();
                        m_TotalViewSocketClients[socketClientHandle].SendMessage(stmp);
                        // Outbound processing runs before removal, while the wrapper still exists
                        // and has not been disposed.
                        m_TotalViewSocketClients[socketClientHandle].ProcessOutboundMessages(this);
                        RemoveSocketClient(socketClientHandle);
                    }
                    else
                    {
                        HeartbeatReqMsg msg = new HeartbeatReqMsg();
                        m_TotalViewSocketClients[socketClientHandle].SendMessage(msg);
                        // Outbound processing runs right after queuing the request, so the
                        // heartbeat goes out on this tick.
                        m_TotalViewSocketClients[socketClientHandle].ProcessOutboundMessages(this);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, e.ToString()));
            }
        }
        #endregion

        #region Message Event Handlers

        /// <summary>
        /// Parses a received socket buffer. For each complete message found on the buffer that was passed in,
        /// we enqueue the deserialized message to a local queue.
        /// </summary>
        protected override void OnDataReceived(long socketClientHandle, byte[] data, int bytesRead)
        {
            try
            {
                // A zero-byte read is ignored and changes no state.
                if (bytesRead > 0)
                {
                    int size;
                    byte[] tmpBuffer = null;
                    // Data for a handle with no wrapper is dropped.
                    if (m_TotalViewSocketClients.ContainsKey(socketClientHandle))
                    {
                        Logger.Log(Level.Verbose, "OnDataReceived: socketClientHandle={0}, size={1}", socketClientHandle, bytesRead);
                        // With an empty cache, the received array is parsed in place and only its
                        // first bytesRead bytes count, even if the array is longer.
                        if (m_TotalViewSocketClients[socketClientHandle].IncompleteMsgCache != null && m_TotalViewSocketClients[socketClientHandle].IncompleteMsgCache.Length == 0)
                        {
                            Logger.Log(Level.Verbose, "OnDataReceived: No incomplete messages in cache.");
                            size = bytesRead;
                            tmpBuffer = data;
                        }
                        else
                        {
                            Logger.Log(Level.Info, string.Format("{0}: Using the incomplete msg cache", MethodInfo.GetCurrentMethod().Name));
                            // Cached bytes come first, then the new bytes. For example, 7 cached
                            // bytes and 20 new bytes give a 27-byte buffer in arrival order.
                            size = m_TotalViewSocketClients[socketClientHandle].IncompleteMsgCache.Length + bytesRead;
                            tmpBuffer = new byte[size];
                            Array.Copy(m_TotalViewSocketClients[socketClientHandle].IncompleteMsgCache, 0, tmpBuffer, 0, m_TotalViewSocketClients[socketClientHandle].IncompleteMsgCache.Length);
                            Array.Copy(data, 0, tmpBuffer, m_TotalViewSocketClients[socketClientHandle].IncompleteMsgCache.Length, bytesRead);
                            Logger.Log(Level.Verbose, "OnDataReceived:  size of incomplete message cache={0}", m_TotalViewSocketClients[socketClientHandle].IncompleteMsgCache.Length.ToString());
                            // The cache is emptied before parsing because its new contents are
                            // worked out from this parse's result.
                            m_TotalViewSocketClients[socketClientHandle].IncompleteMsgCache = new byte[0];
                            Logger.Log(Level.Verbose, "OnDataReceived: reset incomplete msg cache size to 0");
                        }
                        // Despite its name, this holds the number of bytes consumed by complete
                        // messages, counted from the start of tmpBuffer.
                        int bytesRemaining = ParseBuffer(socketClientHandle, tmpBuffer, size);
                        //if there were incomplete messages create a new incomplete message rcvBuffer with those leftover messages
                        if (size - bytesRemaining > 0)
                        {
                            // Keeps the unconsumed tail for the next read. With size 27 and 20
                            // bytes consumed, the 7 bytes from offset 20 are cached.
                            m_TotalViewSocketClients[socketClientHandle].IncompleteMsgCache = new byte[size - bytesRemaining];
                            Array.Copy(tmpBuffer, bytesRemaining, m_TotalViewSocketClients[socketClientHandle].IncompleteMsgCache, 0, size - bytesRemaining);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                {
                    Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, e.ToString()));
                }
            }
        }

        #endregion

        #region Messages Internal Methods

        public void OnLogin(long socketClientHandle, LoginMsg msg)
        {
            Logger.Log(Level.Verbose, "OnLogin - socket client {0}", socketClientHandle);
            try
            {
                // A login for an unknown handle is ignored and gets no reply.
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null)
                {
                    // Both fields must match exactly, which is an ordinal and case-sensitive
                    // comparison.
                    if (msg.Username == m_Username && msg.Password == m_Password)
                    {
                        // Marked logged in before the init message is sent, so the wrapper shows
                        // the session as active from that point.
                        m_TotalViewSocketClients[socketClientHandle].LoggedIn = true;

                        // SendServerOnlineMsg sends an init msg with the heartbeat interval
                        SendServerOnlineMsg(socketClientHandle);

                        // Heartbeats start only after the init message has told the client the
                        // interval.
                        m_TotalViewSocketClients[socketClientHandle].StartHeartBeat();
                    }
                    else
                    {
                        // A rejected client is told why but stays connected and can try to log in
                        // again.
                        m_TotalViewSocketClients[socketClientHandle].SendRejectionMessage("Login Denied - invalid username or password", msg);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}, stack trace: {2}", MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace));
            }
        }

        public void OnAgentStatusReq(long socketClientHandle, AgentStatusReqMsg msg)
        {
            try
            {
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null)
                {
                    // "All" in any letter case starts the feed for every agent, with no group
                    // filter.
                    if (msg.AgentGroup.Equals("All", StringComparison.CurrentCultureIgnoreCase))
                    {
                        StartRTSuperClient(socketClientHandle);
                    }
                    else
                    {
                        // Turns the group name into a key; Guid.Empty means no group matched.
                        Guid agentGroupGuid = new YSMgr().GetAgentGroupPkey(msg.AgentGroup);
                        if (agentGroupGuid != Guid.Empty)
                        {
                            StartRTSuperClient(socketClientHandle, agentGroupGuid);
                        }
                        else
                        {
                            // An unknown group name gets a rejection reply and no feed is started.
                            m_TotalViewSocketClients[socketClientHandle].SendRejectionMessage("No Matching Agent Group", msg);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}, stack trace: {2}", MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace));
            }
        }

        public void OnEmployeeStatusReq(long socketClientHandle, RennovanEmployeeStatusReqMsg msg)
        {
            try
            {
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle) && m_TotalViewSocketClients[socketClientHandle] != null)
                {
                    Logger.Log(Level.Verbose, "OnEmployeeStatusReq. Starting RT Super Client {0}", socketClientHandle);
                    // The request's contents are not read; every employee status request starts
                    // the unfiltered feed.
                    StartRTSuperClient(socketClientHandle);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}, stack trace: {2}", MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace));
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// This method parses a message buffer into a set of fully formed messages.  Only fully
        /// formed messages are extracted from the buffer.
        /// </summary>
        /// <param name="buffer">The buffer that will be parsed.</param>
        /// <param name="size">The number of bytes in the buffer.</param>
        /// <returns>The number of characters that were parsed.</returns>
        /// <remarks>
        /// If fully formed messages are found, they are deserialized and the new Message object is 
        /// placed into our message queue for processing.
        /// <para>  When a message is out of sequence or cannot be deserialized, we remove the 
        /// socket client from our list of known client connections and 0 is returned.
        ///</para>
        /// </remarks>
        private int ParseBuffer(long socketClientHandle, byte[] buffer, int size)
        {
            // Grows only when a complete message is consumed, so the returned value marks where
            // leftover partial data begins.
            int totalBytesParsed = 0;
            try
            {
                // ASCII uses one byte per character, so character counts here equal byte offsets
                // in the caller's buffer.
                string msgBuffer = Encoding.ASCII.GetString(buffer, totalBytesParsed, size);
                Logger.Log(Level.Info, string.Format("{0}: Received Data - {1} bytes", MethodInfo.GetCurrentMethod().Name, size));
                bool newFieldDelimiterAdded = false;
                bool escapedData = false;
                char[] chars = msgBuffer.ToCharArray();
                // Inside braces, commas become ';' and pipes become '%' so escaped text cannot
                // split records or fields. For example, A|{x,y}|B, becomes A|{x;y}|B, while braces
                // themselves are kept.
                for (int i = 0; i < chars.Length; i++)
                {
                    if (chars[i] == '{')
                        escapedData = true;
                    else if (chars[i] == '}')
                        escapedData = false;
                    else if (chars[i] == ',' && escapedData == true)
                    {
                        newFieldDelimiterAdded = true;
                        chars[i] = ';';
                    }
                    else if (chars[i] == '|' && escapedData == true)
                    {
                        newFieldDelimiterAdded = true;
                        chars[i] = '%';
                    }
                }
                if (newFieldDelimiterAdded)
                {
                    // The string is rebuilt only when a substitution happened; lengths are
                    // unchanged, so the offsets stay valid.
                    msgBuffer = new string(chars);
                    Logger.Log(Level.Verbose, "ParseBuffer: MsgBuffer was reformatted, new content is: {0}", msgBuffer);
                }
                // Records are comma-terminated, so a buffer ending in a comma leaves an empty last
                // element, and a partial record after the last comma shows up as a non-empty last
                // element.
                string[] msgs = msgBuffer.Split(',');
                Logger.Log(Level.Verbose, "ParseBuffer:  There are {0} parts to the message", msgs.Length);
                for (int i = 0; i < msgs.Length; i++)
                {
                    // empty strings indicated the split was at the end of the string.  Ignore empty strings.
                    if (msgs[i].Length > 0)
                    {
                        Logger.Log(Level.Verbose, "ParseBuffer: Attempting to deserialize message part {0}", i);
                        // Reads only the header of the record. A null result stops parsing, and
                        // the rest of the buffer is left for the caller to cache.
                        MsgHeader msg = MsgFactory.Deserialize(m_TotalViewSocketClients[socketClientHandle].HeartBeatInterval, msgs[i]);
                        if (msg == null)
                        {
                            break;
                        }
                        if (msg.MsgType == MsgTypes.Login)
                        {
                            Logger.Log(Level.Verbose, "ParseBuffer: This is a login message, resetting sequence number");
                            // A login starts a new session, so the expected number is reset before
                            // the sequence check below.
                            m_TotalViewSocketClients[socketClientHandle].MsgSequencer.ResetSeqNums();
                        }
                        // Any gap or repeat closes the connection, and 0 is returned so nothing
                        // counts as consumed.
                        if (msg.MsgNum != m_TotalViewSocketClients[socketClientHandle].MsgSequencer.CurrentIncoming)
                        {
                            Logger.Log(Level.Error, string.Format("{0}: Sequence number does not line up. Sequence number [{1}]; expecting: [{2}]. Closing Socket.", MethodInfo.GetCurrentMethod().Name, msg.MsgNum, m_TotalViewSocketClients[socketClientHandle].MsgSequencer.CurrentIncoming));
                            Logger.Log(Level.Verbose, "ParseBuffer: Removing socket client: {0} ", socketClientHandle);
                            RemoveSocketClient(socketClientHandle);
                            return 0;
                        }
                        //first get all sub messages for the message
                        if (msg.RecordCount > 0)
                        {
                            // Collects the sub-records the header announces. For example, a
                            // 10-character header with RecordCount 2 and sub-records of 5 and 6
                            // characters gives partLength 11 + 6 + 7 = 24.
                            int k = 0;
                            // Start at the next element in the array
                            int index = i + 1;
                            // Start the partial string length at the length of the original message + 1 for delimiter
                            int partLength = msgs[i].Length + 1;
                            // Stops at the announced count, at the end of the array, or at an
                            // empty element, which marks the end of the received data.
                            for (k = 0; k < msg.RecordCount && index < msgs.Length; k++, index++)
                            {
                                //msg claims to have a subrecord, but there is none
                                if (msgs[index].Length <= 0)
                                    break;
                                // Make sure that we didn't get a header message instead. Header messages start with RTA.
                                if (msgs[index].Length >= 4 && msgs[index].Substring(0, 4) == "RTA|")
                                {
                                    // A record starting with "RTA|" is a new header, so this
                                    // message sent fewer sub-records than it announced; the
                                    // connection is closed.
                                    Logger.Log(Level.Error, string.Format("{0}: Header message found instead of data message. Message: [{1}]; Buffer: [{2}]. Closing Socket.", MethodInfo.GetCurrentMethod().Name, msgs[index], msgBuffer));
                                    RemoveSocketClient(socketClientHandle);
                                    return 0;
                                }
                                // Add the length of the sub-message + 1 for the record delimiter
                                partLength += msgs[index].Length + 1;
                            }
                            // Fewer sub-records than announced means the rest has not arrived yet.
                            // Breaking leaves the header unconsumed, so the whole group is parsed
                            // again once more data comes in.
                            if (k != msg.RecordCount)
                            {
                                //not all sub records have arrived, parse the message later.
                                break;
                            }
                            //get all messages that were parsed thus far and deserialize the message
                            string msgPartial = msgBuffer.Substring(totalBytesParsed, partLength);
                            // Deserializes the header and its sub-records together from the exact
                            // span they cover.
                            if (msg.Deserialize(msgPartial))
                            {
                                totalBytesParsed += msgPartial.Length;
                                // Skips the sub-record elements already consumed, so the loop's
                                // i++ lands on the next header.
                                i += k;
                                // The expected sequence number advances once per complete message,
                                // not once per sub-record.
                                m_TotalViewSocketClients[socketClientHandle].MsgSequencer.GetNextIncomingSeqNumber();
                                m_TotalViewSocketClients[socketClientHandle].InboundMessageQueue.Enqueue(msg);
                                // Any complete message refreshes the liveness time that
                                // SendHeartbeatMessage checks.
                                m_TotalViewSocketClients[socketClientHandle].LastHeartBeatResponseReceived = DateTime.Now;
                            }
                            else
                            {
                                Logger.Log(Level.Error, string.Format("{0}: Unable to deserialize message. Message: [{1}]. Closing Socket {2}.", MethodInfo.GetCurrentMethod().Name, msgPartial, socketClientHandle));
                                // A group that fails to deserialize closes the connection, and no
                                // bytes count as consumed.
                                RemoveSocketClient(socketClientHandle);
                                return 0;
                            }
                        }
                        else
                        {
                            // The + 1 counts the comma that ends the record.
                            totalBytesParsed += msgs[i].Length + 1;
                            m_TotalViewSocketClients[socketClientHandle].MsgSequencer.GetNextIncomingSeqNumber();
                            m_TotalViewSocketClients[socketClientHandle].InboundMessageQueue.Enqueue(msg);
                            m_TotalViewSocketClients[socketClientHandle].LastHeartBeatResponseReceived = DateTime.Now;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // After an exception, the count of messages already consumed is still returned, so
                // they are not parsed again.
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodInfo.GetCurrentMethod().Name, e.ToString()));
            }
            return totalBytesParsed;
        }

        private void RemoveSocketClient(long socketClientHandle)
        {
            long id = socketClientHandle;
            try
            {
                Logger.Log(Level.Verbose, "RemoveSocketClient: Attempting to remove socket client {0}", socketClientHandle);
                // A missing handle only logs; removing twice does no harm.
                if (m_TotalViewSocketClients.ContainsKey(socketClientHandle))
                {
                    // The wrapper is disposed before it is removed, so the dictionary never holds
                    // a disposed wrapper after this method returns.
                    m_TotalViewSocketClients[socketClientHandle].Dispose();
                    m_TotalViewSocketClients.Remove(socketClientHandle);
                }
                Logger.Log(Level.Verbose, "Socket client {0} removed. Remaining socket client count is: {1}", id, m_TotalViewSocketClients.Count);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}, stack trace: {2}", MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace));
            }
        }

        #endregion

        /// <summary>
        /// Builds one pipe-delimited record: agent id, state, UTC time as HHmmss and UTC date as
        /// MMddyyyy. When RC is non-empty it adds "|RC" and the code; for example, agent A1, state
        /// 2 and RC 7 give A1|2|&lt;time&gt;|&lt;date&gt;|RC7. The record ends with the same comma
        /// terminator that ParseBuffer splits on.
        /// </summary>
        private string SerializeMessage(string agentID, int agentState, string RC)
        {
            string msg = string.Format("{0}|{1}|{2}|{3}", agentID, agentState.ToString(), DateTime.Now.ToUniversalTime().ToString("HHmmss"), DateTime.Now.ToUniversalTime().ToString("MMddyyyy"));
            if (RC.Length > 0)
            {
                msg += String.Format("|RC{0}", RC);
            }
            msg += ",";
            return msg;
        }
    }
}
