/*
 * Runs a TCP socket server for real-time agent or employee state. For each connected client
 * handle, it keeps a matching RTSuperClient stream and passes stream events on to abstract Send*,
 * Queue* and Signal* methods that a subclass implements. Start logs in, requests enterprise and
 * agent or employee data, then opens the socket server. StartRTSuperClient, called by the
 * subclass, opens a stream keyed by the same handle as the socket client, so each stream event is
 * sent when that handle has a live socket client and queued when it does not. Stream logouts are
 * recorded in a shared list, which changes how the next login and replay of initial states are
 * handled. Most handlers catch and log their own exceptions instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Net.Sockets;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using jaltaRenCommon = jaltaRen.BAL.Settings.Common;

using EnterpriseConfigService = jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService;
using ServiceFactory = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory;
using GetAgentDataRequest = jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetAgentDataRequest;
using GetEnterpriseDataRequest = jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataRequest;

using Authentication = jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using LoginStatus = jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus;
using GetEmployeeDataRequest = jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmployeeDataRequest;

namespace jaltaRen.WFM.Controller.Common
{
    /// <summary>
    /// Subclasses supply the wire format through the abstract methods below; this base class owns
    /// the socket server, the socket clients, the RT streams and the reconnect bookkeeping.
    /// </summary>
    public abstract class SocketServerRTDataCollector
    {
        #region Private member variables

        // server socket
        private jaltaRen.Net.Sockets.Server m_SocketServer;
        /// <summary>
        /// Read from the registry in the constructor and passed to the socket server when it is
        /// created.
        /// </summary>
        private int m_SocketPort;

        // heartbeat
        private int m_HeartBeatInterval;

        /// <summary>
        /// Socket clients keyed by ClientHandler.Handle; created in StartSocketServer before the
        /// server starts, and set to null by StopSocketServer when it held any clients. Event
        /// handlers check this for the handle to choose between sending and queueing.
        /// </summary>
        protected Dictionary<long, SocketClient> m_SocketClients;
        /// <summary>
        /// When false, a second client connecting while one is registered is closed and rejected in
        /// SocketServer_ClientConnected.
        /// </summary>
        private bool m_IsMultiSocketClientSupported;
        /// <summary>
        /// Decides whether each new RTSuperClient is built with alarms on and whether
        /// DataLink_AlarmFired is subscribed.
        /// </summary>
        private bool m_IsMediaAlarmEventRegistered;

        /// <summary>
        /// RT streams keyed by the same handle as m_SocketClients; created lazily by
        /// StartRTSuperClient and set to null by Stop after every stream is disconnected.
        /// </summary>
        private Dictionary<long, RTSuperClient> m_RTSuperClients;

        /// <summary>
        /// Both flags start true and the constructor overwrites only one of them, chosen by the
        /// multimedia setting, so the other keeps its default. They decide whether initial-state
        /// and DataCaptureCompleted events are subscribed.
        /// </summary>
        private bool m_IsInitialAgentStateEventRegistered = true;
        private bool m_IsInitialEmployeeStateEventRegistered = true;

        /// <summary>
        /// Handles whose RT stream logged out and has not finished its reconnect.
        /// RTStream_LoggedOut adds a handle; RTStream_LoggedIn or a DataCaptureCompleted handler
        /// removes it. While a handle is listed, initial-state events for it are not sent.
        /// </summary>
        private List<Int64> m_RTSuperClientsDisconnected = new List<Int64>();
        /// <summary>
        /// A handle whose socket client disconnected while its RTSuperClient was still running.
        /// Zero means there is none. The stream is torn down on the next client connection, or when
        /// a later disconnect records another stale handle.
        /// </summary>
        private Int64 m_StaleSocketClientHandle;
        /// <summary>
        /// Set when the registry Type equals "Rennovan"; used together with
        /// m_shouldUseRennovanMultimediaFormat to pick employee instead of agent monitoring.
        /// </summary>
        private bool isRennovanSubType = false;
        /// <summary>
        /// True only when the registry value is exactly "Y"; any other value, including a different
        /// case, leaves agent mode.
        /// </summary>
        private bool m_shouldUseRennovanMultimediaFormat = false;



        #endregion
        /// <summary>
        /// Called after the base class has registered or rejected a connecting client, and after it
        /// has cleaned up a disconnecting one.
        /// </summary>
        protected abstract void SocketClientConnectedHandler(long socketClientHandle);
        protected abstract void SocketClientDisconnectedHandler(long socketClientHandle);

        /// <summary>
        /// Called after the handle has been added to m_RTSuperClientsDisconnected.
        /// </summary>
        protected abstract void RTStreamLoggedOut(long socketClientHandle);

        /// <summary>
        /// Server status messages. BackOnline is sent when a stream that had logged out logs in
        /// again; Offline is sent to each client while the socket server stops.
        /// </summary>
        protected abstract void SendServerOnlineMsg(long socketClientHandle);
        protected abstract void SendServerBackOnlineMsg(long socketClientHandle);
        protected abstract void SendServerOfflineMsg(long socketClientHandle);

        /// <summary>
        /// Used when the event's handle has a registered socket client.
        /// </summary>
        protected abstract void SendAgentStateChanged(long socketClientHandle, ExtendedAgentStateChangedEventArgs e);
        protected abstract void SendEmployeeStateChanged(long socketClientHandle, ExtendedEmployeeStateChangedEventArgs e);
        /// <summary>
        /// Used when no socket client is registered for the handle; these overloads receive no
        /// handle.
        /// </summary>
        protected abstract void QueueAgentStateChanged(ExtendedAgentStateChangedEventArgs e);
        protected abstract void QueueEmployeeStateChanged(ExtendedEmployeeStateChangedEventArgs e);

        /// <summary>
        /// Initial-state delivery: Send when the client is connected and not reconnecting, Queue
        /// with the handle when the client is absent.
        /// </summary>
        protected abstract void SendAgentStateInitialized(long socketClientHandle, ExtendedAgentStateChangedEventArgs e);
        protected abstract void SendEmployeeStateInitialized(long socketClientHandle, ExtendedEmployeeStateChangedEventArgs e);
        /// <summary>
        /// Called for initial states that arrive while the handle has no registered socket client,
        /// so the subclass can hold them until a client reconnects.
        /// </summary>
        protected abstract void QueueAgentStateInitialized(long socketClientHandle, ExtendedAgentStateChangedEventArgs e);
        protected abstract void QueueEmployeeStateInitialized(long socketClientHandle, ExtendedEmployeeStateChangedEventArgs e);
        /// <summary>
        /// Raised once a stream finishes its initial data capture, unless that capture is the
        /// replay after a stream logout.
        /// </summary>
        protected abstract void SignalAllAgentStateInitialized(long socketClientHandle, EventArgs e);
        protected abstract void SignalAllEmployeeStateInitialized(long socketClientHandle, EventArgs e);

        /// <summary>
        /// Public, unlike the other abstract members, so code outside the class hierarchy can call
        /// it.
        /// </summary>
        public abstract void SendHeartbeatMessage(long socketClientHandle, object sender);
        /// <summary>
        /// Receives the raw buffer from the socket; only the first bytesRead bytes are valid.
        /// </summary>
        protected abstract void OnDataReceived(long socketClientHandle, Byte[] data, int bytesRead);

        /// <summary>
        /// False before StartSocketServer has run and after StopSocketServer has cleared the
        /// server; otherwise the server's own listening flag.
        /// </summary>
        public bool IsSocketServerListening
        {
            get
            {
                if (m_SocketServer == null)
                {
                    return false;
                }
                else
                {
                    return m_SocketServer.IsListenning;
                }
            }
        }
        /// <summary>
        /// Port read from the registry at construction; not changed later.
        /// </summary>
        public int SocketPort
        {
            get { return m_SocketPort; }
        }

        /// <summary>
        /// Read from the registry after the registry has been given the default, and passed to
        /// every SocketClient created.
        /// </summary>
        public int HeartBeatInterval
        {
            get { return m_HeartBeatInterval; }
        }

        /// <summary>
        /// Takes settings from the registry singleton. Only one of the two initial-event arguments
        /// is used: the employee one when multimedia format is on, otherwise the agent one.
        /// registerInitialEmployeeStateEvent defaults to false.
        /// </summary>
        protected SocketServerRTDataCollector(int defaultHeartBeatInterval, bool registerInitialAgentStateEvent, bool supportMultiSocketClient, bool registerMediaAlarmEvent, bool registerInitialEmployeeStateEvent = false)
        {
            RegistryManager registry = RegistryManager.GetInstance();
            //initialize the default heart beat interval
            registry.InitializeHeartBeatInterval(defaultHeartBeatInterval);

            // Case-sensitive comparison, so a Type of "rennovan" does not set the flag.
            if (registry.Type.Equals("Rennovan"))
            {
                isRennovanSubType = true;
            }

            // Employee data and employee monitoring depend on this; StartRTSuperClient also needs
            // isRennovanSubType to choose employee monitoring.
            m_shouldUseRennovanMultimediaFormat = registry.Rennovan_Include_Multimedia == "Y";

            m_HeartBeatInterval = registry.HeartBeatInterval;
            m_SocketPort = registry.SocketPort;
            // Example: with multimedia on and registerInitialEmployeeStateEvent left at false, the
            // employee flag becomes false and the agent flag stays true.
            if (m_shouldUseRennovanMultimediaFormat)
            {
                m_IsInitialEmployeeStateEventRegistered = registerInitialEmployeeStateEvent;
            }
            else
            {
                m_IsInitialAgentStateEventRegistered = registerInitialAgentStateEvent;
            }

            // Both flags are read later by StartRTSuperClient and by SocketServer_ClientConnected;
            // they are not changed after construction.
            m_IsMultiSocketClientSupported = supportMultiSocketClient;
            m_IsMediaAlarmEventRegistered = registerMediaAlarmEvent;
        }

        public event System.EventHandler SocketServerStarted;
        public event System.EventHandler SocketServerStopped;

        public event System.EventHandler SocketClientConnected;
        public event System.EventHandler SocketClientDisconnected;

        #region Public control methods

        /// <summary>
        /// The data requests are sent only when login returns Success, but the socket server is
        /// started whatever the login result. A failure is logged, not thrown, so a caller cannot
        /// tell from the return whether the server is up; IsSocketServerListening shows it.
        /// </summary>
        public void Start()
        {
            try
            {
                // Logs in to the enterprise address stored in the shared settings; the two nulls
                // are passed as they stand.
                if (Authentication.Instance.LoginProcess(jaltaRenCommon.EnterpriseIPAddress, true, null, null) == LoginStatus.Success)
                {
                    EnterpriseConfigService registryService = ServiceFactory.Configuration.CreateEnterpriseConfigService();

                    GetEnterpriseDataRequest request = new GetEnterpriseDataRequest();
                    // The response is not stored here, so the call matters only for what the
                    // service does with it.
                    registryService.GetEnterpriseData(request);

                    // Request for agent data from Registry Service
                    if (m_shouldUseRennovanMultimediaFormat)
                    {
                        // The choice between employee and agent data uses the multimedia flag
                        // alone, not isRennovanSubType as StartRTSuperClient does.
                        GetEmployeeDataRequest request1 = new GetEmployeeDataRequest();
                        registryService.GetEmployeeData(request1);
                    }
                    else
                    {
                        GetAgentDataRequest request1 = new GetAgentDataRequest();
                        registryService.GetAgentData(request1);
                    }
                }
                #region Start socket server
                // Reached after a failed login as well, so clients can connect without enterprise
                // data having been loaded.
                StartSocketServer();
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Disconnects every RT stream before the socket server stops, so no stream event reaches a
        /// socket client that is being disposed. Like Start, it logs failures instead of throwing.
        /// </summary>
        public void Stop()
        {
            try
            {
                #region Disconnect all RTStreams
                // Null when no stream was ever started or Stop has already run, so calling Stop
                // twice finds nothing to disconnect.
                if (m_RTSuperClients != null)
                {
                    foreach (KeyValuePair<Int64, RTSuperClient> item in m_RTSuperClients)
                    {
                        Logger.Log(Level.Verbose, "Disconnecting RTSuperClient {0}", item.Key);
                        // Event handlers are not detached; the streams are only disconnected and
                        // dropped from the dictionary.
                        item.Value.Disconnect();
                    }
                    // The dictionary is set to null, so a later StartRTSuperClient creates a new
                    // one.
                    m_RTSuperClients.Clear();
                    m_RTSuperClients = null;
                }
                #endregion

                #region Stop media and socket servers
                // stop agent server
                if (IsSocketServerListening)
                {
                    // The check avoids calling StopSocketServer on a server that is null or not
                    // listening.
                    Logger.Log(Level.Verbose,
                        "Stopping socket server. This will disconnect all RT connections as well.");
                    StopSocketServer();
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }
        #endregion

        #region Private socket server control methods

        /// <summary>
        /// Builds a new server object on each call. Every handler is attached before Start so the
        /// Started event and the first connections are observed.
        /// </summary>
        private void StartSocketServer()
        {
            try
            {
                // create socket server object
                m_SocketServer = new jaltaRen.Net.Sockets.Server(m_SocketPort);
                // Attaches the server-level lifecycle and error handlers.
                m_SocketServer.ServerStarted += new jaltaRen.Net.Sockets.Server.StartedEvent(SocketServer_Started);
                m_SocketServer.ServerStopped += new jaltaRen.Net.Sockets.Server.StoppedEvent(SocketServer_Stopped);
                m_SocketServer.ServerError += new jaltaRen.Net.Sockets.Server.ErrorEvent(SocketServer_Error);

                // register socket clients events
                m_SocketServer.ClientConnected +=
                    new jaltaRen.Net.Sockets.Server.ClientConnectedEvent(SocketServer_ClientConnected);
                m_SocketServer.ClientDisconnected +=
                    new jaltaRen.Net.Sockets.Server.ClientDisonnectedEvent(SocketServer_ClientDisconnected);
                m_SocketServer.ClientDataReceived +=
                    new jaltaRen.Net.Sockets.Server.ClientDataReceivedEvent(SocketServer_ClientDataReceived);
                m_SocketServer.ClientError +=
                    new jaltaRen.Net.Sockets.Server.ClientErrorEvent(SocketServer_ClientError);

                // Created before Start so SocketServer_ClientConnected finds a dictionary and can
                // register the first client; a new Start call replaces any earlier dictionary.
                m_SocketClients = new Dictionary<long, SocketClient>();

                // start socket server
                m_SocketServer.Start();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Tells each client the server is going offline, disposes it, stops the server, then
        /// detaches the handlers. This order lets the offline message go out while the sockets are
        /// still open.
        /// </summary>
        private void StopSocketServer()
        {
            try
            {
                // stop heartbeat
                if (m_SocketClients != null && m_SocketClients.Count > 0)
                {
                    // Only the clients are disposed in this loop; the collection is cleared after
                    // the loop ends.
                    foreach (long handle in m_SocketClients.Keys)
                    {
                        Logger.Log(Level.Verbose, "Stopping socket server. Disposing of socket client {0}", handle);
                        // Sent before Dispose because the subclass needs the client's socket to
                        // send the message.
                        SendServerOfflineMsg(handle);
                        m_SocketClients[handle].Dispose();
                    }
                    m_SocketClients.Clear();
                    // Nulled only when clients existed; with none, the empty dictionary stays
                    // until StartSocketServer replaces it.
                    m_SocketClients = null;
                }
                // stop socket server
                m_SocketServer.Stop();

                // Removing a new delegate works because delegates that target the same method and
                // instance compare equal.
                m_SocketServer.ServerStarted -= new jaltaRen.Net.Sockets.Server.StartedEvent(SocketServer_Started);
                m_SocketServer.ServerStopped -= new jaltaRen.Net.Sockets.Server.StoppedEvent(SocketServer_Stopped);
                m_SocketServer.ServerError -= new jaltaRen.Net.Sockets.Server.ErrorEvent(SocketServer_Error);
                // unregister socket clients events
                m_SocketServer.ClientConnected -=
                    new jaltaRen.Net.Sockets.Server.ClientConnectedEvent(SocketServer_ClientConnected);
                m_SocketServer.ClientDisconnected -=
                    new jaltaRen.Net.Sockets.Server.ClientDisonnectedEvent(SocketServer_ClientDisconnected);
                m_SocketServer.ClientDataReceived -=
                    new jaltaRen.Net.Sockets.Server.ClientDataReceivedEvent(SocketServer_ClientDataReceived);
                m_SocketServer.ClientError -=
                    new jaltaRen.Net.Sockets.Server.ClientErrorEvent(SocketServer_ClientError);
                // destroy socket server
                m_SocketServer = null;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        #endregion

        #region Private RT server event handler methods

        /// <summary>
        /// Uses Guid.Empty as the agent group when the caller gives none.
        /// </summary>
        protected void StartRTSuperClient(Int64 socketClientHandle)
        {
            StartRTSuperClient(socketClientHandle, Guid.Empty);
        }

        /// <summary>
        /// Starts at most one stream per socket client handle. A repeat call for a handle already
        /// present only logs. Event handlers are attached before Connect so login and initial-state
        /// events raised during the connect are not lost. The agent group key is used only for
        /// agent monitoring; employee monitoring always connects with Guid.Empty.
        /// </summary>
        protected void StartRTSuperClient(Int64 socketClientHandle, Guid agentGroupPkey)
        {
            try
            {
                // Allocate the RTSuperClient objects
                if (m_RTSuperClients == null)
                {
                    Logger.Log(Level.Debug, "RT Super Client dictionary is null, creating it.");
                    m_RTSuperClients = new Dictionary<Int64, RTSuperClient>();
                }
                Logger.Log(Level.Verbose, "Start RTSuperClient:  Existing super clients count: {0}", m_RTSuperClients.Count);
                // Duplicate handles are ignored, so a stream that still exists for a reused handle
                // keeps running and is not reconnected.
                if (!m_RTSuperClients.ContainsKey(socketClientHandle))
                {
                    Logger.Log(Level.Verbose, "Existing RTSuperClient key not found in collection, adding new RTSuperClient: {0}", socketClientHandle);
                    // The media-alarm flag is passed to the stream as well as used below to decide
                    // whether to subscribe its alarm event.
                    m_RTSuperClients.Add(socketClientHandle, new RTSuperClient(socketClientHandle, m_IsMediaAlarmEventRegistered));
                    Logger.Log(Level.Verbose, "There are now {0} RTSuperClients in the collection", m_RTSuperClients.Count);
                    // The login and logout handlers maintain m_RTSuperClientsDisconnected for
                    // every stream, whatever its monitoring type.
                    m_RTSuperClients[socketClientHandle].RTStreamLoggedIn +=
                        new EventHandler<SrvrLoginAckEventArgs>(RTStream_LoggedIn);
                    m_RTSuperClients[socketClientHandle].RTStreamLoggedOut +=
                        new EventHandler(RTStream_LoggedOut);

                    // register event handlers
                    if (isRennovanSubType && m_shouldUseRennovanMultimediaFormat)
                    {
                        // Employee monitoring, used only when the registry Type is "Rennovan" and
                        // multimedia format is on.
                        m_RTSuperClients[socketClientHandle].EmployeeStateChanged +=
                            new EventHandler<ExtendedEmployeeStateChangedEventArgs>(Employee_StateChanged);
                        // Without this flag neither initial states nor DataCaptureCompleted are
                        // subscribed, which is why RTStream_LoggedIn removes the handle from the
                        // disconnected list itself in that case.
                        if (m_IsInitialEmployeeStateEventRegistered)
                        {
                            m_RTSuperClients[socketClientHandle].EmployeeStateInitialized +=
                                new EventHandler<ExtendedEmployeeStateChangedEventArgs>(Employee_StateInitialized);
                            m_RTSuperClients[socketClientHandle].DataCaptureCompleted +=
                               new EventHandler(Employee_DataCaptureCompleted);
                        }
                    }
                    else
                    {
                        m_RTSuperClients[socketClientHandle].AgentStateChanged +=
                   new EventHandler<ExtendedAgentStateChangedEventArgs>(Agent_StateChanged);
                        // Same rule as the employee branch, using the agent flag.
                        if (m_IsInitialAgentStateEventRegistered)
                        {
                            m_RTSuperClients[socketClientHandle].AgentStateInitialized +=
                                new EventHandler<ExtendedAgentStateChangedEventArgs>(Agent_StateInitialized);
                            m_RTSuperClients[socketClientHandle].DataCaptureCompleted +=
                               new EventHandler(Agent_DataCaptureCompleted);
                        }
                    }
                    // DataLink_AlarmFired is virtual, so a subclass's override receives these
                    // alarms.
                    if (m_IsMediaAlarmEventRegistered)
                    {
                        m_RTSuperClients[socketClientHandle].DataLinkAlarmFired +=
                            new EventHandler<AlarmEventArgs>(DataLink_AlarmFired);
                    }
                    if (isRennovanSubType && m_shouldUseRennovanMultimediaFormat)
                    {
                        // The monitor type must match the handlers attached above, because the
                        // same condition chooses both.
                        m_RTSuperClients[socketClientHandle].Connect(MonitorType.EmployeeState, Guid.Empty);
                    }
                    else
                    {
                        // agentGroupPkey is Guid.Empty when the one-argument overload is used.
                        m_RTSuperClients[socketClientHandle].Connect(MonitorType.AgentState, agentGroupPkey);
                    }
                }
                else
                {
                    // No new stream and no new initial-state replay are started for a duplicate
                    // handle.
                    Logger.Log(Level.Verbose, "RTSuperClient {0} already exists.  No additional StatReq response will be provided for this socket client.", socketClientHandle);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Tells apart a first login from a login that follows a logout. For a returning handle, it
        /// sends BackOnline. The handle then stays listed until DataCaptureCompleted removes it, or
        /// it is removed here when no DataCaptureCompleted handler was subscribed.
        /// </summary>
        private void RTStream_LoggedIn(object sender, SrvrLoginAckEventArgs e)
        {
            try
            {
                Int64 socketClientHandle = ((RTSuperClient)sender).SocketClientHandle;
                // Example: handle 7 logs out, so the list is [7]; when 7 logs in again, BackOnline
                // goes to 7 and, with initial events registered, 7 stays listed so its replayed
                // initial states are not sent.
                if (m_RTSuperClientsDisconnected.Contains(socketClientHandle))
                {
                    // Sent even when no socket client is registered for the handle; the subclass
                    // decides what to do then.
                    SendServerBackOnlineMsg(socketClientHandle);

                    //Set to false the event was not fire
                    if ((isRennovanSubType && m_shouldUseRennovanMultimediaFormat) ? !m_IsInitialEmployeeStateEventRegistered : !m_IsInitialAgentStateEventRegistered)
                    {
                        // Uses the same condition as StartRTSuperClient to find which flag
                        // applies; with that flag false nothing would ever remove the handle
                        // otherwise.
                        m_RTSuperClientsDisconnected.Remove(socketClientHandle);
                    }
                }
                else
                {
                    // A login for a handle not in the list clears every entry, including entries
                    // for other handles.
                    m_RTSuperClientsDisconnected.Clear();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Records the handle before notifying the subclass, so RTStreamLoggedOut sees the handle
        /// as listed.
        /// </summary>
        private void RTStream_LoggedOut(object sender, EventArgs e)
        {
            try
            {
                Int64 socketClientHandle = ((RTSuperClient)sender).SocketClientHandle;
                // A handle that logs out twice is added twice; List.Remove takes out one entry at
                // a time.
                m_RTSuperClientsDisconnected.Add(socketClientHandle);
                // Abstract hook; the base class sends no offline message here.
                RTStreamLoggedOut(socketClientHandle);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Live changes are sent when the handle's socket client is registered and queued
        /// otherwise, whether or not the stream is reconnecting.
        /// </summary>
        private void Agent_StateChanged(object sender, ExtendedAgentStateChangedEventArgs e)
        {
            try
            {
                Int64 socketClientHandle = ((RTSuperClient)sender).SocketClientHandle;
                // m_SocketClients is null after the server stops, which sends every change to the
                // queue.
                if (m_SocketClients != null && m_SocketClients.ContainsKey(socketClientHandle))
                {
                    SendAgentStateChanged(socketClientHandle, e);
                }
                else
                {
                    // cache AgentStateChanged objects till Socket client connects
                    QueueAgentStateChanged(e);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Three outcomes: client present and not reconnecting, so send; client present and
        /// reconnecting, so drop; client absent, so queue with the handle.
        /// </summary>
        private void Agent_StateInitialized(object sender, ExtendedAgentStateChangedEventArgs e)
        {
            try
            {
                Int64 socketClientHandle = ((RTSuperClient)sender).SocketClientHandle;
                // Example: handle 7 is registered and listed as disconnected, so its replayed
                // initial state is neither sent nor queued.
                if (m_SocketClients != null && m_SocketClients.ContainsKey(socketClientHandle))
                {
                    // Skips initial states replayed after a stream logout, whose reconnect
                    // DataCaptureCompleted later ends.
                    if (!m_RTSuperClientsDisconnected.Contains(socketClientHandle))
                    {
                        SendAgentStateInitialized(socketClientHandle, e);
                    }
                }
                else
                {
                    // cache AgentStateChanged objects till Socket client reconnects
                    QueueAgentStateInitialized(socketClientHandle, e);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Employee counterpart of Agent_StateChanged with the same send-or-queue rule.
        /// </summary>
        private void Employee_StateChanged(object sender, ExtendedEmployeeStateChangedEventArgs e)
        {
            try
            {
                Int64 socketClientHandle = ((RTSuperClient)sender).SocketClientHandle;
                if (m_SocketClients != null && m_SocketClients.ContainsKey(socketClientHandle))
                {
                    SendEmployeeStateChanged(socketClientHandle, e);
                }
                else
                {
                    // cache EmployeeStateChanged objects till Socket client connects
                    QueueEmployeeStateChanged(e);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Employee counterpart of Agent_StateInitialized with the same three outcomes.
        /// </summary>
        private void Employee_StateInitialized(object sender, ExtendedEmployeeStateChangedEventArgs e)
        {
            try
            {
                Int64 socketClientHandle = ((RTSuperClient)sender).SocketClientHandle;
                if (m_SocketClients != null && m_SocketClients.ContainsKey(socketClientHandle))
                {
                    if (!m_RTSuperClientsDisconnected.Contains(socketClientHandle))
                    {
                        SendEmployeeStateInitialized(socketClientHandle, e);
                    }
                }
                else
                {
                    // cache EmployeeStateChanged objects till Socket client reconnects
                    QueueEmployeeStateInitialized(socketClientHandle, e);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Marks the end of a stream's initial-state capture. Nothing happens when the handle has
        /// no registered socket client, so neither the signal nor the list removal occurs then.
        /// </summary>
        private void Agent_DataCaptureCompleted(object sender, EventArgs e)
        {
            try
            {
                Int64 socketClientHandle = ((RTSuperClient)sender).SocketClientHandle;
                // With no client registered, the handle stays in the disconnected list until a
                // later event removes it.
                if (m_SocketClients != null && m_SocketClients.ContainsKey(socketClientHandle))
                {
                    // After a reconnect the capture completes the replay: the handle is unlisted,
                    // so later initial states are sent again, and no all-initialized signal is
                    // raised.
                    if (m_RTSuperClientsDisconnected.Contains(socketClientHandle))
                    {
                        m_RTSuperClientsDisconnected.Remove(socketClientHandle);
                    }
                    else
                    {
                        // Sent only after a first capture, for a handle that never logged out or
                        // was cleared by a first login.
                        SignalAllAgentStateInitialized(socketClientHandle, e);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Employee counterpart of Agent_DataCaptureCompleted with the same rules.
        /// </summary>
        private void Employee_DataCaptureCompleted (object sender, EventArgs e)
        {
            try
            {
                Int64 socketClientHandle = ((RTSuperClient)sender).SocketClientHandle;
                Logger.Log(Level.Verbose, "Employee Data Capture Completed");
                if (m_SocketClients != null && m_SocketClients.ContainsKey(socketClientHandle))
                {
                    if (m_RTSuperClientsDisconnected.Contains(socketClientHandle))
                    {
                        m_RTSuperClientsDisconnected.Remove(socketClientHandle);
                    }
                    else
                    {
                        SignalAllEmployeeStateInitialized(socketClientHandle, e);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Logs link status from the alarm bit flags. Only one message is written per alarm, and
        /// bit 1 is checked before bit 23.
        /// </summary>
        protected virtual void DataLink_AlarmFired(object sender, AlarmEventArgs e)
        {
            try
            {
                // Bit 1 is the mask value 2. Example: AlarmFlags 0x800002 has bits 1 and 23 both
                // set, so only the offline message is logged.
                if ((e.AlarmFlags & (0x1 << 1)) != 0)
                {
                    Logger.Log(Level.Warning, string.Format("Media {0} is offline", e.NodeID));
                }
                else if ((e.AlarmFlags & (0x1 << 23)) != 0)
                {
                    Logger.Log(Level.Warning, string.Format("ACD link is down for media {0}", e.NodeID));
                }
                else
                {
                    // Any flags without bits 1 and 23, including zero, log the link-up message.
                    Logger.Log(Level.Info, string.Format("CTI link is up for media {0}", e.NodeID));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        #endregion

        #region Private socket server event handler methods

        /// <summary>
        /// Passes the server start on to subscribers with this object as sender, in place of the
        /// socket server.
        /// </summary>
        private void SocketServer_Started(object sender, EventArgs args)
        {
            try
            {
                Logger.Log(Level.Info, string.Format("{0}: Socket server started on port {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, m_SocketPort));

                // Raised on whatever thread the socket server uses to raise its own event.
                if (SocketServerStarted != null)
                {
                    SocketServerStarted(this, args);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        private void SocketServer_Stopped(object sender, EventArgs args)
        {
            try
            {
                Logger.Log(Level.Info, string.Format("{0}: Socket server stopped on port {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, m_SocketPort));
                if (SocketServerStopped != null)
                {
                    SocketServerStopped(this, args);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Only logs; the server is not stopped or restarted here.
        /// </summary>
        private void SocketServer_Error(object sender, jaltaRen.Net.Sockets.ErrorEventArgs args)
        {
            Logger.Log(Level.Error, string.Format("{0}: Socket server error on port {1}. Code: {2}, msg: {3}", System.Reflection.MethodInfo.GetCurrentMethod().Name, m_SocketPort, args.ErrorCode, args.Message));
        }

        /// <summary>
        /// Raises the public event first and tears down any stale stream next. It then registers
        /// the client, or rejects it in single-client mode, and last calls the subclass hook. A
        /// rejected client throws inside the try, so the hook is skipped and only an error is
        /// logged.
        /// </summary>
        private void SocketServer_ClientConnected(object sender, EventArgs args)
        {
            try
            {
                // Raise public event
                if (SocketClientConnected != null)
                {
                    // The public event gets the ClientHandler as sender, unlike
                    // SocketServerStarted, which gets this object.
                    SocketClientConnected(sender, args);
                }

                // The stale stream is torn down before the new client is checked, so it is removed
                // even if the new client is then rejected.
                if (m_StaleSocketClientHandle != 0)
                {
                    // The stale handle is reset only when its stream is found; otherwise it stays
                    // set.
                    if (m_RTSuperClients != null && m_RTSuperClients.ContainsKey(m_StaleSocketClientHandle))
                    {
                        m_RTSuperClients[m_StaleSocketClientHandle].Disconnect();
                        m_RTSuperClients.Remove(m_StaleSocketClientHandle);
                        m_StaleSocketClientHandle = 0;
                    }
                }

                // Get client handle
                ClientHandler socketClient = sender as ClientHandler;
                // Throws inside the try if sender is not a ClientHandler, and the error is logged.
                Int64 socketClientHandle = socketClient.Handle;

                // Add socket client to managed collection
                if (m_SocketClients != null && !m_SocketClients.ContainsKey(socketClientHandle))
                {
                    string remoteEndPoint = socketClient.RemoteEndPoint.ToString();

                    // Example: handle 5 is registered and handle 9 connects with multi-client
                    // support off; the count is 1, so 9 is closed and the exception is logged.
                    if (!m_IsMultiSocketClientSupported && m_SocketClients.Count > 0)
                    {
                        socketClient.Close();
                        socketClient = null;
                        throw new Exception(string.Format("Only one socket client is supported. Rejected end-point: {0}", remoteEndPoint));
                    }

                    // Each SocketClient gets this collector and the heartbeat interval.
                    m_SocketClients.Add(socketClientHandle, new SocketClient(this, socketClient, m_HeartBeatInterval));
                    Logger.Log(Level.Info, string.Format("New Socket client connected. Handle: {0} , End-point: {1}. Socket Client count is: {2}", socketClientHandle, remoteEndPoint, m_SocketClients.Count));
                }
                // Also runs for a handle that was already registered, or when m_SocketClients is
                // null after a stop.
                SocketClientConnectedHandler(socketClientHandle);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// The socket client is disposed and removed, but its RTSuperClient is kept and only
        /// recorded as stale. It is torn down when the next client connects. Only the last such
        /// handle is remembered; an earlier stale stream is torn down when it is replaced.
        /// </summary>
        private void SocketServer_ClientDisconnected(object sender, EventArgs args)
        {
            try
            {
                // Raise public event
                if (SocketClientDisconnected != null)
                {
                    SocketClientDisconnected(sender, args);
                }
                // The public event has already been raised, so subscribers run before the
                // bookkeeping below, even if this cast then fails.
                Int64 socketClientHandle = (sender as ClientHandler).Handle;
                if (m_SocketClients != null && m_SocketClients.ContainsKey(socketClientHandle))
                {
                    Logger.Log(Level.Info, string.Format("Socket client disconnected. Handle {0}, End-point: {1}, Socket client count before disconnect is: {2}", socketClientHandle,
                        m_SocketClients[socketClientHandle].RemoteEndPoint, m_SocketClients.Count));
                    m_SocketClients[socketClientHandle].Dispose();
                    m_SocketClients.Remove(socketClientHandle);
                }
                // Only handles that have a stream become stale; a client without a stream leaves
                // the stale handle unchanged.
                if (m_RTSuperClients != null && m_RTSuperClients.ContainsKey(socketClientHandle))
                {
                    // Example: stale handle 5, and handle 9 disconnects with a stream; stream 5 is
                    // disconnected and removed, and 9 becomes stale. If 5 disconnects again, the
                    // inequality keeps it from tearing down its own stream.
                    if (m_StaleSocketClientHandle != 0 && m_StaleSocketClientHandle != socketClientHandle && m_RTSuperClients.ContainsKey(m_StaleSocketClientHandle))
                    {
                        m_RTSuperClients[m_StaleSocketClientHandle].Disconnect();
                        m_RTSuperClients.Remove(m_StaleSocketClientHandle);
                    }
                    m_StaleSocketClientHandle = socketClientHandle;
                }
                SocketClientDisconnectedHandler(socketClientHandle);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Passes the raw bytes on to the subclass with the client's handle.
        /// </summary>
        private void SocketServer_ClientDataReceived(object sender, jaltaRen.Net.Sockets.DataEventArgs args)
        {
            try
            {
                Int64 socketClientHandle = (sender as ClientHandler).Handle;
                // args.Length, not the array length, tells the subclass how many bytes are valid.
                OnDataReceived(socketClientHandle, args.Data, args.Length);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString()));
            }
        }

        /// <summary>
        /// Only logs; the client stays registered until the server raises ClientDisconnected.
        /// </summary>
        protected void SocketServer_ClientError(object sender, jaltaRen.Net.Sockets.ErrorEventArgs args)
        {
            Logger.Log(Level.Error, string.Format("Socket client Error encountered in {0}. Code: {1}, msg: {2}", System.Reflection.MethodInfo.GetCurrentMethod().Name, args.ErrorCode, args.Message));
        }

        #endregion
    }
}
