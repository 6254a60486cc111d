/*
 * Runs the realtime TCP server side: it owns one socket server, keeps one proxy per connected
 * client keyed by socket handle, and drives them all from repeated Pulse calls. Each add, remove
 * or clear of clients happens under a ReaderWriterLock and then republishes m_latestClientList as
 * a fresh copy, so Broadcast, counters and the per-cycle loops read that reference without the
 * lock. Socket events arrive through the handlers attached in RegisterForServerEvents and feed
 * AddClient, DisconnectClient and the client proxies. Load stores host and port before Start or
 * Pulse use them. When the background outbound setting is on, QueueOutboundMessage fills a queue
 * drained by a dedicated thread, and each Pulse restarts that thread, or stops the server, once
 * the queue has been dropped.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using jaltaRen.Configuration;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.Net.Sockets;

using jaltaRen.Monitoring.Client.Alarms;

using jaltaRen.Interfaces.Instrumentation;

using jaltaRen.RTStream;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

using Microsoft.IO;

using System.Configuration;
using System.Linq;
using System.Threading;

namespace jaltaRen.RTServer
{
    public partial class RTServer
    {
        /// <summary>
        /// Carries the client count after a change; raised through ClientCountChanged by the
        /// connect, disconnect and send-buffer-overflow handlers.
        /// </summary>
        public class ClientCountChangedEventArgs : EventArgs
        {
            public int ClientCount;
            public ClientCountChangedEventArgs(int clientCount)
            {
                this.ClientCount = clientCount;
            }
        }

        /// <summary>
        /// Set by Load. m_port is also compared with the existing socket server's port in
        /// InitTcpServer to detect a port change.
        /// </summary>
        protected string m_host;
        protected int    m_port;

        /// <summary>
        /// Shared with every proxy made in CreateClient and with RTServerMetrics; Pulse flushes it
        /// once per cycle, after the clients have been pulsed.
        /// </summary>
        protected ServerMessagePool m_monitorMessagePool;

        /// <summary>
        /// Client table keyed by socket handle. It is changed only under m_lock, and each change is
        /// followed by republishing m_latestClientList.
        /// </summary>
        protected Dictionary<long, RTClientProxy> m_clients;
        /// <summary>
        /// Snapshot of m_clients built by CopyClients. The field is replaced with a new list rather
        /// than edited, so code that copies it into a local can enumerate it without m_lock while
        /// other threads publish new lists.
        /// </summary>
        protected List<RTClientProxy> m_latestClientList;
        /// <summary>
        /// Guards m_clients; every acquire uses m_lockTimeout from the static constructor.
        /// </summary>
        protected ReaderWriterLock    m_lock = new ReaderWriterLock();
        /// <summary>
        /// Pending logout timers keyed by user name, added by SetLogoutTimer and removed and
        /// disposed by CancelLogoutTimer.
        /// </summary>
        protected ConcurrentDictionary<string, System.Timers.Timer> m_timers = new ConcurrentDictionary<string, System.Timers.Timer>();
        protected IEnterpriseRTMsgMgr     m_enterpriseRTMsgMgr;
        protected ObjectLinkerMgr         m_objLinkerMgr;
        /// <summary>
        /// Passed to each client's PulseInboundMessages in every cycle.
        /// </summary>
        protected int                     m_messageProcessCountPerCycle;
        /// <summary>
        /// One minute: Start only tries again when the server is not listening and more than this
        /// has passed since m_dtStartAttempted.
        /// </summary>
        protected readonly TimeSpan       c_tsCheckListeningStatus = new TimeSpan(0, 1, 0);
        
        protected jaltaRen.Net.Sockets.Server m_server;
        /// <summary>
        /// Set after each enqueue; the background sender waits on it for up to 20 seconds when the
        /// queue is empty.
        /// </summary>
        protected System.Threading.AutoResetEvent m_messageQueuedEvent = new System.Threading.AutoResetEvent(false);
        /// <summary>
        /// Fires every 30 seconds from construction on, independent of Load, and only logs when the
        /// queue passes the warning threshold.
        /// </summary>
        protected System.Timers.Timer     m_outboundQueueTimer; 
        /// <summary>
        /// Null while no background sender exists; ProcessOutboundMessageQueue clears it when its
        /// loop ends, and CheckOutboundClientsBackgroundThread starts a new thread when it finds it
        /// null.
        /// </summary>
        protected Thread                  m_processOutboundMessagesThread;
        /// <summary>
        /// Holds the time of the last sender thread start, MinValue until the first; it is compared
        /// with one day to choose between restarting the thread and stopping the server.
        /// </summary>
        protected DateTime                m_lastOutboundMessageQueueCriticalDT = DateTime.MinValue; // used in the logic for auto-resuscitating the realtime server

        /// <summary>
        /// Guards every assignment of OutboundMessageQueue and its Enqueue, Count, ToArray and
        /// Clear calls, shared between callers and the background sender.
        /// </summary>
        protected object                  m_outboundMessageQueueSyncObj = new object();
        /// <summary>
        /// Null means no queue: it starts null, is created by CheckOutboundClientsBackgroundThread
        /// or ProcessOutboundMessageQueue, and is set back to null by QueueOutboundMessage past the
        /// critical threshold, which also ends the sender loop. Each entry is client handle,
        /// serialized message and message type.
        /// </summary>
        protected Queue<Tuple<long, RecyclableMemoryStream, SrvrMsgType>> OutboundMessageQueue { get; private set; }

        protected static int    m_lockTimeout;
        /// <summary>
        /// Reads MaxWaitTimeToAcquireLock from app settings in milliseconds; a missing or empty
        /// value, or any exception while reading, leaves 2000 ms. For example "5000" gives 5000 ms
        /// for every lock acquire in the class.
        /// </summary>
        static RTServer()
        {
            m_lockTimeout = 2000;
            try
            {
                var lockTimeout = ConfigurationManager.AppSettings.Get("MaxWaitTimeToAcquireLock");
                if(!string.IsNullOrEmpty(lockTimeout))
                {
                    // If TryParse fails, m_lockTimeout falls back to the 2000 ms default.
                    if (!Int32.TryParse(lockTimeout, out m_lockTimeout))
                        m_lockTimeout = 2000;
                }
            }

            catch
            {
                m_lockTimeout = 2000;
            }
        }

        /// <summary>
        /// Both shorter constructors pass null for the managers they omit; with a null
        /// ObjectLinkerMgr the temporary stats steps in Pulse do nothing and every Ignite
        /// disconnect falls through to a logout timer.
        /// </summary>
        protected RTServer() : this(null, null)
        {
        }

        protected RTServer(IEnterpriseRTMsgMgr enterpriseRTMsgMgr) : this (enterpriseRTMsgMgr, null)
        {
        }

        /// <summary>
        /// Creates the empty client table, the empty snapshot and the monitor message pool, and
        /// starts the 30 second queue size check at once. The socket server is not created here;
        /// Load, or Start when none exists, does that.
        /// </summary>
        public RTServer(IEnterpriseRTMsgMgr enterpriseRTMsgMgr, ObjectLinkerMgr objLinkerMgr)
        {
            this.m_enterpriseRTMsgMgr  = enterpriseRTMsgMgr;
            this.m_objLinkerMgr        = objLinkerMgr;
            this.m_clients             = new Dictionary<long, RTClientProxy>();
            this.m_latestClientList    = new List<RTClientProxy>();
            this.m_monitorMessagePool  = new ServerMessagePool();                

            m_outboundQueueTimer = new System.Timers.Timer((double)System.TimeSpan.FromSeconds(30).TotalMilliseconds);
            m_outboundQueueTimer.Elapsed += outboundQueueTimer_Elapsed;
            m_outboundQueueTimer.Start();
        }

        /// <summary>
        /// Counts m_clients directly rather than the snapshot; the connect, disconnect and overflow
        /// handlers read it before and after a change to decide whether to raise
        /// ClientCountChanged.
        /// </summary>
        public int ClientCount
        {
            get
            {
                return this.m_clients.Keys.Count;
            }
        }

        public int MessageProcessCountPerCycle
        {
            get
            {
                return m_messageProcessCountPerCycle;
            }
        }

        public int ServerPort
        {
            get
            {
                return m_port;
            }
        }

        /// <summary>
        /// False until InitTcpServer has created a socket server and it is listening; Pulse uses
        /// this to choose between a full cycle and a call to Start.
        /// </summary>
        public bool IsListening
        {
            get
            {
                return m_server != null && m_server.IsListenning;
            }
        }

        public string Host
        {
            get
            {
                return m_host;
            }
        }

        /// <summary>
        /// Returns an empty string while not listening, so m_server is only read once it exists.
        /// </summary>
        public string BoundHost
        {
            get
            {
                if (!IsListening)
                {
                    return string.Empty;
                }
                return m_server.BoundHost;
            }
        }

        /// <summary>
        /// Stores host, port and the per-cycle inbound count, creates metrics when given a status
        /// monitor and a positive tick length, and creates the socket server without starting it. A
        /// warning is logged when this takes over 1.5 seconds.
        /// </summary>
        public void Load(string host, int port, int messageProcessCountPerCycle, IRTServerStatusMonitor statusMonitor, int instrumentationTickLength)
        {
            var sw = new Stopwatch();
            sw.Start();
            this.m_host = host;
            this.m_port = port;
            this.m_messageProcessCountPerCycle = messageProcessCountPerCycle;

            SetupInstrumentationMetrics(statusMonitor, instrumentationTickLength);
            InitTcpServer();
            sw.Stop();

            if (sw.ElapsedMilliseconds > 1500)
                Logger.Log(Level.SYSTEM_WARN, "RTServer::Load() took {0}", sw.Elapsed);

        }
        /// <summary>
        /// Tries at most once per minute: the attempt time is recorded before starting, so a failed
        /// start also waits c_tsCheckListeningStatus. After a start call that does not throw, the
        /// ClientManagmentThreadCrashed alarm is posted with false for host:port, the same alarm
        /// server_ClientManagerCrashed posts with true. Exceptions are logged and swallowed,
        /// leaving a later Pulse to try again.
        /// </summary>
        public virtual void Start()
        {
            try
            {
                if ((false == IsListening) && (DateTime.Now - this.m_dtStartAttempted > c_tsCheckListeningStatus))
                {
                    Logger.Log(Level.SYSTEM_TRACE, "Starting RTServer...");
                    this.m_dtStartAttempted = DateTime.Now;

                    if ( null == m_server )
                        InitTcpServer();

                    if (null != m_server)
                    {
                        m_server.Start(m_port);

                        // When the managers aren't crashed up and running, post an alarm
                        var clientID = Host + ":" + ServerPort.ToString();
                        AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.ClientManagmentThreadCrashed, clientID, false);
                    }							
                }
            }
            catch (Exception ex) 
            {
                Logger.Log(Level.SYSTEM_ERR, "RTServer::Start {0}", ex);
            }

        }

        /// <summary>
        /// Stops the socket server and closes each client handler while holding the writer lock.
        /// The finally block empties the table and republishes an empty snapshot even when a close
        /// throws, so the next cycles see no clients.
        /// </summary>
        public virtual void Stop()
        {
            this.m_lock.AcquireWriterLock(m_lockTimeout);
            try
            {
                if(this.m_server != null)
                {
                    this.m_server.Stop();
                }
                
                foreach(RTClientProxy client in this.m_clients.Values)
                {
                    if (client.ClientHandler != null)
                        client.ClientHandler.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.SYSTEM_ERR, "RTServer::Stop {0}", ex);
            }
            finally 
            {
                this.m_clients.Clear();
                this.m_latestClientList = this.CopyClients();
                this.m_lock.ReleaseWriterLock();
            }
        }


        /// <summary>
        /// Runs one server cycle. When listening the steps go in this order: ensure the background
        /// sender, wait on employee temporary stats, pulse inbound then outbound clients, reset the
        /// temporary stats, flush the monitor pool, broadcast RT_DESCRIPTIONS every 30 seconds,
        /// audit monitors hourly, pulse metrics. When not listening it only calls Start. Exceptions
        /// are logged so the next cycle still runs.
        /// </summary>
        public void Pulse()
        {
            var s = new Stopwatch();
            try
            {
                s.Start();

                DateTime dtUtcNow = DateTime.Now;

                if (IsListening)
                {
                    CheckOutboundClientsBackgroundThread();

                    // The wait comes before PulseClients and the reset after it, so client pulses
                    // always run between the two for each employee.
                    WaitOnTemporaryStats();

                    PulseClients(); // delegates to the client proxy instances

                    ResetTemporaryStats();

                    this.m_monitorMessagePool.Flush();

                    // Both audit times start at construction, so the first RT_DESCRIPTIONS
                    // broadcast comes 30 seconds after the server is built and the first monitor
                    // audit an hour after, not on the first cycle.
                    if (dtUtcNow - m_dtLastConnectionsAudit >= Utility.ThirtySeconds)
                    {
                        m_dtLastConnectionsAudit = dtUtcNow;
                        this.Broadcast(new SrvrGenericMsg(SrvrMsgType.RT_DESCRIPTIONS));
                    }

                    if (dtUtcNow - m_dtLastMonitorAudit >= Utility.OneHour)
                    {
                        m_dtLastMonitorAudit = dtUtcNow;
                        AuditMonitors();
                    }


                    if (null != m_metrics)
                        m_metrics.Pulse();
                }
                else
                {
                    Start();
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.SYSTEM_ERR, "RTServer::Pulse {0}", ex);
            }

            finally
            {
                s.Stop();
                if (s.ElapsedMilliseconds > 1500)
                    Logger.Log(Level.SYSTEM_WARN, "RTServer::Pulse() took {0}", s.Elapsed);
            }

        }

        /// <summary>
        /// A handle with no client is ignored without a log; the lookup takes the reader lock.
        /// </summary>
        public void SendMsg(long clientHandle, SrvrMsg msg)
        {
            RTClientProxy client = GetClient(clientHandle);
            if (client != null)
            {
                client.SendMsg(msg);
            }
        }

        protected System.DateTime m_dtLastConnectionsAudit = System.DateTime.Now;
        protected System.DateTime m_dtLastMonitorAudit = System.DateTime.Now;
        protected System.DateTime m_dtStartAttempted = DateTime.MinValue;

        /// <summary>
        /// Returns without queuing while no queue exists. When the count read before locking
        /// exceeds OutboundMessageQueueCriticalThreshold, the whole queue is dropped by setting it
        /// to null, this message is not queued, and the sender loop exits on seeing null; a later
        /// Pulse recreates queue and thread. For example with a threshold of 1000 and 1001 entries
        /// queued, the next call discards all 1001.
        /// </summary>
        public void QueueOutboundMessage(long clientHandle, RecyclableMemoryStream ms, SrvrMsgType msgType)
        {
            if (OutboundMessageQueue == null)
                return;

            var count = OutboundMessageQueue.Count;
            if (count > StatisticGlobal.Settings.OutboundMessageQueueCriticalThreshold)
            {
                lock (m_outboundMessageQueueSyncObj)
                    OutboundMessageQueue = null;

                Logger.Log(Level.SYSTEM_ERR, "Outbound Message Queue count {0} has exceeded the configured value of OutboundMessageQueueCriticalThreshold {1}. Taking corrective action.", count, StatisticGlobal.Settings.OutboundMessageQueueCriticalThreshold);
                
                return;
            }

            // Checks for null again under the lock, since the queue may have been dropped after
            // the first check.
            lock (m_outboundMessageQueueSyncObj)
            {
                if (OutboundMessageQueue == null)
                    return;
                OutboundMessageQueue.Enqueue(new Tuple<long, RecyclableMemoryStream,SrvrMsgType>(clientHandle, ms, msgType));
            }
                
            // Wakes the background sender if it is waiting on an empty queue.
            m_messageQueuedEvent.Set();

        }

        /// <summary>
        /// Sums monitors over the current snapshot without taking m_lock.
        /// </summary>
        public int MonitorCount
        {
            get
            {
                var clients = m_latestClientList; 
                return clients.Sum(client => client.MonitorCount);
            }
        }

        /// <summary>
        /// Asks every client in the snapshot to drop its monitors for the given node key.
        /// </summary>
        public void RemoveMedia(Guid pkey)
        {
            var clients = this.m_latestClientList;
            foreach (RTClientProxy client in clients)
            {
                client.RemoveMonitorsForNode(pkey);
            }
        }

        /// <summary>
        /// Sends to each client in the snapshot taken at entry; clients added during the loop are
        /// missed. A send exception propagates to the caller after the slow-call check in finally.
        /// </summary>
        public void Broadcast(SrvrMsg msg)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                var clients = m_latestClientList;
                foreach (RTClientProxy client in clients)
                {
                    client.SendMsg(msg);
                }

            }

            finally
            {
                if (sw.ElapsedMilliseconds > 1500)
                    Logger.Log(Level.SYSTEM_WARN, "RTServer::Broadcast() took {0}", sw.Elapsed);
            }

        }

        /// <summary>
        /// Rejects an empty media key or a null or empty record with an error log, then hands the
        /// record to the enterprise manager.
        /// </summary>
        public void InjectACDRecord(Guid media, string record)
        {
            if (media == Guid.Empty)
            {
                Logger.Log(Level.SYSTEM_ERR, "Cannot inject record \"{0}\" to null media", record);
                return;
            }

            if (string.IsNullOrEmpty(record))
            {
                Logger.Log(Level.SYSTEM_ERR, "Cannot inject an empty record into the stream for media server {0}", media);
                return;
            }

            EnterpriseRTMsgMgr.InjectACDRecord(media, record);
        }

        /// <summary>
        /// Counts clients of one type in the snapshot.
        /// </summary>
        public int GetClientCount(ClientType type)
        {
            var clients = m_latestClientList;
            return clients.Count(rtClient => rtClient.ClientType == type);
        }

        internal jaltaRen.BAL.DataAnalysis.ObjectLinker.ObjectLinkerMgr ObjectLinkerMgr
        {
            get
            {
                return this.m_objLinkerMgr;
            }
        }

        public IEnterpriseRTMsgMgr EnterpriseRTMsgMgr
        {
            get 
            {
                return this.m_enterpriseRTMsgMgr; 
            }
        }

        /// <summary>
        /// Returns the first other logged-in client of the same type whose user name matches
        /// ignoring case under the invariant culture, skipping the connection with the given
        /// handle, or null when none matches.
        /// </summary>
        internal RTClientProxy FindDifferentClientByUserName(long clientHandle, string userName, ClientType clientType)
        {
            var clients = m_latestClientList;
            foreach (RTClientProxy client in clients)
            {
                if (client.ClientHandler.Handle != clientHandle && client.IsLoggedIn && client.ClientType == clientType && String.Compare(client.UserName, userName, true, CultureInfo.InvariantCulture) == 0)
                {
                    return client;
                }
            }
            return null;
        }


        /// <summary>
        /// Removes the user's timer, then disables, stops and disposes it. A user without a timer
        /// is only logged at debug level; a null value stored under the name throws
        /// InvalidOperationException.
        /// </summary>
        internal void CancelLogoutTimer(string userName)
        {
            System.Timers.Timer timer;

            if (m_timers.TryRemove(userName, out timer))
            {
                if (timer != null)
                {
                    if (Logger.ShouldLog(Level.SYSTEM_DEBUG))
                        Logger.Log(Level.SYSTEM_DEBUG, "CancelLogoutTimer: Attempting to cancel logout timer for user ({0})", userName);

                    timer.Enabled = false;
                    timer.Stop();
                    timer.Dispose();

                    Logger.Log(Level.SYSTEM_TRACE, "CancelLogoutTimer: Successfully canceled logout timer for user ({0})", userName);
                }
                else
                {
                    throw new InvalidOperationException("Dictionary value is Null");
                }
            }
            else
            {
                if (Logger.ShouldLog(Level.SYSTEM_DEBUG))
                    Logger.Log(Level.SYSTEM_DEBUG, "CancelLogoutTimer: Couldn't cancel logout timer for user ({0})", userName);
            }

        }


        /// <summary>
        /// Reads IgniteLogoutTimerInterval in seconds and clamps it to 2..7200. A missing setting
        /// converts to 0 and so becomes 2 seconds; a value that cannot be converted gives 10; "45"
        /// gives 45 plus a warning because it is over 30; "9000" gives 7200. Any existing timer for
        /// the user is cancelled first, and the dictionary keeps at most one per user name.
        /// </summary>
        internal void SetLogoutTimer(string userName)
        {
            if (Logger.ShouldLog(Level.SYSTEM_DEBUG))
                Logger.Log(Level.SYSTEM_DEBUG, "Attempting to set up timer to log out user ({0})", userName);

            TimeSpan timeToLogout = TimeSpan.Zero;
            try
            {
                timeToLogout = System.TimeSpan.FromSeconds(Convert.ToInt32(ConfigurationManager.AppSettings["IgniteLogoutTimerInterval"]));
            }
            catch
            {
                timeToLogout = System.TimeSpan.FromSeconds(10);
            }
            finally
            {
                if (timeToLogout.TotalSeconds < 2)
                    timeToLogout = System.TimeSpan.FromSeconds(2);

                if (timeToLogout.TotalSeconds > 7200)
                    timeToLogout = System.TimeSpan.FromSeconds(7200);

                if (timeToLogout.TotalSeconds > 30)
                    Logger.Log(Level.SYSTEM_WARN, "IgniteLogoutTimerInterval has been set to {0} seconds. This means an Ignite client can be disconnected for that duration and its agents still considered logged in.", (int)timeToLogout.TotalSeconds);
            }

            if (m_timers.ContainsKey(userName))
            {
                CancelLogoutTimer(userName);
            }

            var timer = new System.Timers.Timer(timeToLogout.TotalMilliseconds);

            // The handler captures userName. System.Timers.Timer repeats by default, and
            // LogoutAgent ends by cancelling and disposing this timer.
            timer.Elapsed += (sender, args) => LogoutAgent(userName);
            timer.Enabled = true;
            timer.Start();

            // TryAdd fails only if another call stored a timer for this user after the cancel
            // above; the new timer is then stopped and disposed and the stored one kept.
            if (!m_timers.TryAdd(userName, timer))
            {
                Logger.Log(Level.SYSTEM_TRACE, "Failed to set up timer to log out user ({0}) in {1} seconds.", userName, (int)timeToLogout.TotalSeconds);
                timer.Enabled = false;
                timer.Stop();
                timer.Dispose();
            }
            else
            {
                Logger.Log(Level.SYSTEM_TRACE, "Successfuly set up timer to log out user ({0}) in {1} seconds.", userName, (int)timeToLogout.TotalSeconds);
            }
        }

        /// <summary>
        /// Logs out the user's agents through the enterprise manager when one is set, then removes
        /// the user's timer. Called from the timer's Elapsed handler and directly from
        /// DisconnectClient for an employee with a pending logout; when no timer exists the cancel
        /// only logs at debug level.
        /// </summary>
        private void LogoutAgent(object stateInfo)
        {
            var userName = stateInfo as string;
            if (m_enterpriseRTMsgMgr != null)
            {
                //
                // Old MCC agents are logged out here if they are pending logout.
                //
                m_enterpriseRTMsgMgr.LogoutMCCAgentsOnIgniteDisconnect(userName);


                //
                // New OffBoard Agents don't need the Pending logout and are explicitly logged out here.
                //
                m_enterpriseRTMsgMgr.LogoutOffBoardAgents(userName);

            }

            CancelLogoutTimer(userName);

            Logger.Log(Level.SYSTEM_WARN, "Logged out user ({0}) due to logout timer", userName);
        }

        #region Protected

        /// <summary>
        /// When a server exists but m_port differs from its port, the old server is stopped if
        /// listening, unhooked and dropped, and m_dtStartAttempted is set to 55 seconds ago so
        /// Start's one-minute check passes 5 seconds later. A new server is then built for m_port
        /// if none exists and its events are attached; it is not started here.
        /// </summary>
        protected virtual void InitTcpServer()
        {
            if (null != m_server && m_port != m_server.Port)
            {
                // if someone went into memory and changed the defined SystemParameter for Realtime Port, we need to override the original to make sure it is bound correctly
                if (m_server.IsListenning)
                {
                    Logger.Log(Level.SYSTEM_WARN, "Enterprise realtime server - detected a change in the realtime port. Restarting the realtime server. All clients will be disconnected");
                    this.Stop();
                }

                m_dtStartAttempted = (DateTime.Now - c_tsCheckListeningStatus) + TimeSpan.FromSeconds(5);
                RemoveServerEvents();
                m_server = null;

            }

            if ( null == m_server )
            {
                m_server = new jaltaRen.Net.Sockets.Server(m_port);
                RegisterForServerEvents();
            }


        }

        /// <summary>
        /// Creates metrics once, and only with a non-null monitor and a positive tick length;
        /// otherwise m_metrics stays null and every metrics update in the class is skipped.
        /// </summary>
        protected void SetupInstrumentationMetrics(IRTServerStatusMonitor statusMonitor, int instrumentationTickLength)
        {
            if (null != statusMonitor && instrumentationTickLength > 0 && m_metrics == null)
            {
                m_metrics = new RTServerMetrics(this, statusMonitor, m_monitorMessagePool, instrumentationTickLength);
            }
        }

        internal RTServerMetrics m_metrics;

        /// <summary>
        /// Reads under the reader lock and returns null for an unknown handle.
        /// </summary>
        protected virtual RTClientProxy GetClient(long clientHandle)
        {
            RTClientProxy client;
            this.m_lock.AcquireReaderLock(m_lockTimeout);
            try
            {
                if(!m_clients.TryGetValue(clientHandle, out client))
                {
                    return null;
                }
            }
            finally
            {
                this.m_lock.ReleaseReaderLock();
            }

            return client;
        }

        /// <summary>
        /// Handles a new socket: a proxy is created and stored only when no client holds this
        /// handle yet, and the found or new client then gets a connection acknowledgement carrying
        /// whether it was added. If CreateClient throws, client stays null and no acknowledgement
        /// is sent.
        /// </summary>
        protected virtual void AddClient(ClientHandler clientSocket)
        {
            var bAdded = false;
            RTClientProxy client = null;

            try
            {
                //
                // make sure new client's socket handle is unique
                //
                client = this.GetClient(clientSocket.Handle);
                if (client == null)
                {
                    client = this.CreateClient(clientSocket);
                    this.AddClient(client);
                    // bAdded is true only when the client was actually added.
                    // The acknowledgement is still sent in the finally for a duplicate handle,
                    // where bAdded is false.
                    bAdded = true;

                    Logger.Log(Level.SYSTEM_TRACE, "Enterprise realtime server - RT client ({0}) connected. Number of clients: {1}", client.ConnectionDesc, ClientCount);
                }
                else
                {
                    Logger.Log(Level.SYSTEM_ERR, "RTServer::AddClient - RT client ({0}) is already connected", client.ConnectionDesc);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.SYSTEM_ERR, "RTServer::AddClient {0}", ex);
            }
            finally
            {
                if (client != null)
                {
                    client.SendMsg(new SrvrConnectionAckMsg(bAdded));
                }
            }
        }
        protected virtual RTClientProxy CreateClient(ClientHandler clientSocket)
        {
            RTClientProxy client = new RTClientProxy(this, this.m_monitorMessagePool, clientSocket );
            return client;
        }
        /// <summary>
        /// Stores the client under its socket handle, replacing any entry with that handle, and
        /// republishes the snapshot while still holding the writer lock. After release the table is
        /// checked again and an error is logged if the handle is absent.
        /// </summary>
        protected virtual void AddClient(RTClientProxy client)
        {
            this.m_lock.AcquireWriterLock(m_lockTimeout);
            try
            {
                m_clients[client.ClientHandler.Handle] = client;
                this.m_latestClientList = this.CopyClients();
                
            }
            finally
            {
                this.m_lock.ReleaseWriterLock();

                if (!this.m_clients.ContainsKey(client.ClientHandler.Handle))
                {
                    Logger.Log(Level.SYSTEM_ERR, "Failed to add {0}, {1}, {2}", client.ConnectionDesc, client.UserName, client.ClientType);
                }
            }
        }

        /// <summary>
        /// Ignores a null handler. Removing an unknown handle changes nothing, though the snapshot
        /// is still rebuilt.
        /// </summary>
        protected virtual void RemoveClient(ClientHandler clientHandler)
        {
            if (clientHandler == null)
            {
                return;
            }

            this.m_lock.AcquireWriterLock(m_lockTimeout);

            try
            {
                m_clients.Remove(clientHandler.Handle);
                this.m_latestClientList = this.CopyClients();
            }
            finally
            {
                this.m_lock.ReleaseWriterLock();

                if (m_clients.ContainsKey(clientHandler.Handle))
                {
                    Logger.Log(Level.SYSTEM_ERR, "Failed to remove {0}", clientHandler.RemoteEndPoint);
                }

            }
        }

        /// <summary>
        /// Both passes use the one snapshot read here, so a client removed during the inbound pass
        /// is still pulsed outbound in this cycle.
        /// </summary>
        protected virtual void PulseClients()
        {
            var copyClients = this.m_latestClientList; 
            this.PulseInboundClients(copyClients);

            //
            // The client can be closed on the outbound call. We must make sure 
            // to go last.
            //
            this.PulseOutboundClients(copyClients);
        }

        /// <summary>
        /// Per client: sends pending outbound messages, folds its per-cycle counters into the
        /// server metrics, and tests for timeout or a broken sequence; an exception in one client
        /// is logged and the loop goes on. Bad clients are then dropped: with a live handler
        /// through DisconnectClient and Close, otherwise by finding the same proxy in the table
        /// under the writer lock and removing it.
        /// </summary>
        private void PulseOutboundClients(IEnumerable<RTClientProxy> clients)
        {
            //
            // there can be some bad clients in the list that need to be removed,
            // however we cannot do removal in here as we have enumerator open.
            // We'll do the removal after enumerator completes
            //
            var badClients = new List<RTClientProxy>();

            var sw = Stopwatch.StartNew();
            foreach (var client in clients)
            {
                try
                {
                    client.PulseOutboundMessages();
                    this.UpdateClientMetrics(client);
                    if (this.HasClientGoneBad(client))
                    {
                        badClients.Add(client);
                    }
                }

                catch (Exception ex)
                {
                    Logger.Log(Level.SYSTEM_ERR, "RTServer::PulseOutboundMessages {0}", ex);
                }
            }

            sw.Stop();
            if (sw.ElapsedMilliseconds > 1500)
                Logger.Log(Level.SYSTEM_WARN, "RTServer::PulseOutboundMessages took {0}", sw.Elapsed);

            // Restarted so the second warning measures only the disconnect pass.
            sw.Restart();
            foreach (var badClient in badClients)
            {
                if (badClient.ClientHandler != null)
                {
                    this.DisconnectClient(badClient.ClientHandler); // does a RemoveClient(handler);
                    badClient.ClientHandler.Close();
                }
                else
                { // in this scenario, the ClientHandler actual has been closed
                    this.m_lock.AcquireWriterLock(m_lockTimeout);

                    try
                    {
                        // we need to relax the logic to be by instance
                        RTClientProxy badDictHandle = m_clients.Values.FirstOrDefault(aValue => aValue.Equals(badClient));
                        if (badDictHandle != null)
                        {
                            m_clients.Remove(badDictHandle.Handle);
                            if (Logger.ShouldLog(Level.SYSTEM_DEBUG))
                                Logger.Log(Level.SYSTEM_DEBUG, "RTServer::PulseOutboundClients - Removing bad client with null handle value from LatestClientList");
                            this.m_latestClientList = this.CopyClients();
                        }
                    }
                    finally
                    {
                        this.m_lock.ReleaseWriterLock();
                    }
                }
            }

            sw.Stop();
            if (sw.ElapsedMilliseconds > 1500)
                Logger.Log(Level.SYSTEM_WARN, "RTServer::Disconnect clients took {0}", sw.Elapsed);

        }

        /// <summary>
        /// Runs every Pulse while the background outbound setting is on. It creates the queue if
        /// missing; with no sender thread it starts one on the very first run, restarts it when the
        /// last start was less than a day ago, and otherwise stops the whole server, which Pulse
        /// later restarts through Start. Recording the time afterwards means that, after such a
        /// stop, the next listening cycle restarts the thread.
        /// </summary>
        private void CheckOutboundClientsBackgroundThread()
        {

            if (StatisticGlobal.Settings.PulseOutboundClientsOnBackgroundThread)
            {
                lock (m_outboundMessageQueueSyncObj)
                {
                    if (OutboundMessageQueue == null)
                        OutboundMessageQueue = new Queue<Tuple<long, RecyclableMemoryStream,SrvrMsgType>>();
                }

                if (m_processOutboundMessagesThread == null)
                {
                    if (m_lastOutboundMessageQueueCriticalDT == DateTime.MinValue)
                    {
                        Logger.Log(Level.SYSTEM_TRACE, "RTServer::CheckOutboundClientsBackgroundThread() - Starting Process Outbound Message Queue thread.");
                        StartOutboundQueueProcessingThread();
                    }
                    else if (DateTime.Now.Subtract(m_lastOutboundMessageQueueCriticalDT).Ticks < TimeSpan.FromDays(1).Ticks)
                    {
                        Logger.Log(Level.SYSTEM_ERR, "RTServer::CheckOutboundClientsBackgroundThread() - Restarting Process Outbound Message Queue thread. Some clients may lose Monitor data.");
                        StartOutboundQueueProcessingThread();
                    }
                    else
                    {
                        Logger.Log(Level.SYSTEM_ERR, "RTServer::CheckOutboundClientsBackgroundThread() - Outbound Message Queue thread ended. Restarting RTServer. Some clients may lose Monitor data.");
                        (this as RTServer).Stop();
                    }

                    m_lastOutboundMessageQueueCriticalDT = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Checks the setting again, then creates and starts a named background thread, which does
        /// not keep the process alive at shutdown.
        /// </summary>
        private void StartOutboundQueueProcessingThread()
        {
            if (StatisticGlobal.Settings.PulseOutboundClientsOnBackgroundThread)
            {
                lock (m_outboundMessageQueueSyncObj)
                {
                    m_processOutboundMessagesThread = new Thread(ProcessOutboundMessageQueue);
                    m_processOutboundMessagesThread.Name = "Process Outbound Message Queue thread";
                    m_processOutboundMessagesThread.IsBackground = true;
                    m_processOutboundMessagesThread.Start();
                }
            }
        }

        /// <summary>
        /// Each turn reads the count under the lock; when empty it waits up to 20 seconds for
        /// m_messageQueuedEvent and warns on timeout. When not empty it copies the whole queue to
        /// an array and clears it under the lock, then sends each entry outside the lock. The loop
        /// exits when the queue is null, and the thread field is then cleared.
        /// </summary>
        private void ProcessOutboundMessageQueue()
        {
            // Creates the queue under the lock only if CheckOutboundClientsBackgroundThread has
            // not already created it, so messages enqueued before the thread started are kept.
            lock (m_outboundMessageQueueSyncObj)
            {
                if (OutboundMessageQueue == null)
                    OutboundMessageQueue = new Queue<Tuple<long, RecyclableMemoryStream, SrvrMsgType>>();
            }

            // Per-batch tallies, cleared each turn: a (count, bytes) pair per client and message
            // type, and a (count, bytes) total per client. For example two messages of one type
            // with 100 and 50 bytes to one client give (2, 150) in both maps.
            var clientMetrics = new Dictionary<RTClientProxy, Dictionary<SrvrMsgType, Tuple<int, long>>>();
            var msgCountAndSizeMetrics = new Dictionary<RTClientProxy, Tuple<int, long>>();
            var sw = new System.Diagnostics.Stopwatch();
            var token = new Token("PulseOutboundClientMetrics");

            while (true)
            {
                clientMetrics.Clear();
                msgCountAndSizeMetrics.Clear();

                if (OutboundMessageQueue == null)
                    break;

                int count;
                lock (m_outboundMessageQueueSyncObj)
                    count = OutboundMessageQueue != null ? OutboundMessageQueue.Count : 0;

                // After a successful wait, count is still the 0 read above, so nothing is sent
                // this turn and the next turn reads the count again.
                if (count == 0 && !m_messageQueuedEvent.WaitOne(20000, false))
                    Logger.Log(Level.SYSTEM_WARN, "RTServer::ProcessOutboundMessageQueue - No Outbound message has been enqueued for 20s.");

                if (count > 0)
                {
                    Tuple<long, RecyclableMemoryStream, SrvrMsgType>[] pendingMessages = null;

                    lock (m_outboundMessageQueueSyncObj)
                    {
                        if (OutboundMessageQueue != null)
                        {
                            pendingMessages = OutboundMessageQueue.ToArray();
                            OutboundMessageQueue.Clear();
                        }
                    }

                    if (pendingMessages != null)
                    {
                        sw.Restart();
                        foreach (var message in pendingMessages)
                        {

                            // A queue dropped during a batch abandons the rest of that batch, and
                            // the outer loop then exits.
                            if (OutboundMessageQueue == null)
                            {
                                break;
                            }

                            // The client is looked up in the published snapshot, which is never
                            // changed after it is handed out, so this background thread needs no
                            // lock.
                            var client = m_latestClientList.FirstOrDefault(c => c.ClientHandler != null && c.ClientHandler.Handle == message.Item1);

                            // Entries whose client is no longer in the snapshot are logged and
                            // skipped, so their messages are never sent.
                            if (client != null)
                            {

                                if (!clientMetrics.ContainsKey(client))
                                {
                                    clientMetrics.Add(client, new Dictionary<SrvrMsgType, Tuple<int, long>>());
                                    msgCountAndSizeMetrics.Add(client, new Tuple<int, long>(0, 0L));
                                }

                                var messageTypeList = clientMetrics[client];

                                if (!messageTypeList.ContainsKey(message.Item3))
                                    messageTypeList.Add(message.Item3, new Tuple<int, long>(0, 0L));

                                // Tuple is immutable, so each tally is replaced by a new pair with
                                // the count plus one and the stream's Length added to the bytes.
                                messageTypeList[message.Item3] = new Tuple<int, long>(messageTypeList[message.Item3].Item1 + 1, messageTypeList[message.Item3].Item2 + message.Item2.Length);
                                clientMetrics[client] = messageTypeList;

                                msgCountAndSizeMetrics[client] = new Tuple<int, long>(msgCountAndSizeMetrics[client].Item1 + 1, msgCountAndSizeMetrics[client].Item2 + message.Item2.Length);

                                client.SendMsgImmediate(message.Item2, message.Item3);
                            }
                            else
                            {
                                Logger.Log(Level.SYSTEM_ERR, "ProcessOutboundMessageQueue() - Unable to find Client with handle {0}.", message.Item1);
                            }
                        }
                        sw.Stop();

                        foreach (var clientMetric in clientMetrics)
                        {
                            if (msgCountAndSizeMetrics.ContainsKey(clientMetric.Key))
                            {
                                var countAndSizeMetric = msgCountAndSizeMetrics[clientMetric.Key];

                                // Only clients whose batch total exceeds
                                // MinSizeInBytesForBackgroundClientThreadLogging get the per-type
                                // breakdown and totals logged.
                                if (countAndSizeMetric.Item2 > StatisticGlobal.Settings.MinSizeInBytesForBackgroundClientThreadLogging)
                                {
                                    Logger.Log(Level.SYSTEM_WARN, token, "RTClient Sending Metrics for Client on Background Thread: [{0}]", clientMetric.Key.ConnectionDesc);

                                    var messageTypes = clientMetric.Value;

                                    foreach (var messageType in messageTypes)
                                    {
                                        Logger.Log(Level.SYSTEM_WARN, token, "MsgType: [{0}] MsgCount: [{1}] MsgSizeInBytes: [{2}]", messageType.Key, messageType.Value.Item1, messageType.Value.Item2);
                                    }

                                    Logger.Log(Level.SYSTEM_WARN, token, "Total Messages Sent: [{0}] Total Size in Bytes: [{1}]", countAndSizeMetric.Item1, countAndSizeMetric.Item2);
                                }
                            }
                        }

                        // Times only the send loop, not the logging above; one second or more
                        // gives a warning with the batch size.
                        if (sw.ElapsedMilliseconds >= 1000)
                            Logger.Log(Level.SYSTEM_WARN, token, "OutboundMessageQueue took: {0} duration to process {1} messages in one loop", sw.Elapsed, pendingMessages.Length);
                    }
                }
            }

            m_processOutboundMessagesThread = null;
        }

        /// <summary>
        /// Reads the count under the lock and only warns; dropping the queue happens only at the
        /// critical threshold in QueueOutboundMessage.
        /// </summary>
        private void outboundQueueTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (StatisticGlobal.Settings.PulseOutboundClientsOnBackgroundThread)
            {
                int count;

                lock (m_outboundMessageQueueSyncObj)
                    count = OutboundMessageQueue != null ? OutboundMessageQueue.Count : 0;

                var warningThreshold = StatisticGlobal.Settings.OutboundMessageQueueWarningThreshold;
                if (count > warningThreshold)
                {
                    Logger.Log(Level.SYSTEM_WARN, "RTServer::CheckOutboundMessageQueueSize - OutboundMessageQueue.Count {0} is greater than StatisticGlobal.Settings.OutboundMessageQueueWarningThreshold {1} ", count, warningThreshold);
                }
            }
        }

        /// <summary>
        /// Timeout is tested first, so a client that has both timed out and broken its sequence is
        /// counted only as timed out. True puts the client on the disconnect list in
        /// PulseOutboundClients.
        /// </summary>
        private bool HasClientGoneBad(RTClientProxy client)
        {
            if (client.HasTimedOut)
            {
                this.HandleClientTimeout(client);
                return true;
            }

            if (!client.MsgSequencer.IsValidIncomingSequence)
            {
                this.HandleBadClient(client);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Logs the previous and current incoming sequence numbers and increments the bad-client
        /// counter when metrics exist.
        /// </summary>
        private void HandleBadClient(RTClientProxy client)
        {
            Logger.Log(Level.SYSTEM_ERR, "RTServer::PulseClients - Client msg sequence is broken for RT client {0} - LastSeq:[{1}] ThisSeq:[{2}] - Closing the connection ...", client.ConnectionDesc, client.MsgSequencer.PreviousIncoming, client.MsgSequencer.CurrentIncoming);
            if (null != m_metrics)
                m_metrics.BadClientCount++;
        }

        private void HandleClientTimeout(RTClientProxy client)
        {
            Logger.Log(Level.SYSTEM_ERR, "RTServer::PulseClients - Realtime server has timed out on RT client {0}. Logged In [{1}].  Client Type {2} Closing the connection ...", client.ConnectionDesc, client.IsLoggedIn, client.ClientType);
            if (null != m_metrics)
                m_metrics.TimedOutClientCount++;
        }

        /// <summary>
        /// Adds the client's per-cycle byte and message counts, including the per-type arrays index
        /// by index, into the server metrics, then resets the client's counters whether or not
        /// metrics exist, so each cycle is counted once. The server arrays must be at least as long
        /// as the client's arrays.
        /// </summary>
        private void UpdateClientMetrics(RTClientProxy client)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                if (m_metrics != null)
                {
                    m_metrics.BytesSentThisCycle += client.Metrics.BytesSentThisCycle;
                    m_metrics.BytesReceivedThisCycle += client.Metrics.BytesReceivedThisCycle;

                    m_metrics.MessagesSentThisCycle += client.Metrics.MessagesSentThisCycle;
                    m_metrics.MessagesReceivedThisCycle += client.Metrics.MessagesReceivedThisCycle;

                    for (int i = 0; i != client.Metrics.MessagesReceivedByTypeThisCycle.Length; ++i)
                    {
                        m_metrics.MessagesReceivedByType[i] += client.Metrics.MessagesReceivedByTypeThisCycle[i];
                    }
                    for (int i = 0; i != client.Metrics.MessagesSentByTypeThisCycle.Length; ++i)
                    {
                        m_metrics.MessagesSentByType[i] += client.Metrics.MessagesSentByTypeThisCycle[i];
                    }
                }

                client.ResetMetrics();

            }
            finally
            {
                if (sw.ElapsedMilliseconds > 1500)
                    Logger.Log(Level.SYSTEM_WARN, "RTServer::UpdateClientMetrics() took {0}", sw.Elapsed);
            }
        }
        /// <summary>
        /// Passes m_messageProcessCountPerCycle to each client's inbound pulse; an exception from
        /// one client is logged and the rest still run.
        /// </summary>
        private void PulseInboundClients(IEnumerable<RTClientProxy> clients)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                foreach (RTClientProxy client in clients)
                {
                    try
                    {
                        client.PulseInboundMessages(m_messageProcessCountPerCycle);
                    }

                    catch (Exception ex)
                    {
                        Logger.Log(Level.SYSTEM_ERR, "RTServer::PulseInboundClients {0}", ex);
                    }

                }

            }
            finally
            {
                if (sw.ElapsedMilliseconds > 1500)
                    Logger.Log(Level.SYSTEM_WARN, "RTServer::PulseInboundClients() took {0}", sw.Elapsed);
            }

        }
        /// <summary>
        /// Both parameterless wrappers do nothing without an ObjectLinkerMgr and otherwise act on
        /// its StatisticManager.
        /// </summary>
        protected virtual void ResetTemporaryStats()
        {
            if (this.m_objLinkerMgr == null)
            {
                return;
            }
            this.ResetTemporaryStats(m_objLinkerMgr.StatisticManager);
        }

        
        protected virtual void WaitOnTemporaryStats()
        {
            if (this.m_objLinkerMgr == null)
            {
                return;
            }
            this.WaitOnTemporaryStats(m_objLinkerMgr.StatisticManager);
        }

        /// <summary>
        /// Ends the cycle that WaitOnTemporaryStats began: each employee's out-of-adherence delta
        /// is reset, which lets its delta writes run again.
        /// </summary>
        protected void ResetTemporaryStats(StatisticMgr deviceMgr)
        {
            if (deviceMgr == null)
                return;

            foreach (Employee employee in deviceMgr.Employees.Values)
            {
                employee.ResetOutOfAdherence();
            }
        }

        /// <summary>
        /// Waits on each employee in turn, so the total time is the sum of the waits, and over 1.5
        /// seconds is logged. A null manager returns at once, still passing through the timing
        /// check.
        /// </summary>
        protected void WaitOnTemporaryStats(StatisticMgr deviceMgr)
        {
            Stopwatch sw = Stopwatch.StartNew();

            try
            {
                if (deviceMgr == null)
                    return;

                foreach (Employee employee in deviceMgr.Employees.Values)
                {
                    employee.WaitOnTemporaryStats();
                }
            }
            finally
            {
                if (sw.ElapsedMilliseconds > 1500)
                    Logger.Log(Level.SYSTEM_WARN, "RTServer:WaitOnTemporaryStats() took {0}", sw.Elapsed);

            }
        }

        /// <summary>
        /// Asks each client in the snapshot to audit its monitors; Pulse calls this at most once an
        /// hour.
        /// </summary>
        protected void AuditMonitors()
        {
            var sw = Stopwatch.StartNew();

            try
            {
                var clients = m_latestClientList;
                foreach (RTClientProxy client in clients)
                {
                    client.AuditMonitors();
                }

            }
            finally
            {
                if (sw.ElapsedMilliseconds > 1500)
                    Logger.Log(Level.SYSTEM_WARN, "RTServer::AuditMonitors() took {0}", sw.Elapsed);

            }
        }


        #endregion
        #region Events

        public event EventHandler<ClientCountChangedEventArgs> ClientCountChanged;
        /// <summary>
        /// The event is copied to a local first, so a handler removed on another thread between the
        /// null check and the call cannot leave a null to invoke.
        /// </summary>
        protected void OnClientCountChanged(ClientCountChangedEventArgs args)
        {
            var handler = ClientCountChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Must be paired with RemoveServerEvents before m_server is replaced, as InitTcpServer
        /// does, so a discarded server no longer calls into this instance.
        /// </summary>
        protected void RegisterForServerEvents()
        {
            m_server.ServerStarted += new jaltaRen.Net.Sockets.Server.StartedEvent(this.server_ServerStarted);
            m_server.ServerStopped += new jaltaRen.Net.Sockets.Server.StoppedEvent(this.server_ServerStopped);
            m_server.ServerError += new jaltaRen.Net.Sockets.Server.ErrorEvent(this.server_ServerError);
            m_server.ClientConnected += new jaltaRen.Net.Sockets.Server.ClientConnectedEvent(this.server_ClientConnected);
            m_server.ClientDisconnected += new jaltaRen.Net.Sockets.Server.ClientDisonnectedEvent(this.server_ClientDisconnected);
            m_server.ClientSendBufferOverflowed += new jaltaRen.Net.Sockets.Server.ClientSendBufferOverflowedEvent(this.server_ClientSendBufferOverflowed);

            m_server.ClientManagerCrashed += server_ClientManagerCrashed;
            m_server.ClientDataReceived += new jaltaRen.Net.Sockets.Server.ClientDataReceivedEvent(this.server_ClientDataReceived);
            m_server.ClientError += new jaltaRen.Net.Sockets.Server.ClientErrorEvent(this.server_ClientError);
        }

        /// <summary>
        /// Unsubscribing with new delegate instances works because delegates compare equal when
        /// target and method match.
        /// </summary>
        protected void RemoveServerEvents()
        {
            m_server.ServerStarted -= new jaltaRen.Net.Sockets.Server.StartedEvent(this.server_ServerStarted);
            m_server.ServerStopped -= new jaltaRen.Net.Sockets.Server.StoppedEvent(this.server_ServerStopped);
            m_server.ServerError -= new jaltaRen.Net.Sockets.Server.ErrorEvent(this.server_ServerError);
            m_server.ClientConnected -= new jaltaRen.Net.Sockets.Server.ClientConnectedEvent(this.server_ClientConnected);
            m_server.ClientDisconnected -= new jaltaRen.Net.Sockets.Server.ClientDisonnectedEvent(this.server_ClientDisconnected);
            m_server.ClientSendBufferOverflowed -= new jaltaRen.Net.Sockets.Server.ClientSendBufferOverflowedEvent(this.server_ClientSendBufferOverflowed);

            m_server.ClientManagerCrashed -= server_ClientManagerCrashed;
            m_server.ClientDataReceived -= new jaltaRen.Net.Sockets.Server.ClientDataReceivedEvent(this.server_ClientDataReceived);
            m_server.ClientError -= new jaltaRen.Net.Sockets.Server.ClientErrorEvent(this.server_ClientError);
        }

        /// <summary>
        /// Empties the client table and snapshot on every start, so no client survives a restart.
        /// </summary>
        protected void server_ServerStarted(object sender, EventArgs args)
        {
            Logger.Log(Level.SYSTEM_TRACE, "Enterprise realtime server - Realtime server at {0}:{1} has started. Ready to receive connections from Contact Center Clients", m_host, m_port);

            this.m_lock.AcquireWriterLock(m_lockTimeout);
            try
            {
                this.m_clients.Clear();
                this.m_latestClientList = this.CopyClients();
            }
            finally
            {
                this.m_lock.ReleaseWriterLock();
            }
        }

        protected void server_ServerStopped(object sender, EventArgs args)
        {
            Logger.Log(Level.SYSTEM_TRACE, "Enterprise realtime server - Realtime server at {0}:{1} has stopped", m_host, (m_server != null) ? m_server.Port : m_port);
        }

        protected void server_ServerError(object sender, ErrorEventArgs args)
        {
            Logger.Log(Level.SYSTEM_ERR, "RTServer::ServerError handler - Realtime server at {0}:{1} server error. Code: {2}, msg: {3}", m_host, m_port, args.ErrorCode, args.Message);
        }

        /// <summary>
        /// Compares ClientCount before and after AddClient, so a rejected duplicate handle raises
        /// no ClientCountChanged event.
        /// </summary>
        protected void server_ClientConnected(object sender, EventArgs args)
        {
            int iClientCount = this.ClientCount;
            this.AddClient(sender as ClientHandler);

            if (iClientCount != ClientCount)
            {
                this.OnClientCountChanged(new ClientCountChangedEventArgs(ClientCount));
            }
        }

        /// <summary>
        /// The event fires only when DisconnectClient actually removed a client, so a disconnect
        /// for an unknown handle raises nothing.
        /// </summary>
        protected void server_ClientDisconnected(object sender, EventArgs args)
        {
            int iClientCount = this.ClientCount;

            this.DisconnectClient(sender as ClientHandler);

            if (iClientCount != ClientCount)
            {
                this.OnClientCountChanged(new ClientCountChangedEventArgs(ClientCount));
            }
        }

        /// <summary>
        /// For a known client, posts the overflow alarm naming its type and connection, then
        /// removes the client and closes the socket; ClientCountChanged is raised only when a
        /// client was removed.
        /// </summary>
        protected void server_ClientSendBufferOverflowed(object sender, EventArgs args)
        {
            var iClientCount = ClientCount;
            var handler = sender as ClientHandler;

            var client = GetClient(handler.Handle);
            if (client != null)
            {
                var clientName = AlarmUtil.JoinClassifiers(client.ClientType.ToString(), client.ConnectionDesc);
                AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.MessageQueueOfRealTimeClientOverflowed, clientName, true);
            }

            DisconnectClient(handler);
            handler.Close();

            if(iClientCount != ClientCount)
            {
                OnClientCountChanged(new ClientCountChangedEventArgs(ClientCount));
            }
        }

        protected void server_ClientManagerCrashed(object sender, EventArgs e)
        {
            var clientID = Host + ":" + ServerPort.ToString();
            AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.ClientManagmentThreadCrashed, clientID, true);
        }

        /// <summary>
        /// The client is looked up before RemoveClient because the table no longer holds it
        /// afterwards. For an Ignite client, the first employee whose LoginUserName matches exactly
        /// is logged out now if it has a pending logout; otherwise, or with no matching employee, a
        /// logout timer is set for the user name. Exceptions are logged, not thrown.
        /// </summary>
        protected void DisconnectClient(ClientHandler handler)
        {
            try
            {
                var client = GetClient(handler.Handle);
                RemoveClient(handler);

                if (client != null)
                {
                    // More granular approach to account for a MCC thick client not shutting down from Ignite and remaining available for the customer call.
                    // Ignite user names are non-unique
                    if (client.ClientType == ClientType.eIgnite)
                    {
                        var needsLogout = false;
                        var emp = this.m_objLinkerMgr == null ? null : this.m_objLinkerMgr.StatisticManager.Employees.Values.FirstOrDefault(x => x.LoginUserName.Equals(client.UserName));
                        if (emp != null)
                        {
                            needsLogout = emp.HasPendingLogout();
                            if (Logger.ShouldLog(Level.SYSTEM_DEBUG))
                                Logger.Log(Level.SYSTEM_DEBUG, "Employee {0} has pending logouts, logging out without timer.", emp.LoginUserName);
                        }
                        if (needsLogout)
                        {
                            LogoutAgent(client.UserName);
                        }
                        else
                        {
                            SetLogoutTimer(client.UserName);
                        }
                    }

                    Logger.Log(Level.SYSTEM_TRACE, "Enterprise realtime server - RT client ({0}) disconnected. RT client(s) count: {1}", client.ConnectionDesc, ClientCount);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.SYSTEM_ERR, "RTServer::DisconnectClient {0}", ex);
            }
        }

        /// <summary>
        /// Routes received bytes to the proxy for the sending socket; a null sender or unknown
        /// handle is logged and dropped. The exception log writes {null} for each client field when
        /// the lookup had not succeeded.
        /// </summary>
        protected void server_ClientDataReceived(object sender, DataEventArgs args)
        {
            RTClientProxy client = null;
            try
            {
                var handler = sender as ClientHandler;

                if (handler == null)
                {
                    Logger.Log(Level.SYSTEM_ERR, "Client data received but handler is null.");
                    return;
                }

                client = this.GetClient(handler.Handle);

                if (client == null)
                {
                    Logger.Log(Level.SYSTEM_ERR, "Client data received but client is null.");
                    return;
                }

                client.OnDataReceived(args.Data, args.Length);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.SYSTEM_ERR, "RTServer::ClientDataReceived exception - ClientType:{0}, Connection:{1}, TimedOut:{2}, LoggedIn:{3}, User:{4}{5}{6}", client != null ? client.ClientType.ToString() : "{null}", client != null ? client.ConnectionDesc : "{null}", client != null ? client.HasTimedOut.ToString() : "{null}", client != null ? client.IsLoggedIn.ToString() : "{null}", client != null ? client.UserName : "{null}", Environment.NewLine, ex);
            }
        }

        protected void server_ClientError(object sender, ErrorEventArgs args)
        {
            Logger.Log(Level.SYSTEM_ERR, "RTServer::ClientError handler - Realtime server at {0}:{1} client error. Code: {2}, msg: {3}", m_host, m_port, args.ErrorCode, args.Message);
        }

        /// <summary>
        /// Builds a new list from m_clients under a reader lock; callers assign it to
        /// m_latestClientList instead of editing the old snapshot. It is mostly called while the
        /// same thread holds the writer lock, and ReaderWriterLock lets that thread take the reader
        /// lock as well.
        /// </summary>
        protected List<RTClientProxy> CopyClients()
        {
            var sw = Stopwatch.StartNew();

            try
            {
                var clients = new List<RTClientProxy>();

                this.m_lock.AcquireReaderLock(m_lockTimeout);
                try
                {
                    foreach (var client in this.m_clients.Values)
                    {
                        clients.Add(client);
                    }
                }
                finally
                {
                    this.m_lock.ReleaseReaderLock();
                }

                return clients;
            }
            finally
            {
                if (sw.ElapsedMilliseconds > 1500)
                    Logger.Log(Level.SYSTEM_WARN, "RTServer::CopyClients() took {0}", sw.Elapsed);

            }
        }
        #endregion
        protected delegate void AsyncBroadcastDelegate();
    }

}
