/*
 * Serves one connected realtime client. Bytes from the socket are cut into client messages,
 * checked for sequence order and queued. The queue is later drained and each message is dispatched
 * to a handler for login, device control, alarms, call details, annotations or monitor
 * subscriptions. Subscriptions live in a dictionary keyed by statistic type and device pkey,
 * sometimes with an interval number or stream type appended. The owning server drives three entry
 * points in turn: OnDataReceived fills the inbound queue, PulseInboundMessages drains it and
 * retries pending monitors, and PulseOutboundMessages pushes changed monitor data.
 * SendMsgImmediate writes nothing but login results and watchdog messages until the client has
 * logged in.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;

using jaltaRen.RTStream;
using jaltaRen.Net.Sockets;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.ConcurrentAgents;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;

using jaltaRen.Realtime;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.Framework.Common.Logging;

using Microsoft.IO;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;

namespace jaltaRen.RTServer
{
    #region Class RTClientProxy
    /// <summary>
    /// This class is used to send and receive messages from RT Clients
    /// </summary>
    public class RTClientProxy : IMitaiRTClient
    {
        #region Protected Member Variables
        /// <summary>
        /// Owning server. It supplies the enterprise message manager, the object linker whose
        /// statistic manager resolves device pkeys, and the background outbound queue used by
        /// SendMsg.
        /// </summary>
        protected RTServer m_server;
        /// <summary>
        /// Pool that turns a SrvrMonitor into the update message carrying its current data. Every
        /// Add*Monitor method and ProcessMonitors build their sends through it.
        /// </summary>
        protected ServerMessagePool m_messagePool;
        protected ClientHandler m_clientHandler;
        /// <summary>
        /// Holds the tail of the last receive that did not form a whole message. OnDataReceived
        /// puts it in front of the next receive. An empty array means nothing is pending.
        /// </summary>
        protected byte[] m_incompleteMsgCache;
        /// <summary>
        /// Filled by ParseBuffer on the receive path and drained by ProcessInboundMessages on the
        /// pulse path. Both sides touch it only while holding m_queueLock.
        /// </summary>
        protected RTMessageQueue m_inboundMessageQueue;
        protected MemoryStream m_sendBuffer;
        /// <summary>
        /// Active subscriptions, keyed by MakeMonitorKey. Because a cancel type maps to the same
        /// statistic type as its add type, a cancel request rebuilds exactly the key its add
        /// request stored.
        /// </summary>
        protected Dictionary<string, SrvrMonitor> m_monitors;
        /// <summary>
        /// Time of the last one-second gate in PulseOutboundMessages. The forced send of every
        /// dirty monitor happens only when more than a second has passed since this value.
        /// </summary>
        protected DateTime m_dtLastSendCheckOneSec;
        protected DateTime m_dtLastSendCheckHalfSec;
        protected ClientType m_clientType;
        /// <summary>
        /// Set only by a successful OnLogin. HandleBasedOnType, VerifyLoggedIn and SendMsgImmediate
        /// all check it before doing anything other than login or watchdog traffic.
        /// </summary>
        protected bool m_bLoggedIn;
        /// <summary>
        /// Checks incoming sequence numbers in ParseBuffer. It also hands out outgoing numbers in
        /// SerializeMessage and can roll one back there.
        /// </summary>
        protected IMsgSequencer m_msgSequencer;
        /// <summary>
        /// Created only when the statistic manager has call tracking at construction time. While it
        /// is null, the call detail and annotation monitors skip tracker registration and
        /// PulseOutboundMessages skips the tracker pulse.
        /// </summary>
        protected RTCallIDTracker m_callIDTracker;
        /// <summary>
        /// Update interval given to PBX time monitors. It is shared by all proxies.
        /// </summary>
        protected static TimeSpan s_PBXTimeInterval = TimeSpan.FromSeconds(60);
        /// <summary>
        /// Monitor requests whose device could not be resolved yet, keyed like m_monitors. Each
        /// entry keeps the first request time so ProcessPendingMonitors can drop it after two
        /// minutes.
        /// </summary>
        protected Dictionary<string, IgnoredMessages> m_PendingMonitors = new Dictionary<string, IgnoredMessages>();
        protected string m_userName = string.Empty;
        /// <summary>
        /// Refreshed by HandleBasedOnType for every message it accepts. HasTimedOut compares
        /// against it, so a logged-in client that sends nothing, not even a watchdog message, for
        /// over ninety seconds counts as timed out.
        /// </summary>
        protected DateTime m_dtLastMsgReceived = DateTime.Now;
        /// <summary>
        /// Text naming the client in log lines. It is rebuilt by SetConnDesc at construction and
        /// after login, when it also shows the client type.
        /// </summary>
        protected string m_connDesc = string.Empty;
        /// <summary>
        /// Serializes the header-building and socket write in SendMsgImmediate. Without it, two
        /// threads could interleave frames on the same connection.
        /// </summary>
        internal object m_syncLock = new object();
        /// <summary>
        /// Guards m_inboundMessageQueue between the receive thread (ParseBuffer) and the pulse
        /// thread (ProcessInboundMessages).
        /// </summary>
        internal object m_queueLock = new object();
        #endregion

        #region Internal Member Variables
        /// <summary>
        /// Per-cycle counters of bytes and messages in each direction. The send and receive paths
        /// add to them and ResetMetrics clears them.
        /// </summary>
        internal RTClientMetrics m_metrics;
        #endregion

        #region public static methods

        /// <summary>
        /// Translates a TriadMonitorType to a StateType.
        /// </summary>
        /// <param name="monitorType">Monitor Type</param>
        /// <returns>Statistic type for key-ing directive monitor data</returns>
        protected static StatsType GetStatsType(MonitorType monitorType)
        {
            // Any monitor type not listed below, such as visual queue, presence or queue group by
            // period, falls through to Unknown. Keys built for those types therefore begin with
            // "Unknown".
            StatsType eStatType = StatsType.Unknown;

            // Each add type and its _CANCEL partner share one case. This pairing is what lets
            // RemoveMonitor find the entry that the matching add method stored.
            switch (monitorType)
            {
                case MonitorType.mntype_QUEUE_NOW:
                case MonitorType.mntype_QUEUE_NOW_CANCEL:
                    eStatType = StatsType.QueueNow;
                    break;
                case MonitorType.mntype_AGENT_STATE:
                case MonitorType.mntype_AGENT_STATE_CANCEL:
                    eStatType = StatsType.AgentState;
                    break;
                case MonitorType.mntype_QUEUE_BY_PERIOD:
                case MonitorType.mntype_QUEUE_BY_PERIOD_CANCEL:
                    eStatType = StatsType.QueueByPeriod;
                    break;
                case MonitorType.mntype_QUEUE_TOTALS:
                case MonitorType.mntype_QUEUE_TOTALS_CANCEL:
                    eStatType = StatsType.QueueTotals;
                    break;
                case MonitorType.mntype_AGENT_SHIFT_STATS:
                case MonitorType.mntype_AGENT_SHIFT_STATS_CANCEL:
                    eStatType = StatsType.AgentShift;
                    break;
                case MonitorType.mntype_QUEUE_GROUP_NOW:
                case MonitorType.mntype_QUEUE_GROUP_NOW_CANCEL:
                    eStatType = StatsType.QueueGroupNow;
                    break;
                case MonitorType.mntype_QUEUE_GROUP_TOTALS:
                case MonitorType.mntype_QUEUE_GROUP_TOTALS_CANCEL:
                    eStatType = StatsType.QueueGroupTotals;
                    break;
                case MonitorType.mntype_EXTENSION_STATE:
                case MonitorType.mntype_EXTENSION_STATE_CANCEL:
                    eStatType = StatsType.ExtensionState;
                    break;
                case MonitorType.mntype_EMPLOYEE_STATE:
                case MonitorType.mntype_EMPLOYEE_STATE_CANCEL:
                    eStatType = StatsType.EmployeeState;
                    break;
                case MonitorType.mntype_PBX_TIME:
                case MonitorType.mntype_PBX_TIME_CANCEL:
                    eStatType = StatsType.PBXTime;
                    break;
                case MonitorType.mntype_CONCURRENT_AGENTS:
                case MonitorType.mntype_CONCURRENT_AGENTS_CANCEL:
                    eStatType = StatsType.ConcurrentAgents;
                    break;
                case MonitorType.mntype_STREAM_STATISTICS:
                case MonitorType.mntype_STREAM_STATISTICS_CANCEL:
                    eStatType = StatsType.StreamStats;
                    break;
                case MonitorType.mntype_AGENT_GROUP:
                case MonitorType.mntype_AGENT_GROUP_CANCEL:
                    eStatType = StatsType.AgentGroup;
                    break;
                case MonitorType.mntype_ALARM:
                case MonitorType.mntype_ALARM_CANCEL:
                    eStatType = StatsType.Alarm;
                    break;
                case MonitorType.mntype_EMPLOYEE_MULTIMEDIA_STATE:
                case MonitorType.mntype_EMPLOYEE_MULTIMEDIA_STATE_CANCEL:
                    eStatType = StatsType.EmployeeMultiMediaState;
                    break;
                case MonitorType.mntype_EMPLOYEE_ADHERENCE:
                case MonitorType.mntype_EMPLOYEE_ADHERENCE_CANCEL:
                    eStatType = StatsType.EmployeeAdherence;
                    break;
                case MonitorType.mntype_ACTUAL_EVENT_ADHERENCE:
                case MonitorType.mntype_ACTUAL_EVENT_ADHERENCE_CANCEL:
                    eStatType = StatsType.ActualEventAdherence;
                    break;
                case MonitorType.mntype_OUT_OF_ADHERENCE:
                case MonitorType.mntype_OUT_OF_ADHERENCE_CANCEL:
                    eStatType = StatsType.OutOfAdherence;
                    break;
                case MonitorType.mntype_CALLBACK_GLOBAL:
                case MonitorType.mntype_CALLBACK_GLOBAL_CANCEL:
                    eStatType = StatsType.CallbackGlobal;
                    break;
                case MonitorType.mntype_CALLBACK_VISUALQUEUE:
                case MonitorType.mntype_CALLBACK_VISUALQUEUE_CANCEL:
                    eStatType = StatsType.CallbackVisualQ;
                    break;
                case MonitorType.mntype_AGENT_INBOX:
                case MonitorType.mntype_AGENT_INBOX_CANCEL:
                    eStatType = StatsType.AgentInbox;
                    break;
                case MonitorType.mntype_EMPLOYEE_SHIFT_DAY:
                case MonitorType.mntype_EMPLOYEE_SHIFT_DAY_CANCEL:
                    eStatType = StatsType.EmployeeShiftDay;
                    break;
                case MonitorType.mntype_EXTENSION_NOW:
                case MonitorType.mntype_EXTENSION_NOW_CANCEL:
                    eStatType = StatsType.ExtensionNow;
                    break;
                case MonitorType.mntype_IVR_STATE:
                case MonitorType.mntype_IVR_STATE_CANCEL:
                    eStatType = StatsType.IVRState;
                    break;
            }

            return eStatType;
        }

        /// <summary>
        /// Forms a key for a monitor
        /// </summary>
        /// <param name="type">Type of monitor</param>
        /// <param name="pkey">device pkey</param>
        /// <returns>string key for a monitor</returns>
        protected static string MakeMonitorKey(MonitorType type, Guid pkey)
        {
            // Example: a QUEUE_NOW request for pkey g yields "QueueNow-g". A QUEUE_NOW_CANCEL for
            // the same pkey yields the same string.
            return string.Format("{0}-{1}", GetStatsType(type), pkey);
        }

        /// <summary>
        /// Forms an interval based key for a monitor
        /// </summary>
        /// <param name="type">Type of monitor</param>
        /// <param name="pkey">device pkey</param>
        /// <param name="interval">interval #</param>
        /// <returns>string key for a monitor</returns>
        protected static string MakeMonitorKey(MonitorType type, Guid pkey, int interval)
        {
            // The interval is zero-padded to three digits and appended straight after the pkey.
            // For example, QUEUE_BY_PERIOD, pkey g and interval 7 give "QueueByPeriod-g007".
            // RemoveByPeriodMonitor rebuilds these keys for 0 through 95.
            return string.Format("{0}-{1}{2}", GetStatsType(type), pkey, interval.ToString("000"));
        }

        /// <summary>
        /// Forms a stream type based key for a monitor
        /// </summary>
        /// <param name="type">Type of monitor</param>
        /// <param name="pkey">device pkey</param>
        /// <param name="streamType">stream type</param>
        /// <returns>string key for a monitor</returns>
        protected static string MakeMonitorKey(MonitorType type, Guid pkey, StreamType streamType)
        {
            // The stream type's name is appended after the pkey. One media server can therefore
            // hold separate IN, OUT and NOTVALID stream monitors, for example
            // "StreamStats-gstType_IN".
            return string.Format("{0}-{1}{2}", GetStatsType(type), pkey, streamType);
        }
        #endregion

        #region public properties
        internal RTClientMetrics Metrics { get { return m_metrics; } }
        public ClientType ClientType { get { return m_clientType; } }
        public ClientHandler ClientHandler { get { return m_clientHandler; } }
        public IMsgSequencer MsgSequencer { get { return m_msgSequencer; } }

        /// <summary>
        /// Reads the statistic manager through the server's object linker on every access, so it
        /// follows any replacement of the linker. It returns null while no linker exists. It is
        /// virtual so a subclass can supply a different manager.
        /// </summary>
        protected virtual StatisticMgr DeviceMgrAccessors
        {
            get { if (m_server.ObjectLinkerMgr != null) return m_server.ObjectLinkerMgr.StatisticManager; else return null; }
        }

        /// <summary>
        /// Same lookup as DeviceMgrAccessors but not overridable. The constructor uses it to decide
        /// whether a call ID tracker can be created.
        /// </summary>
        protected StatisticMgr StatisticMgr
        {
            get
            {
                return m_server.ObjectLinkerMgr == null ? null : m_server.ObjectLinkerMgr.StatisticManager;
            }
        }

        public bool IsLoggedIn { get { return m_bLoggedIn; } }
        /// <summary>
        /// True once more than Utility.NintySeconds have passed since the last message accepted by
        /// HandleBasedOnType.
        /// </summary>
        public bool HasTimedOut { get { return ((DateTime.Now - m_dtLastMsgReceived) > Utility.NintySeconds); } }
        public int MonitorCount { get { return m_monitors.Count; } }
        public string ConnectionDesc { get { return m_connDesc; } }
        public string UserName { get { return m_userName; } }
        public long Handle { get { return m_clientHandler.Handle; } }
        #endregion

        #region constructor
        /// <summary>
        /// Starts unauthenticated with an unknown client type and empty caches. SetConnDesc runs
        /// here, before login, so the first description carries the type eUnknown.
        /// </summary>
        public RTClientProxy(RTServer server, ServerMessagePool messagePool, ClientHandler clientSocket)
        {
            m_server = server;
            m_messagePool = messagePool;
            m_clientHandler = clientSocket;
            m_clientType = ClientType.eUnknown;
            m_incompleteMsgCache = new byte[0];

            // Inbound queue of parsed client messages; the two constructor arguments are passed
            // through as given.
            m_inboundMessageQueue = new RTMessageQueue(32, 2);
            m_monitors = new Dictionary<string, SrvrMonitor>();

            m_dtLastSendCheckOneSec = DateTime.Now;
            m_dtLastSendCheckHalfSec = DateTime.Now;
            m_msgSequencer = new MsgSequencer();

            SetConnDesc();
            // The tracker is created only if call tracking already exists now. It is not retried
            // later if call tracking appears after this client connects.
            if (StatisticMgr != null && StatisticMgr.CallTracking != null)
            {
                m_callIDTracker = new RTCallIDTracker(this, StatisticMgr);
            }
            m_metrics = new RTClientMetrics();
        }
        #endregion

        #region public methods
        /// <summary>
        /// Processes the raw data received from the network 
        /// </summary>
        /// <param name="data">byte array of the received data</param>
        /// <param name="bytesRead">number of bytes read from the socket</param>
        internal void OnDataReceived(byte[] data, int bytesRead)
        {
            // A zero-byte read changes nothing. Both the cache and the metrics stay as they were.
            if (bytesRead > 0)
            {
                m_metrics.BytesReceivedThisCycle += bytesRead;

                int nBuffSize;
                byte[] receivedData;
                // Fast path: with no leftover bytes, the socket buffer is parsed in place without
                // copying.
                if (m_incompleteMsgCache.Length == 0)
                {
                    nBuffSize = bytesRead;
                    receivedData = data;
                }
                else
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Framework.Common.Logging.Logger.Log(Level.Debug, "RTClient::OnDataReceived() - Using the incomplete msg cache of {0} bytes", m_incompleteMsgCache.Length);
                    }
                    // Leftover bytes go first, then the new bytes. Example: 4 cached bytes plus a
                    // 10-byte read give a 14-byte buffer, with the cached bytes at offsets 0 to 3.
                    nBuffSize = m_incompleteMsgCache.Length + bytesRead;
                    receivedData = new byte[nBuffSize];
                    Array.Copy(m_incompleteMsgCache, 0, receivedData, 0, m_incompleteMsgCache.Length);
                    Array.Copy(data, 0, receivedData, m_incompleteMsgCache.Length, bytesRead);
                    // The cache is emptied before parsing so that only the bytes left unprocessed
                    // by this pass are carried forward.
                    m_incompleteMsgCache = new byte[0];
                }

                // ParseBuffer returns how many leading bytes it consumed. It returns 0 when it
                // closed the connection for a bad header, bad message or sequence error.
                int nProcessedBytes = ParseBuffer(receivedData, nBuffSize);
                // Whatever was not consumed is kept for the next receive. Example: 14 bytes in, 12
                // processed, so the last 2 bytes become the new cache.
                if (nBuffSize - nProcessedBytes > 0)
                {
                    m_incompleteMsgCache = new byte[nBuffSize - nProcessedBytes];
                    Array.Copy(receivedData, nProcessedBytes, m_incompleteMsgCache, 0, (nBuffSize - nProcessedBytes));
                }
            }
        }

        /// <summary>
        /// Called by the server to drain up to inboundMsgCount queued messages and then retry
        /// pending monitors. Any exception is logged here so one failing client cannot break the
        /// caller's loop.
        /// </summary>
        public void PulseInboundMessages(int inboundMsgCount)
        {
            try
            {
                // Queued messages are handled first, so a monitor request that arrives in this
                // batch is attempted before the pending list is retried.
                ProcessInboundMessages(inboundMsgCount);
                // Retrying after the inbound pass gives parked monitor requests another chance on
                // every pulse, since devices may have been resolved in the meantime.
                ProcessPendingMonitors();
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in PulseInboundMessages() {1}", m_connDesc, ex);
            }
        }

        /// <summary>
        /// Re-runs OnMonitor for each parked request. An entry leaves the list when the retry
        /// returns Success, or when it fails and is more than 120 seconds old. Other failing
        /// entries stay for the next pulse.
        /// </summary>
        void ProcessPendingMonitors()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                List<string> expiredMonitors = null;
                // Keys to drop are collected during the loop and removed afterwards, because a
                // Dictionary cannot be changed while it is being enumerated.
                foreach (var item in m_PendingMonitors)
                {
                    // This is the full OnMonitor path, so a retry that throws also sends the
                    // client a failure ack each time it runs.
                    var ret_code = OnMonitor(item.Value.MonitorMsg);
                    if (ret_code != RTServerReturnCode.Success)
                    {
                        if ((DateTime.Now - item.Value.RequestTime).TotalSeconds <= 120)//keep monitor upto 2 minutes
                        {
                            continue;
                        }
                    }


                    Framework.Common.Logging.Logger.Log(Level.Info, Monitor_Logger.MonitorTrace, "Removing Monitor {0} from the Pending Monitors list", item.Value.MonitorMsg.ToString());
                    if (expiredMonitors == null)
                    {
                        expiredMonitors = new List<string>();
                    }
                    // Reached both after a successful retry and after the two-minute window has
                    // expired. The log line above does not tell the two cases apart.
                    expiredMonitors.Add(item.Key);
                }

                if (expiredMonitors != null)
                {
                    foreach (var key in expiredMonitors)
                    {
                        m_PendingMonitors.Remove(key);
                    }
                }
            }
            finally
            {
                // Only runs slower than 1.5 seconds are reported, which keeps normal pulses out of
                // the warning log.
                if (stopwatch.ElapsedMilliseconds > 1500)
                {
                    Framework.Common.Logging.Logger.Log(Level.Warn, "RTClient::ProcessPendingMonitors() took {0} for client {1}", stopwatch.Elapsed, m_connDesc);
                }
            }
        }

        /// <summary>
        /// Processes the messages that are not inbound and item out outbound.
        /// </summary>
        public void PulseOutboundMessages()
        {
            // Called by the server on each outbound pulse to push changed monitor data and let the
            // call ID tracker send anything that is due.
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                // Monitors are checked every second
                DateTime dateTime = DateTime.Now;
                bool bForceSend = false;
                // bForceSend becomes true at most about once a second. ProcessMonitors needs it to
                // send most monitor types.
                if (dateTime - m_dtLastSendCheckOneSec > Utility.OneSecond)
                {
                    bForceSend = true;
                    m_dtLastSendCheckOneSec = dateTime;
                }
                if (dateTime - m_dtLastSendCheckHalfSec > Utility.HalfSecond)
                {
                    m_dtLastSendCheckHalfSec = dateTime;
                }

                // Monitor processing runs before the tracker pulse, so statistic updates for this
                // cycle are queued ahead of any tracker output.
                ProcessMonitors(bForceSend);
                if (m_callIDTracker != null)
                {
                    m_callIDTracker.Pulse();
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in PulseOutboundMessages() {1}", m_connDesc, ex);
            }
            finally
            {
                stopwatch.Stop();
                if (stopwatch.ElapsedMilliseconds > 1500)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warn, "RTClient::PulseOutboundMessages() took {0} for client {1}", stopwatch.Elapsed, m_connDesc);
                    Framework.Common.Logging.Logger.Log(Level.Info, "Client {0}, MessagesSentThisCycle {1} BytesSentThisCycle {2} ", 
                        m_connDesc, m_metrics.MessagesSentThisCycle, m_metrics.BytesSentThisCycle);
                }
            }
        }

        public void ResetMetrics() { m_metrics.Reset(); }

        /// <summary>
        /// Serializes msg, which consumes the next outgoing sequence number. It then either hands
        /// the bytes to the server's background outbound queue or writes them at once, depending on
        /// a global setting.
        /// </summary>
        public void SendMsg(SrvrMsg msg)
        {
            // When the setting is on, the write happens later on another thread. Sequence numbers
            // are still assigned here, in the order SendMsg is called.
            if (jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.PulseOutboundClientsOnBackgroundThread)
            {
                m_server.QueueOutboundMessage(m_clientHandler.Handle, SerializeMessage(msg), msg.MsgType);
            }
            else
            {
                SendMsgImmediate(SerializeMessage(msg), msg.MsgType);
            }

            if (msg.MsgType == SrvrMsgType.updt_QUEUE_BY_PERIOD && Framework.Common.Logging.Logger.ShouldLog(Level.Debug))
            {
                Framework.Common.Logging.Logger.Log(Level.Debug, "RT-Client SendMsg(): Message Sent Seq number: {0} ",
                    msg.ToString());
            }
        }

        /// <summary>
        /// Frames a serialized message with a MsgHeader and writes it to the socket. Both branches
        /// dispose the stream, so the caller must not use it after this call.
        /// </summary>
        public void SendMsgImmediate(RecyclableMemoryStream ms, SrvrMsgType msgType)
        {
            lock (m_syncLock)
            {
                // Until login, only login results and watchdog messages get through. Anything else
                // is dropped and its stream disposed.
                if (m_bLoggedIn ||
                    msgType == SrvrMsgType.rslt_LOGIN ||
                    msgType == SrvrMsgType.WatchDog)
                {
                    if (ms != null)
                    {
                        using (ms)
                        {
                            // GetBuffer returns the pooled stream's whole underlying array, which
                            // can be longer than the message. Only the first ms.Length bytes are
                            // copied below.
                            byte[] byteMsg = ms.GetBuffer();
                            int msgLength = (int)ms.Length;
                            MsgHeader msgHeader = new MsgHeader(msgLength);
                            byte[] sendMsgHeader = MsgHeaderSerializer.Serialize(msgHeader);

                            // The frame is the header bytes followed by the payload. For example,
                            // a 6-byte header and a 40-byte message give a 46-byte send.
                            byte[] sendMsg = new byte[sendMsgHeader.Length + msgLength];
                            Buffer.BlockCopy(sendMsgHeader, 0, sendMsg, 0, sendMsgHeader.Length);
                            Buffer.BlockCopy(byteMsg, 0, sendMsg, sendMsgHeader.Length, msgLength);

                            m_metrics.MessagesSentThisCycle++;
                            // The per-type counter is an array indexed by the message type's
                            // integer value.
                            m_metrics.MessagesSentByTypeThisCycle[(int)msgType]++;
                            m_metrics.BytesSentThisCycle += sendMsg.Length;
                            m_clientHandler.Send(sendMsg);
                        }
                    }
                }
                else if (ms != null)
                {
                    ms.Dispose();
                }
            }
        }

        /// <summary>
        /// Drops every monitor whose device has the given pkey, or whose device belongs to a media
        /// server with that pkey. Monitors with no device, such as the global callback monitor, are
        /// left alone.
        /// </summary>
        internal void RemoveMonitorsForNode(Guid pkey)
        {
            List<string> keys = null;
            // Matching keys are gathered first and removed after the loop, because a Dictionary
            // cannot be changed while it is being enumerated.
            foreach (KeyValuePair<string, SrvrMonitor> monitor in m_monitors)
            {
                if (monitor.Value.Device != null)
                {
                    if (monitor.Value.Device.PKey == pkey || (monitor.Value.Device.MediaServer != null && monitor.Value.Device.MediaServer.PKey == pkey))
                    {
                        if (keys == null)
                        {
                            keys = new List<string>();
                        }

                        keys.Add(monitor.Key);
                    }
                }
            }

            if (keys != null && keys.Count > 0)
            {
                Framework.Common.Logging.Logger.Log(Level.Warn, "Removing all monitors associated with media server - Removing {0} monitors for realtime client {1} as the corresponding device is no longer valid", keys.Count, m_connDesc);
                foreach (string key in keys)
                {
                    m_monitors.Remove(key);
                }
            }
        }

        /// <summary>
        /// Removes monitors whose device has become invalid or can no longer be found in the
        /// statistic manager, logging the IDs of the removed devices. A super auditor client loses
        /// all its monitors if the statistic manager itself is gone.
        /// </summary>
        internal void AuditMonitors()
        {
            var sw = Stopwatch.StartNew();
            try
            {
                List<string> auditedMonitors = null;
                foreach (KeyValuePair<string, SrvrMonitor> monitor in m_monitors)
                {
                    if (monitor.Value.Device != null)
                    {
                        // When the statistic manager is null, only the device's own IsValid flag
                        // is checked here. The null-manager case is handled for super auditors
                        // further down.
                        if (monitor.Value.Device.IsValid == false || (DeviceMgrAccessors != null && DeviceMgrAccessors.GetDeviceByPkey(monitor.Value.Device.PKey) == null))
                        {
                            if (auditedMonitors == null)
                            {
                                auditedMonitors = new List<string>();
                            }

                            auditedMonitors.Add(monitor.Key);
                        }
                    }
                }

                if (auditedMonitors != null && auditedMonitors.Count > 0)
                {
                    Framework.Common.Logging.Logger.Log(Level.Warn,
                        "Auditing monitors - Removing {0} monitors for realtime client {1} as the corresponding device is no longer valid",
                        auditedMonitors.Count, m_connDesc);

                    StringBuilder builder = new StringBuilder();
                    // The ContainsKey check keeps the loop from failing if a key is already gone.
                    // The ID falls back to "?" when the device or its ID is missing.
                    foreach (var key in auditedMonitors)
                    {
                        if (m_monitors.ContainsKey(key))
                        {
                            var invalidMonitor = m_monitors[key];
                            string id = "?";
                            if (invalidMonitor != null && invalidMonitor.Device != null && !string.IsNullOrEmpty(invalidMonitor.Device.ID))
                            {
                                id = invalidMonitor.Device.ID;
                            }
                            // IDs are joined with a comma after each one, so the logged list ends
                            // with a trailing comma.
                            builder.Append(id).Append(',');
                            m_monitors.Remove(key);
                        }
                    }

                    Framework.Common.Logging.Logger.Log(Level.Warn, "List of ID for invalid device monitors were:{0}", builder.ToString());
                }
                // Runs after the per-device audit. Only eSuperAuditor clients have their whole
                // monitor set cleared when the manager is missing.
                if (DeviceMgrAccessors == null && ClientType == ClientType.eSuperAuditor && m_monitors.Count > 0)
                {
                    Framework.Common.Logging.Logger.Log(Level.Warn,
                        "Auditing monitors - Removing {0} monitors for SuperAuditor realtime client since Statistics manager for the client is no longer valid",
                        m_monitors.Count);
                    m_monitors.Clear();
                }
            }
            finally
            {
                sw.Stop();
                if (sw.ElapsedMilliseconds > 1500)
                {
                    Framework.Common.Logging.Logger.Log(Level.Warn,
                        "RTClient::AuditMonitors() took {0} for client {1}",
                        sw.Elapsed, m_connDesc);
                }
            }
        }

        /// <summary>
        /// The global callback monitor is keyed by a fixed device key from MonitorHandler rather
        /// than by a real device. This builds the same key AddCallbackGlobal stores when that key
        /// is the one the client sent.
        /// </summary>
        public bool HasCallbackGlobalMonitor()
        {
            string key = MakeMonitorKey(MonitorType.mntype_CALLBACK_GLOBAL, jaltaRen.RTClient.MonitorHandler.s_CallbackGlobalDeviceKey);
            return m_monitors.ContainsKey(key);
        }

        /// <summary>
        /// Looks for an EXTENSION_STATE subscription on the given extension, using the same key
        /// format as AddExtnStateMonitor.
        /// </summary>
        public bool HasExtnStateMonitorForDevice(Guid extnPKey)
        {
            string key = MakeMonitorKey(MonitorType.mntype_EXTENSION_STATE, extnPKey);
            return m_monitors.ContainsKey(key);
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Walks the buffer message by message. Each message is a 6-byte header followed by
        /// MsgLength payload bytes. The method returns the count of leading bytes consumed, or 0
        /// after closing the connection on a protocol error. An incomplete final message stops the
        /// loop so its bytes can be cached.
        /// </summary>
        protected int ParseBuffer(byte[] buffer, int size)
        {
            int processed = 0;
            while (processed < size)
            {
                // Any bytes before the next byte equal to 5 are skipped and counted as consumed.
                // Example: a 10-byte buffer with no such byte returns offset 10, the loop stops at
                // the check below, and nothing is cached.
                processed = GetValidOffset(buffer, processed, size);
                // Fewer than 6 bytes remain, so not even the header can be read yet. The remaining
                // bytes stay unprocessed and OnDataReceived caches them.
                if (size - processed < 6)
                {
                    // buffer does not contain enough data to deserialize msg header
                    break;
                }

                // The header is read at the current offset. A null result means the bytes there
                // are not a valid header.
                MsgHeader hdr = MsgHeaderSerializer.Deserialize(buffer, processed);
                if (hdr == null)
                {
                    // this means that the msg start id did not match the expected id
                    m_clientHandler.Close();
                    return 0;
                }

                int msgLength = hdr.MsgLength;
                // The payload is not all here yet. Example: 6 + 40 = 46 bytes are needed, and only
                // 30 remain, so all 30 are left for the next receive.
                if (size - processed < msgLength + 6)
                {
                    // buffer does not contain enough data to deserialize the msg
                    break;
                }

                // The payload starts right after the 6-byte header.
                ClientMsg msg = ClientMessageSerializer.Deserialize(buffer, processed + 6, msgLength);
                if (msg == null)
                {
                    // this means that the msg type did not match the expected value
                    m_clientHandler.Close();
                    return 0;
                }

                // The offset moves past the header and the payload before the sequence check. If
                // the check fails, the method returns 0 anyway.
                processed += 6;
                processed += msgLength;
                // Each incoming message must pass the sequencer. A sequence failure closes the
                // connection instead of skipping the message.
                if (m_msgSequencer.VerifyIncomingSequence(msg.SeqNumber))
                {
                    // The lock matches the one ProcessInboundMessages holds while dequeuing.
                    // Enqueue therefore waits while a pulse is handling messages.
                    lock (m_queueLock)
                        m_inboundMessageQueue.Enqueue(msg);
                }
                else
                {
                    // sequence problem, so the connection will be terminated
                    m_clientHandler.Close();
                    return 0;
                }
            }

            return processed;
        }

        /// <summary>
        /// Returns the index of the first byte equal to 5 at or after start, or size if there is
        /// none. A warning is logged whenever bytes had to be skipped or no such byte was found.
        /// </summary>
        protected int GetValidOffset(byte[] buffer, int start, int size)
        {
            int validOffset = start;
            for (; validOffset < size; validOffset++)
            {
                // Parsing restarts at this byte value. ParseBuffer then tries to read a header
                // from here.
                if (buffer[validOffset] == 5)
                {
                    break;
                }
            }

            // if the start of the buffer was not valid
            if (validOffset != start || validOffset >= size)
            {
                // warn that the data is corrupt
                Framework.Common.Logging.Logger.Log(Level.Warn, "RTServer - Client GetValidOffset - RT Client {0} - buffer problems due to lost or corrupt data. If this is a version 4 client, it should be disconnected as it is not supported", m_connDesc);
            }

            // This equals start when the data was already aligned, which is the normal case and
            // logs nothing.
            return validOffset;
        }

        /// <summary>
        /// Sets the user name, authenticates non-service clients and refuses a second MCC plugin
        /// login under the same user. On success it marks the client logged in. An ack carrying the
        /// resulting code is sent in every case from the finally block.
        /// </summary>
        protected void OnLogin(ClientLoginMsg aLoginRequest)
        {
            Framework.Common.Logging.Logger.Log(this, Level.Debug, "RTServer::RTClient::OnLogin() - RT Client {0}. Processing Login", m_connDesc);
            RTServerReturnCode nLoginRC = RTServerReturnCode.Failure;

            try
            {
                // Service clients skip authentication. Their user name becomes the client type's
                // name, and nLoginRC stays Failure only until it is set to Success below.
                if (IsService(aLoginRequest.ClientType))
                {
                    m_userName = aLoginRequest.ClientType.ToString();
                }
                else
                {
                    m_userName = aLoginRequest.UserName;
                    // The two return codes checked below abort the login by throwing. The catch
                    // logs the error, and the finally sends that code back to the client.
                    nLoginRC = m_server.EnterpriseRTMsgMgr.Authenticate(aLoginRequest);

                    if (nLoginRC == RTServerReturnCode.NotLicensed)
                    {
                        throw new Exception("The Client is not licensed.");
                    }
                    else if (nLoginRC == RTServerReturnCode.LoginAuthenticationError)
                    {
                        throw new Exception(string.Format("Invalid user and/or password. Could not authenticate {0}", aLoginRequest.UserName));
                    }
                    else if (aLoginRequest.ClientType == ClientType.eMCCPlugin)
                    {
                        // Looks for a different connection that already logged in as this user
                        // with the MCC plugin type. If there is one, this login is rejected with
                        // LoginAuthenticationError.
                        RTClientProxy mccRTClient = m_server.FindDifferentClientByUserName(m_clientHandler.Handle, aLoginRequest.UserName, ClientType.eMCCPlugin);
                        if (mccRTClient != null)
                        {
                            nLoginRC = RTServerReturnCode.LoginAuthenticationError;
                            throw new Exception(string.Format("MCC Plugin at {0} can not login using username {1}. Same user is already logged in at {2}",
                                m_connDesc, aLoginRequest.UserName, mccRTClient.ConnectionDesc));
                        }
                        else
                        {
                            //if the server was disconnected and clients reconnected to server 
                            //before media logout timer expired, cancel the media logout timer for then newly connected client 
                            //From Media server's perspective it is same person, therefore the resources from media server should not be cleaned.
                            m_server.CancelLogoutTimer(m_userName);
                        }
                    }
                }

                // Reached only if nothing above threw. The client type is recorded before
                // SetConnDesc so the new description includes it.
                m_clientType = aLoginRequest.ClientType;
                m_bLoggedIn = true;
                nLoginRC = RTServerReturnCode.Success;

                // Rebuilds the connection description so later log lines show the client's real
                // type.
                SetConnDesc();
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(this, Level.Error, "RT Client {0}. Error in login() {1}", m_connDesc, ex);
            }
            finally
            {
                // Because this runs in finally, the client gets an ack for both successful and
                // failed logins. The ack echoes the request's sequence number.
                SendMsg(new SrvrAckMsg(aLoginRequest.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, (int)nLoginRC));
                if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(Level.Debug))
                {
                    Framework.Common.Logging.Logger.Log(Level.Debug, "RTServer::RTClient::OnLogin() - RT Client {0}. Finished Processing Login. ACK {1}", m_connDesc, nLoginRC);
                }
            }
        }

        protected void OnWatchDog(ClientWatchDogMsg msg)
        {
            // the msg was already pulled from the client's received msg queue so we don't have to do anything
        }
        /// <summary>
        /// Forwards a device control request to the enterprise message manager, except
        /// classification code actions, which are handled locally. Only errors send an ack from
        /// here; the success path sends none itself.
        /// </summary>
        protected void OnDeviceCtrl(DeviceCtrlMsg msg)
        {
            // The classification code branch runs without VerifyLoggedIn. HandleBasedOnType has
            // already dropped non-login messages from clients that are not logged in.
            if ((DeviceCtrlActionType)msg.ActionType == DeviceCtrlActionType.ClassificationCode)
            {
                OnClassificationCodeDeviceCtrlMsg(msg);
            }
            else
            {
                try
                {
                    VerifyLoggedIn();
                    var callerID = m_userName;
                    // A PPService client may name the caller in the message. Other clients are
                    // always identified by their login user name.
                    if (m_clientType == ClientType.PPService && !string.IsNullOrEmpty(msg.Caller))
                    {
                        callerID = msg.Caller;
                    }
                    // A missing server or manager becomes an exception, which the generic catch
                    // turns into a Failure ack.
                    if (m_server != null && m_server.EnterpriseRTMsgMgr != null)
                    {
                        m_server.EnterpriseRTMsgMgr.OnDeviceCtrl(msg, m_clientHandler.Handle, m_connDesc, string.Format("Caller: {0}", callerID));
                    }
                    else { throw new Exception("m_server == null || m_server.EnterpriseRTMsgMgr == null"); }
                }
                catch (EnterpriseRTMsgException ex)
                {
                    Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in device ctrl. Action: {1}, RC: {2} {3}",
                        m_connDesc, (DeviceCtrlActionType)msg.ActionType, ex.GetErrorCode(), ex);
                    SendMsg(new SrvrAckMsg(msg.SeqNumber, ex.Originator, ex.RC));
                }
                catch (Exception ex)
                {
                    Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in device ctrl {1}", m_connDesc, ex);
                    SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, (int)RTServerReturnCode.Failure));
                }
            }
        }

        /// <summary>
        /// Runs the classification code request and always acks it. An unexpected exception becomes
        /// a Failure code rather than escaping.
        /// </summary>
        protected void OnClassificationCodeDeviceCtrlMsg(DeviceCtrlMsg msg)
        {
            RTServerReturnCode retCode;
            try
            {
                retCode = ProcessClassificationCodeMsg(msg);
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "Unexpected exception handling classification code message: {0} {1}", ex.Message, ex.StackTrace);
                retCode = RTServerReturnCode.Failure;
            }

            SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, (int)retCode));
        }

        /// <summary>
        /// Resolves the device to an agent and extension pair on a voice media server. It then
        /// builds a classification code record for that media's current ACD time and injects it
        /// into that media's ACD record stream.
        /// </summary>
        RTServerReturnCode ProcessClassificationCodeMsg(DeviceCtrlMsg msg)
        {
            if (m_server == null || m_server.EnterpriseRTMsgMgr == null)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "No valid realtime server");
                return RTServerReturnCode.RTSERVER_ERROR_INITIALIZING;
            }

            // The pkey may name either a voice agent or a voice extension. Any other device type
            // is rejected with InvalidDevice.
            var device = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey);
            VoiceMediaServer voiceMedia;
            string agentID;
            string extnID;
            // For an agent, the record uses the agent's associated extension. An agent with no
            // associated voice extension is rejected.
            if (device is VoiceAgent)
            {
                var agent = device as VoiceAgent;
                Framework.Common.Logging.Logger.Log(Level.Debug, "pkey supplied for classification code message was agent {0}", agent.ID);
                VoiceExtn extn = agent.AssocExtn as VoiceExtn;
                if (extn == null)
                {
                    Framework.Common.Logging.Logger.Log(Level.Error, "Agent {0}-{1} does not have an active associated extension; classification code {2} cannot be associated to this call",
                        agent.MediaServer.ID, agent.ID, msg.Code);
                    return RTServerReturnCode.InvalidDevice;
                }

                agentID = agent.ID;
                extnID = extn.ID;
                // The agent's secondary media server is used while it is on secondary media, so
                // the record goes to the media the agent is working on now.
                voiceMedia = (agent.IsOnSecondaryMedia ? agent.SecondaryMediaServer : agent.MediaServer) as VoiceMediaServer;
            }
            else if (device is VoiceExtn)
            {
                var extn = device as VoiceExtn;
                Framework.Common.Logging.Logger.Log(Level.Debug, "pkey supplied for classification code message was extn {0}", extn.ID);
                // An extension with no associated agent is recorded with agent ID "0".
                agentID = extn.AssocAgent != null ? extn.AssocAgent.ID : "0";
                extnID = extn.ID;
                voiceMedia = (extn.IsOnSecondaryMedia ? extn.SecondaryMediaServer : extn.MediaServer) as VoiceMediaServer;
            }
            else
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "pkey supplied for classification code message was of type {0}; this type is not handled", device.GetType().Name);
                return RTServerReturnCode.InvalidDevice;
            }

            if (voiceMedia == null)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "Unable to obtain media server from extension");
                return RTServerReturnCode.RTSERVER_ERROR_INVALID_PORT;
            }

            // The record is stamped with the media server's current ACD time, not the local clock.
            string record = SX2KACDParser.CreateClassificationCodeRecord(voiceMedia.ACDTime, extnID, agentID, msg.Code);
            m_server.EnterpriseRTMsgMgr.InjectACDRecord(voiceMedia.PKey, record);
            return RTServerReturnCode.Success;
        }

        /// <summary>
        /// Passes a reset-data-link request to the enterprise message manager and always acks. The
        /// code stays Failure if the server or manager is missing, even though no exception is
        /// raised then.
        /// </summary>
        protected void OnResetDataLink(ResetDataLinkMsg msg)
        {
            // Starts as Failure so that every early exit path acks with Failure.
            RTServerReturnCode retCode = RTServerReturnCode.Failure;
            try
            {
                VerifyLoggedIn();

                if (m_server != null && m_server.EnterpriseRTMsgMgr != null)
                {
                    m_server.EnterpriseRTMsgMgr.OnResetDataLink(msg);
                    retCode = RTServerReturnCode.Success;
                }
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in resetting the data link() {1}", m_connDesc, ex);
                retCode = RTServerReturnCode.Failure;
            }
            finally
            {
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, (int)retCode));
            }
        }

        /// <summary>
        /// Same pattern as OnResetDataLink: forward the clear-alarm request, then ack with Success
        /// only if the manager accepted it without throwing.
        /// </summary>
        protected void OnClearAlarm(ClearAlarmMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;
            try
            {
                VerifyLoggedIn();

                if (m_server != null && m_server.EnterpriseRTMsgMgr != null)
                {
                    m_server.EnterpriseRTMsgMgr.OnClearAlarm(msg);
                    retCode = RTServerReturnCode.Success;
                }
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in clearing the alarm {1}", m_connDesc, ex);
                retCode = RTServerReturnCode.Failure;
            }
            finally
            {
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, (int)retCode));
            }
        }

        /// <summary>
        /// Same pattern as OnClearAlarm, for forcing an alarm.
        /// </summary>
        protected void OnForceAlarm(ForceAlarmMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;
            try
            {
                VerifyLoggedIn();

                if (m_server != null && m_server.EnterpriseRTMsgMgr != null)
                {
                    m_server.EnterpriseRTMsgMgr.OnForceAlarm(msg);
                    retCode = RTServerReturnCode.Success;
                }
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in forcing the alarm {1}", m_connDesc, ex);
                retCode = RTServerReturnCode.Failure;
            }
            finally
            {
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, (int)retCode));
            }
        }

        /// <summary>
        /// Forwards MCC plugin requests with this connection's handle, description and user name.
        /// As with device control, only errors are acked from here.
        /// </summary>
        protected void OnMCCMsgCtrl(MCCCtrlMsg msg)
        {
            try
            {
                VerifyLoggedIn();

                if (m_server != null && m_server.EnterpriseRTMsgMgr != null)
                {
                    m_server.EnterpriseRTMsgMgr.OnMCCCtrl(msg, m_clientHandler.Handle, m_connDesc, m_userName);
                }
                else { throw new Exception("m_server == null || m_server.EnterpriseRTMsgMgr == null"); }
            }
            catch (EnterpriseRTMsgException ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in MCC msg ctrl. Action: {1}, RC: {2} {3}",
                    m_connDesc, (MCCCtrlActionTypes)msg.ActionType, ex.GetErrorCode(), ex);
                SendMsg(new SrvrAckMsg(msg.SeqNumber, ex.Originator, ex.RC));
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in MCC msg ctrl {1}", m_connDesc, ex);
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, (int)RTServerReturnCode.Failure));
            }
        }

        /// <summary>
        /// Adds client-supplied call details to a call. Offboard and exchange media use dedicated
        /// manager paths. Any other media gets a text record with type letter 'w' injected into its
        /// ACD stream. The client always gets an ack.
        /// </summary>
        protected void OnAddClientCallDetail(ClientCallDetailMsg msg)
        {
            // The default originator for the ack. An EnterpriseRTMsgException replaces it with the
            // exception's own originator and code.
            RealtimeRCType retCode = RealtimeRCType.RTSERVER_DEVICECTRL;
            int serverRetCode = (int)RTServerReturnCode.Failure;
            try
            {
                VerifyLoggedIn();

                if (m_server == null || m_server.EnterpriseRTMsgMgr == null)
                {
                    throw new ApplicationException("m_server == null || m_server.EnterpriseRTMsgMgr == null");
                }
                // The media pkey must resolve to a MediaServer. An empty pkey gets a more specific
                // error message than an unknown one.
                MediaServer media = DeviceMgrAccessors.GetDeviceByPkey(msg.Media) as MediaServer;
                if (media == null)
                {
                    if (msg.Media == Guid.Empty)
                    {
                        throw new ApplicationException("Unable to add client call details because the media key provided was empty");
                    }
                    throw new ApplicationException(string.Format("Unable to add client call details because no media could be found corresponding to pkey {0}", msg.Media));
                }
                // A missing reporting extension on voice media is only logged. Processing
                // continues.
                if (msg.ExtnReporting == null && (media is VoiceMediaServer))
                {
                    Framework.Common.Logging.Logger.Log(Level.Error, "Unable to add client call details because the message contained a blank DN/port");
                }
                if (msg.CallInfo == null)
                {
                    throw new ApplicationException("Unable to add client call details because the message details were blank");
                }

                // The media node type decides the route. The record-building branch below is used
                // only for media that is neither offboard nor exchange.
                if (MediaTypeHelper.IsOffboardMedia(media.NodeType))
                {
                    m_server.EnterpriseRTMsgMgr.OnOffboardMessageDetails(msg);
                }
                else if (MediaTypeHelper.IsExchangeMedia(media.NodeType))
                {
                    m_server.EnterpriseRTMsgMgr.OnMCCMessageDetails(msg);
                }
                else
                {
                    string record;
                    // Without a global call ID the legacy fixed layout is used: "--w", the ACD
                    // time as HHmmss, then the call ID and extension each padded to 7. Example at
                    // 14:05:09 with call ID "123", extension "2001" and info "X": "--w140509123
                    // 2001   X".
                    if (string.IsNullOrEmpty(msg.GlobalCallID))
                    {
                        record = string.Format("--{0}{1}{2}{3}{4}",
                                'w',
                                media.ACDTime.ToString("HHmmss"),
                                msg.MiTAICallID.PadRight(7, ' '),
                                msg.ExtnReporting.PadRight(7, ' '),
                                msg.CallInfo);
                    }
                    else
                    {
                        // With a global call ID: "--w", the time, a literal G, the call ID
                        // left-aligned in 6 (an empty ID becomes "0"), the extension in 7, the
                        // global ID in 40, then the info.
                        record = string.Format("--{0}{1:HHmmss}G{2,-6}{3,-7}{4,-40}{5}",
                        'w',
                        media.ACDTime,
                        msg.MiTAICallID == string.Empty ? "0" : msg.MiTAICallID,
                        msg.ExtnReporting,
                        msg.GlobalCallID,
                        msg.CallInfo);
                    }
                    // The record is keyed by the message's media pkey, which was resolved to this
                    // media server above.
                    m_server.EnterpriseRTMsgMgr.InjectACDRecord(msg.Media, record);
                }
                serverRetCode = (int)RTServerReturnCode.Success;
            }
            catch (EnterpriseRTMsgException enterpriseRTMsgException)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client [{0}]. Error adding client call detail - IVR Port [{1}], Call Info [{2}], Mitai call ID [{3}]. RC: [{4}] {5}", 
                    m_connDesc, msg.ExtnReporting, msg.CallInfo, msg.MiTAICallID, enterpriseRTMsgException.GetErrorCode(), enterpriseRTMsgException);
                serverRetCode = enterpriseRTMsgException.RC;
                retCode = enterpriseRTMsgException.Originator;
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client [{0}]. Error adding client call detail - IVR Port [{1}], Call Info [{2}], Mitai call ID [{3}] {4}", 
                    m_connDesc, msg.ExtnReporting, msg.CallInfo, msg.MiTAICallID, ex);
                serverRetCode = (int)RTServerReturnCode.Failure;
            }
            finally
            {
                SendMsg(new SrvrAckMsg(msg.SeqNumber, retCode, serverRetCode));
            }
        }

        /// <summary>
        /// Answers a call detail monitor request. If the tracker's wait is zero and details already
        /// exist, they are sent at once. The request is then registered with the call ID tracker,
        /// together with whatever details were found, so the tracker can follow up.
        /// </summary>
        protected void OnAddClientCallDetailMonitor(ClientCallDetailMonitorMsg msg)
        {
            try
            {
                VerifyLoggedIn();
                var mgr = DeviceMgrAccessors;
                if (mgr != null && mgr.CallTracking != null)
                {
                    string callDetails = "";
                    // GetClientCallDetail fills callDetails by reference. With a nonzero
                    // WaitBeforeSend nothing is sent here, and the tracker takes over sending.
                    if ((RTCallIDTracker.WaitBeforeSend.TotalMilliseconds == 0) && mgr.CallTracking.GetClientCallDetail(msg.TimeStamp, msg.Media, msg.GlobalCallID, ref callDetails))
                    {
                        ClientCallDetailsServerMsg resp = 
                            new ClientCallDetailsServerMsg(DateTime.Now, msg.Media, msg.GlobalCallID, callDetails, null);
                        SendMsg(resp);
                        if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(Level.Debug))
                        {
                            jaltaRen.Framework.Common.Logging.Logger.Log(Level.Debug, "Sent a ClientInfo message to RT Client {0}. \r\n Mitai call ID: {1} \r\n Client Info Message : \r\n{2}", m_connDesc, msg.MiTAICallID, callDetails);
                        }
                    }
                    // Registration happens whether or not details were sent. callDetails is empty
                    // when nothing was found.
                    if (m_callIDTracker != null)
                    {
                        m_callIDTracker.Add(msg, callDetails);
                    }
                }
            }
            catch (EnterpriseRTMsgException ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error adding a client call detail monitor to a call. RC: {1} {2}",
                    m_connDesc, ex.GetErrorCode(), ex);
                SendMsg(new SrvrAckMsg(msg.SeqNumber, ex.Originator, ex.RC));
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error adding a client call detail monitor to a call {1}", m_connDesc, ex);
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, (int)RTServerReturnCode.Failure));
            }
        }

        /// <summary>
        /// Records a free-text annotation against a call and acks the request. A blank or
        /// whitespace annotation causes an early return, but the finally still acks it with
        /// Failure, since the code has not been changed yet.
        /// </summary>
        protected void OnAddClientCallAnnotation(ClientCallAnnotationMsg msg)
        {
            int serverRetCode = (int)RTServerReturnCode.Failure;
            try
            {
                VerifyLoggedIn();

                // Trim removes surrounding whitespace, so an annotation of only spaces counts as
                // blank.
                if (msg.Annotation == null || msg.Annotation.Trim().Length == 0)
                {
                    return;
                }

                if (msg.MiTAICallID == null || msg.ExtnReporting == null)
                {
                    throw new Exception("Invalid call annotation msg");
                }

                if (m_server == null || m_server.EnterpriseRTMsgMgr == null)
                {
                    throw new Exception("m_server == null || m_server.EnterpriseRTMsgMgr == null");
                }

                // Annotations are only accepted for voice media servers. Any other device for this
                // pkey gives "Invalid media pkey".
                VoiceMediaServer media = DeviceMgrAccessors.GetDeviceByPkey(msg.Media) as VoiceMediaServer;
                if (media == null)
                {
                    throw new Exception("Invalid media pkey");
                }

                // Looks up the extension by media ID and reporting DN. It may be null here and is
                // replaced by the agent's extension below when needed.
                VoiceExtn extn = DeviceMgrAccessors.GetExtn(media.ID, msg.ExtnReporting) as VoiceExtn;
                string extnID = string.Empty;
                string callingAgentID = string.Empty;

                if (MediaTypeHelper.IsOffboardMedia(media.NodeType))
                {
                    m_server.EnterpriseRTMsgMgr.OnOffboardCallAnnotations(msg);
                    serverRetCode = (int)RTServerReturnCode.Success;
                }
                else
                {
                    // When there is no configured extension, or only one created from the stream,
                    // the reporting DN is tried as an agent. A logged-in agent supplies both IDs
                    // in the record.
                    if (extn == null || extn.IsCreatedFromStream)
                    {
                        VoiceAgent agent = DeviceMgrAccessors.GetAgentByReportingDN(media.ID, msg.ExtnReporting) as VoiceAgent;
                        if (agent != null)
                        {
                            extn = agent.AssocExtn as VoiceExtn;
                            // Agent login is checked against the current local time.
                            if (agent.IsLoggedIn(DateTime.Now))
                            {
                                extnID = agent.ID;
                                callingAgentID = agent.ID;
                            }
                        }
                    }
                    // If no logged-in agent was found, the extension ID is used. The calling agent
                    // is filled in only when a configured agent is logged in on it.
                    if (string.IsNullOrEmpty(extnID))
                    {
                        extnID = extn.ID;
                        if (extn.HasConfiguredAgentLoggedIn)
                            callingAgentID = extn.AssocAgent.ID;
                    }

                    string record;
                    // Layout: "--a", the ACD time as HHmmss, extension in 7, agent in 7, a literal
                    // G, the call ID in 6 (empty becomes "0"), the connection description in 24,
                    // the global call ID in 40, then the annotation. All fields are left-aligned.
                    record = string.Format("--{0}{1:HHmmss}{2,-7}{3,-7}G{4,-6}{5,-24}{6,-40}{7}",
                                    'a',
                                    media.ACDTime,
                                    extnID,
                                    callingAgentID,
                                    msg.MiTAICallID == string.Empty ? "0" : msg.MiTAICallID,
                                    m_connDesc,
                                    msg.GlobalCallID,
                                    msg.Annotation);
                    m_server.EnterpriseRTMsgMgr.InjectACDRecord(msg.Media, record);
                    serverRetCode = (int)RTServerReturnCode.Success;
                }
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error adding call annotation {1}", m_connDesc, ex);
                serverRetCode = (int)RTServerReturnCode.Failure;
            }
            finally
            {
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, serverRetCode));
            }
        }

        /// <summary>
        /// Like the call detail monitor. When WaitBeforeSend is zero, the call's stored annotations
        /// (up to MaxAnnotationCount) are sent at once, and the request is then registered with the
        /// tracker.
        /// </summary>
        protected void OnAddClientCallAnnotationMonitor(ClientCallAnnotationMonitorMsg msg)
        {
            try
            {
                VerifyLoggedIn();
                var mgr = DeviceMgrAccessors;
                if (mgr != null && mgr.CallTracking != null)
                {
                    List<CallAnnotation> annotations = null;
                    // The immediate reply is sent even when the call is unknown. The client then
                    // gets an empty annotation array rather than no answer.
                    if (RTCallIDTracker.WaitBeforeSend.TotalMilliseconds == 0)
                    {
                        var tracker = mgr.CallTracking;
                        ConvMetadata callInfo = tracker.GetCallInfo(msg.GlobalCallID);
                        if (callInfo != null)
                        {
                            annotations = callInfo.GetAnnotations(msg.MaxAnnotationCount);
                            if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(Level.Debug))
                            {
                                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Debug, "Sending total of {0} annotations to RT Client {1}", annotations.Count, m_connDesc);
                            }
                        }
                        else
                        {
                            Framework.Common.Logging.Logger.Log(Level.Error, "Could not find call info for {0}. No annotations are sent.", msg.GlobalCallID);
                        }

                        // The list is copied into an array for the message, with a zero-length
                        // array when none were found.
                        CallAnnotation[] array;
                        if (annotations != null)
                        {
                            array = new CallAnnotation[annotations.Count];
                            annotations.CopyTo(array, 0);
                        }
                        else
                        {
                            array = new CallAnnotation[0];
                        }
                        SendMsg(new ClientCallAnnotationsServerMsg(msg.Media, msg.GlobalCallID, array, null));
                    }
                    // annotations is null here when WaitBeforeSend is nonzero or the call was not
                    // found.
                    if (m_callIDTracker != null)
                    {
                        m_callIDTracker.Add(msg, annotations);
                    }
                }
            }
            catch (EnterpriseRTMsgException ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error adding a client call annotation monitor to a call. RC: {1} {2}",
                    m_connDesc, ex.GetErrorCode(), ex);
                SendMsg(new SrvrAckMsg(msg.SeqNumber, ex.Originator, ex.RC));
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error adding a client call annotation monitor to a call {1}", m_connDesc, ex);
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, (int)RTServerReturnCode.Failure));
            }
        }

        /// <summary>
        /// Delays the annotation reply by WaitBeforeSend using a one-shot timer. When it fires, the
        /// call's annotations are fetched and always sent, with an empty array if anything failed.
        /// </summary>
        protected void OnGetClientCallAnnotations(ClientCallAnnotationMonitorMsg msg)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the reply is built
            // and sent outside the pulse thread. SendMsg's send lock still orders the write.
            var timer = new System.Timers.Timer(RTCallIDTracker.WaitBeforeSend.TotalMilliseconds);
            timer.AutoReset = false;
            // The handler runs only once because AutoReset is false.
            timer.Elapsed += new System.Timers.ElapsedEventHandler((_, __) =>
            {
                List<CallAnnotation> annotations = null;
                try
                {
                    VerifyLoggedIn();
                    var mgr = DeviceMgrAccessors;
                    if (mgr != null && mgr.CallTracking != null)
                    {
                        var tracker = mgr.CallTracking;
                        ConvMetadata callInfo = tracker.GetCallInfo(msg.GlobalCallID);
                        if (callInfo != null)
                        {
                            annotations = callInfo.GetAnnotations(msg.MaxAnnotationCount);
                            if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(Level.Debug))
                            {
                                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Debug, "Sending total of {0} annotations to RT Client {1}", annotations.Count, m_connDesc);
                            }
                        }
                        else
                        {
                            Framework.Common.Logging.Logger.Log(Level.Error, "Could not find call info for {0}. No annotations are sent.", msg.GlobalCallID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error retrieving call annotations.", m_connDesc, ex);
                }
                finally
                {
                    // Building and sending the reply in finally means the client is answered even
                    // when the login check or the lookup throws.
                    CallAnnotation[] array;
                    if (annotations != null)
                    {
                        array = new CallAnnotation[annotations.Count];
                        annotations.CopyTo(array, 0);
                    }
                    else
                    {
                        array = new CallAnnotation[0];
                    }
                    SendMsg(new ClientCallAnnotationsServerMsg(msg.Media, msg.GlobalCallID, array, null));
                }
            });
            timer.Start();
        }

        /// <summary>
        /// Dispatches one monitor add or cancel request and returns its result code. Exceptions
        /// become an ack to the client here. ProcessPendingMonitors uses the returned code to
        /// decide whether to keep retrying.
        /// </summary>
        protected RTServerReturnCode OnMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Success;
            try
            {
                VerifyLoggedIn();

                // Adds go to the type-specific Add methods. Most of them park the request in the
                // pending list when the device pkey does not resolve yet.
                switch (msg.MonitorType)
                {
                    case MonitorType.mntype_QUEUE_NOW: retCode = AddQueueNowMonitor(msg); break;
                    case MonitorType.mntype_AGENT_STATE: retCode = AddAgentStateMonitor(msg); break;
                    case MonitorType.mntype_QUEUE_BY_PERIOD: retCode = AddQueueByPeriodMonitor(msg); break;
                    case MonitorType.mntype_QUEUE_GROUP_BY_PERIOD_TOTAL: retCode = AddQueueGroupByPeriodMonitor(msg); break;
                    case MonitorType.mntype_QUEUE_TOTALS: retCode = AddQueueTotalsMonitor(msg); break;
                    case MonitorType.mntype_AGENT_SHIFT_STATS: retCode = AddAgentShiftStatsMonitor(msg); break;
                    case MonitorType.mntype_QUEUE_GROUP_NOW: retCode = AddQueueGroupNowMonitor(msg); break;
                    case MonitorType.mntype_QUEUE_GROUP_TOTALS: retCode = AddQueueGroupTotalsMonitor(msg); break;
                    case MonitorType.mntype_EXTENSION_STATE: retCode = AddExtnStateMonitor(msg); break;
                    case MonitorType.mntype_EMPLOYEE_STATE: retCode = AddEmployeeStateMonitor(msg); break;
                    case MonitorType.mntype_PBX_TIME: retCode = AddPBXTimeMonitor(msg); break;
                    case MonitorType.mntype_CONCURRENT_AGENTS: retCode = AddConcurrentAgentsMonitor(msg); break;
                    case MonitorType.mntype_STREAM_STATISTICS: retCode = AddStreamStatsMonitor(msg); break;
                    case MonitorType.mntype_AGENT_GROUP: retCode = AddAgentGroupMonitor(msg); break;
                    case MonitorType.mntype_ALARM: retCode = AddAlarmMonitor(msg); break;
                    case MonitorType.mntype_VISUAL_QUEUE: retCode = AddVisualQueueMonitor(msg); break;
                    case MonitorType.mntype_IVR_STATE: retCode = AddIVRStateMonitor(msg); break;
                    case MonitorType.mntype_EMPLOYEE_MULTIMEDIA_STATE: retCode = AddEmployeeMultiMediaMonitor(msg); break;
                    case MonitorType.mntype_PRESENCE_AGENT: retCode = HandlePresenceMonitor(msg); break;
                    case MonitorType.mntype_EMPLOYEE_ADHERENCE: retCode = AddEmployeeAdherenceMonitor(msg); break;
                    case MonitorType.mntype_ACTUAL_EVENT_ADHERENCE: retCode = AddActualEventAdherenceMonitor(msg); break;
                    case MonitorType.mntype_OUT_OF_ADHERENCE: retCode = AddOutOfAdherenceMonitor(msg); break;
                    case MonitorType.mntype_CALLBACK_GLOBAL: retCode = AddCallbackGlobal(msg); break;
                    case MonitorType.mntype_AGENT_INBOX: retCode = AddAgentInboxMonitor(msg); break;
                    case MonitorType.mntype_EMPLOYEE_SHIFT_DAY: retCode = AddEmployeeShiftDayMonitor(msg); break;
                    case MonitorType.mntype_EXTENSION_NOW: retCode = AddExtensionNowMonitor(msg); break;

                    // These cancel types all use the plain type-plus-pkey key, which RemoveMonitor
                    // rebuilds.
                    case MonitorType.mntype_QUEUE_NOW_CANCEL:
                    case MonitorType.mntype_QUEUE_GROUP_NOW_CANCEL:
                    case MonitorType.mntype_QUEUE_TOTALS_CANCEL:
                    case MonitorType.mntype_QUEUE_GROUP_TOTALS_CANCEL:
                    case MonitorType.mntype_AGENT_SHIFT_STATS_CANCEL:
                    case MonitorType.mntype_AGENT_GROUP_CANCEL:
                    case MonitorType.mntype_EMPLOYEE_STATE_CANCEL:
                    case MonitorType.mntype_PBX_TIME_CANCEL:
                    case MonitorType.mntype_CONCURRENT_AGENTS_CANCEL:
                    case MonitorType.mntype_ALARM_CANCEL:
                    case MonitorType.mntype_VISUAL_QUEUE_CANCEL:
                    case MonitorType.mntype_EMPLOYEE_ADHERENCE_CANCEL:
                    case MonitorType.mntype_ACTUAL_EVENT_ADHERENCE_CANCEL:
                    case MonitorType.mntype_OUT_OF_ADHERENCE_CANCEL:
                    case MonitorType.mntype_CALLBACK_GLOBAL_CANCEL:
                    case MonitorType.mntype_CALLBACK_VISUALQUEUE_CANCEL:
                    case MonitorType.mntype_EMPLOYEE_SHIFT_DAY_CANCEL:
                    case MonitorType.mntype_EMPLOYEE_MULTIMEDIA_STATE_CANCEL:
                    case MonitorType.mntype_AGENT_INBOX_CANCEL:
                    case MonitorType.mntype_EXTENSION_NOW_CANCEL:
                    case MonitorType.mntype_IVR_STATE_CANCEL:
                    case MonitorType.mntype_EXTENSION_STATE_CANCEL:
                        retCode = RemoveMonitor(msg);
                        break;
                    // Cancelling an agent state monitor also drops the presence monitor that
                    // AddAgentStateMonitor set up. The returned code is the presence removal's
                    // result.
                    case MonitorType.mntype_AGENT_STATE_CANCEL:
                        {
                            RemoveMonitor(msg);
                            var presenceMsg = new MonitorMsg(msg.DevicePkey, MonitorType.mntype_PRESENCE_AGENT);
                            retCode = RemoveMonitor(presenceMsg);
                        }
                        break;
                    // The stream statistics cancel result is not assigned, so retCode stays
                    // Success for this case.
                    case MonitorType.mntype_STREAM_STATISTICS_CANCEL:
                        RemoveStreamStatsMonitor(msg);
                        break;
                    // By-period monitors are stored once per interval, so these cancels go through
                    // RemoveByPeriodMonitor, which clears all 96 interval keys.
                    case MonitorType.mntype_QUEUE_BY_PERIOD_CANCEL:
                    case MonitorType.mntype_QUEUE_GROUP_BY_PERIOD_TOTAL_CANCEL:
                        retCode = RemoveByPeriodMonitor(msg);
                        break;

                    // An unrecognised monitor type is reported as unknown syntax and is not
                    // parked.
                    default: retCode = RTServerReturnCode.RTSERVER_ERROR_UNKNOWN_SYNTAX; break;
                }

                // PBX time results are left out of the debug trace.
                if (msg.MonitorType != MonitorType.mntype_PBX_TIME)
                {
                    if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(Level.Debug))
                    {
                        Framework.Common.Logging.Logger.Log(Level.Debug, Monitor_Logger.MonitorTrace, "OnMonitor result for {0} for {1} was {2}.  Client: {3}",
                            msg.MonitorType, msg.DevicePkey, retCode, (this.ClientHandler.IsConnected ? this.ClientHandler.RemoteEndPoint.ToString() : "[Disconnected]"));
                    }
                }

            }
            catch (EnterpriseRTMsgException ex)
            {
                MonitorType monType = MonitorType.mntype_AGENT_STATE;
                Guid monGuid = Guid.Empty;
                if (msg != null)
                {
                    monType = msg.MonitorType;
                    monGuid = msg.DevicePkey;
                }
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error {1} in adding/removing monitor - Type:[{2}] Pkey:[{3}] {4}",
                    m_connDesc, ex.GetErrorCode(), monGuid == Guid.Empty ? "Unknown" : monType.ToString(), monGuid, ex);

                // The ack carries the exception's code, for example LoginClientNotLoggedIn from
                // VerifyLoggedIn.
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, ex.RC));
            }
            catch (Exception ex)
            {
                MonitorType monType = MonitorType.mntype_AGENT_STATE;
                Guid monGuid = Guid.Empty;
                if (msg != null)
                {
                    monType = msg.MonitorType;
                    monGuid = msg.DevicePkey;
                }
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in adding/removing monitor - Type:[{1}] Pkey:[{2}] {3}",
                    m_connDesc, monGuid == Guid.Empty ? "Unknown" : monType.ToString(), monGuid, ex);
                retCode = RTServerReturnCode.Failure;
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, (int)retCode));
            }

            return retCode;
        }

        /// <summary>
        /// Runs every monitor request in a batch and sends a single ack for the whole batch.
        /// Individual results are not reported, because OnMonitor handles its own errors.
        /// </summary>
        protected void OnBatchMonitor(BatchMonitorClientMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Success;
            try
            {
                foreach (var monitorMsg in msg.MonitorMsgs)
                {
                    // A persistent request is first run as non-persistent, which in most Add
                    // methods sends the current snapshot at once. It is then run again as
                    // persistent to register the subscription.
                    if (monitorMsg.IsPersistent == true)
                    {
                        monitorMsg.IsPersistent = false;
                        OnMonitor(monitorMsg);
                        monitorMsg.IsPersistent = true;
                    }

                    // Non-persistent requests run only here, once. Persistent ones run here for
                    // the second time, with the flag restored.
                    OnMonitor(monitorMsg);
                }
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in processing batch monitor {1}", m_connDesc, ex);
                retCode = RTServerReturnCode.Failure;
            }
            finally
            {
                // The batch ack reports Failure only if an exception escaped the loop itself.
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTSERVER_DEVICECTRL, (int)retCode));
            }
        }

        /// <summary>
        /// Parks a monitor request whose device could not be resolved, so ProcessPendingMonitors
        /// can retry it.
        /// </summary>
        private void AddToIgnoreList(MonitorMsg msg)
        {
            var key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);

            // Only the first request for a key is stored. A repeat does not reset the two-minute
            // clock, which counts from the first attempt.
            if (!m_PendingMonitors.ContainsKey(key))
            {
                m_PendingMonitors[key] = new IgnoredMessages(DateTime.Now, msg);
                Framework.Common.Logging.Logger.Log(Level.Warn, Monitor_Logger.MonitorTrace, "RT Client {0} - AddToIgnoreList() added monitor {1} to pending list", m_connDesc, msg.ToString());
            }
        }

        /// <summary>
        /// Subscribes to a queue's current statistics. Unlike most Add methods, it sends the
        /// snapshot whether or not the request is persistent. A queue with no QueueNow data yields
        /// Failure without being parked.
        /// </summary>
        protected RTServerReturnCode AddQueueNowMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Device dev = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey);
            Queue queue = dev as Queue;
            if (queue != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                SrvrMonitor monitor = null;
                // An existing monitor under this key is reused instead of replaced, so a repeated
                // request keeps the original monitor and its dirty tracking.
                if (m_monitors.ContainsKey(key))
                {
                    monitor = m_monitors[key];
                }
                else
                {
                    // With no data no monitor is created, so the method falls through with
                    // Failure.
                    IData data = queue.QueueNow;
                    if (data != null)
                    {
                        monitor = new SrvrMonitor(queue, data, SrvrMsgType.updt_QUEUE_NOW);
                    }
                }

                if (monitor != null)
                {
                    // Only persistent requests are stored. A non-persistent one gets the snapshot
                    // below and is then forgotten.
                    if (msg.IsPersistent)
                    {
                        m_monitors[key] = monitor;
                    }
                    // The snapshot goes out here for both persistent and one-time requests.
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                    retCode = RTServerReturnCode.Success;
                }
            }
            else
            {
                // Either no device has this pkey or it is not a queue. Both cases are parked for
                // retry.
                AddToIgnoreList(msg);
            }
            return retCode;
        }

        /// <summary>
        /// Queue group counterpart of AddQueueNowMonitor. It always sends the current snapshot and
        /// stores the monitor only for persistent requests.
        /// </summary>
        protected RTServerReturnCode AddQueueGroupNowMonitor(MonitorMsg msg)
        {
            RTServerReturnCode nRetCode = RTServerReturnCode.Failure;

            var monitorQGrp = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as QueueGrp;
            if (monitorQGrp != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                // The same pattern as in the other Add methods: reuse the monitor under this key,
                // or build a new one over the group's current data.
                var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(monitorQGrp, monitorQGrp.QueueGroupNow, SrvrMsgType.updt_QUEUE_GROUP_NOW);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }

                SendMsg(m_messagePool.GetMonitorMessage(monitor));
                nRetCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return nRetCode;
        }

        /// <summary>
        /// Subscribes to a queue's totals and always sends the snapshot. The monitor is built over
        /// the device as a whole, not the cast queue, though both refer to the same object.
        /// </summary>
        protected RTServerReturnCode AddQueueTotalsMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Device dev = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey);
            Queue queue = dev as Queue;
            if (queue != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                SrvrMonitor monitor = null;
                if (m_monitors.ContainsKey(key))
                {
                    monitor = m_monitors[key];
                }
                else
                {
                    IData data = queue.QueueTotals;
                    // A new monitor is created even if QueueTotals is null.
                    monitor = new SrvrMonitor(dev, data, SrvrMsgType.updt_QUEUE_TOTALS);
                }

                if (monitor != null)
                {
                    if (msg.IsPersistent)
                    {
                        m_monitors[key] = monitor;
                    }
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                    retCode = RTServerReturnCode.Success;
                }
            }
            else
            {
                AddToIgnoreList(msg);
            }
            return retCode;
        }

        /// <summary>
        /// Queue group counterpart of AddQueueTotalsMonitor, using the group's QueueTotals data.
        /// </summary>
        protected RTServerReturnCode AddQueueGroupTotalsMonitor(MonitorMsg msg)
        {
            RTServerReturnCode nRetCode = RTServerReturnCode.Failure;

            var monitorQGrp = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as QueueGrp;
            if (monitorQGrp != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(monitorQGrp, monitorQGrp.QueueTotals, SrvrMsgType.updt_QUEUE_GROUP_TOTALS);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }

                SendMsg(m_messagePool.GetMonitorMessage(monitor));
                nRetCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return nRetCode;
        }

        /// <summary>
        /// Sets up one monitor per fifteen-minute interval, going back from the queue's media ACD
        /// time over 96 steps, which covers 24 hours. Persistent requests only store the monitors,
        /// and ProcessMonitors sends them on its next forced pass. One-time requests send each
        /// interval now.
        /// </summary>
        protected RTServerReturnCode AddQueueByPeriodMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Device dev = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey);
            Queue queue = dev as Queue;
            if (queue != null)
            {
                // ACD time is per media server. DateTime.MinValue means that media has no time
                // yet, and the method returns Failure without parking the request.
                DateTime acdTime = queue.StatisticManager.GetACDTimeByMedia(queue.MediaServer.ID);
                if (acdTime != DateTime.MinValue)
                {
                    IntervalDataMgr mgr = queue.IntervalData;
                    // Example: ACD time 10:07 gives 10:07, 09:52, 09:37 and so on, 96 lookups
                    // ending about 24 hours back.
                    for (int nLoop = 0; nLoop < 96; ++nLoop)
                    {
                        // The true argument lets the interval manager create interval data that
                        // does not exist yet, so every step should give an interval.
                        IData interval = mgr.GetCreateInterval(acdTime, true);
                        if (interval != null)
                        {
                            // Each interval gets its own key from its interval number.
                            // RemoveByPeriodMonitor rebuilds these keys for numbers 0 through 95.
                            string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey, ((IntervalData)interval).Interval);
                            var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(dev, interval, SrvrMsgType.updt_QUEUE_BY_PERIOD);
                            // Success is set as soon as any interval is handled, so partial
                            // coverage still counts as success.
                            if (msg.IsPersistent)
                            {
                                m_monitors[key] = monitor;
                            }
                            else
                            {
                                SendMsg(m_messagePool.GetMonitorMessage(monitor));
                            }

                            retCode = RTServerReturnCode.Success;
                        }

                        // Steps back by one 15-minute interval.
                        acdTime = acdTime.AddMinutes(-15);
                    }
                }
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Queue group version of AddQueueByPeriodMonitor. The walk starts from the latest ACD time
        /// among the group's queues, so intervals line up with the member that is furthest ahead.
        /// </summary>
        protected RTServerReturnCode AddQueueGroupByPeriodMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;
            var qGrp = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as QueueGrp;
            if (qGrp != null)
            {
                DateTime acd = DateTime.MinValue;
                // Example: members at 10:00 and 10:15 give a start of 10:15. An empty group leaves
                // MinValue and returns Failure without parking the request.
                foreach (var queue in qGrp.Queues.Values)
                {
                    var qAcdTime = queue.StatisticManager.GetACDTimeByMedia(queue.MediaServer.ID);
                    if (qAcdTime > acd)
                    {
                        acd = qAcdTime;
                    }
                }
                if (acd != DateTime.MinValue)
                {
                    IntervalDataMgr mgr = qGrp.IntervalData;
                    for (int nLoop = 0; nLoop < 96; ++nLoop)
                    {
                        IData interval = mgr.GetCreateInterval(acd, true);
                        if (interval != null)
                        {
                            string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey, ((IntervalData)interval).Interval);
                            var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(qGrp, interval, SrvrMsgType.updt_QUEUE_GROUP_BY_PERIOD);

                            if (msg.IsPersistent)
                            {
                                m_monitors[key] = monitor;
                            }
                            else
                            {
                                SendMsg(m_messagePool.GetMonitorMessage(monitor));
                            }

                            retCode = RTServerReturnCode.Success;
                        }

                        acd = acd.AddMinutes(-15);
                    }
                }
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to an agent's current state and also sets up the agent's presence monitor.
        /// The presence setup's result is what gets returned. An agent without a realtime reporting
        /// licence gets Failure and is not parked.
        /// </summary>
        protected RTServerReturnCode AddAgentStateMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Agent agent = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as Agent;
            if (agent != null)
            {
                // This licence check returns before any key or monitor is touched.
                if (!agent.IsLicensedForRealtimeReporting)
                {
                    // Do not add monitor for a node that is not licensed for realtime reporting
                    return retCode;
                }

                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(agent, agent.AgentNow, SrvrMsgType.updt_AGENT_NOW);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                }

                // The presence request is built as persistent or not according to MonitorMsg's
                // constructor defaults, not this request's flag.
                return AddPresenceMonitor(new MonitorMsg(msg.DevicePkey, MonitorType.mntype_PRESENCE_AGENT));
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to an extension's current data and then to its presence. The returned code is
        /// the presence result, which is Failure unless the extension is a ring group voice
        /// extension (see AddPresenceMonitor).
        /// </summary>
        protected RTServerReturnCode AddExtnStateMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Extn extn = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as Extn;
            if (extn != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(extn, extn.ExtensionNow, SrvrMsgType.ExtensionNow);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                }

                // The presence request uses the same pkey, now treated as an extension.
                retCode = AddPresenceMonitor(new MonitorMsg(msg.DevicePkey, MonitorType.mntype_PRESENCE_AGENT));
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Same data source as AddExtnStateMonitor, but sent as extension-by-period updates and
        /// with no presence subscription.
        /// </summary>
        protected RTServerReturnCode AddExtensionNowMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Extn extn = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as Extn;
            if (extn != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(extn, extn.ExtensionNow, SrvrMsgType.updt_EXTENSION_BY_PERIOD);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                }

                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to an agent's shift-day totals. As with agent state, agents without a
        /// realtime licence are refused without parking.
        /// </summary>
        protected RTServerReturnCode AddAgentShiftStatsMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Agent agent = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as Agent;
            if (agent != null)
            {
                if (!agent.IsLicensedForRealtimeReporting)
                {
                    // Do not add monitor for a node that is not licensed for realtime reporting
                    return retCode;
                }

                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(agent, agent.shifts.ShiftDayTotals, SrvrMsgType.AgentShiftStats);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                }

                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to an employee's current state. Employees not set up for realtime get Failure
        /// and are not parked.
        /// </summary>
        protected RTServerReturnCode AddEmployeeStateMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Employee employee = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as Employee;
            if (employee != null)
            {
                if (!employee.IsRealTime)
                {
                    // No monitors for a node that is not configured/licensed for realtime reporting
                    return retCode;
                }

                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                SrvrMonitor monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(employee, employee.EmployeeNow, SrvrMsgType.updt_EMPLOYEE_NOW);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                }

                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Sends an employee's multimedia state, built from the current state of each agent in the
        /// employee snapshot. The snapshot is sent whether or not the request is persistent, and
        /// the stored monitor has a zero update interval.
        /// </summary>
        protected RTServerReturnCode AddEmployeeMultiMediaMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Employee employee = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as Employee;
            if (employee != null)
            {
                if (!employee.IsRealTime)
                {
                    // No monitors for a node that is not configured/licensed for realtime reporting
                    return retCode;
                }

                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                SrvrMonitor monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(employee, employee.EmployeeNow, SrvrMsgType.updt_MULTIMEDIA_STATE, TimeSpan.FromSeconds(0));

                // Get the employee snapshot data and send the agent state(s).
                const int iMediaID = 0;
                // A null snapshot skips the immediate send, but the monitor is still stored for
                // persistent requests and the result is Success.
                var snapshot = employee.EmployeeNow;
                if (snapshot != null)
                {
                    var employeeMM = new EmployeeMultiMediaStateData(employee.PKey);
                    var agents = snapshot.SnapShot;
                    for (int count = 0; count < agents.Count; count++)
                    {
                        var agent = agents[count];
                        var agentState = SrvrMsgDataFactory.CreateDeviceStateData(agent.PKey, agent.AgentNow, SrvrMsgType.updt_AGENT_NOW, iMediaID);
                        employeeMM.AgentStates.Add((AgentStateData)agentState);
                    }

                    SendMsg(new SrvrStatMsg(SrvrMsgType.updt_MULTIMEDIA_STATE, employeeMM));
                }
                // Stored after the snapshot is sent, so the first update the client sees is the
                // full state.
                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }

                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to an agent group's totals, following the usual pattern: reuse or create,
        /// store if persistent, otherwise send once.
        /// </summary>
        protected RTServerReturnCode AddAgentGroupMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            StatisticsAgentGrp agentGroup = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as StatisticsAgentGrp;
            if (agentGroup != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(agentGroup, agentGroup.AgentGroupTotals, SrvrMsgType.updt_AGENTGROUP);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                }

                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to PBX time data from the enterprise manager. The monitor uses the shared
        /// 60-second interval. Whether this succeeds depends only on time data existing, not on the
        /// device lookup.
        /// </summary>
        protected RTServerReturnCode AddPBXTimeMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Device dev = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey);
            // The device may be null; the monitor is then built with a null device. When the
            // manager has no time data for this pkey, the request is parked.
            VoiceMediaServerTimeData timeData = m_server.EnterpriseRTMsgMgr.GetTimeData(msg.DevicePkey);

            if (timeData != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(dev, timeData, SrvrMsgType.PBXTime, s_PBXTimeInterval);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                }

                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to the server-wide concurrent agents data. The data is the same whatever pkey
        /// is given, but each pkey gets its own key.
        /// </summary>
        protected RTServerReturnCode AddConcurrentAgentsMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Device dev = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey);
            // This goes straight through the server's linker without the null check done by
            // DeviceMgrAccessors.
            var concurrentAgentsData = m_server.ObjectLinkerMgr.StatisticManager.ConcurrentAgentData;

            if (concurrentAgentsData != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(dev, concurrentAgentsData, SrvrMsgType.updt_CONCURRENT_AGENTS);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                }

                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Sets up stream statistics monitors for a media server by its node type. Voice media
        /// needs both IN and OUT streams to succeed, exchange uses IN, and offboard uses the
        /// NOTVALID stream. Any other media type returns Failure without parking.
        /// </summary>
        protected RTServerReturnCode AddStreamStatsMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            // The same pkey can be used for in, out and general monitors.
            MediaServer media = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as MediaServer;
            if (media != null)
            {
                // For voice media, both stream monitors are attempted even if the first fails, so
                // one may be set up while the method reports Failure.
                if (MediaTypeHelper.IsVoiceMedia(media.NodeType))
                {
                    RTServerReturnCode inRetCode = AddStreamStatsMonitor(msg, StreamType.stType_IN);
                    RTServerReturnCode outRetCode = AddStreamStatsMonitor(msg, StreamType.stType_OUT);
                    if (inRetCode == RTServerReturnCode.Success && outRetCode == RTServerReturnCode.Success)
                    {
                        retCode = RTServerReturnCode.Success;
                    }
                }
                else if (MediaTypeHelper.IsExchangeMedia(media.NodeType))
                {
                    retCode = AddStreamStatsMonitor(msg, StreamType.stType_IN);
                }
                else if (MediaTypeHelper.IsOffboardMedia(media.NodeType))
                {
                    retCode = AddStreamStatsMonitor(msg, StreamType.stType_NOTVALID);
                }
            }
            else
            {
                AddToIgnoreList(msg);
            }
            return retCode;
        }

        /// <summary>
        /// Sets up the monitor for one stream of one media server, keyed by pkey plus stream type,
        /// so the streams stay apart.
        /// </summary>
        protected RTServerReturnCode AddStreamStatsMonitor(MonitorMsg msg, StreamType streamType)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;
            MediaServer dev = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as MediaServer;
            if (dev != null)
            {
                // The media ID is parsed with int.Parse. A non-numeric ID throws FormatException,
                // which OnMonitor's catch turns into a Failure ack.
                IData stats = m_server.EnterpriseRTMsgMgr.GetStreamStats(int.Parse(dev.ID), streamType);
                if (stats != null)
                {
                    // The key uses the device's own pkey, which is the same pkey that was looked
                    // up.
                    string key = MakeMonitorKey(msg.MonitorType, dev.PKey, streamType);
                    var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(dev, stats, SrvrMsgType.updt_STREAM_STATISTICS);

                    if (msg.IsPersistent)
                    {
                        m_monitors[key] = monitor;
                    }
                    else
                    {
                        SendMsg(m_messagePool.GetMonitorMessage(monitor));
                    }
                    retCode = RTServerReturnCode.Success;
                }
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to alarm data for a voice or exchange media server, or for the server itself
        /// when the pkey is empty. When there is no alarm data for a known media, a one-off alarm
        /// message is sent instead and the result is Failure.
        /// </summary>
        protected RTServerReturnCode AddAlarmMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            MediaServer media = null;
            IAlarmData alarm = null;

            // If the device pkey is empty, then the alarm is for the CompSrvr.
            if (msg.DevicePkey == Guid.Empty)
            {
                // Node 0 is used for the server-level alarm. media stays null, so that monitor has
                // no device and is never removed by the audits.
                alarm = m_server.EnterpriseRTMsgMgr.GetAlarmData((int)0);
            }
            else
            {
                media = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as MediaServer;
                if (media != null)
                {
                    // Only voice and exchange media have alarm data. Other media types fall
                    // through with alarm null.
                    if (MediaTypeHelper.IsVoiceMedia(media.NodeType) ||
                        MediaTypeHelper.IsExchangeMedia(media.NodeType))
                    {
                        alarm = m_server.EnterpriseRTMsgMgr.GetAlarmData(int.Parse(media.ID));
                    }
                }
            }

            if (alarm != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(media, alarm, SrvrMsgType.Alarm);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                }

                retCode = RTServerReturnCode.Success;
            }
            else if (media != null)
            {
                // The flag value is 2, or 0 for VMI nodes. It is sent as-is with the node ID
                // narrowed to short. The request is not parked.
                uint unAlarmFlags = 2;
                int iNodeId = int.Parse(media.ID);
                if (media.NodeType == NodeTypes.VMI)
                {
                    unAlarmFlags = 0;
                }
                SendMsg(new AlarmMsg((short)iNodeId, unAlarmFlags));
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to a queue's or queue group's visual queue conversation data. A snapshot
        /// including abandoned conversations is sent at once, tagged with the client's version. A
        /// found device of any other type still returns Success, with no data behind the monitor.
        /// </summary>
        protected RTServerReturnCode AddVisualQueueMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Device dev = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey);
            if (dev != null)
            {
                // The type is fixed to VISUAL_QUEUE, which is absent from GetStatsType, so the key
                // begins with "Unknown".
                string key = MakeMonitorKey(MonitorType.mntype_VISUAL_QUEUE, dev.PKey);
                QueueConvData qConvData = null;
                // Queues supply their call data directly; queue groups supply their visual queue
                // data cast to QueueConvData.
                if (dev is Queue)
                {
                    qConvData = (dev as Queue).CallData;
                }
                else if (dev is StatisticsQueueGrp)
                {
                    qConvData = (dev as StatisticsQueueGrp).VisualQueueData as QueueConvData;
                }
                else
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "RTClientProxy::AddVisualQueueMonitor() - Unhandled device type {0}", dev.PKey);
                }
                SrvrMonitor monitor;
                // The version is set only when the monitor is first created. A later request with
                // another version reuses the old monitor unchanged.
                if (!m_monitors.ContainsKey(key))
                {
                    monitor = new SrvrMonitor(dev, qConvData, SrvrMsgType.updt_CONVERSATIONS, TimeSpan.FromSeconds(0));
                    monitor.Version = msg.Version;
                }
                else
                {
                    monitor = m_monitors[key];
                }

                // The snapshot goes out whether or not the request is persistent.
                if (qConvData != null)
                {
                    SendMsg(new SrvrStatMsg(SrvrMsgType.rslt_CALLBACK_VISUALQUEUE, (new VisualQueueSnapShotData(dev.PKey, qConvData.SnapShotWithAbandoned) { Version = msg.Version })));
                }

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Sends the media's current IVR call snapshot and stores a monitor over the IVR call delta
        /// data. The result is Success in every case, including when the device is missing and the
        /// request is parked.
        /// </summary>
        protected RTServerReturnCode AddIVRStateMonitor(MonitorMsg msg)
        {
            var dev = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey);
            var media = dev as MediaServer;

            if (dev != null)
            {
                string key = MakeMonitorKey(MonitorType.mntype_IVR_STATE, dev.PKey);
                // The device is used as a MediaServer here, so any other device type found under
                // this pkey fails at this line and is handled by OnMonitor's catch.
                var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(dev, media.IvrCallDataProvider.IVRCallsDelta, SrvrMsgType.updt_IVR_STATE, TimeSpan.FromSeconds(0));
                IList<IIVRRecord> ivrData = media.IvrCallDataProvider.GenerateSnapshot();

                SendMsg(new SrvrStatMsg(SrvrMsgType.rslt_IVR_STATE, (new IVRStateData(dev.PKey, ivrData))));

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
            }
            else
            {
                AddToIgnoreList(msg);
            }

            // The success code is returned on both branches, so ProcessPendingMonitors removes a
            // parked IVR request on its first retry.
            return RTServerReturnCode.Success;
        }

        /// <summary>
        /// Registers the global callback subscription. It has no device and no data, and no
        /// snapshot is sent. The monitor exists so the outbound path can recognise it, for example
        /// through HasCallbackGlobalMonitor.
        /// </summary>
        protected RTServerReturnCode AddCallbackGlobal(MonitorMsg msg)
        {
            string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
            // With a null device, AuditMonitors and RemoveMonitorsForNode never remove this
            // monitor.
            SrvrMonitor monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(null, null, SrvrMsgType.updt_CALLBACK_GLOBAL, TimeSpan.FromSeconds(0));

            if (msg.IsPersistent)
            {
                m_monitors[key] = monitor;
            }

            return RTServerReturnCode.Success;
        }

        /// <summary>
        /// Presence requests carry their own action. Add and cancel are both handled here, and any
        /// other action returns Failure.
        /// </summary>
        protected RTServerReturnCode HandlePresenceMonitor(MonitorMsg msg)
        {
            switch (msg.ActionType)
            {
                case MonitorActionTypes.Add: return AddPresenceMonitor(msg);
                case MonitorActionTypes.mnactn_CANCEL: return RemoveMonitor(msg);
                default: return RTServerReturnCode.Failure;
            }
        }

        /// <summary>
        /// Subscribes to presence for an agent or a ring group voice extension and sends the groups
        /// the device is present in now. Any other found device returns Failure without parking; a
        /// missing device is parked.
        /// </summary>
        protected RTServerReturnCode AddPresenceMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            var dev = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey);
            IData pData = null; IList<PresenceDataItem> existingPresence = null;
            if (dev != null)
            {
                // Both branches read presence data from the device itself. An extension qualifies
                // only when it is a ring group extension.
                if (dev is Agent)
                {
                    pData = (dev as Agent).PresenceData;
                    existingPresence = (dev as Agent).PresenceData.GroupListPresentIn;
                }
                else if (dev is VoiceExtn && (dev as VoiceExtn).IsRingGroupExtn)
                {
                    pData = (dev as VoiceExtn).ExtnPresenceData;
                    existingPresence = (dev as VoiceExtn).ExtnPresenceData.GroupListPresentIn;
                }

                if (pData != null)
                {
                    string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                    var monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(dev, pData, SrvrMsgType.rslt_PRESENCE_AGENT, TimeSpan.FromSeconds(0));
                    // Sent as an Add action carrying the current group list, whether or not the
                    // request is persistent.
                    SendMsg(new SrvrStatMsg(SrvrMsgType.rslt_PRESENCE_AGENT, new PresenceData(msg.DevicePkey, PresenceActionTypes.Add, existingPresence)));
                    if (msg.IsPersistent)
                    {
                        m_monitors[key] = monitor;
                    }

                    retCode = RTServerReturnCode.Success;
                }
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to an employee's adherence data. Unlike the other two adherence methods, it
        /// requires the employee to be set up for realtime.
        /// </summary>
        protected RTServerReturnCode AddEmployeeAdherenceMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            StatisticsEmployee employee = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as StatisticsEmployee;
            if (employee != null)
            {
                if (!employee.IsRealTime)
                {
                    // No monitors for a node that is not configured/licensed for realtime reporting
                    return retCode;
                }
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                SrvrMonitor monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(employee, employee.EmployeeAdherence, SrvrMsgType.EmployeeAdherence);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                }
                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to actual event adherence. A one-time request gets a dedicated snapshot
        /// message rather than the pool's monitor message.
        /// </summary>
        protected RTServerReturnCode AddActualEventAdherenceMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            StatisticsEmployee employee = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as StatisticsEmployee;
            if (employee != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                SrvrMonitor monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(employee, employee.ActualEventAdherence, SrvrMsgType.updt_ACTUAL_EVENT_ADHERENCE);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    // The snapshot is read from the employee's data at this moment and sent as a
                    // result-type message.
                    SendMsg(new SrvrStatMsg(SrvrMsgType.rslt_ACTUAL_EVENT_ADHERENCE, new ActualEventAdherenceSnapShotData(msg.DevicePkey, employee.ActualEventAdherence.SnapShot)));
                }
                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to out-of-adherence data with a zero-interval monitor. A one-time request
        /// gets a dedicated snapshot message.
        /// </summary>
        protected RTServerReturnCode AddOutOfAdherenceMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            StatisticsEmployee employee = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as StatisticsEmployee;
            if (employee != null)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                SrvrMonitor monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(employee, employee.OutOfAdherence, SrvrMsgType.updt_OUT_OF_ADHERENCE, TimeSpan.FromSeconds(0));

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(new SrvrStatMsg(SrvrMsgType.rslt_OUT_OF_ADHERENCE, new OutOfAdherenceSnapShotData(msg.DevicePkey, employee.OutOfAdherence.SnapShot)));
                }
                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Subscribes to an agent's inbox and always sends a full snapshot. Voice and MCC agents
        /// have their inbox audited first, so the snapshot reflects that audit.
        /// </summary>
        protected RTServerReturnCode AddAgentInboxMonitor(MonitorMsg msg)
        {
            var response = RTServerReturnCode.Failure;

            var agent = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as Agent;
            if (agent != null)
            {
                if (!agent.IsLicensedForRealtimeReporting)
                {
                    // Do not add monitor for a node that is not licensed for realtime reporting
                    return response;
                }

                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                SrvrMonitor monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(agent, agent.Inbox, SrvrMsgType.AgentInbox, TimeSpan.FromSeconds(0));

                // The audit is limited to voice and MCC agents and is skipped when there is no
                // inbox.
                if (agent is VoiceAgent || agent is MCCAgent)
                {
                    if (agent.Inbox != null)
                    {
                        agent.Inbox.AuditAgentInbox();
                    }
                }
                // IsSnapshot marks this message as the full contents rather than a change.
                var snapShot = new AgentInboxData(agent.PKey, agent.Inbox.Items) { IsSnapshot = true };
                SrvrStatMsg srvrMsg = new SrvrStatMsg(SrvrMsgType.AgentInbox, snapShot);
                if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(Level.Debug))
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Debug, Monitor_Logger.MonitorTrace, "Sending Inbox snapshot for {0} to {1}", snapShot.AgentPkey, this.ClientHandler.IsConnected ? this.ClientHandler.RemoteEndPoint.ToString() : "[Disconnected]");
                }
                SendMsg(srvrMsg);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }

                return RTServerReturnCode.Success;
            }

            AddToIgnoreList(msg);
            return response;
        }

        /// <summary>
        /// Subscribes to an employee's shift day data. As with employee state, employees not set up
        /// for realtime get Failure and are not parked.
        /// </summary>
        protected RTServerReturnCode AddEmployeeShiftDayMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            Employee employee = DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey) as Employee;
            if (employee != null)
            {
                if (!employee.IsRealTime)
                {
                    // No monitors for a node that is not configured/licensed for realtime reporting
                    return retCode;
                }
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
                SrvrMonitor monitor = m_monitors.ContainsKey(key) ? m_monitors[key] : new SrvrMonitor(employee, employee.EmployeeShift, SrvrMsgType.updt_EMPLOYEE_SHIFT);

                if (msg.IsPersistent)
                {
                    m_monitors[key] = monitor;
                }
                else
                {
                    SendMsg(m_messagePool.GetMonitorMessage(monitor));
                }

                retCode = RTServerReturnCode.Success;
            }
            else
            {
                AddToIgnoreList(msg);
            }

            return retCode;
        }

        /// <summary>
        /// Removes the monitor stored under the request's type-plus-pkey key. Returns Failure if
        /// nothing was stored there.
        /// </summary>
        protected RTServerReturnCode RemoveMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey);
            if (m_monitors.ContainsKey(key))
            {
                if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(Level.Debug))
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Debug, Monitor_Logger.MonitorTrace, "Removing Monitor for {0} for {1}.  Client: {2}", msg.MonitorType, msg.DevicePkey, (ClientHandler.IsConnected ? ClientHandler.RemoteEndPoint.ToString() : "[Disconnected]"));
                }
                m_monitors.Remove(key);
                // A pending entry under the same key is dropped only when a stored monitor was
                // found. A request that is only pending is not removed here.
                if (m_PendingMonitors.ContainsKey(key))
                {
                    m_PendingMonitors.Remove(key);
                }
                retCode = RTServerReturnCode.Success;
            }

            return retCode;
        }

        /// <summary>
        /// Tries to remove the IN, OUT and NOTVALID stream monitors for the pkey.
        /// </summary>
        protected RTServerReturnCode RemoveStreamStatsMonitor(MonitorMsg msg)
        {
            RTServerReturnCode inCode = RemoveStreamStatsMonitor(msg, StreamType.stType_IN);
            RTServerReturnCode outCode = RemoveStreamStatsMonitor(msg, StreamType.stType_OUT);
            RTServerReturnCode staticStatsCode = RemoveStreamStatsMonitor(msg, StreamType.stType_NOTVALID);

            // Only IN and OUT decide the result; the NOTVALID removal's result is not used.
            if (inCode != RTServerReturnCode.Success ||
                outCode != RTServerReturnCode.Success)
            {
                return RTServerReturnCode.Failure;
            }

            return RTServerReturnCode.Success;
        }

        /// <summary>
        /// Removes one stream's monitor using the same pkey-plus-stream key the add path built.
        /// </summary>
        protected RTServerReturnCode RemoveStreamStatsMonitor(MonitorMsg msg, StreamType streamType)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;
            string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey, streamType);
            if (m_monitors.ContainsKey(key))
            {
                m_monitors.Remove(key);
                retCode = RTServerReturnCode.Success;
            }

            return retCode;
        }

        /// <summary>
        /// Removes every per-interval monitor for the pkey. Returns Success if at least one of the
        /// 96 keys existed.
        /// </summary>
        protected RTServerReturnCode RemoveByPeriodMonitor(MonitorMsg msg)
        {
            RTServerReturnCode retCode = RTServerReturnCode.Failure;

            // Interval numbers 0 through 95 are tried. Each one rebuilds a key like "...-g007" for
            // interval 7.
            for (int i = 0; i != 96; ++i)
            {
                string key = MakeMonitorKey(msg.MonitorType, msg.DevicePkey, i);

                if (m_monitors.ContainsKey(key))
                {
                    m_monitors.Remove(key);
                    retCode = RTServerReturnCode.Success;
                }
            }

            return retCode;
        }

        /// <summary>
        /// Entry point for each dequeued message. Null messages and any non-login message from a
        /// client that is not logged in are dropped silently. Everything else refreshes the timeout
        /// clock and goes to its handler.
        /// </summary>
        protected virtual void HandleBasedOnType(ClientMsg msg)
        {
            try
            {
                if (msg == null) { return; }

                // The drop happens before the timestamp update, so messages from a client that is
                // not logged in do not keep it from timing out.
                if (m_bLoggedIn == false && msg.MsgType != ClientMsgType.reqst_CLIENT_LOGIN)
                {
                    // they sent a non-login msg and they're not logged in yet
                    return;
                }

                // Every accepted message counts as activity, watchdog messages included. That is
                // what HasTimedOut measures.
                m_dtLastMsgReceived = DateTime.Now;

                switch (msg.MsgType)
                {
                    case ClientMsgType.reqst_CLIENT_LOGIN:
                        OnLogin(msg as ClientLoginMsg);
                        break;
                    case ClientMsgType.reqst_CLIENT_WATCHDOG:
                        OnWatchDog(msg as ClientWatchDogMsg);
                        break;
                    case ClientMsgType.reqst_DEV_MONITOR:
                        OnMonitor(msg as MonitorMsg);
                        break;
                    case ClientMsgType.reqst_ENPRS_CLIENT_DATA_RST_LINK:
                        OnResetDataLink(msg as ResetDataLinkMsg);
                        break;
                    case ClientMsgType.reqst_CLIENT_ALARM_CLEAR:
                        OnClearAlarm(msg as ClearAlarmMsg);
                        break;
                    case ClientMsgType.reqst_CLIENT_ALARM_FORCE:
                        OnForceAlarm(msg as ForceAlarmMsg);
                        break;
                    case ClientMsgType.reqst_CLIENT_DEVICE_CTRL:
                    case ClientMsgType.reqst_CLIENT_SUPER_DEVICE_CTRL:
                    case ClientMsgType.reqst_CLIENT_CALL_VARIABLE:
                        OnDeviceCtrl(msg as DeviceCtrlMsg);
                        break;
                    case ClientMsgType.reqst_CLIENT_MCCAGENT_PLUGIN:
                    case ClientMsgType.reqst_CLIENT_MCCADMIN_PLUGIN:
                        OnMCCMsgCtrl(msg as MCCCtrlMsg);
                        break;
                    case ClientMsgType.reqst_CLIENT_CALL_DETAIL:
                        OnAddClientCallDetail(msg as ClientCallDetailMsg);
                        break;
                    case ClientMsgType.reqst_CLIENT_CALL_DETAIL_MONITOR:
                        OnAddClientCallDetailMonitor(msg as ClientCallDetailMonitorMsg);
                        break;
                    case ClientMsgType.reqst_CLIENT_CALL_ANNOTATION:
                        OnAddClientCallAnnotation(msg as ClientCallAnnotationMsg);
                        break;
                    case ClientMsgType.reqst_CLIENT_CALL_ANNOTATION_MONITOR:
                        OnAddClientCallAnnotationMonitor(msg as ClientCallAnnotationMonitorMsg);
                        break;
                    case ClientMsgType.reqst_CLIENT_BATCH_MONITOR:
                        OnBatchMonitor(msg as BatchMonitorClientMsg);
                        break;

                    default:
                        Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in HandleBasedOnType(). Unrecognized msg type {1}", m_connDesc, msg.MsgType);
                        break;
                }
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in HandleBasedOnType(), msg {1} {2}", m_connDesc, msg, ex);
            }
        }

        /// <summary>
        /// Handles up to count queued messages in arrival order. A failure in one message is logged
        /// and the loop moves on to the next.
        /// </summary>
        protected virtual void ProcessInboundMessages(int count)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                // The whole batch, handler calls included, runs inside m_queueLock. ParseBuffer's
                // Enqueue on the receive thread waits until the batch is done.
                lock (m_queueLock)
                {
                    {
                        ClientMsg pMsg;
                        // The count is fixed before the loop starts, so each pass handles at most
                        // the messages queued at that moment.
                        int nMsgsToProcess = System.Math.Min(count, m_inboundMessageQueue.Count);
                        for (int nLoop = 0; nLoop != nMsgsToProcess; ++nLoop)
                        {
                            try
                            {
                                pMsg = m_inboundMessageQueue.Dequeue();
                                if (pMsg == null)
                                {
                                    Framework.Common.Logging.Logger.Log(Level.Warn, "RT Client {0}. ProcessInboundMessages(). NULL msg retrieved from queue", m_connDesc);
                                    continue;
                                }

                                // Metrics are counted only after the handler returns without
                                // throwing. The per-type counter is indexed by the message type's
                                // integer value.
                                HandleBasedOnType(pMsg);
                                ++m_metrics.MessagesReceivedThisCycle;
                                ++m_metrics.MessagesReceivedByTypeThisCycle[(int)pMsg.MsgType];
                            }
                            catch (Exception ex)
                            {
                                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0}. Error in ProcessInboundMessages() {1}", m_connDesc, ex);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (stopwatch.ElapsedMilliseconds > 1500)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warn, "RTClient::ProcessInboundMessages() took {0} for client {1}",
                        stopwatch.Elapsed, m_connDesc);
                }
            }
        }

        /// <summary>
        /// Decides for each stored monitor whether to send its data now. After an attempt, the
        /// monitor's dirty count is set to the data's current count, even if the send threw.
        /// </summary>
        protected virtual void ProcessMonitors(bool bForceSend)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                DateTime now = DateTime.Now;
                foreach (SrvrMonitor monitor in m_monitors.Values)
                {
                    try
                    {
                        // A monitor is sent when it is dirty and either the client is an
                        // automation service, this is a forced pass, or its type is one of the
                        // event-driven types listed. ScriptExec clients also get queue now and
                        // queue group now updates on every pass, dirty or not.
                        if ((((m_clientType == ClientType.AutomationService) ||
                                bForceSend ||
                                monitor.Type == SrvrMsgType.updt_CONVERSATIONS ||
                            monitor.Type == SrvrMsgType.updt_MULTIMEDIA_STATE ||
                            monitor.Type == SrvrMsgType.rslt_PRESENCE_AGENT ||
                            monitor.Type == SrvrMsgType.updt_ACTUAL_EVENT_ADHERENCE ||
                            monitor.Type == SrvrMsgType.updt_OUT_OF_ADHERENCE ||
                            monitor.Type == SrvrMsgType.AgentInbox ||
                            monitor.Type == SrvrMsgType.updt_IVR_STATE ||
                                monitor.Type == SrvrMsgType.updt_CONCURRENT_AGENTS
                            ) && monitor.IsDirty(now))
                            || ((m_clientType == ClientType.ScriptExec) &&
                                (monitor.Type == SrvrMsgType.updt_QUEUE_NOW ||
                                monitor.Type == SrvrMsgType.updt_QUEUE_GROUP_NOW)))
                        {
                            try
                            {
                                if (monitor.Type != SrvrMsgType.PBXTime && jaltaRen.Framework.Common.Logging.Logger.ShouldLog(Level.Debug))
                                {
                                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Debug, Monitor_Logger.MonitorTrace, "Sending Monitor.  Client Endpoint {0}; Monitor Type {1}",
                                        (this.ClientHandler.IsConnected ? this.ClientHandler.RemoteEndPoint.ToString() : "[Disconnected]"), monitor.Type);
                                }
                                // The pool builds a fresh message from the monitor's current data.
                                SendMsg(m_messagePool.GetMonitorMessage(monitor));
                            }
                            finally
                            {
                                // Because this runs in finally, the current dirty count is
                                // recorded even if the send threw. The monitor then counts as up
                                // to date and is not resent for the same change.
                                monitor.DirtyCount = monitor.GetData().rtDirtyCount;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0} {1} {2}. Error in ProcessMonitors() {3}",
                            m_clientType, m_connDesc, monitor.Type, ex);
                    }
                }
            }
            finally
            {
                if (stopwatch.ElapsedMilliseconds > 1500)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warn, "RTClient::ProcessMonitors() took {0} for client {1}",
                        stopwatch.Elapsed, m_connDesc);
                }
            }
        }

        /// <summary>
        /// Stamps the message with the next outgoing sequence number and serializes it into a
        /// pooled stream. A null message returns null, which SendMsgImmediate then ignores.
        /// </summary>
        protected virtual RecyclableMemoryStream SerializeMessage(SrvrMsg msg)
        {
            RecyclableMemoryStream stream;
            if (msg != null)
            {
                // The number is taken before serializing so the sequencer can take it back if
                // serialization throws.
                msg.SetSequenceNumber(m_msgSequencer.GenerateNextOutgoingSeqNumber());
                try
                {
                    stream = ServerMessageSerializer.SerializeUsingRecylableMemoryStream(msg);
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "RT Client {0} {1} {2}. Error in SerializeMessage()", m_clientType, m_connDesc, msg.MsgType);
                    Framework.Common.Logging.Logger.Log(ex);

                    // we want to ensure the MsgSequencer does a 'rollback' operation in order to ensure all clients receive ascending sequence numbers.
                    // if we don't the sequence number is burned and we'd generally need to restart the server in order to restore service.
                    m_msgSequencer.RollBackOutgoingSeqNumber();

                    // The exception is rethrown to ensure higher authorities can handle the error.
                    throw ex;
                }

                return stream;
            }

            // Reached only for a null message; no sequence number is consumed in that case.
            return null;
        }
        /// <summary>
        /// Builds the "endpoint - Type: X" text used in logs, using a fixed placeholder when the
        /// socket is gone or reading the endpoint throws.
        /// </summary>
        protected void SetConnDesc()
        {
            try
            {
                if (m_clientHandler != null && m_clientHandler.IsConnected == true)
                {
                    m_connDesc = m_clientHandler.RemoteEndPoint.ToString() + " - Type: " + ClientType.ToString();
                }
                else { m_connDesc = "Unknown RT client end point"; }
            }
            catch
            {
                m_connDesc = "Unknown RT client end point";
            }
        }

        /// <summary>
        /// The three service client types skip authentication at login. Of these, PPService may
        /// also name a caller in device control requests, and ScriptExec and AutomationService get
        /// special treatment in ProcessMonitors.
        /// </summary>
        protected bool IsService(ClientType clientType)
        {
            switch (clientType)
            {
                case ClientType.ScriptExec:
                case ClientType.PPService:
                case ClientType.AutomationService:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Handlers call this first. The thrown EnterpriseRTMsgException carries
        /// LoginClientNotLoggedIn, which the handlers that catch that exception type return to the
        /// client in their ack.
        /// </summary>
        protected void VerifyLoggedIn()
        {
            if (!m_bLoggedIn)
            {
                throw new EnterpriseRTMsgException(RealtimeRCType.RTSERVER_DEVICECTRL, (int)RTServerReturnCode.LoginClientNotLoggedIn,
                    string.Format("Client {0} is not logged in", m_connDesc));
            }
        }
        #endregion
    }
    #endregion
}
