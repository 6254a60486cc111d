/*
 * Accepts TCP connections from collector services and keeps one CollectorClient per connection,
 * keyed by the socket handle. A periodic caller drives Pulse. Pulse builds the Server on first
 * use, retries listening at most once a minute, broadcasts a watchdog message, pulses each client,
 * drops timed-out ones and pushes ACD time per node. Server events arrive through registered
 * handlers and add, remove or feed clients through the shared m_clients map guarded by
 * m_lockObject. Senders resolve a node number to the client logged in for it and write messages
 * through that client.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Net.Sockets;
using jaltaRen.Threading;

namespace jaltaRen.Services.EnterpriseServer
{
    public class CollectorServer
    {
        /// <summary>
        /// Set from ELRARIOEnterpriseConfig.CollectorServerPort each time InitTcpServer runs; zero
        /// until then.
        /// </summary>
        protected int m_port;

        /// <summary>
        /// Keyed by ClientHandler.Handle. Writes take m_lockObject; the Broadcast, GetCollector,
        /// PulseClients and SyncMediaTime loops walk a copy taken under the lock.
        /// </summary>
        protected Dictionary<long, CollectorClient> m_clients;
        /// <summary>
        /// Null until InitTcpServer runs. Stop does not clear it, so the same instance is reused by
        /// later Start calls and its event handlers are registered only once.
        /// </summary>
        protected jaltaRen.Net.Sockets.Server m_server;
        /// <summary>
        /// Guards m_clients for writes and snapshot copies; always acquired through TimedLock.
        /// </summary>
        protected object m_lockObject;
        private EnterpriseServer mEnterpriseServer;
        /// <summary>
        /// Time of the last watchdog broadcast; Pulse sends another once the Utility.ThirtySeconds
        /// interval has elapsed.
        /// </summary>
        protected DateTime m_dtLastConnectionsAudit = Utility.Now;
        /// <summary>
        /// Time of the last ACD time push; SyncMediaTime runs again once the Utility.FifteenSeconds
        /// interval has elapsed.
        /// </summary>
        protected DateTime m_dtLastMediaTimeSync = Utility.Now;
        /// <summary>
        /// Starts at DateTime.MinValue so the first Start call is never throttled.
        /// </summary>
        protected DateTime m_dtStartAttempted = DateTime.MinValue;
        /// <summary>
        /// Minimum gap between listen attempts in Start. An attempt at time t blocks retries until
        /// more than one minute later.
        /// </summary>
        protected readonly TimeSpan c_tsCheckListeningStatus = TimeSpan.FromMinutes(1);

        public CollectorServer(EnterpriseServer enterpriseServer)
        {
            mEnterpriseServer = enterpriseServer;
            m_clients = new Dictionary<long, CollectorClient>();
            m_lockObject = new Object();
        }

        /// <summary>
        /// Listens only when not already listening and more than c_tsCheckListeningStatus has
        /// passed since the last attempt, so Pulse can call it every cycle without retrying the
        /// port each time. The attempt time is recorded before the call, so a throwing
        /// m_server.Start still counts toward the gap. Exceptions are logged, not rethrown.
        /// </summary>
        public void Start()
        {
            try
            {
                if (!IsListening && (DateTime.Now - m_dtStartAttempted) > c_tsCheckListeningStatus)
                {
                    m_dtStartAttempted = DateTime.Now;

                    if (m_server == null)
                    {
                        InitTcpServer();
                    }

                    if (m_server != null)
                    {
                        m_server.Start(m_port);
                        // Posts the same alarm id as server_ClientManagerCrashed, but with false
                        // instead of true, once m_server.Start has returned.
                        AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.ClientManagmentThreadCrashed, m_server.BoundHost, false);                        
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "CollectorServer::Start {0}", e);
            }
        }

        /// <summary>
        /// Stops listening and closes every client socket. The finally block empties m_clients even
        /// if a close throws, so no entry carries over into the next start.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (m_server != null)
                {
                    m_server.Stop();
                }

                foreach (CollectorClient client in m_clients.Values)
                {
                    client.ClientHandler.Close();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "EnterpriseCollectorServer::Stop {0}", e);
            }
            finally
            {
                    using (TimedLock.Lock(m_lockObject))
                    {
                        m_clients.Clear();
                    }
            }
        }

        public void Broadcast(string strMsg)
        {
            Broadcast(strMsg, true);
        }

        /// <summary>
        /// Sends to each client in a snapshot, skipping clients that are not logged in unless
        /// bMustBeLoggedIn is false. A warning is logged when the loop takes longer than
        /// ExecutionCycleWarningThreshold.
        /// </summary>
        public void Broadcast(string strMsg, bool bMustBeLoggedIn)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            foreach (CollectorClient client in GetClientsSnapshot())
            {
                if (!bMustBeLoggedIn || client.IsLoggedIn())
                {
                    client.SendMsg(strMsg);
                }
            }

            sw.Stop();

            if (sw.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log(Level.Warning, "CollectorServer:Broadcast took {0}", sw.Elapsed);
            }
        }

        /// <summary>
        /// Routes to the client whose IsLoggedIn(node) is true and also requires its overall
        /// IsLoggedIn(). Otherwise the message is dropped and only a warning is logged.
        /// </summary>
        public void SendToCollector(int node, string strMsg)
        {
            CollectorClient collector = GetCollector(node);

            if ((collector != null) && collector.IsLoggedIn())
            {
                collector.SendMsg(strMsg);
            }
            else
            {
                Logger.Log(this, Level.Warning, "SendToCollector not sending {0} due to Collector Client is null or not logged in", strMsg);
            }
        }

        /// <summary>
        /// Stricter than GetCollector alone, because the handler must also still report
        /// IsConnected.
        /// </summary>
        public bool IsCollectorLoggedIn(int node)
        {
            CollectorClient collector = GetCollector(node);
            return ((collector != null) && collector.ClientHandler.IsConnected && collector.IsLoggedIn(node));
        }

        /// <summary>
        /// Linear search over a snapshot that returns the first client logged in for node, or null
        /// when there is none. If two clients claim the same node, whichever the snapshot lists
        /// first wins.
        /// </summary>
        public CollectorClient GetCollector(int node)
        {
            foreach (CollectorClient client in GetClientsSnapshot())
            {
                if (client != null && client.IsLoggedIn(node)) return client;
            }

            return null;
        }

        /// <summary>
        /// Runs one service cycle. It creates the Server if needed. When listening, it sends the
        /// watchdog, pulses clients and syncs media time; otherwise it falls back to the throttled
        /// Start. Exceptions are logged, and the finally block still reports slow cycles when the
        /// cycle failed.
        /// </summary>
        public void Pulse()
        {
            Stopwatch sw = new Stopwatch();
            try
            {
                sw.Start();

                if (m_server == null)
                {
                    InitTcpServer();
                }

                if (IsListening)
                {
                    if ((Utility.Now - m_dtLastConnectionsAudit) >= Utility.ThirtySeconds)
                    {
                        m_dtLastConnectionsAudit = Utility.Now;
                        // Passing false lets clients that are connected but not yet logged in also
                        // receive the watchdog.
                        Broadcast(CollectorServerMsg.CreateServerWatchDogMsg(), false);
                    }

                    PulseClients();

                    SyncMediaTime();
                }
                else
                {
                    Start();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "CollectorServer::Pulse {0}", e);
            }
            finally
            {
                sw.Stop();

                if (sw.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                {
                    Logger.Log(Level.Warning, "CollectorServer:Pulse() took {0}", sw.Elapsed);
                }
            }
        }

        public void DumpState()
        {
            Logger.Log(Level.Information, "Enterprise collector server {0}", GetStateDump());
        }

        /// <summary>
        /// Builds a multi-line report with the listen address and state, one line per connected
        /// service with its NodeCount, then the service count and the NodeCount sum. For example,
        /// two services with 3 and 2 nodes report 2 services and 5 nodes.
        /// </summary>
        public string GetStateDump()
        {
            string msg = "\r\nCollector node server";
            msg += string.Format("\r\n  Listenning for connections at {0}:{1} - {2}", mEnterpriseServer.ServerIPAddress, m_port, IsListening);

            int nodes = 0;

            foreach (CollectorClient client in m_clients.Values)
            {
                msg += string.Format("\r\n  Collector service {0} with collector nodes logged in: {1}", client.ConnectionDesc, client.NodeCount);
                nodes += client.NodeCount;
            }

            msg += string.Format("\r\n  ----");
            msg += string.Format("\r\n  Total connected collector service(s): {0}", m_clients.Count);
            msg += string.Format("\r\n  Total collector nodes logged in: {0}", nodes);

            return msg;

        }

        /// <summary>
        /// True only when the Server exists and reports it is listening, so it is false before
        /// InitTcpServer.
        /// </summary>
        public bool IsListening
        {
            get
            {
                return (m_server != null && m_server.IsListenning);
            }
        }

        #region Private/protected helper functions

        /// <summary>
        /// Pulses each client from a snapshot and collects those reporting HasTimedOut. Removal
        /// happens after the loop, and the list is allocated only when at least one client has
        /// timed out.
        /// </summary>
        protected void PulseClients()
        {
            List<CollectorClient> removeList = null;

            foreach (CollectorClient client in GetClientsSnapshot())
            {
                client.Pulse();

                if (client.HasTimedOut)
                {
                    if (removeList == null) removeList = new List<CollectorClient>();

                    removeList.Add(client);
                }
            }

            if (removeList != null)
            {
                foreach (CollectorClient client in removeList)
                {
                    Logger.Log(Level.Error, "EnterpriseCollectorServer::PulseClients - Timed out on collector service {0}. Closing the connection ...", client.ConnectionDesc);
                    // DisconnectClient runs before Close, so the entry is already marked logged
                    // out and removed. A later disconnect for the same handle then finds no client
                    // and does nothing.
                    DisconnectClient(client.ClientHandler);
                    client.ClientHandler.Close();
                }
            }
        }

        /// <summary>
        /// Copies the values under the lock so callers can send, pulse or search without holding it
        /// while other threads add or remove clients.
        /// </summary>
        private List<CollectorClient> GetClientsSnapshot()
        {
            using (TimedLock.Lock(m_lockObject))
            {
                return new List<CollectorClient>(m_clients.Values);
            }
        }

        /// <summary>
        /// Returns null for an unknown handle instead of throwing.
        /// </summary>
        protected CollectorClient GetClient(long clientHandle)
        {
            using (TimedLock.Lock(m_lockObject))
            {
            if (!m_clients.ContainsKey(clientHandle))
            {
                return null;
            }

            return m_clients[clientHandle];
            }
        }

        /// <summary>
        /// Leaves a handle that is already in the map alone, so a repeated connect event sends no
        /// second greeting. A new client receives the connect message and then the DB-update-end
        /// message, in that order. Failures are logged and swallowed.
        /// </summary>
        protected void AddClient(ClientHandler clientHandler)
        {
            CollectorClient client = null;
            try
            {
                client = GetClient(clientHandler.Handle);

                if (client == null)
                {
                    client = new CollectorClient(clientHandler, mEnterpriseServer);
                    using (TimedLock.Lock(m_lockObject))
                    {
                        m_clients[clientHandler.Handle] = client;
                    }

                    Logger.Log(Level.Information, "Enterprise collector server - Collector service ({0}) connected", client.ConnectionDesc);
                    DumpState();

                    client.SendMsg(CollectorServerMsg.CreateServerConnectMsg());
                    client.SendMsg(CollectorServerMsg.CreateDBUpdateEndMsg());
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "EnterpriseCollectorServer::AddClient {0}", e);
            }
        }

        /// <summary>
        /// Removing a handle that is not in the map does nothing.
        /// </summary>
        protected void RemoveClient(ClientHandler clientHandler)
        {
                using (TimedLock.Lock(m_lockObject))
                {
                    m_clients.Remove(clientHandler.Handle);
                }
        }

        /// <summary>
        /// Rereads the port from config and creates a Server for it. Pulse and Start call this only
        /// when m_server is null, so handlers are attached once per Server.
        /// </summary>
        protected void InitTcpServer()
        {
            m_port =  ELRARIOEnterpriseConfig.CollectorServerPort;
            m_server = new jaltaRen.Net.Sockets.Server(m_port);
            RegisterForServerEvents();
        }

        /// <summary>
        /// Runs at most once per Utility.FifteenSeconds interval. It sends each connected client a
        /// MediaServerTimeMsg with the ACDTime of every node the client lists. A node with no media
        /// server is logged as an error and skipped.
        /// </summary>
        protected void SyncMediaTime()
        {
            if ((Utility.Now - m_dtLastMediaTimeSync) >= Utility.FifteenSeconds)
            {
                m_dtLastMediaTimeSync = Utility.Now;

                foreach (CollectorClient collectorClient in GetClientsSnapshot())
                {
                    foreach (int node in collectorClient.Nodes)
                    {
                        var mediaServer = mEnterpriseServer.BALStateMachine.GetMediaServer(node);

                        if (mediaServer != null)
                        {
                            // The guard avoids building the ACDTime string when Debug logging is
                            // off.
                            if (Logger.ShouldLog(Level.Debug))
                            {
                                Logger.Log(Level.Debug, "SyncMediaTime() - syncing ACD time for node {0} with collector {1} - ACDTime: {2}", node, collectorClient.ConnectionDesc, mediaServer.ACDTime.ToString());
                            }

                            collectorClient.SendMsg(new MediaServerTimeMsg(node, mediaServer.ACDTime).ToString());
                        }
                        else
                        {
                            Logger.Log(Level.Error, "SyncMediaTime() - Node with node ID {0} for collector {1} does not exist", node, collectorClient.ConnectionDesc);
                        }
                    }
                }

                // When no collector services are connected, every media entry's ACDTime is set to
                // Utility.Now instead.
                if (m_clients.Values.Count == 0)
                {
                    foreach (string key in mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.Media.Keys)
                    {
                        mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.Media[key].ACDTime = Utility.Now;
                    }
                }
            }
        }
            

        #endregion

        #region Server event handlers

        /// <summary>
        /// Attaches all eight Server events to the handlers below.
        /// </summary>
        protected void RegisterForServerEvents()
        {
            m_server.ServerStarted += new jaltaRen.Net.Sockets.Server.StartedEvent(server_ServerStarted);
            m_server.ServerStopped += new jaltaRen.Net.Sockets.Server.StoppedEvent(server_ServerStopped);
            m_server.ServerError += new jaltaRen.Net.Sockets.Server.ErrorEvent(server_ServerError);
            m_server.ClientConnected += new jaltaRen.Net.Sockets.Server.ClientConnectedEvent(server_ClientConnected);
            m_server.ClientDisconnected += new jaltaRen.Net.Sockets.Server.ClientDisonnectedEvent(server_ClientDisconnected);
            m_server.ClientDataReceived += new jaltaRen.Net.Sockets.Server.ClientDataReceivedEvent(server_ClientDataReceived);
            m_server.ClientManagerCrashed += new EventHandler(server_ClientManagerCrashed);
            m_server.ClientError += new jaltaRen.Net.Sockets.Server.ClientErrorEvent(server_ClientError);
        }

        /// <summary>
        /// Unsubscribing with new delegate instances works because delegate equality compares the
        /// target and the method.
        /// </summary>
        protected void RemoveServerEvents()
        {
            m_server.ServerStarted -= new jaltaRen.Net.Sockets.Server.StartedEvent(server_ServerStarted);
            m_server.ServerStopped -= new jaltaRen.Net.Sockets.Server.StoppedEvent(server_ServerStopped);
            m_server.ServerError -= new jaltaRen.Net.Sockets.Server.ErrorEvent(server_ServerError);
            m_server.ClientConnected -= new jaltaRen.Net.Sockets.Server.ClientConnectedEvent(server_ClientConnected);
            m_server.ClientDisconnected -= new jaltaRen.Net.Sockets.Server.ClientDisonnectedEvent(server_ClientDisconnected);
            m_server.ClientDataReceived -= new jaltaRen.Net.Sockets.Server.ClientDataReceivedEvent(server_ClientDataReceived);
            m_server.ClientManagerCrashed -= new EventHandler(server_ClientManagerCrashed);
            m_server.ClientError -= new jaltaRen.Net.Sockets.Server.ClientErrorEvent(server_ClientError);
        }

        /// <summary>
        /// A fresh start drops every client entry left from any earlier listening session.
        /// </summary>
        protected void server_ServerStarted(object sender, EventArgs args)
        {
            Logger.Log(Level.Information, "Enterprise collector server at {0}:{1} has started. Ready to receive data from collector service(s)", mEnterpriseServer.ServerIPAddress, m_port);
                using (TimedLock.Lock(m_lockObject))
                {
                    m_clients.Clear();
                }
        }

        protected void server_ServerStopped(object sender, EventArgs args)
        {
            Logger.Log(Level.Information, "Collector server at {0}:{1} has stopped", mEnterpriseServer.ServerIPAddress, m_port);
        }

        protected void server_ServerError(object sender, ErrorEventArgs args)
        {
            Logger.Log(Level.Error, "Collector server at {0}:{1} server error. Code: {2}, msg: {3}", mEnterpriseServer.ServerIPAddress, m_port, args.ErrorCode, args.Message);
        }

        /// <summary>
        /// The sender is the ClientHandler, not the Server. If it is not a ClientHandler, the
        /// resulting null reaches AddClient, whose try block logs the exception.
        /// </summary>
        protected void server_ClientConnected(object sender, EventArgs args)
        {
            ClientHandler clientHandler = sender as ClientHandler;
            AddClient(clientHandler);
        }

        protected void server_ClientDisconnected(object sender, EventArgs args)
        {
            DisconnectClient(sender as ClientHandler);
        }

        /// <summary>
        /// Marks the client logged out before removing it, so code still holding it from a snapshot
        /// sees it as logged out. Unknown handles are ignored, and exceptions, including those from
        /// a null handler, are logged.
        /// </summary>
        protected void DisconnectClient(ClientHandler handler)
        {
            try
            {
                CollectorClient client = GetClient(handler.Handle);

                if (client != null)
                {
                    client.SetLoggedOut();
                    RemoveClient(handler);

                    Logger.Log(Level.Information, "Collector service ({0}) disconnected", client.ConnectionDesc);
                    DumpState();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "EnterpriseCollectorServer::DisconnectClient {0}", e);
            }
        }

        /// <summary>
        /// Data for a handle that is not in the map is dropped without logging.
        /// </summary>
        protected void server_ClientDataReceived(object sender, DataEventArgs args)
        {
            try
            {
                ClientHandler clientHandler = sender as ClientHandler;
                CollectorClient client = GetClient(clientHandler.Handle);

                if (client != null)
                {
                    client.OnDataReceived(args.Data, args.Length);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "EnterpriseCollectorServer::DataReceived handler {0}", e);
            }
        }


        /// <summary>
        /// Posts with true, the counterpart of the false post that Start makes after m_server.Start
        /// returns.
        /// </summary>
        protected void server_ClientManagerCrashed(object sender, EventArgs e)
        {
            AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.ClientManagmentThreadCrashed, m_server.BoundHost, true);
        }

        protected void server_ClientError(object sender, ErrorEventArgs args)
        {
            Logger.Log(Level.Error, "Collector server at {0}:{1} client error. Code: {2}, msg: {3}", mEnterpriseServer.ServerIPAddress, m_port, args.ErrorCode, args.Message);
        }

        #endregion
    }
}
