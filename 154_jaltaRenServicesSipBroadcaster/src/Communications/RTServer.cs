/*
 * Runs a TCP server that keeps one RTClientProxy per connected socket, keyed by the socket handle,
 * and moves messages to and from those proxies on each Pulse. Load records the host, port and
 * per-cycle count and creates the socket server; Start, or Pulse while not listening, starts it,
 * at most once a minute. Socket events add, remove and feed client proxies. Every change to the
 * client map happens under mLock and then republishes LatestClientList, a fresh list copy that
 * Pulse, Broadcast and counting read without locking. Each Pulse drains inbound messages, pushes
 * outbound ones, drops timed-out or out-of-sequence clients and sends a WatchDog broadcast every
 * 30 seconds.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.Instrumentation;
using jaltaRen.Net.Sockets;
using jaltaRen.RTStream;

namespace jaltaRen.Services.SipBroadcaster.Communications {
    public class RTServer {
        /// <summary>
        /// Milliseconds to wait for mLock in every acquire call in this class; 2000 unless the
        /// MaxWaitTimeToAcquireLock app setting overrides it.
        /// </summary>
        protected static int LockTimeout;
        /// <summary>
        /// Minimum spacing between two start attempts in Start; InitTcpServer also moves
        /// mDateStartAttempted relative to this value.
        /// </summary>
        protected readonly TimeSpan CheckListeningStatus = TimeSpan.FromMinutes(1);
        /// <summary>
        /// Live client map keyed by the socket handle; the methods here change or copy it while
        /// holding mLock, and ClientCount reads it directly.
        /// </summary>
        protected Dictionary<long, RTClientProxy> mClients;
        /// <summary>
        /// Time of the last WatchDog broadcast; Pulse sends the next one once 30 seconds have
        /// passed since this value.
        /// </summary>
        protected DateTime mDateLastConnectionsAudit = DateTime.Now;
        protected DateTime mDateLastMonitorAudit = DateTime.Now;
        /// <summary>
        /// Time of the last start attempt; MinValue lets the very first Start go ahead at once.
        /// </summary>
        protected DateTime mDateStartAttempted = DateTime.MinValue;
        protected string mHost;
        /// <summary>
        /// Guards mClients; writers hold it while changing the map and rebuilding LatestClientList.
        /// </summary>
        protected ReaderWriterLock mLock = new ReaderWriterLock();
        /// <summary>
        /// Passed unchanged to each client's PulseInboundMessages on every Pulse.
        /// </summary>
        protected int mMessageProcessCountPerCycle;
        protected int mPort;
        protected jaltaRen.Net.Sockets.Server mServer;

        /// <summary>
        /// An absent or empty setting keeps the 2000 ms default, and if reading configuration
        /// throws, the catch puts the default back.
        /// </summary>
        static RTServer() {
            LockTimeout = 2000;
            try {
                string waitTime = ConfigurationManager.AppSettings.Get("MaxWaitTimeToAcquireLock");
                if (string.IsNullOrEmpty(waitTime)) return;
                int.TryParse(waitTime, out LockTimeout);
            } catch {
                LockTimeout = 2000;
            }
        }

        public RTServer() {
            mClients = new Dictionary<long, RTClientProxy>();
            LatestClientList = new List<RTClientProxy>();
        }

        /// <summary>
        /// Snapshot of the client proxies. This class replaces it with a new CopyClients list after
        /// every map change instead of editing it in place, so readers can enumerate it without
        /// taking mLock.
        /// </summary>
        protected List<RTClientProxy> LatestClientList { get; private set; }

        /// <summary>
        /// Counts the live map, not the LatestClientList snapshot.
        /// </summary>
        public int ClientCount {
            get { return mClients.Keys.Count; }
        }

        public int MessageProcessCountPerCycle {
            get { return mMessageProcessCountPerCycle; }
        }

        public int ServerPort {
            get { return mPort; }
        }

        /// <summary>
        /// False until a server exists and reports it is listening; Pulse uses this to choose
        /// between servicing clients and retrying Start.
        /// </summary>
        public bool IsListening {
            get { return mServer != null && mServer.IsListenning; }
        }

        public string Host {
            get { return mHost; }
        }

        /// <summary>
        /// Returns empty when not listening, so mServer is only touched when it is known to be
        /// non-null.
        /// </summary>
        public string BoundHost {
            get {
                if (!IsListening) return string.Empty;
                return mServer.BoundHost;
            }
        }

        /// <summary>
        /// Only creates the socket server, or recreates it on a port change; listening starts later
        /// through Start or Pulse. A warning is logged when this takes over 1.5 seconds.
        /// </summary>
        public void Load(string host, int port, int messageProcessCountPerCycle) {
            var sWatch = new Stopwatch();
            sWatch.Start();
            mHost = host;
            mPort = port;
            mMessageProcessCountPerCycle = messageProcessCountPerCycle;

            InitTcpServer();

            sWatch.Stop();
            if (sWatch.ElapsedMilliseconds > 1500)
                Logger.Log(Level.Warning, "Sip Listener realtime server: Load() took {0} : ", sWatch.Elapsed);
        }

        /// <summary>
        /// Does nothing while listening or within CheckListeningStatus of the last attempt: after
        /// an attempt at 10:00:00, calls up to 10:01:00 return at once and the next call after that
        /// tries again. The attempt time is recorded before starting, so a failed start still waits
        /// out the full minute. Exceptions are logged rather than thrown, since Pulse calls this on
        /// every cycle while not listening.
        /// </summary>
        public virtual void Start() {
            try {
                if (IsListening) return;
                if (DateTime.Now - mDateStartAttempted <= CheckListeningStatus) return;
                mDateStartAttempted = DateTime.Now;
                if (mServer == null) {
                    InitTcpServer();
                }
                if (mServer != null) {
                    mServer.Start(mHost, mPort);
                }

                Logger.Log(Level.Verbose, "Sip Listener realtime server: Started at [{0}:{1}]. IsListening: {2}",
                    mHost,
                    mPort,
                    IsListening);
            } catch (Exception ex) {
                Logger.Log(Level.Error, "Sip Listener realtime server: Start {0}", ex);
            }
        }

        /// <summary>
        /// Stops the socket server and closes every client handler under the writer lock. The
        /// finally block clears the map and publishes an empty snapshot even when stopping throws.
        /// CopyClients takes a reader lock here while this thread already holds the writer lock,
        /// which ReaderWriterLock allows.
        /// </summary>
        public virtual void Stop() {
            mLock.AcquireWriterLock(LockTimeout);
            try {
                if (mServer != null)
                    mServer.Stop();

                foreach (RTClientProxy client in mClients.Values) {
                    if (client.ClientHandler != null)
                        client.ClientHandler.Close();
                }
            } catch (Exception ex) {
                Logger.Log(Level.Error, "Sip Listener realtime server: Stop {0}", ex);
            } finally {
                mClients.Clear();
                LatestClientList = CopyClients();
                mLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Meant to be called repeatedly: when listening it services clients and may send the
        /// WatchDog, otherwise it retries Start, which throttles itself. Exceptions are logged so
        /// the caller's loop keeps going, and a warning marks cycles longer than 1.5 seconds.
        /// </summary>
        public void Pulse() {
            var sw = new Stopwatch();
            try {
                sw.Start();
                var now = DateTime.Now;

                if (IsListening) {
                    PulseClients();

                    // Sends a WatchDog broadcast (the clients' keep-alive) at most once every 30 seconds.
                    if (now - mDateLastConnectionsAudit >= TimeSpan.FromSeconds(30)) {
                        // The time is stamped before broadcasting, so a broadcast that throws is
                        // not retried until the next 30-second window.
                        mDateLastConnectionsAudit = now;
                        Broadcast(new SrvrGenericMsg(SrvrMsgType.WatchDog));
                    }
                } else {
                    Start();
                }
            } catch (Exception ex) {
                Logger.Log(Level.Error, "Sip Listener realtime server: Pulse {0}", ex);
            } finally {
                sw.Stop();
                if (sw.ElapsedMilliseconds > 1500)
                    Logger.Log(Level.Warning, "Sip Listener realtime server: Pulse() took {0}", sw.Elapsed);
            }
        }

        /// <summary>
        /// Looks the client up in the live map under the reader lock; an unknown handle is silently
        /// ignored.
        /// </summary>
        public void SendMsg(long clientHandle, SrvrMsg msg) {
            RTClientProxy client = GetClient(clientHandle);
            if (client != null) {
                client.SendMsg(msg);
            }
        }

        /// <summary>
        /// Sends synchronously to each proxy in the current snapshot, so clients that connect
        /// during the loop are not reached; an exception from one SendMsg ends the loop and
        /// propagates.
        /// </summary>
        public void Broadcast(SrvrMsg msg) {
            foreach (RTClientProxy client in LatestClientList) {
                client.SendMsg(msg);
            }
        }

        /// <summary>
        /// Returns at once and sends asynchronously, spacing the sends: a random 10 to 99 ms after
        /// each message and a further random 1 to 4 seconds after every 10th client. With 25
        /// clients the longer pauses follow the 10th and 20th sends. The snapshot is read once when
        /// the background work begins, and errors inside it are logged.
        /// </summary>
        public void AsyncStaggeredBroadcast(SrvrMsg msg) {
            var sender = new AsyncBroadcastDelegate(() => {
                try {
                    var clients = LatestClientList;
                    if (clients != null && clients.Count > 0) {
                        var rnd = new Random();
                        var clientChunkSize = 10;
                        var timeBetweenMessages = rnd.Next(10, 100);
                        var timeBetweenChunk = rnd.Next(1, 5)*1000;
                        var msgsSentInCurrentChunk = 0;

                        foreach (var client in clients) {
                            client.SendMsg(msg);
                            Thread.Sleep(timeBetweenMessages);

                            msgsSentInCurrentChunk++;
                            if (msgsSentInCurrentChunk%clientChunkSize != 0) continue;

                            Thread.Sleep(timeBetweenChunk);
                        }
                    }
                } catch (Exception ex) {
                    Logger.Log(Level.Error,
                        "Sip Listener realtime server: Error sending config data changed event to realtime clients {0}",
                        ex);
                }
            });

            try {
                sender.BeginInvoke(ar => {
                    // EndInvoke completes the asynchronous call before the finish is logged; the
                    // lambda already catches its own exceptions.
                    sender.EndInvoke(ar);
                    Logger.Log(Level.Information,
                        "Sip Listener realtime server: Finished broadcasting ConfigDataChanged event");
                }, null);
            } catch (Exception ex) {
                Logger.Log(Level.Error,
                    "Sip Listener realtime server: Error invoking config data changed event delegate {0}", ex);
            }
        }

        /// <summary>
        /// Counts from the snapshot, so the result matches the set of clients that Broadcast would
        /// reach.
        /// </summary>
        public int GetClientCount(ClientType type) {
            return LatestClientList
                .Count(rtClient => rtClient.ClientType == type);
        }

        /// <summary>
        /// Recreates the socket server when the stored port no longer matches the existing server's
        /// port, and creates one when none exists. If the old server is listening, Stop first
        /// closes every client and clears the map.
        /// </summary>
        protected virtual void InitTcpServer() {
            //check if the port has changed in the configuration. if the port has changed we need to recreate the server. this should be extremely rare...
            if (mServer != null && mPort != mServer.Port) {
                if (mServer.IsListenning) {
                    //if the server is running and we are recreating it - stop all clients first
                    Logger.Log(Level.Warning,
                        "Sip Listener realtime server: detected a change in the realtime port. Restarting the realtime server. All clients will be disconnected");
                    Stop();
                }

                // Sets the last attempt to 55 seconds ago, so Start's one-minute throttle lets the
                // new server start about 5 seconds later instead of a full minute later.
                mDateStartAttempted = DateTime.Now - CheckListeningStatus + TimeSpan.FromSeconds(5);
                // Detaching the handlers before dropping the reference keeps the old server's
                // events from reaching this instance.
                RemoveServerEvents();
                mServer = null;
            }

            if (mServer == null) {
                mServer = new jaltaRen.Net.Sockets.Server(mPort);
                // The new server must be wired to the handlers before Start, so that its started
                // and client events are seen.
                RegisterForServerEvents();
            }
        }

        protected void SetupInstrumentationMetrics(IRTServerStatusMonitor statusMonitor, int instrumentationTickLength) {
            if (statusMonitor == null) return;
        }

        /// <summary>
        /// Reads mClients under a reader lock.
        /// </summary>
        protected virtual RTClientProxy GetClient(long clientHandle) {
            // Returns null for an unknown handle; the finally block releases the lock on both
            // return paths.
            RTClientProxy client;
            mLock.AcquireReaderLock(LockTimeout);
            try {
                if (!mClients.TryGetValue(clientHandle, out client)) {
                    return null;
                }
            } finally {
                mLock.ReleaseReaderLock();
            }

            return client;
        }

        /// <summary>
        /// Creates and registers a proxy for a new socket and answers it with a connection ack. If
        /// the handle is already in the map, the existing proxy is kept and receives a rejecting
        /// ack. If creating or registering throws after a proxy exists, a rejecting ack still goes
        /// out; if the lookup itself throws, no ack is sent.
        /// </summary>
        protected virtual void AddClient(ClientHandler clientSocket) {
            var isAccepted = false;
            RTClientProxy client = null;
            try {
                client = GetClient(clientSocket.Handle);
                if (client == null) {
                    client = CreateClient(clientSocket);
                    AddClient(client);
                    isAccepted = true;

                    Logger.Log(Level.Information,
                        "Sip Listener realtime server: Connected RT client ({0}) from [{1}].",
                        client.ConnectionDesc,
                        client.ClientHost);
                } else {
                    Logger.Log(Level.Error,
                        "Sip Listener realtime server: AddClient - RT client ({0}) is already connected",
                        client.ConnectionDesc);
                }
            } catch (Exception ex) {
                Logger.Log(Level.Error, "Sip Listener realtime server: AddClient {0}", ex);
            } finally {
                if (client != null) {
                    client.SendMsg(new SrvrConnectionAckMsg(isAccepted));
                }
            }
        }

        protected virtual RTClientProxy CreateClient(ClientHandler clientSocket) {
            return new RTClientProxy(this, clientSocket);
        }

        /// <summary>
        /// The indexer replaces any entry with the same handle, where Dictionary.Add would throw.
        /// </summary>
        protected virtual void AddClient(RTClientProxy client) {
            mLock.AcquireWriterLock(LockTimeout);
            try {
                mClients[client.ClientHandler.Handle] = client;
                LatestClientList = CopyClients();
            } finally {
                mLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// A null handler is ignored, and removing a handle that is not in the map leaves the map
        /// unchanged.
        /// </summary>
        protected virtual void RemoveClient(ClientHandler clientHandler) {
            if (clientHandler == null) return;
            mLock.AcquireWriterLock(LockTimeout);
            try {
                mClients.Remove(clientHandler.Handle);
                LatestClientList = CopyClients();
            } finally {
                mLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Takes one snapshot, so the inbound and outbound passes visit the same clients even if
        /// connects or disconnects replace LatestClientList in the meantime. The inbound pass runs
        /// first.
        /// </summary>
        protected virtual void PulseClients() {
            var clients = LatestClientList;

            PulseInboundClients(clients);
            PulseOutboundClients(clients);    
        }

        /// <summary>
        /// Bad clients are collected while pulsing and removed only after every client has been
        /// pulsed. An exception from one client is logged and does not stop the others.
        /// </summary>
        private void PulseOutboundClients(IEnumerable<RTClientProxy> clients) {
            var badClients = new List<RTClientProxy>();

            foreach (RTClientProxy client in clients) {
                try {
                    client.PulseOutboundMessages();
                    UpdateClientMetrics(client);

                    if (HasClientGoneBad(client)) {
                        badClients.Add(client);
                    }
                } catch (Exception ex) {
                    Logger.Log(Level.Error, "Sip Listener realtime server: PulseOutboundMessages {0}", ex);
                }
            }

            foreach (RTClientProxy badClient in badClients) {
                // With a handler, DisconnectClient removes the map entry and publishes a new
                // snapshot, and then the socket is closed.
                if (badClient.ClientHandler != null) {
                    DisconnectClient(badClient.ClientHandler);
                    badClient.ClientHandler.Close();
                } else {
                    mLock.AcquireWriterLock(LockTimeout);
                    try {
                        //it was discovered in the field that a client can be null in its
                        //handler property. checking it here and handling that case in a special way...
                        RTClientProxy clientInCollection = mClients.Values.FirstOrDefault(aValue => aValue.Equals(badClient));
                        if (clientInCollection != null) {
                            mClients.Remove(clientInCollection.Handle);
                            Logger.Log(Level.Verbose, "Sip Listener realtime server: PulseOutboundClients - Removing bad client with null handle value from LatestClientList");
                            LatestClientList = CopyClients();
                        }
                    } finally {
                        mLock.ReleaseWriterLock();
                    }
                }
            }
        }

        /// <summary>
        /// Timeout is checked first, so a timed-out client is logged only as a timeout even if its
        /// message sequence is also broken.
        /// </summary>
        private bool HasClientGoneBad(RTClientProxy client) {
            if (client.HasTimedOut) {
                HandleClientTimeout(client);
                return true;
            }
            
            if (!client.MsgSequencer.IsValidIncomingSequence) {
                HandleBadClient(client);
                return true;
            }

            return false;
        }

        private void HandleBadClient(RTClientProxy client) {
            Logger.Log(Level.Error,
                "Sip Listener realtime server: PulseClients - Client msg sequence is broken for RT client {0} - LastSeq:[{1}] ThisSeq:[{2}] - Closing the connection ...",
                client.ConnectionDesc,
                client.MsgSequencer.PreviousIncoming,
                client.MsgSequencer.CurrentIncoming);
        }

        private void HandleClientTimeout(RTClientProxy client) {
            Logger.Log(Level.Error,
                "Sip Listener realtime server: PulseClients - Realtime server has timed out on RT client {0}. Logged In [{1}].  Client Type {2} Closing the connection ...",
                client.ConnectionDesc,
                client.IsLoggedIn,
                client.ClientType);
        }

        /// <summary>
        /// Resets the client's metrics after each outbound pulse.
        /// </summary>
        private void UpdateClientMetrics(RTClientProxy client) {
            client.ResetMetrics();
        }

        /// <summary>
        /// Each client gets mMessageProcessCountPerCycle as its argument; a failing client is
        /// logged and the remaining clients still run.
        /// </summary>
        private void PulseInboundClients(IEnumerable<RTClientProxy> clients) {
            foreach (RTClientProxy client in clients) {
                try {
                    client.PulseInboundMessages(mMessageProcessCountPerCycle);
                } catch (Exception ex) {
                    Logger.Log(Level.Error, "Sip Listener realtime server: PulseInboundClients {0}", ex);
                }
            }
        }

        /// <summary>
        /// Raised only from the connect and disconnect handlers, and only when the map size differs
        /// before and after; the args carry the new count.
        /// </summary>
        public event EventHandler<ClientCountChangedEventArgs> ClientCountChanged;

        protected void OnClientCountChanged(ClientCountChangedEventArgs args) {
            // Copying to a local means an unsubscribe between the null check and the call cannot
            // cause a null invocation.
            EventHandler<ClientCountChangedEventArgs> handler = ClientCountChanged;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Must be paired with RemoveServerEvents on the same mServer instance, or the old server
        /// keeps calling into this object.
        /// </summary>
        protected void RegisterForServerEvents() {
            mServer.ServerStarted += server_ServerStarted;
            mServer.ServerStopped += server_ServerStopped;
            mServer.ServerError += server_ServerError;
            mServer.ClientConnected += server_ClientConnected;
            mServer.ClientDisconnected += server_ClientDisconnected;
            mServer.ClientDataReceived += server_ClientDataReceived;
            mServer.ClientError += server_ClientError;
        }

        protected void RemoveServerEvents() {
            mServer.ServerStarted -= server_ServerStarted;
            mServer.ServerStopped -= server_ServerStopped;
            mServer.ServerError -= server_ServerError;
            mServer.ClientConnected -= server_ClientConnected;
            mServer.ClientDisconnected -= server_ClientDisconnected;
            mServer.ClientDataReceived -= server_ClientDataReceived;
            mServer.ClientError -= server_ClientError;
        }

        /// <summary>
        /// Each time the server reports it has started, the client map and snapshot begin empty.
        /// </summary>
        protected void server_ServerStarted(object sender, EventArgs args) {
            Logger.Log(Level.Information,
                "Sip Listener realtime server: Realtime server at {0}:{1} has started. Ready to receive connections from Contact Center Clients",
                mHost,
                mPort);
            mLock.AcquireWriterLock(LockTimeout);
            try {
                mClients.Clear();
                LatestClientList = CopyClients();
            } finally {
                mLock.ReleaseWriterLock();
            }
        }

        protected void server_ServerStopped(object sender, EventArgs args) {
            Logger.Log(Level.Information,
                "Sip Listener realtime server: Realtime server at {0}:{1} has stopped",
                mHost,
                mServer != null ? mServer.Port : mPort);
        }

        protected void server_ServerError(object sender, ErrorEventArgs args) {
            Logger.Log(Level.Error,
                "Sip Listener realtime server: ServerError handler - Realtime server at {0}:{1} server error. Code: {2}, msg: {3}",
                mHost,
                mPort,
                args.ErrorCode,
                args.Message);
        }

        /// <summary>
        /// A duplicate handle or a failed add leaves the count unchanged, so no event is raised in
        /// those cases.
        /// </summary>
        protected void server_ClientConnected(object sender, EventArgs args) {
            var previousClientCount = ClientCount;
            AddClient(sender as ClientHandler);
            if (previousClientCount != ClientCount) {
                OnClientCountChanged(new ClientCountChangedEventArgs(ClientCount));
            }
        }

        protected void server_ClientDisconnected(object sender, EventArgs args) {
            var previousClientCount = ClientCount;
            DisconnectClient(sender as ClientHandler);
            if (previousClientCount != ClientCount) {
                OnClientCountChanged(new ClientCountChangedEventArgs(ClientCount));
            }
        }

        /// <summary>
        /// Fetches the proxy before removal only to log it; the count in the log is taken after the
        /// removal. A null handler throws inside the try and is logged.
        /// </summary>
        protected void DisconnectClient(ClientHandler handler) {
            try {
                RTClientProxy client = GetClient(handler.Handle);

                RemoveClient(handler);
                if (client != null) {
                    Logger.Log(Level.Information,
                        "Sip Listener realtime server: RT client ({0}) disconnected. RT client(s) count: {1}",
                        client.ConnectionDesc,
                        ClientCount);
                }
            } catch (Exception ex) {
                Logger.Log(Level.Error, "Sip Listener realtime server: DisconnectClient {0}", ex);
            }
        }

        /// <summary>
        /// Passes the raw bytes and length to the proxy, and data for an unknown handle is dropped.
        /// The error log shows {null} for proxy details when no proxy was found.
        /// </summary>
        protected void server_ClientDataReceived(object sender, DataEventArgs args) {
            RTClientProxy client = null;
            try {
                var sockClient = sender as ClientHandler;
                client = GetClient(sockClient.Handle);
                if (client != null) {
                    client.OnDataReceived(args.Data, args.Length);
                }
            } catch (Exception ex) {
                Logger.Log(Level.Error,
                    "Sip Listener realtime server: ClientDataReceived exception - ClientType:{0}, Connection:{1}, TimedOut:{2}, LoggedIn:{3}, User:{4}{5}{6}",
                    client != null ? client.ClientType.ToString() : "{null}",
                    client != null ? client.ConnectionDesc : "{null}",
                    client != null ? client.HasTimedOut.ToString() : "{null}",
                    client != null ? client.IsLoggedIn.ToString() : "{null}",
                    client != null ? client.UserName : "{null}",
                    Environment.NewLine,
                    ex);
            }
        }

        protected void server_ClientError(object sender, ErrorEventArgs args) {
            Logger.Log(Level.Error,
                "Sip Listener realtime server: ClientError handler - Realtime server at {0}:{1} client error. Code: {2}, msg: {3}",
                mHost,
                mPort,
                args.ErrorCode,
                args.Message);
        }

        /// <summary>
        /// Builds a new list under the reader lock; callers in this class assign it to
        /// LatestClientList, so a published snapshot is not modified afterwards.
        /// </summary>
        protected List<RTClientProxy> CopyClients() {
            var clients = new List<RTClientProxy>();
            mLock.AcquireReaderLock(LockTimeout);
            try {
                foreach (RTClientProxy client in mClients.Values) {
                    clients.Add(client);
                }
            } finally {
                mLock.ReleaseReaderLock();
            }

            return clients;
        }

        #region Nested type: AsyncBroadcastDelegate

        /// <summary>
        /// Signature that AsyncStaggeredBroadcast runs asynchronously through BeginInvoke.
        /// </summary>
        protected delegate void AsyncBroadcastDelegate();

        #endregion

        #region Nested type: ClientCountChangedEventArgs

        /// <summary>
        /// ClientCount holds the size of the client map after the change.
        /// </summary>
        public class ClientCountChangedEventArgs : EventArgs {
            public int ClientCount;

            public ClientCountChangedEventArgs(int clientCount) {
                ClientCount = clientCount;
            }
        }

        #endregion
    }
}
