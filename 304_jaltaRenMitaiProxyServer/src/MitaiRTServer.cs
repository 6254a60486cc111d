/*
 * Accepts client connections on a port (5026 until Load sets another) and keeps one MitaiRTClient
 * per connection, keyed by the socket handle. It routes the socket server's events to those
 * clients. Load stores host and port and creates, or on a port change replaces, the socket server.
 * Pulse must then be called repeatedly. While the server is not listening, Pulse retries starting
 * it at most once a minute. While listening, it drains every client's queue, disconnects clients
 * that timed out or broke their sequence, and broadcasts a watchdog message every 30 seconds.
 * m_syncObject guards the client dictionary for all of these.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using jaltaRen.Net.Sockets;
using jaltaRen.RTStream;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MitaiProxyServer
{
    class MitaiRTServer
    {
        protected jaltaRen.Net.Sockets.Server m_server = null;
        protected string m_host = string.Empty;
        protected int m_port = 5026;
        protected Dictionary<long, MitaiRTClient> m_clients;
        protected DateTime m_dtLastConnectionsAudit = DateTime.Now;
        /// <summary>
        /// MinValue lets the first Start pass the one-minute gate at once.
        /// </summary>
        protected DateTime m_dtStartAttempted = DateTime.MinValue;
        /// <summary>
        /// C# lock is re-entrant, so nested calls that lock again on the same thread, such as
        /// AddClient to GetClient or InitTcpServer to Stop, do not deadlock.
        /// </summary>
        protected object m_syncObject = new object();

        #region Properties

        internal int ClientCount
        {
            get
            {
                lock (m_syncObject)
                {
                    return m_clients.Keys.Count;
                }
            }
        }

        internal int ServerPort
        {
            get
            {
                return m_port;
            }
        }

        internal bool IsListening
        {
            get
            {
                return m_server != null && m_server.IsListenning;
            }
        }

        internal string Host
        {
            get
            {
                return m_host;
            }
        }

        internal string BoundHost
        {
            get
            {
                // Empty whenever the server is not listening.
                return ((IsListening) ? m_server.BoundHost : string.Empty);
            }
        }

        #endregion

        public MitaiRTServer()
        {
            m_clients = new Dictionary<long, MitaiRTClient>();
        }

        /// <summary>
        /// Only stores the settings and prepares the socket server; listening begins on a later
        /// Start or Pulse.
        /// </summary>
        internal void Load(string ServerIPAddress, int MiTAIProxyServerPort)
        {
            if (m_host != ServerIPAddress)
            {
                m_host = ServerIPAddress;
            }
            if (m_port != MiTAIProxyServerPort)
            {
                m_port = MiTAIProxyServerPort;
            }
            InitTcpServer();

        }

        #region Public methods

        internal void Start()
        {
            try
            {
                // The timestamp is set before starting, so a failed attempt also waits. Example:
                // an attempt fails at t, a Pulse at t+30 s skips, and one at t+61 s tries again.
                if (!IsListening && m_server != null && (DateTime.Now - m_dtStartAttempted) > TimeSpan.FromMinutes(1))
                {
                    m_dtStartAttempted = DateTime.Now;
                    m_server.Start(m_port);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "MiTAIProxyServer::Start - {0}", ex);
            }
        }

        internal void Stop()
        {
            lock (m_syncObject)
            {
                try
                {
                    if (m_server != null)
                    {
                        m_server.Stop();
                    }
                    // The finally block empties the dictionary even if closing a client throws.
                    foreach (MitaiRTClient client in m_clients.Values)
                    {
                        client.ClientHandler.Close();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning, "MiTAIProxyServer::Stop - {0}", ex);
                }
                finally
                {
                    m_clients.Clear();
                }
            }
        }

        internal void Pulse()
        {
            try
            {
                DateTime now = DateTime.Now;
                if (!IsListening)
                {
                    Start();
                }
                else
                {
                    PulseClients();

                    // Example: with the last broadcast at t, Pulses at t+10 s and t+29 s skip, and
                    // one at t+30 s broadcasts and resets the audit time.
                    if (now - m_dtLastConnectionsAudit >= TimeSpan.FromSeconds(30))
                    {
                        m_dtLastConnectionsAudit = now;
                        Broadcast(new SrvrGenericMsg(SrvrMsgType.WatchDog));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "MiTAIProxyServer::Pulse - {0}", ex);
            }
        }

        internal void SendMsg(long clientHandle, SrvrMsg msg)
        {
            lock (m_syncObject)
            {
                // A handle that is no longer registered is ignored without error.
                if (m_clients.ContainsKey(clientHandle))
                {
                    m_clients[clientHandle].SendMsg(msg);
                }
            }
        }

        #endregion

        #region Private methods

        private void InitTcpServer()
        {
            lock (m_syncObject)
            {
                // A port change stops the old server, detaches the handlers and discards it; with
                // the same port the existing server is kept.
                if (m_server != null && m_port != m_server.Port)
                {
                    if (m_server.IsListenning)
                    {
                        Stop();
                    }
                    RemoveServerEvents();
                    m_server = null;
                }
                if (m_server == null)
                {
                    // The new server is created with its handlers attached but is not started
                    // here.
                    m_server = new jaltaRen.Net.Sockets.Server(m_port);
                    RegisterForServerEvents();
                }
            }
        }

        private MitaiRTClient GetClient(long clientHandle)
        {
            lock (m_syncObject)
            {
                if (m_clients.ContainsKey(clientHandle))
                {
                    return m_clients[clientHandle];
                }
            }
            return null;
        }

        /// <summary>
        /// Registers a new connection and acks it, with true for a newly added client and false for
        /// a handle already present. If CreateClient throws, client stays null and no ack is sent.
        /// </summary>
        private void AddClient(ClientHandler clientSocket)
        {
            lock (m_syncObject)
            {
                bool nack = false;
                MitaiRTClient client = null;
                try
                {
                    client = GetClient(clientSocket.Handle);
                    if (client == null)
                    {
                        client = CreateClient(clientSocket);
                        m_clients[clientSocket.Handle] = client;
                        nack = true;
                        Logger.Log(Level.Info, "Softphone RT Client ({0}) connected. Client count: {1}", client.ConnectionDesc, ClientCount);
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "Softphone RT Client ({0}) is already connected", client.ConnectionDesc);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning, "MiTAIProxyServer::AddClient {0}", ex);
                }
                finally
                {
                    if (client != null)
                    {
                        client.SendMsg(new SrvrConnectionAckMsg(nack));
                    }
                }
            }
        }

        private MitaiRTClient CreateClient(ClientHandler clientSocket)
        {
            return new MitaiRTClient(this, clientSocket);
        }

        private void RemoveClient(ClientHandler clientHandler)
        {
            lock (m_syncObject)
            {
                m_clients.Remove(clientHandler.Handle);
            }
        }

        /// <summary>
        /// Each client's queue is fully drained before the timeout check, so messages handled in
        /// this pass refresh the last-received time first.
        /// </summary>
        private void PulseClients()
        {
            List<MitaiRTClient> clientsToDisconnect = null;
            lock (m_syncObject)
            {
                foreach (MitaiRTClient client in m_clients.Values)
                {
                    try
                    {
                        client.Pulse(-1);   // no message count limit

                        if (client.HasTimedOut)
                        {
                            Logger.Log(Level.Warning, "MiTAI proxy server has timed out on Softphone RT Client {0}. Closing the connection ...", client.ConnectionDesc);
                            if (clientsToDisconnect == null)
                            {
                                clientsToDisconnect = new List<MitaiRTClient>();
                            }
                            clientsToDisconnect.Add(client);
                        }
                        else if (!client.MsgSequencer.IsValidIncomingSequence) // protects against clients that failed to handshake properly, particularly version-4 clients, that would otherwise just hang around
                        {
                            Logger.Log(Level.Warning, "Client msg sequence is broken for Softphone RT Client {0} - LastSeq:[{1}] ThisSeq:[{2}] - Closing the connection ...", client.ConnectionDesc, client.MsgSequencer.PreviousIncoming, client.MsgSequencer.CurrentIncoming);
                            if (clientsToDisconnect == null)
                            {
                                clientsToDisconnect = new List<MitaiRTClient>();
                            }
                            clientsToDisconnect.Add(client);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Warning, "MiTAI proxy server - Error in PulseClients() - {0}", ex);
                    }
                }
            }

            // Disconnect any broken clients without the lock held
            if (clientsToDisconnect != null && clientsToDisconnect.Count > 0)
            {
                foreach (MitaiRTClient client in clientsToDisconnect)
                {
                    // The client is unregistered and the softphone server notified first; then the
                    // socket is closed.
                    DisconnectClient(client.ClientHandler);
                    client.ClientHandler.Close();
                }
            }
        }

        /// <summary>
        /// Each client's SendMsg re-stamps the same message object with that client's next sequence
        /// number before serializing it.
        /// </summary>
        private void Broadcast(SrvrMsg msg)
        {
            lock (m_syncObject)
            {
                foreach (MitaiRTClient client in m_clients.Values)
                {
                    client.SendMsg(msg);
                }
            }
        }

        #endregion

        #region Server events

        private void RegisterForServerEvents()
        {
            m_server.ServerStarted += new jaltaRen.Net.Sockets.Server.StartedEvent(server_ServerStarted);
            m_server.ServerStopped += new jaltaRen.Net.Sockets.Server.StoppedEvent(server_ServerStopped);
            m_server.ServerError += new jaltaRen.Net.Sockets.Server.ErrorEvent(server_ServerError);
            m_server.ClientConnected += new jaltaRen.Net.Sockets.Server.ClientConnectedEvent(server_ClientConnected);
            m_server.ClientDisconnected += new jaltaRen.Net.Sockets.Server.ClientDisonnectedEvent(server_ClientDisconnected);
            m_server.ClientDataReceived += new jaltaRen.Net.Sockets.Server.ClientDataReceivedEvent(server_ClientDataReceived);
            m_server.ClientError += new jaltaRen.Net.Sockets.Server.ClientErrorEvent(server_ClientError);
        }

        /// <summary>
        /// Delegates built from the same target and method compare equal, so these new instances
        /// detach the handlers added in RegisterForServerEvents.
        /// </summary>
        private void RemoveServerEvents()
        {
            m_server.ServerStarted -= new jaltaRen.Net.Sockets.Server.StartedEvent(server_ServerStarted);
            m_server.ServerStopped -= new jaltaRen.Net.Sockets.Server.StoppedEvent(server_ServerStopped);
            m_server.ServerError -= new jaltaRen.Net.Sockets.Server.ErrorEvent(server_ServerError);
            m_server.ClientConnected -= new jaltaRen.Net.Sockets.Server.ClientConnectedEvent(server_ClientConnected);
            m_server.ClientDisconnected -= new jaltaRen.Net.Sockets.Server.ClientDisonnectedEvent(server_ClientDisconnected);
            m_server.ClientDataReceived -= new jaltaRen.Net.Sockets.Server.ClientDataReceivedEvent(server_ClientDataReceived);
            m_server.ClientError -= new jaltaRen.Net.Sockets.Server.ClientErrorEvent(server_ClientError);
        }

        private void server_ServerStarted(object sender, EventArgs args)
        {
            lock (m_syncObject)
            {
                Logger.Log(Level.Info, "MiTAI proxy server at {0}:{1} has started", m_host, m_port);
                // Clears entries left over from an earlier run of the server.
                m_clients.Clear();
            }
        }

        private void server_ServerStopped(object sender, EventArgs args)
        {

            // Logs the port of the server that raised the event, and falls back to m_port when the
            // sender is not a Server.
            jaltaRen.Net.Sockets.Server server = sender as jaltaRen.Net.Sockets.Server;
            int port;
            if (server != null)
            {
                port = server.Port;
            }
            else 
            {
                port = m_port;
            }
            Logger.Log(Level.Info, "MiTAI proxy server at {0}:{1} has stopped", m_host, port);
        }

        private void server_ServerError(object sender, jaltaRen.Net.Sockets.ErrorEventArgs args)
        {
            Logger.Log(Level.Warning, "MiTAI proxy server at {0}:{1} server error. Code: {2}, msg: {3}", m_host, m_port, args.ErrorCode, args.Message);
        }

        private void server_ClientConnected(object sender, EventArgs args)
        {
            AddClient(sender as ClientHandler);
        }

        private void server_ClientDisconnected(object sender, EventArgs args)
        {
            DisconnectClient(sender as ClientHandler);
        }

        /// <summary>
        /// Notifies the softphone server before removing the client. An unknown handle does
        /// nothing, so a second call for the same connection, after the timeout path and then the
        /// disconnect event, finds no client and has no effect.
        /// </summary>
        private void DisconnectClient(ClientHandler handler)
        {
            try
            {
                MitaiRTClient client = GetClient(handler.Handle);
                if (client != null)
                {
                    Controller.Instance.SoftphoneServer.OnSoftphoneClientDisconnected(client);
                    RemoveClient(handler);
                    Logger.Log(Level.Info, "Softphone RT Client ({0}) disconnected. Client count: {1}", client.ConnectionDesc, ClientCount);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "MiTAIProxyServer::DisconnectClient {0}", ex);
            }
        }

        private void server_ClientDataReceived(object sender, jaltaRen.Net.Sockets.DataEventArgs args)
        {
            try
            {
                ClientHandler handler = sender as ClientHandler;
                // Data from a handle that is not registered is dropped.
                MitaiRTClient client = GetClient(handler.Handle);
                if (client != null)
                {
                    // Only parsing and queueing happen on this event's thread; the messages are
                    // handled later on Pulse.
                    client.OnDataReceived(args.Data, args.Length);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "MiTAIProxyServer::ClientDataReceived handler - {0}", ex);
            }
        }

        private void server_ClientError(object sender, jaltaRen.Net.Sockets.ErrorEventArgs args)
        {
            Logger.Log(Level.Warning, "MiTAI proxy server at {0}:{1} client error. Code: {2}, msg: {3}", m_host, m_port, args.ErrorCode, args.Message);
        }

        #endregion
    }
}
