/*
 * Speaks a framed binary protocol to one server through a socket client, giving each queued
 * outgoing message a sequence number and checking the sequence of each incoming one. Received
 * bytes are rebuilt into header-plus-payload records. Connection acks, acks, watchdogs and
 * softphone acks are handled on the receiving call; other messages are queued for an incoming
 * worker thread, which routes them by type to handlers created on demand. SendMsg queues outgoing
 * messages, and a background thread drains them, expires requests that got no acknowledgement and
 * sends a watchdog every 30 seconds. With recovery enabled, a nested manager reconnects on its own
 * thread, waits for the connection and login acknowledgements, then asks each handler to restore
 * its monitors.
 */
using Microsoft.Win32;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Net.Sockets;
using jaltaRen.RTStream;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using jaltaRen.Framework.ContactCenterManagement.Properties;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;


namespace jaltaRen.RTClient
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using jaltaRen.Net.Sockets;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.RTStream;
    using jaltaRen.Framework.ContactCenterManagement.Properties;

    /// <summary>
    /// Class that implements the communication between the client side and 
    /// server side of the jaltaRen real time communication protocol.
    /// </summary>
    public class RTClient : IRTClient, IDisposable
    {
        // Random number generator delay
        internal readonly TimeSpan ACK_AUDIT_INTERVAL_TIME_SPAN = new TimeSpan(0, 0, 1); // 1 seconds
        /// <summary>
        /// Interval between ClientWatchDogMsg sends. CheckSendWatchDog compares it with
        /// m_lastWatchDogSent, so the first watchdog goes out 30 seconds after construction, not at
        /// connect time.
        /// </summary>
        internal readonly TimeSpan WATCH_DOG_TIME_SPAN = new TimeSpan(0, 0, 30); // 30 seconds
        /// <summary>
        /// Bounds in milliseconds for the sleep between background loop passes. Random.Next
        /// excludes its upper bound, so each pause is 10 to 39 ms.
        /// </summary>
        internal const int MIN_DELAY = 10;
        internal const int MAX_DELAY = 40;
        /// <summary>
        /// Cap on how many queued messages are moved out under one lock hold. Anything beyond it
        /// stays queued and keeps the ManualResetEvent signalled for the next pass.
        /// </summary>
        internal const int OUTGOING_MESSAGES_TO_PROCESS_AT_ONCE = 20;
        internal const int INCOMING_MESSAGES_TO_PROCESS_AT_ONCE = 20;
        /// <summary>
        /// Sequence number given to acknowledgements that AuditPendingAcks builds locally for
        /// timed-out requests. OnAck skips its "no pending request" debug line when the tag equals
        /// it.
        /// </summary>
        internal const int SEQ_NB = -1;
        /// <summary>
        /// Pause in milliseconds between failed recovery attempts. RecoveryManager also waits four
        /// times this value (60000 ms) for each connection or login acknowledgement.
        /// </summary>
        internal const int RECONNECT_DELAY_MS = 15000;
        /// <summary>
        /// Device control acks slower than this many milliseconds are logged at Warn; faster ones
        /// are logged only at Debug.
        /// </summary>
        internal const int DEVICECONTROL_EXECUTION_WARNING_THRESHOLD_MS = 1200;

        // communication with the server
        protected Client m_clientSocket;
        /// <summary>
        /// Bytes left over from the last received chunk, after its last complete record.
        /// OnSocketDataReceived puts them in front of the next chunk. It starts empty and never
        /// becomes null.
        /// </summary>
        protected byte[] m_leftOverBuffer;

        // message sequencer for managing incoming and outgoing messages
        protected IMsgSequencer m_msgSequencer;

        // a separate thread for all the background message processing
        protected Thread m_backgroundProcessingThread = null;
        /// <summary>
        /// Messages that have a sequence number and wait to be serialized. The lock on this queue
        /// also serializes sequence number generation in SendMsg, so queue order matches number
        /// order.
        /// </summary>
        protected Queue<ClientMsg> m_outMsgQueue;
        /// <summary>
        /// Stays signalled while m_outMsgQueue has messages. It is reset only under the queue lock
        /// when a batch empties the queue, and set on dispose or disconnect to wake the background
        /// loop.
        /// </summary>
        protected ManualResetEvent m_isOutMsgQueuedEvent;

        // a separate thread for processing the incoming messages
        protected Thread m_inMsgProcessingThread = null;
        /// <summary>
        /// Server messages that are not handled on the receiving call. They are filled by Parse and
        /// drained in batches of up to 20 by the incoming thread.
        /// </summary>
        protected Queue<SrvrMsg> m_inMsgQueue;
        /// <summary>
        /// The incoming thread waits on this event with no timeout. Dispose and
        /// OnSocketDisconnected set it so the thread can wake, see its loop condition and exit.
        /// </summary>
        protected ManualResetEvent m_isInMsgQueuedEvent;
        protected Random m_randomDelay;

        // data about the user that logged in
        protected string m_username;
        protected ClientType m_clientType;
        /// <summary>
        /// Reused serialization buffer. Each outgoing batch is written from position 0, and
        /// SendBuffer sends only up to Position, so bytes beyond it from larger earlier batches are
        /// never sent.
        /// </summary>
        protected MemoryStream m_sendBuffer;
        /// <summary>
        /// Time of the last ack audit. It limits AuditPendingAcks to at most one scan per
        /// ACK_AUDIT_INTERVAL_TIME_SPAN.
        /// </summary>
        protected DateTime m_lastAckAuditTime;
        /// <summary>
        /// Time the last watchdog was sent. It starts at construction time.
        /// </summary>
        protected DateTime m_lastWatchDogSent;

        /// <summary>
        /// How long a request that expects an acknowledgement may wait before AuditPendingAcks
        /// creates an AckTimeout acknowledgement for it. It is read from settings in milliseconds
        /// and can be changed through AckTimeOut.
        /// </summary>
        protected TimeSpan m_ackTTL;
        /// <summary>
        /// Requests awaiting acknowledgement, keyed by outgoing sequence number (boxed int) with an
        /// AckTicket value. Access goes through SyncRoot because the receiving call, the background
        /// thread and SendMsg all touch it.
        /// </summary>
        protected internal HybridDictionary m_ackPendingMessages;
        protected bool m_bLoggedIn;
        /// <summary>
        /// At most one handler per interface type. Entries are added by GetHandler only when a
        /// property asks for that handler, and RecoveryManager.SetMonitors walks them after a
        /// reconnect.
        /// </summary>
        internal Dictionary<RTInterfaceTypes, RTSrvrMsgHandler> m_handlers;
        /// <summary>
        /// Cleared by Disconnect and Dispose, set again by Connect and
        /// DisconnectAndTriggerReconnect. Both worker loops and the recovery loop stop when it is
        /// false, and a socket drop only starts recovery while it is true.
        /// </summary>
        protected bool m_continue = true;

        public event EventHandler<SrvrConnectionAckEventArgs> ConnectionAck;
        public event EventHandler<SrvrLoginAckEventArgs> LoginRC;
        public event EventHandler DisconnectEvent;
        public event EventHandler<SrvrAckEventArgs> Ack;
        public event EventHandler<SrvrConnectionAttemptEventArgs> BeginConnectionAttempt;
        public event EventHandler RecoveryComplete;
        public event EventHandler ConfigDataChanged;

        /// <summary>
        /// Null unless the constructor received recoveryEnabled; IsRecoveryEnabled checks this
        /// field.
        /// </summary>
        private RecoveryManager m_recoveryManager;

        /// <summary>
        /// Constructs an RTClient instance to communicate with the server on
        /// the specified host and port.
        /// </summary>
        /// <param name="host">Server hostname or ip address string</param>
        /// <param name="port">Server listen port</param>
        public RTClient(string host, int port)
            : this(host, port, false)
        {
        }

        /// <summary>
        /// Constructs an RTClient instance to communicate with the server on
        /// the specified host and port.
        /// </summary>
        /// <param name="host">Server IP address</param>
        /// <param name="port">Server listen port</param>
        public RTClient(IPAddress host, int port)
            : this(host.ToString(), port, false)
        {
        }

        /// <summary>
        /// Constructs an RTClient instance to communicate with the server on
        /// the specified host and port.
        /// </summary>
        /// <param name="host">Server IP address</param>
        /// <param name="port">Server listen port</param>
        /// <param name="recoveryEnabled">Enables connection recovery</param>
        public RTClient(IPAddress host, int port, bool recoveryEnabled)
            : this(host.ToString(), port, recoveryEnabled)
        {
        }

        /// <summary>
        /// Constructs an RTClient instance to communicate with the server on
        /// the specified host and port.
        /// </summary>
        /// <param name="hostString">Server address - can be either a hostname or IP address</param>
        /// <param name="port">Server listen port</param>
        /// <param name="recoveryEnabled">Enables connection recovery</param>
        public RTClient(string hostString, int port, bool recoveryEnabled)
        {
            // The socket is created and its events wired before any other field is set, so
            // ConnectionHandle and IsConnected work right after construction. Connecting happens
            // only when Connect is called.
            InitSocket(hostString, port);
            Settings.Default.WatchConfiguration();
            m_leftOverBuffer = new byte[0];
            m_msgSequencer = new MsgSequencer();
            m_inMsgQueue = new Queue<SrvrMsg>();
            m_outMsgQueue = new Queue<ClientMsg>();
            m_isOutMsgQueuedEvent = new ManualResetEvent(false);
            m_isInMsgQueuedEvent = new ManualResetEvent(false);
            m_randomDelay = new Random();
            m_sendBuffer = new MemoryStream();
            m_ackPendingMessages = new HybridDictionary();
            m_lastAckAuditTime = DateTime.Now;
            m_lastWatchDogSent = DateTime.Now;
            // The acknowledgement timeout comes from configuration in milliseconds; for example, a
            // setting of 5000 gives a 5-second TTL.
            m_ackTTL = TimeSpan.FromMilliseconds(Settings.Default.RTClientAckTimeOutMilliseconds);
            m_handlers = new Dictionary<RTInterfaceTypes, RTSrvrMsgHandler>();
            if (recoveryEnabled)
            {
                m_recoveryManager = new RecoveryManager(this);
            }
        }

        #region Properties

        /// <summary>
        /// IDeviceCtrlHandler instance for making
        /// and controlling phone devices.
        /// </summary>
        public DeviceCtrlHandler DeviceCtrl
        {
            get
            {
                // The true argument creates and registers the handler on first access. Incoming
                // messages for a type reach a handler only after a property like this one has been
                // read at least once.
                return GetHandler(RTInterfaceTypes.DeviceCtrl, true) as DeviceCtrlHandler;
            }
        }

        /// <summary>
        /// IMonitorHandler instance for bulk metric and data monitoring
        /// </summary>
        public MonitorHandler Monitors
        {
            get
            {
                return GetHandler(RTInterfaceTypes.Monitor, true) as MonitorHandler;
            }
        }

        /// <summary>
        /// IReplayHandler instance for PBX audio replay of recordings
        /// </summary>
        public ReplayHandler Replay
        {
            get
            {
                return GetHandler(RTInterfaceTypes.Replay, true) as ReplayHandler;
            }
        }

        /// <summary>
        /// IDataLinkHandler instance for replaying the stored PBX datalink alarms
        /// and download stats
        /// </summary>
        public DataLinkHandler DataLink
        {
            get
            {
                return GetHandler(RTInterfaceTypes.DataLink, true) as DataLinkHandler;
            }
        }

        /// <summary>
        /// IMCCMsgCtrlHandler instance for sending e-mail using MailControlCenter
        /// </summary>
        public MCCMsgCtrlHandler MCCCtrl
        {
            get
            {
                return GetHandler(RTInterfaceTypes.MCCMsgCtrl, true) as MCCMsgCtrlHandler;
            }
        }

        public MCCChatMsgCtrlHandler MCCChatCtrl
        {
            get
            {
                return GetHandler(RTInterfaceTypes.MCCChatMsgCtrl, true) as MCCChatMsgCtrlHandler;
            }
        }

        /// <summary>
        /// ISoftphoneHandler instance for chatting with clients
        /// </summary>
        public SoftphoneHandler SoftphoneCtrl
        {
            get
            {
                return GetHandler(RTInterfaceTypes.SoftphoneCtrl, true) as SoftphoneHandler;
            }
        }

        /// <summary>
        /// Returns the client call detail handler. 
        /// </summary>
        public ClientCallDetails ClientCallDetailsCtrl
        {
            get { return GetHandler(RTInterfaceTypes.ClientCallDetailCtrl, true) as ClientCallDetails; }
        }

        IClientCallDetails IRTClient.ClientCallDetailsCtrl
        {
            get { return ClientCallDetailsCtrl; }
        }

        IMonitorHandler IRTClient.Monitors
        {
            get
            {
                return Monitors;
            }
        }

        IDataLinkHandler IRTClient.DataLink
        {
            get
            {
                return DataLink;
            }
        }

        /// <summary>
        /// Determines whether the recovery manager has been configured
        /// </summary>
        public bool IsRecoveryEnabled
        {
            get
            {
                return m_recoveryManager != null;
            }
        }

        /// <summary>
        /// Username used to login to the server.
        /// </summary>
        public string UserName
        {
            get
            {
                return m_username;
            }
        }

        public int ConnectionHandle
        {
            get
            {
                // Returns -1 when there is no connected socket, so callers never read the handle
                // of a closed connection.
                return (IsConnected) ? m_clientSocket.Handle : (-1);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Connects to the RT server
        /// </summary>
        /// <remarks>Fires the ConnectionAck event when connected</remarks>
        public void Connect()
        {
            // Sets m_continue again after an earlier Disconnect, so the worker loops and recovery
            // can run once more.
            m_continue = true;
            if (IsRecoveryEnabled)
            {
                // With recovery, the connection is made on the recovery thread with no initial
                // delay. That thread waits up to 60 s for the connection ack and, if a client type
                // is already stored, also logs in and restores monitors.
                m_recoveryManager.BeginRecovery();
            }
            else
            {
                // Without recovery this only opens the socket. The worker threads start later,
                // when the server's connection ack is accepted in OnServerConnect.
                m_clientSocket.Connect();
            }
        }

        /// <summary>
        /// Login to the real-time server.
        /// </summary>
        /// <param name="userName">Username to login</param>
        /// <param name="userPassword">Password</param>
        /// <remarks>Fires the Login event on successful login</remarks>
        public void Login(string userName, string userPassword, ClientType type)
        {
            // While the recovery thread is running and a client type is already stored, this call
            // does nothing. That recovery thread logs in with the username and type captured when
            // its attempt began, so the arguments passed here are ignored.
            if (IsRecoveryEnabled && m_recoveryManager.IsRunning && ClientType.eUnknown != m_clientType)
            {
                return;
            }

            m_bLoggedIn = false;
            m_username = userName;
            m_clientType = type;
            // Sent with ackExpected so an AckTicket is kept. The matching acknowledgement, or a
            // timeout from AuditPendingAcks, reaches RaiseAckEvent, which sets m_bLoggedIn and
            // raises LoginRC.
            this.SendMsg(new ClientLoginMsg(0, userName, type), true);
            Logger.Log(Level.Info, "RTClient login msg sent. Waiting for login ACK ...");
        }

        /// <summary>
        /// Disconnects from the RT server
        /// </summary>
        /// <remarks>Fires the DisconnectEvent when the server command is 
        /// processed by the server</remarks>
        public void Disconnect()
        {
            // Clearing the flag first makes the worker loops exit and stops OnSocketDisconnected
            // from starting recovery for this drop.
            m_continue = false;
            if (m_clientSocket != null && m_clientSocket.IsConnected)
            {
                m_clientSocket.Disconnect();
            }
        }

        public bool IsConnected
        {
            get
            {
                return m_clientSocket != null && m_clientSocket.IsConnected;
            }
        }

        /// <summary>
        /// Determines whether the client has connected and logged into 
        /// the server.
        /// </summary>
        public bool IsLoggedIn
        {
            get { return IsConnected && m_bLoggedIn; }
            set { m_bLoggedIn = value; }
        }

        public TimeSpan AckTimeOut
        {
            get { return m_ackTTL; }
            set { m_ackTTL = value; }
        }

        public void SendMsg(ClientMsg msg)
        {
            SendMsg(msg, false);
        }

        public void SendMsg(ClientMsg msg, bool ackExpected)
        {
            // Throws before a sequence number is used, so the outgoing sequence has no gaps for
            // messages that were never queued.
            if (!IsConnected)
            {
                throw new NotConnectedException();
            }

            // Numbering and enqueueing happen under one lock. Without it, two callers could take
            // numbers 7 and 8 but queue them as 8, 7.
            lock (m_outMsgQueue)
            {
                msg.SetSequenceNumber(m_msgSequencer.GenerateNextOutgoingSeqNumber());
                if (ackExpected)
                {
                    // The key is the sequence number just assigned. OnAck looks it up through the
                    // server's ClientMsgTag, and AuditPendingAcks removes it through the ticket's
                    // originating message.
                    object key = msg.SeqNumber;
                    lock (m_ackPendingMessages.SyncRoot)
                    {
                        if (!m_ackPendingMessages.Contains(key))
                        {
                            m_ackPendingMessages.Add(key, new AckTicket(msg));
                        }
                    }
                }
                m_outMsgQueue.Enqueue(msg);
            }

            // Signalled after the lock is released. The background thread wakes within its next
            // pass instead of waiting out the 5-second wait in ProcessOutgoingMsgQueue.
            m_isOutMsgQueuedEvent.Set();
        }
        #endregion

        #region Message Serializer/Deserializer/Parser

        /// <summary>
        /// Creates the socket client for the given host and port and subscribes the four handlers.
        /// DestroySocket removes the same four.
        /// </summary>
        protected void InitSocket(string host, int port)
        {
            m_clientSocket = new Client(host, port);
            m_clientSocket.Connected += OnSocketConnected;
            m_clientSocket.Disconnected += OnSocketDisconnected;
            m_clientSocket.DataReceived += OnSocketDataReceived;
            m_clientSocket.Error += OnSocketError;
        }

        protected void DestroySocket()
        {
            if (m_clientSocket != null)
            {
                if (m_clientSocket != null)
                {
                    m_clientSocket.Disconnect();
                }
                m_clientSocket.Connected -= OnSocketConnected;
                m_clientSocket.Disconnected -= OnSocketDisconnected;
                m_clientSocket.DataReceived -= OnSocketDataReceived;
                m_clientSocket.Error -= OnSocketError;
            }
        }


        /// <summary>
        /// Picks the messages that are handled on the receiving call instead of the incoming queue.
        /// A connection ack must be handled here because it is what starts the incoming thread.
        /// Acks handled here reach OnAck and RecoveryManager without waiting behind queued data
        /// messages.
        /// </summary>
        private bool HandleRequired(SrvrMsg srvrMsg)
        {
            return srvrMsg.MsgType == SrvrMsgType.SrvrConnect 
                || srvrMsg.MsgType == SrvrMsgType.Ack 
                || srvrMsg.MsgType == SrvrMsgType.WatchDog 
                || (srvrMsg.MsgType == SrvrMsgType.SoftphoneServerMessage && ((SoftphoneServerMsg)srvrMsg).IsAck);
        }

        /// <summary>
        /// Parser routine to reassemble the server stream message
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="size"></param>
        protected void Parse(byte[] buffer, int size)
        {
            // offset begins from [0]
            int offset = 0;

            // Each pass consumes one record: 6 header bytes followed by header.MsgLength payload
            // bytes. A partial record ends the loop, and its bytes are kept for the next chunk.
            while (offset < size)
            {
                // << Data sanitization
                offset = GetValidOffset(buffer, offset, size);

                // Covers both no marker found (offset equals size) and a marker too close to the
                // end to hold a full header.
                if ((size - offset) < 6)
                {
                    // We don't have enough for the header
                    break;
                }

                // A header that cannot be read means the stream cannot be trusted. The connection
                // is dropped, and the remaining bytes are not kept as leftovers.
                MsgHeader header = MsgHeaderSerializer.Deserialize(buffer, offset);
                if (null == header)
                {
                    Logger.Log(Level.Error, "RTClient Parse() - No header deserialized. Closing the connection ...");
                    //// Closing the connection
                    DisconnectAndTriggerReconnect();
                    return;
                }

                int payloadLength = header.MsgLength;
                // Example: 20 bytes with the marker at 0 and MsgLength 8 consume 14 bytes. If the
                // next header at 14 says 10, then 6 is less than 16, so the loop stops and those 6
                // bytes become m_leftOverBuffer.
                if ((size - offset) < (payloadLength + 6))
                {
                    //// We don't have enough for the record
                    break;
                }

                // The payload starts right after the 6-byte header and is exactly payloadLength
                // bytes long.
                SrvrMsg msg = ServerMessageSerializer.Deserialize(buffer, (offset + 6), payloadLength);
                if (null == msg)
                {
                    Logger.Log(Level.Error, "RTClient Parse() - No msg deserialized. Closing the connection ...");
                    //// Closing the connection
                    DisconnectAndTriggerReconnect();
                    return;
                }

                // The offset moves only after both header and payload have been read, so a record
                // that fails to deserialize is never skipped silently.
                offset += 6;
                offset += payloadLength;

                // Verify ordering of the messages received
                if (m_msgSequencer.VerifyIncomingSequence(msg.SeqNumber))
                {
                    // A message whose sequence check fails is neither handled nor queued; it is
                    // dropped.
                    if (HandleRequired(msg))
                    {
                        HandleServerMsg(msg);
                    }
                    else
                    {
                        // Parse only fills the queue. The incoming thread drains it and clears the
                        // event when the queue is empty.
                        lock (m_inMsgQueue)
                        {
                            m_inMsgQueue.Enqueue(msg);
                        }

                        m_isInMsgQueuedEvent.Set();
                    }
                }
                else
                {
                    Logger.Log(Level.Error, "RTClient Parse() - Message sequence is broken. " + "Previous [{0}], Current [{1}]", m_msgSequencer.PreviousIncoming, m_msgSequencer.CurrentIncoming);
                    // A small break is only logged, and parsing continues with the next record. A
                    // gap greater than 5 between the current and previous incoming numbers, for
                    // example 12 after 3, drops the connection and triggers recovery.
                    if (System.Math.Abs(m_msgSequencer.CurrentIncoming - m_msgSequencer.PreviousIncoming) > 5)
                    {
                        DisconnectAndTriggerReconnect();
                        return;
                    }
                }
            }

            // Perform some data packet reassembly
            if (size - offset > 0)
            {
                // Only bytes after the last complete record are kept. When every byte was used,
                // the empty array set by OnSocketDataReceived remains.
                m_leftOverBuffer = new byte[size - offset];
                Array.Copy(buffer, offset, m_leftOverBuffer, 0, size - offset);
            }
        }


        /// <summary>
        /// Data is packed in, however this guarantees that we pickup valid offset 
        /// bits in the stream
        /// </summary>
        /// <param name="buffer">Buffer</param>
        /// <param name="start">Start offset</param>
        /// <param name="size">Max offset</param>
        /// <returns>Valid offset</returns>
        protected int GetValidOffset(byte[] buffer, int start, int size)
        {
            // Scans forward to the first byte equal to 5, which the warning below calls the record
            // start marker. Every byte skipped in this scan is discarded.
            int pos = start;
            for (; pos < size; pos++)
            {
                if (buffer[pos] == 5)
                {
                    break;
                }
            }

            // Warns when bytes were skipped or no marker was found. In the second case the
            // returned value equals size, and Parse then stops.
            if ((pos != start) || (pos >= size))
            {
                Logger.Log(Level.Warn, "Possibility of RT buffer problems. Lost data or no record start marker");
            }

            return pos;
        }

        /// <summary>
        /// Runs on the receiving call for the message types picked by HandleRequired and on the
        /// incoming thread for all others. Any exception is caught, so one bad message does not
        /// stop either caller.
        /// </summary>
        protected virtual void HandleServerMsg(SrvrMsg msg)
        {
            try
            {
                if (Logger.ShouldLog(Level.Verbose))
                {
                    Logger.Log(Level.Verbose, new Token("HandleServerMsg"), "HandleServerMsg {0}", msg.ToString());
                }

                switch (msg.MsgType)
                {
                    case SrvrMsgType.SrvrConnect:
                        OnServerConnect(msg as SrvrConnectionAckMsg);
                        break;
                    case SrvrMsgType.Ack:
                        OnAck(msg as SrvrAckMsg);
                        break;
                    case SrvrMsgType.WatchDog:
                        OnWatchDog();
                        break;
                    case SrvrMsgType.ConfigDataChangedEvent:
                        OnConfigDataChangedEvent();
                        break;
                    default:
                        // The false argument means no handler is created here. A message whose
                        // type maps to Unknown, or to a handler that was never requested, is
                        // dropped.
                        RTSrvrMsgHandler handler = GetHandler(GetHandlerType(msg.MsgType), false);
                        if (handler != null)
                        {
                            handler.Handle(msg);
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps a server message type to the handler area that owns it. Types not listed, such as
        /// SrvrConnect or Ack, give Unknown.
        /// </summary>
        protected internal RTInterfaceTypes GetHandlerType(SrvrMsgType msgType)
        {
            RTInterfaceTypes type = RTInterfaceTypes.Unknown;

            switch (msgType)
            {
                case SrvrMsgType.Alarm:
                case SrvrMsgType.PBXTime:
                case SrvrMsgType.StreamStats:
                    type = RTInterfaceTypes.DataLink;
                    break;
                case SrvrMsgType.QNowStats:
                case SrvrMsgType.QByPeriodStats:
                case SrvrMsgType.QGroupByPeriodStats:
                case SrvrMsgType.QTotalStats:
                case SrvrMsgType.AgentStats:
                case SrvrMsgType.AgentShiftStats:
                case SrvrMsgType.QGroupNowStats:
                case SrvrMsgType.QGroupTotalStats:
                case SrvrMsgType.ExtnStats:
                case SrvrMsgType.EmployeeStats:
                case SrvrMsgType.AgentGroupStats:
                case SrvrMsgType.VisualQueueSnapshot:
                case SrvrMsgType.VisualQueueDelta:
                case SrvrMsgType.Presence:
                case SrvrMsgType.EmployeeAdherence:
                case SrvrMsgType.ActualEventAdherenceSnapShot:
                case SrvrMsgType.ActualEventAdherenceDelta:
                case SrvrMsgType.OutOfAdherenceSnapShot:
                case SrvrMsgType.OutOfAdherenceDelta:
                case SrvrMsgType.AgentInbox:
                case SrvrMsgType.EmployeeShiftDay:
                case SrvrMsgType.ExtensionNow:
                case SrvrMsgType.IVRSnapshot:
                case SrvrMsgType.IVRDelta:
                case SrvrMsgType.ConcurrentAgentsStats:
                case SrvrMsgType.CallbackGlobalDelta:
                case SrvrMsgType.EmployeeMultiMediaStats:
                    type = RTInterfaceTypes.Monitor;
                    break;
                case SrvrMsgType.ReplayStatus:
                    type = RTInterfaceTypes.Replay;
                    break;
                case SrvrMsgType.MCC:
                    type = RTInterfaceTypes.MCCMsgCtrl;
                    break;
                case SrvrMsgType.SoftphoneServerMessage:
                    type = RTInterfaceTypes.SoftphoneCtrl;
                    break;
                case SrvrMsgType.ClientCallDetails:
                case SrvrMsgType.ClientCallAnnotations:
                    type = RTInterfaceTypes.ClientCallDetailCtrl;
                    break;
                default:
                    break;
            }
            return type;
        }

        /// <summary>
        /// Returns the registered handler for the type. If there is none, it returns a new one only
        /// when bCreateIfNotExists is set and the type has a case below; otherwise it returns null.
        /// </summary>
        protected internal RTSrvrMsgHandler GetHandler(RTInterfaceTypes type, bool bCreateIfNotExists)
        {
            RTSrvrMsgHandler handler = null;
            if (m_handlers.ContainsKey(type))
            {
                handler = m_handlers[type];
            }
            else if (bCreateIfNotExists)
            {
                switch (type)
                {
                    case RTInterfaceTypes.DeviceCtrl:
                        handler = new DeviceCtrlHandler(this);
                        break;
                    case RTInterfaceTypes.Monitor:
                        handler = new MonitorHandler(this);
                        break;
                    case RTInterfaceTypes.Replay:
                        handler = new ReplayHandler(this);
                        break;
                    case RTInterfaceTypes.DataLink:
                        handler = new DataLinkHandler(this);
                        break;
                    case RTInterfaceTypes.MCCMsgCtrl:
                        handler = new MCCMsgCtrlHandler(this);
                        break;
                    case RTInterfaceTypes.MCCChatMsgCtrl:
                        handler = new MCCChatMsgCtrlHandler(this);
                        break;
                    case RTInterfaceTypes.SoftphoneCtrl:
                        handler = new SoftphoneHandler(this);
                        break;
                    case RTInterfaceTypes.ClientCallDetailCtrl:
                        handler = new ClientCallDetails(this);
                        break;
                    default:
                        break;
                }

                // Checks the dictionary again before adding so Add cannot throw on a duplicate
                // key. If another caller registered a handler first, this call still returns its
                // own new instance.
                if (handler != null && !m_handlers.ContainsKey(type))
                {
                    m_handlers.Add(type, handler);
                }
            }
            return handler;
        }

        #endregion

        #region Server Event Handlers

        /// <summary>
        /// Handled on the receiving call. The order is: start the worker threads, signal the
        /// recovery manager, then raise ConnectionAck.
        /// </summary>
        protected void OnServerConnect(SrvrConnectionAckMsg msg)
        {
            // << Connection event handling
            Logger.Log(Level.Info, "RTClient connection ACK received. Accepted [{0}]", msg.Accepted);
            // A rejected connection starts no threads, but ConnectionAck is still raised with
            // Accepted false, and recovery still gets the Failure code.
            if (msg.Accepted)
            {
                // Fire of worker threads if not alive
                InitWorkerThreads();
            }

            // Wakes RecoveryManager.Connect, which is waiting on the shared ack signal.
            if (IsRecoveryEnabled)
            {
                m_recoveryManager.HandleServerConnect(msg);
            }

            EventHelper.RaiseEvent(ConnectionAck, this, new SrvrConnectionAckEventArgs(msg));
        }

        /// <summary>
        /// Starts each thread only when it is missing or has exited. Both loops end when the socket
        /// disconnects, so every accepted reconnect creates new threads, and a repeated ack does
        /// not start duplicates.
        /// </summary>
        protected void InitWorkerThreads()
        {
            // << Background processing thread
            if (m_backgroundProcessingThread == null || !m_backgroundProcessingThread.IsAlive)
            {
                // Background threads do not keep the process alive, and both run above normal
                // priority.
                m_backgroundProcessingThread = new Thread(new ThreadStart(this.BackgroundProcessThreadProc));
                m_backgroundProcessingThread.Name = "RTClient Background Processing Thread";
                m_backgroundProcessingThread.IsBackground = true;
                m_backgroundProcessingThread.Priority = ThreadPriority.AboveNormal;
                m_backgroundProcessingThread.Start();
            }

            // << Incoming message processing thread
            if (m_inMsgProcessingThread == null || !m_inMsgProcessingThread.IsAlive)
            {
                m_inMsgProcessingThread = new Thread(new ThreadStart(this.IncomingMsgProcessThreadProc));
                m_inMsgProcessingThread.Name = "RTClient Incoming Msg Processing Thread";
                m_inMsgProcessingThread.IsBackground = true;
                m_inMsgProcessingThread.Priority = ThreadPriority.AboveNormal;
                m_inMsgProcessingThread.Start();
            }
        }

        /// <summary>
        /// Watchdog messages from the server need no action here; they go through the
        /// receiving-call path only so they skip the incoming queue.
        /// </summary>
        protected void OnWatchDog()
        {
        }

        /// <summary>
        /// Raises ConfigDataChanged with empty EventArgs, on whichever thread runs HandleServerMsg
        /// for this message.
        /// </summary>
        protected void OnConfigDataChangedEvent()
        {
            EventHandler handler = ConfigDataChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Matches a server acknowledgement to its pending request, records slow device control
        /// commands, passes login results to recovery, and then raises the public events.
        /// </summary>
        protected void OnAck(SrvrAckMsg msg)
        {
            // The tag is the sequence number the client gave the original request, and it is the
            // same key SendMsg used for the AckTicket.
            object tag = msg.ClientMsgTag;
            lock (m_ackPendingMessages.SyncRoot)
            {
                if (m_ackPendingMessages.Contains(tag))
                {
                    AckTicket ticket = (AckTicket)m_ackPendingMessages[tag];

                    // Example: a device control request sent at t and acknowledged at t+1500 ms
                    // gives 1500 ms, which is above 1200, so it is logged at Warn.
                    if (ticket.OriginatingMessage.MsgType == ClientMsgType.DeviceCtrl)
                    {
                        TimeSpan takenTime = DateTime.Now - ticket.StartTime;
                        // Warn when the command takes longer than 1.2 seconds
                        if (takenTime.TotalMilliseconds > DEVICECONTROL_EXECUTION_WARNING_THRESHOLD_MS)
                        {
                            Logger.Log(Level.Warn, "Device control command issued at [{0}] took {1} ms to execute.", ticket.StartTime.ToString(), takenTime.TotalMilliseconds);
                        }
                        else
                        {
                            if (Logger.ShouldLog(Level.Debug))
                            {
                                Logger.Log(Level.Debug, "Device control command issued at [{0}] took {1} ms to execute.", ticket.StartTime.ToString(), takenTime.TotalMilliseconds);
                            }
                        }
                    }

                    // Removal under the same lock that AuditPendingAcks scans under means a
                    // request acknowledged in time is not also reported as timed out later.
                    m_ackPendingMessages.Remove(tag);
                    msg.OriginatingMessage = ticket.OriginatingMessage;
                    
                    if (ClientMsgType.Login == ticket.OriginatingMessage.MsgType)
                    {
                        Logger.Log(Level.Info, "RTClient login ACK [{0}] received", (RTServerReturnCode)msg.RC);
                    }
                }
                else
                {
                    // Tags equal to SEQ_NB are not logged; other unmatched acknowledgements are
                    // logged only at Debug.
                    if (msg.ClientMsgTag != RTClient.SEQ_NB && Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, "ACK Seq[{0}] - RCType[{1}] - RC[{2}] received, but no pending client request exists.", msg.SeqNumber, msg.RCType, (RTServerReturnCode)msg.RC);
                    }
                }
            }

            // Called for every acknowledgement, but the manager only acts on those whose
            // originating message is a login.
            if (IsRecoveryEnabled)
            {
                m_recoveryManager.HandleServerAckMessage(msg);
            }

            RaiseAckEvent(msg);
        }

        protected void RaiseAckEvent(SrvrAckMsg msg)
        {
            if (msg.OriginatingMessage != null && msg.OriginatingMessage.MsgType == ClientMsgType.Login)
            {
                // The login flag is set only on Success. Any other return code leaves the
                // client logged out, as does the RTClient-coded acknowledgement that
                // AuditPendingAcks makes for a login that timed out.
                RTServerReturnCode loginRC = msg.RCType == RealtimeRCType.RTClient ? RTServerReturnCode.Failure : (RTServerReturnCode)msg.RC;
                m_bLoggedIn = (loginRC == RTServerReturnCode.Success);
                EventHelper.RaiseEvent(LoginRC, this, new SrvrLoginAckEventArgs(loginRC));
            }

            EventHelper.RaiseEvent(Ack, this, new SrvrAckEventArgs(msg));
        }

        /// <summary>
        /// Internal method used for formatting and processing resulting
        /// server correspondenece that is generated by an activity on this
        /// client.
        /// </summary>
        /// <param name="msg"></param>
        protected void PrepareToSendMessage(ClientMsg msg)
        {
            // Each message is written as its serialized header, built from the payload length,
            // followed by the payload, which matches the layout Parse expects on the receiving
            // side.
            byte[] payload = ClientMessageSerializer.Serialize(msg);
            byte[] header = MsgHeaderSerializer.Serialize(new MsgHeader(payload.Length));

            this.m_sendBuffer.Write(header, 0, header.Length);
            this.m_sendBuffer.Write(payload, 0, payload.Length);
        }

        /// <summary>
        /// Internal method used for sending the formatted and compressed data
        /// generated by the PrepareToSendMessage method.  The PrepareToSendMessage
        /// method effectively builds this buffer.
        /// </summary>
        protected void SendBuffer()
        {
            if (m_sendBuffer.Position > 0)
            {
                // GetBuffer returns the whole underlying array, which may be longer than this
                // batch; the Position count limits the send to the bytes written since the last
                // reset.
                m_clientSocket.Send(m_sendBuffer.GetBuffer(), (int)m_sendBuffer.Position);
                // Reset the position of the memory stream so that new requests
                // overwrite the old ones.
                m_sendBuffer.Position = 0;
            }
        }

        /// <summary>
        /// Runs on the background thread at most once per second and turns requests left
        /// unacknowledged longer than m_ackTTL into local AckTimeout acknowledgements.
        /// </summary>
        protected void AuditPendingAcks()
        {
            DateTime currentTime = DateTime.Now;
            // Example: with passes every 10–39 ms, most calls return here, and a full scan happens
            // roughly once per second.
            if (currentTime - m_lastAckAuditTime < ACK_AUDIT_INTERVAL_TIME_SPAN)
            {
                return;
            }

            m_lastAckAuditTime = currentTime;

            List<AckTicket> tickets = null;

            lock (m_ackPendingMessages.SyncRoot)
            {
                // Expired tickets are only collected while the lock is held; the events are raised
                // later, outside the lock.
                foreach (AckTicket ticket in m_ackPendingMessages.Values)
                {
                    if (currentTime - ticket.StartTime > m_ackTTL)
                    {
                        if (tickets == null)
                        {
                            tickets = new List<AckTicket>();
                        }

                        tickets.Add(ticket);

                    }
                }
            }

            if (tickets != null && tickets.Count > 0)
            {
                SrvrAckMsg timeoutAckMsg = null;
                foreach (AckTicket ticket in tickets)
                {
                    // The key is the originating sequence number, the same one SendMsg used when
                    // it added the ticket.
                    m_ackPendingMessages.Remove(ticket.OriginatingMessage.SeqNumber);
                    // Each expired request gets a generated acknowledgement with the
                    // RTClient status type, the AckTimeout code and SEQ_NB as its sequence
                    // number. An expired login therefore reaches RaiseAckEvent like a real one.
                    timeoutAckMsg = new SrvrAckMsg(RTClient.SEQ_NB, ticket.OriginatingMessage.SeqNumber, RealtimeRCType.RTClient, (int)RTClientReturnCode.AckTimeout, ticket.OriginatingMessage);
                    RaiseAckEvent(timeoutAckMsg);
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Main loop of the background thread. It runs while the client should continue and the
        /// socket is connected.
        /// </summary>
        protected void BackgroundProcessThreadProc()
        {
            Logger.Log(Level.Info, "RTClient background processing thread starting ...");
            while (m_continue && IsConnected)
            {
                try
                {
                    // These three steps run in order on every pass. Because
                    // ProcessOutgoingMsgQueue can wait up to 5 seconds, audits and watchdogs may
                    // be late by that much when nothing is queued.
                    AuditPendingAcks();
                    CheckSendWatchDog();
                    ProcessOutgoingMsgQueue();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Sleeping in finally also pauses the loop after an exception, so a step that
                    // keeps failing does not spin the CPU.
                    Thread.Sleep(m_randomDelay.Next(RTClient.MIN_DELAY, RTClient.MAX_DELAY));
                }
            }
            Logger.Log(Level.Warn, "RTClient - background processing thread exiting ...");
            // The loop ended because the socket dropped while the client should continue. After a
            // 1 s pause the socket is disconnected, and recovery starts after 5 to 19 seconds if
            // enabled. BeginRecovery does nothing if OnSocketDisconnected already started it.
            if (m_continue)
            {
                // Need to reconnect
                Thread.Sleep(1000);

                if (m_clientSocket != null)
                {
                    m_clientSocket.Disconnect();
                }

                if (IsRecoveryEnabled)
                {
                    Logger.Log(Level.Info, "RTClient recovery started from background thread");
                    // Random.Next excludes its upper bound, so the delay is 5 to 19 whole seconds.
                    m_recoveryManager.BeginRecovery(new Random().Next(5, 20));
                }
            }
        }

        /// <summary>
        /// Sends a watchdog once 30 seconds have passed since the last one. The time is recorded
        /// before SendMsg, so a send that throws is not retried until the next interval.
        /// </summary>
        protected void CheckSendWatchDog()
        {
            DateTime currentTime = DateTime.Now;
            // Example: with the last send at t, a check at t+29.9 s sends nothing, and the first
            // check at or after t+30 s sends.
            if (currentTime - m_lastWatchDogSent >= WATCH_DOG_TIME_SPAN)
            {
                m_lastWatchDogSent = currentTime;
                this.SendMsg(new ClientWatchDogMsg(0));
            }
        }

        /// <summary>
        /// Main loop of the incoming thread. ProcessIncomingMsgQueue blocks until messages arrive
        /// or the event is set on disconnect or dispose.
        /// </summary>
        protected void IncomingMsgProcessThreadProc()
        {
            Logger.Log(Level.Info, "RTClient incoming msg processing thread starting ...");
            while (m_continue && IsConnected)
            {
                try
                {
                    ProcessIncomingMsgQueue();
                }
                catch (Exception)
                {
                }
            }
            Logger.Log(Level.Warn, "RTClient - incoming msg processing thread exiting ...");
        }

        /// <summary>
        /// Moves up to 20 messages out under the lock and handles them after the lock is released,
        /// so Parse can keep queueing while handlers run.
        /// </summary>
        protected void ProcessIncomingMsgQueue()
        {
            // Wait for server messages
            m_isInMsgQueuedEvent.WaitOne();

            Queue<SrvrMsg> tmpQueue = null;

            lock (m_inMsgQueue)
            {
                // Example: with 45 queued messages, passes take 20, 20 and 5, and only the third
                // pass resets the event.
                int msgsToProcess = System.Math.Min(RTClient.INCOMING_MESSAGES_TO_PROCESS_AT_ONCE, m_inMsgQueue.Count);
                tmpQueue = new Queue<SrvrMsg>(msgsToProcess);
                for (int i = 0; i < msgsToProcess; i++)
                {
                    SrvrMsg msg = m_inMsgQueue.Dequeue();
                    tmpQueue.Enqueue(msg);
                }

                // The reset happens under the same lock Parse uses to enqueue, so a message queued
                // before the reset is counted here and the event stays signalled.
                if (m_inMsgQueue.Count == 0)
                {
                    // Nothing more to process, reset the event flag
                    m_isInMsgQueuedEvent.Reset();
                }
            }

            if (tmpQueue != null)
            {
                while (tmpQueue.Count > 0)
                {
                    SrvrMsg msg = tmpQueue.Dequeue();
                    HandleServerMsg(msg);
                }
            }
        }

        /// <summary>
        /// Each client will send any messages that it was able to queue up
        /// and will do their best to get in the requested number.
        /// </summary>
        protected void ProcessOutgoingMsgQueue()
        {
            // grab some messages
            if (m_isOutMsgQueuedEvent.WaitOne(5000, false))
            {
                // Reached when the event was signalled within 5 seconds. A signal from dispose or
                // disconnect can arrive with an empty queue, which gives an empty batch and sends
                // nothing.
                Queue<ClientMsg> tmpQueue = null;

                lock (m_outMsgQueue)
                {
                    // Example: with 25 queued messages, 20 are serialized and sent now, and the
                    // event stays set so the other 5 go out on the next pass.
                    int msgsToProcess = System.Math.Min(RTClient.OUTGOING_MESSAGES_TO_PROCESS_AT_ONCE, m_outMsgQueue.Count);
                    tmpQueue = new Queue<ClientMsg>(msgsToProcess);
                    for (int i = 0; i < msgsToProcess; i++)
                    {
                        ClientMsg msg = m_outMsgQueue.Dequeue();
                        tmpQueue.Enqueue(msg);
                    }
                    if (m_outMsgQueue.Count == 0)
                    {
                        // Nothing more to process, reset the event flag
                        m_isOutMsgQueuedEvent.Reset();
                    }
                }

                if (tmpQueue != null)
                {
                    while (tmpQueue.Count > 0)
                    {
                        ClientMsg msg = tmpQueue.Dequeue();
                        // All messages in the batch are written into m_sendBuffer one after
                        // another, and SendBuffer then sends them in one socket send.
                        PrepareToSendMessage(msg);
                    }
                }
                // Send what clients have batched and serialized into the buffer
                SendBuffer();
                // Nothing has been batched, so nothing will be sent
            }
        }

        /// <summary>
        /// Used when the stream cannot be trusted. m_continue is set so the disconnect leads to
        /// recovery instead of a permanent stop.
        /// </summary>
        public void DisconnectAndTriggerReconnect()
        {
            // Trigger reconnect
            m_continue = true;
            // When the socket is still up, the disconnect is left to the socket's Disconnected
            // event, which InitSocket wired to OnSocketDisconnected.
            if (m_clientSocket != null && m_clientSocket.IsConnected)
            {
                m_clientSocket.Disconnect();
            }
            else
            {
                // When the socket is already down, the handler is called directly so the
                // disconnect event and recovery still run.
                OnSocketDisconnected(m_clientSocket, null);
            }
        }

        /// <summary>
        /// Clears m_continue and wakes both workers so they see it and leave, then unhooks the
        /// socket and drops pending acknowledgements and handlers.
        /// </summary>
        public void Dispose()
        {
            m_continue = false;
            // Without this the incoming thread would stay blocked, because it waits with no
            // timeout.
            m_isInMsgQueuedEvent.Set();
            m_isOutMsgQueuedEvent.Set();
            // Runs after the flag is cleared, so the disconnect it causes does not start recovery.
            DestroySocket();

            m_ackPendingMessages.Clear();
            m_handlers.Clear();
        }

        #endregion

        #region Socket event handlers

        protected void OnSocketConnected(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Joins any leftover bytes with the new chunk and parses the combined buffer. Chunks of
        /// zero length are ignored.
        /// </summary>
        protected void OnSocketDataReceived(object sender, DataEventArgs args)
        {
            // << Process the data.
            // First, we should figure out whether we are stitching a left-over buffer.
            int receivedSize = args.Length;
            byte[] receivedBuffer = args.Data;

            if (receivedSize > 0)
            {
                int totalSize;
                byte[] totalBuffer = null;
                // Without leftovers, the received array is parsed in place with no copy.
                if (m_leftOverBuffer.Length == 0)
                {
                    totalSize = receivedSize;
                    totalBuffer = receivedBuffer;
                }
                else
                {
                    // Example: 6 leftover bytes plus a 10-byte chunk give a 16-byte buffer with
                    // the leftovers first, so a record split across two receives is read whole.
                    totalSize = m_leftOverBuffer.Length + receivedSize;
                    totalBuffer = new byte[totalSize];
                    // copy the contents of the left over buffer
                    Array.Copy(m_leftOverBuffer, 0, totalBuffer, 0, m_leftOverBuffer.Length);
                    // now copy the contents of the received buffer.
                    Array.Copy(receivedBuffer, 0, totalBuffer, m_leftOverBuffer.Length, receivedSize);
                    m_leftOverBuffer = new byte[0];
                }
                // The leftover buffer was cleared just above, so Parse sets it again only if this
                // combined buffer still ends in a partial record.
                Parse(totalBuffer, totalSize);
            }
        }

        /// <summary>
        /// Runs on every socket drop, whether caused by the server, by Disconnect, or by
        /// DisconnectAndTriggerReconnect.
        /// </summary>
        protected void OnSocketDisconnected(object sender, EventArgs args)
        {
            Logger.Log(Level.Warn, "RTClient - OnSocketDisconnected");
            // Cleared at once so IsLoggedIn is false until a later login acknowledgement reports
            // Success.
            m_bLoggedIn = false;

            // Make sure all threads are signalled so there is not a dead thread problem.
            m_isInMsgQueuedEvent.Set();
            m_isOutMsgQueuedEvent.Set();

            EventHelper.RaiseEvent(DisconnectEvent, this, null);

            // Recovery is skipped after Disconnect or Dispose because both clear m_continue first.
            if (m_continue && IsRecoveryEnabled)
            {
                m_recoveryManager.BeginRecovery(new Random().Next(5, 20));
            }
        }

        /// <summary>
        /// Logs socket errors at Error level, except refused connections, which are not logged.
        /// </summary>
        protected void OnSocketError(object sender, jaltaRen.Net.Sockets.ErrorEventArgs args)
        {
            if ((ErrorCode)SocketError.ConnectionRefused != args.ErrorCode)
            {
                string ErrorString = string.Format("OnSocketError() - Code {0}, Desc: {1}", args.ErrorCode, args.Message);
                Logger.Log(Level.Error, "RTClient OnSocketError {0}", ErrorString);
            }
        }

        /// <summary>
        /// Exceptions from RecoveryComplete subscribers are logged here, so they do not reach
        /// Recover's catch block and trigger another connection attempt.
        /// </summary>
        private void OnRecoveryComplete()
        {
            try
            {
                EventHelper.RaiseEvent(RecoveryComplete, this, null);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error in OnRecoveryComplete( ) - {0}", ex);
            }
        }

        /// <summary>
        /// Raised at the start of each recovery attempt with the 1-based attempt number.
        /// </summary>
        private void OnBeginConnectionAttempt(int currentAttemptNumber)
        {
            EventHelper.RaiseEvent(BeginConnectionAttempt, this, new SrvrConnectionAttemptEventArgs(currentAttemptNumber));
        }

        #endregion

        #region Recovery Manager

        /// <summary>
        /// Class for managing connection recovery
        /// </summary>
        private class RecoveryManager
        {
            /// <summary>
            /// The owning client. The manager reads its socket, username, client type, m_continue
            /// flag and handlers directly.
            /// </summary>
            private RTClient m_rtClient;
            /// <summary>
            /// Shared by the connection wait and the login wait. HandleServerConnect or a login
            /// acknowledgement sets it, and the next WaitOne consumes it.
            /// </summary>
            private AutoResetEvent m_ackSignal;
            /// <summary>
            /// Reset to 0 at the start of each Recover run, so the attempt numbers passed to
            /// BeginConnectionAttempt restart at 1.
            /// </summary>
            private int m_currentConnectionAttempt;

            private int m_delaySecs;

            //uses m_delaySecs to retry and delay a connection
            private Thread m_recoveryThread;

            /// <summary>
            /// Last return code from a connection or login acknowledgement. It is set to -1 before
            /// each wait, so a failure message shows -1 when no acknowledgement arrived.
            /// </summary>
            private int m_ackRC = -1;

            /// <summary>
            /// Initializes a new recovery manager
            /// </summary>
            /// <param name="rtClient"></param>
            public RecoveryManager(RTClient rtClient)
            {
                m_ackSignal = new AutoResetEvent(false);
                m_rtClient = rtClient;
            }

            /// <summary>
            /// Starts the recovery thread
            /// </summary>
            public void BeginRecovery()
            {
                BeginRecovery(0);
            }

            /// <summary>
            /// Starts the recovery thread
            /// </summary>
            public void BeginRecovery(int delaySecs)
            {
                // Does nothing while a recovery thread is alive. The delay argument of the ignored
                // call is not used.
                if (m_recoveryThread != null && m_recoveryThread.IsAlive)
                {
                    return;
                }
                //yes this is a race condition
                //ensure startup is proper
                m_delaySecs = delaySecs;

                // The delay is stored in a field before the thread starts, so Recover reads it
                // when it begins.
                m_recoveryThread = new Thread(new ThreadStart(Recover));

                m_recoveryThread.IsBackground = true;
                m_recoveryThread.Name = "RTClient connection recovery thread";
                m_recoveryThread.Start();
            }

            /// <summary>
            /// Gets whether the recovery is in progress
            /// </summary>
            /// <value>
            /// True if a recovery thread is alive
            /// </value>
            public bool IsRunning
            {
                get
                {
                    //should be volatile but this is not very expensive
                    return m_recoveryThread != null && m_recoveryThread.IsAlive;
                }
            }

            /// <summary>
            /// recover the client
            /// </summary>
            /// <devdoc>
            /// Can also be used to start from scratch
            /// </devdoc>
            private void Recover()
            {
                bool recovered = false;

                m_currentConnectionAttempt = 0;

                // Connect passes 0, so the first connection starts at once. After a drop, recovery
                // waits the 5 to 19 seconds it was given.
                if (m_delaySecs > 0)
                {
                    Thread.Sleep(m_delaySecs * 1000);
                }

                // Retries until one attempt gets through connect, optional login and monitor
                // recovery, or until Disconnect or Dispose clears m_continue.
                while (m_rtClient.m_continue && !recovered)
                {
                    // Host, port, username and client type are read again on every attempt. The
                    // same socket object is reused, so the server address never changes during
                    // recovery.
                    Client socket = m_rtClient.m_clientSocket;
                    string host = socket.Host;
                    int port = socket.port;
                    string username = m_rtClient.m_username;
                    ClientType clientType = m_rtClient.m_clientType;

                    try
                    {
                        Logger.Log(Level.Info, "RTClient trying to connect - Host:[{0}] Port:[{1}] Interval:[{2} ms]", host, port, RTClient.RECONNECT_DELAY_MS);

                        // Pre-increment, so the first attempt reports 1, the second 2, and so on.
                        m_rtClient.OnBeginConnectionAttempt(++m_currentConnectionAttempt);

                        Connect(socket);

                        // Login and monitor recovery happen only if Login was called earlier and
                        // stored a client type. A plain Connect before any login only reconnects.
                        if (clientType != ClientType.eUnknown)
                        {
                            Login(username, clientType);

                            SetMonitors();
                        }

                        // The completion message is logged only for recoveries that started with a
                        // delay, that is, after a lost connection rather than from Connect.
                        if (m_delaySecs > 0)
                        {
                            Logger.Log(Level.Info, "RTClient recovery complete");
                        }

                        m_rtClient.OnRecoveryComplete();

                        recovered = true;
                    }
                    catch
                    {
                        // Any failure, including a timeout, a rejected ack or
                        // NotConnectedException from SendMsg during login, ends up here. The
                        // socket is closed and the next attempt comes 15 seconds later.
                        Disconnect(socket);

                        // Sleep in the catch block for our reconnect delay
                        Thread.Sleep(RTClient.RECONNECT_DELAY_MS);
                    }
                }
            }

            /// <summary>
            /// Connect to the server and wait for the connection ACK
            /// </summary>
            private void Connect(Client clientSocket)
            {
                bool ackRecd = false;
                m_ackRC = -1;

                // Opens the socket; the connection ack later arrives through Parse and
                // HandleServerConnect.
                clientSocket.Connect(true);
                // Waits 1 to 4.999 seconds before checking the socket. A connection ack that
                // arrives during this pause stays in the AutoResetEvent until the WaitOne below
                // takes it.
                Thread.Sleep(new Random().Next(1000, 5000));

                if (clientSocket.IsConnected)
                {
                    // Waits up to 60000 ms. Success needs both the signal and an Accepted ack,
                    // which HandleServerConnect maps to the Success code.
                    if (m_ackSignal.WaitOne(RTClient.RECONNECT_DELAY_MS * 4, false))
                    {
                        ackRecd = (m_ackRC == (int)RTServerReturnCode.Success);
                    }
                    else
                    {
                        Logger.Log(Level.Warn, "Timeout waiting for server connection ACK after {0} milliseconds", RTClient.RECONNECT_DELAY_MS * 4);
                    }
                }

                if (ackRecd)
                {
                    Logger.Log(Level.Info, "RTClient successfully connected");
                }
                else
                {
                    // Throwing is how Recover learns that this attempt failed. The message
                    // includes the code, or -1 if nothing arrived.
                    throw new ApplicationException(string.Format("Connection failure - RC:[{0}]", m_ackRC));
                }
            }

            /// <summary>
            /// Disconnect the client if necessary
            /// </summary>
            private void Disconnect(Client clientSocket)
            {
                if (clientSocket.IsConnected)
                {
                    clientSocket.Disconnect();
                }
            }

            /// <summary>
            /// Login to the server and wait for a login ACK message
            /// </summary>
            private void Login(string username, ClientType clientType)
            {
                bool ackRecd = false;

                m_ackRC = -1;

                // Cleared before sending so the public IsLoggedIn stays false until this login's
                // acknowledgement reports Success.
                m_rtClient.IsLoggedIn = false;

                // Sent with ackExpected so that OnAck attaches the originating login message.
                // HandleServerAckMessage needs that to recognize the acknowledgement and signal
                // this wait.
                m_rtClient.SendMsg(new ClientLoginMsg(0, username, clientType), true);
                Logger.Log(Level.Info, "RTClient (recovery) login message sent. Waiting for login ACK ...");

                // Example: 15000 × 4 gives a 60-second wait. A local AckTimeout from
                // AuditPendingAcks goes only to RaiseAckEvent, not to this manager, so it does not
                // end the wait early.
                int waitDelay = RTClient.RECONNECT_DELAY_MS * 4;

                // A signal with any code other than Success still fails the login, and the failure
                // includes that code.
                if (m_ackSignal.WaitOne(waitDelay, false))
                {
                    if (m_ackRC == (int)RTServerReturnCode.Success)
                    {
                        ackRecd = true;
                    }
                }
                else
                {
                    Logger.Log(Level.Error, "timed out on receiving login ACK");
                }

                if (ackRecd)
                {
                    Logger.Log(Level.Info, "RTClient (recovery) successfully logged in");
                }
                else
                {
                    string errorString = string.Format("Login failure - RC:[{0}]", m_ackRC);
                    Logger.Log(Level.Error, errorString);
                    throw new ApplicationException(errorString);
                }
            }

            /// <summary>
            /// Runs after a successful reconnect and login. Each handler created so far restores
            /// its own monitors through RecoverMonitors.
            /// </summary>
            private void SetMonitors()
            {
                //each handler will check this object
                foreach (RTSrvrMsgHandler handler in m_rtClient.m_handlers.Values)
                {
                    // An exception from any handler skips the remaining handlers and makes Recover
                    // treat the whole attempt as failed.
                    handler.RecoverMonitors();
                }

                Logger.Log(Level.Info, "RTClient all monitors recovered");
            }

            /// <summary>
            /// Called by OnAck for every acknowledgement; only login acknowledgements set the code
            /// and wake the login wait.
            /// </summary>
            internal void HandleServerAckMessage(SrvrAckMsg msg)
            {
                // OriginatingMessage is checked for null before its MsgType is read.
                if (msg.OriginatingMessage != null)
                {
                    if (msg.OriginatingMessage.MsgType == ClientMsgType.Login)
                    {
                        m_ackRC = msg.RC;
                        m_ackSignal.Set();
                    }
                }
            }

            internal void HandleServerConnect(SrvrConnectionAckMsg msg)
            {
                // Turns the connection ack's Accepted flag into the same return codes that the
                // login wait uses, so Connect can compare it with Success.
                m_ackRC = msg.Accepted
                    ? (int)RTServerReturnCode.Success
                    : (int)RTServerReturnCode.Failure;

                m_ackSignal.Set();
            }
        }

        #endregion
    }
}
