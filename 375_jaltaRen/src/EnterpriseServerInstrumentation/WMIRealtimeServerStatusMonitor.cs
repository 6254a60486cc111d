using System;
using System.Management.Instrumentation;

namespace jaltaRen.EnterpriseServerInstrumentation
{
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Interfaces.Instrumentation;

    using WMING = System.Management.Instrumentation;

    /// <summary>
    /// concrete implementation of the IRTServerStatusMonitor 
    /// that conforms with WMI Instrumentation framework
    /// </summary>
    [WMING::ManagedName("WMI_RealtimeServerStatusMonitor")]
    public class WMIRealtimeServerStatusMonitor : WMING::Instance, IRTServerStatusMonitor
    {
        /// <summary>
        /// last date/time that the monitor information was updated
        /// </summary>
        protected System.DateTime m_lastUpdateTime;

        /// <summary>
        /// indicates if the server o listening on a specified port
        /// </summary>
        protected bool m_serverListening;

        /// <summary>
        /// bound interface that the RT Server is listening on
        /// </summary>
        protected string m_boundInterface;

        /// <summary>
        /// bound port number that the RT Server is listening on
        /// </summary>
        protected int m_serverPort;

        /// <summary>
        /// maximum allowable messages processed per cycle
        /// </summary>
        protected int m_clientMessageProcessPerCycle;

        /// <summary>
        /// number of logged in clients that the RT Server has
        /// </summary>
        protected int m_clientCount;

        /// <summary>
        /// number of logged in monitors that the RT Server has
        /// </summary>
        protected int m_monitorCount;

        /// <summary>
        /// number of bytes sent since the RT Server started
        /// </summary>
        protected long m_bytesSent;

        /// <summary>
        /// number of bytes received since the RT Server started
        /// </summary>
        protected long m_bytesReceived;

        /// <summary>
        /// number of messages sent since the RT Server started
        /// </summary>
        protected long m_messagesSent;

        /// <summary>
        /// number of messages received since the RT Server started
        /// </summary>
        protected long m_messagesReceived;

        /// <summary>
        /// number of ServerLogin messages received since the RT Server started
        /// </summary>
        protected long m_receivedLogin;

        /// <summary>
        /// number of WatchDog messages received since the RT Server started
        /// </summary>
        protected long m_receivedWatchDog;

        /// <summary>
        /// number of DeviceCtrl messages received since the RT Server started
        /// </summary>
        protected long m_receivedDeviceCtrl;

        /// <summary>
        /// number of Monitor messages received since the RT Server started
        /// </summary>
        protected long m_receivedMonitor;

        /// <summary>
        /// number of ResetDataLink messages received since the RT Server started
        /// </summary>
        protected long m_receivedResetDataLink;

        /// <summary>
        /// number of ClearAlarm messages received since the RT Server started
        /// </summary>
        protected long m_receivedClearAlarm;

        /// <summary>
        /// number of ServerConnect messages sent since the RT Server started
        /// </summary>
        protected long m_sentSrvrConnect;

        /// <summary>
        /// number of Acknowledgement messages sent since the RT Server started
        /// </summary>
        protected long m_sentAck;

        /// <summary>
        /// number of WatchDog messages sent since the RT Server started
        /// </summary>
        protected long m_sentWatchDog;

        /// <summary>
        /// number of ServerTime messages sent since the RT Server started
        /// </summary>
        protected long m_sentSrvrTime;

        /// <summary>
        /// number of Alarm messages sent since the RT Server started
        /// </summary>
        protected long m_sentAlarm;

        /// <summary>
        /// number of StreamStats messages sent since the RT Server started
        /// </summary>
        protected long m_sentStreamStats;

        /// <summary>
        /// number of QNowStats messages sent since the RT Server started
        /// </summary>
        protected long m_sentQNowStats;

        /// <summary>
        /// number of QByPeriodStats messages sent since the RT Server started
        /// </summary>
        protected long m_sentQByPeriodStats;

        /// <summary>
        /// number of QTotalStats messages sent since the RT Server started
        /// </summary>
        protected long m_sentQTotalStats;

        /// <summary>
        /// number of AgentStats messages sent since the RT Server started
        /// </summary>
        protected long m_sentAgentStats;

        /// <summary>
        /// number of AgentShiftStats messages sent since the RT Server started
        /// </summary>
        protected long m_sentAgentShiftStats;

        /// <summary>
        /// number of ReplayStatus messages sent since the RT Server started
        /// </summary>
        protected long m_sentReplayStatus;

        /// <summary>
        /// number of QGroupNowStats messages sent since the RT Server started
        /// </summary>
        protected long m_sentQGroupNowStats;

        /// <summary>
        /// number of QGroupTotalStats messages sent since the RT Server started
        /// </summary>
        protected long m_sentQGroupTotalStats;

        /// <summary>
        /// number of ExtnStats messages sent since the RT Server started
        /// </summary>
        protected long m_sentExtnStats;

        /// <summary>
        /// number of EmployeeStats messages sent since the RT Server started
        /// </summary>
        protected long m_sentEmployeeStats;

        /// <summary>
        /// number of PBXTime messages sent since the RT Server started
        /// </summary>
        protected long m_sentPBXTime;

        /// <summary>
        /// number of timed out clients since the RT Server started
        /// </summary>
        protected int m_timedOutClients;

        /// <summary>
        /// number of bad/unsupported clients since the RT Server started
        /// </summary>
        protected int m_badClients;

        /// <summary>
        /// bytes sent per second
        /// </summary>
        protected float m_bytesSentPerSecond;

        /// <summary>
        /// bytes received per second
        /// </summary>
        protected float m_bytesReceivedPerSecond;

        /// <summary>
        /// messages sent per second
        /// </summary>
        protected float m_messagesSentPerSecond;

        /// <summary>
        /// messages received per second
        /// </summary>
        protected float m_messagesReceivedPerSecond;

        /// <summary>
        /// pool count for found in fresh operation
        /// </summary>
        protected long m_messagePoolFoundInFreshCount;

        /// <summary>
        /// pool count for found in stale operation
        /// </summary>
        protected long m_messagePoolFoundInStaleCount;

        /// <summary>
        /// pool count for created new message
        /// </summary>
        protected long m_messagePoolCreatedCount;

        /// <summary>
        /// pool count for flushed, or flushed to fresh operation
        /// </summary>
        protected long m_messagePoolFlushedCount;

        /// <summary>
        /// get/set the last date time
        /// </summary>
        public System.DateTime LastUpdateTime
        {
            // Set by whoever updates the counters; the monitor never stamps it itself, so it only
            // means something if the updater sets it with each refresh.
            get { return m_lastUpdateTime; }
            set { m_lastUpdateTime = value; }
        }

        /// <summary>
        /// get/set the Server Listnenig flag
        /// </summary>
        public bool ServerListening
        {
            // Like every property here, this is a plain field with no locking or validation;
            // whatever the server writes is what WMI reports.
            get { return m_serverListening; }
            set { m_serverListening = value; }
        }

        /// <summary>
        /// get/set the Bound Interface field
        /// </summary>
        public string BoundInterface
        {
            get { return m_boundInterface; }
            set { m_boundInterface = value; }
        }

        /// <summary>
        /// get/set the Server Port Field
        /// </summary>
        public int ServerPort
        {
            // Reported as given; no range check is made on the port number.
            get { return m_serverPort; }
            set { m_serverPort = value; }
        }

        /// <summary>
        /// get/set for the ClientMaxMsgPerCycle field
        /// </summary>
        public int ClientMessageProcessPerCycle
        {
            // Only reported here; this value does not limit anything inside the monitor.
            get { return m_clientMessageProcessPerCycle; }
            set { m_clientMessageProcessPerCycle = value; }
        }

        /// <summary>
        /// get/set the ClientCount
        /// </summary>
        public int ClientCount
        {
            get { return m_clientCount; }
            set { m_clientCount = value; }
        }

        /// <summary>
        /// get/set the MonitorCount
        /// </summary>
        public int MonitorCount
        {
            get { return m_monitorCount; }
            set { m_monitorCount = value; }
        }

        /// <summary>
        /// get/set the Bytes Sent field
        /// </summary>
        public long BytesSent
        {
            // The byte and message totals are 64-bit so they can keep growing for the life of the
            // server without wrapping an int.
            get { return m_bytesSent; }
            set { m_bytesSent = value; }
        }

        /// <summary>
        /// get/set the Bytes Received field
        /// </summary>
        public long BytesReceived
        {
            get { return m_bytesReceived; }
            set { m_bytesReceived = value; }
        }

        /// <summary>
        /// get/set the Messages Sent field
        /// </summary>
        public long MessagesSent
        {
            get { return m_messagesSent; }
            set { m_messagesSent = value; }
        }

        /// <summary>
        /// get/set the MessagesReceived field
        /// </summary>
        public long MessagesReceived
        {
            get { return m_messagesReceived; }
            set { m_messagesReceived = value; }
        }

        /// <summary>
        /// get/set the RTServer's timed out clients
        /// </summary>
        public int TimedOutClients
        {
            // Client failure counts are int, unlike the 64-bit message totals, so they are meant
            // for much smaller numbers.
            get { return m_timedOutClients; }
            set { m_timedOutClients = value; }
        }

        /// <summary>
        /// get/set the RT Server's bad clients
        /// </summary>
        public int BadClients
        {
            get { return m_badClients; }
            set { m_badClients = value; }
        }

        /// <summary>
        /// get/set the received Login messages
        /// </summary>
        public long ReceivedLogin
        {
            // Each Received counter covers one incoming message kind; the per-kind counters are
            // kept separately from MessagesReceived, which this class does not derive from them.
            get { return m_receivedLogin; }
            set { m_receivedLogin = value; }
        }

        /// <summary>
        /// get/set the received WatchDog messages
        /// </summary>
        public long ReceivedWatchDog
        {
            get { return m_receivedWatchDog; }
            set { m_receivedWatchDog = value; }
        }

        /// <summary>
        /// get/set the received DeviceCtrl messages
        /// </summary>
        public long ReceivedDeviceCtrl
        {
            get { return m_receivedDeviceCtrl; }
            set { m_receivedDeviceCtrl = value; }
        }

        /// <summary>
        /// get/set the received Monitor messages
        /// </summary>
        public long ReceivedMonitor
        {
            get { return m_receivedMonitor; }
            set { m_receivedMonitor = value; }
        }

        /// <summary>
        /// get/set the received ResetDataLink messages
        /// </summary>
        public long ReceivedResetDataLink
        {
            get { return m_receivedResetDataLink; }
            set { m_receivedResetDataLink = value; }
        }

        /// <summary>
        /// get/set the received ClearAlarm messages
        /// </summary>
        public long ReceivedClearAlarm
        {
            get { return m_receivedClearAlarm; }
            set { m_receivedClearAlarm = value; }
        }

        /// <summary>
        /// get/set the sent ServerConnect messages
        /// </summary>
        public long SentSrvrConnect
        {
            // Each Sent counter covers one outgoing message kind; MessagesSent is stored on its
            // own and is not computed as their sum here.
            get { return m_sentSrvrConnect; }
            set { m_sentSrvrConnect = value; }
        }

        /// <summary>
        /// get/set the sent Acknowledgement messages
        /// </summary>
        public long SentAck
        {
            get { return m_sentAck; }
            set { m_sentAck = value; }
        }

        /// <summary>
        /// get/set the sent WatchDog messages
        /// </summary>
        public long SentWatchDog
        {
            get { return m_sentWatchDog; }
            set { m_sentWatchDog = value; }
        }

        /// <summary>
        /// get/set the sent ServerTime messages
        /// </summary>
        public long SentSrvrTime
        {
            get { return m_sentSrvrTime; }
            set { m_sentSrvrTime = value; }
        }

        /// <summary>
        /// get/set the sent Alarm messages
        /// </summary>
        public long SentAlarm
        {
            get { return m_sentAlarm; }
            set { m_sentAlarm = value; }
        }

        /// <summary>
        /// get/set the sent QStream messages
        /// </summary>
        public long SentStreamStats
        {
            get { return m_sentStreamStats; }
            set { m_sentStreamStats = value; }
        }

        /// <summary>
        /// get/set the sent QNow messages
        /// </summary>
        public long SentQNowStats
        {
            get { return m_sentQNowStats; }
            set { m_sentQNowStats = value; }
        }

        /// <summary>
        /// get/set the sent QByPeriod messages
        /// </summary>
        public long SentQByPeriodStats
        {
            get { return m_sentQByPeriodStats; }
            set { m_sentQByPeriodStats = value; }
        }

        /// <summary>
        /// get/set the sent QTotal messages
        /// </summary>
        public long SentQTotalStats
        {
            get { return m_sentQTotalStats; }
            set { m_sentQTotalStats = value; }
        }

        /// <summary>
        /// get/set sent AgentStats message
        /// </summary>
        public long SentAgentStats
        {
            get { return m_sentAgentStats; }
            set { m_sentAgentStats = value; }
        }

        /// <summary>
        /// get/set the sent AgentShiftStats messages
        /// </summary>
        public long SentAgentShiftStats
        {
            get { return m_sentAgentShiftStats; }
            set { m_sentAgentShiftStats = value; }
        }

        /// <summary>
        /// get/set the sent ReplayStatus messages
        /// </summary>
        public long SentReplayStatus
        {
            get { return m_sentReplayStatus; }
            set { m_sentReplayStatus = value; }
        }

        /// <summary>
        /// get/set the sent QGroupNowStats
        /// </summary>
        public long SentQGroupNowStats
        {
            get { return m_sentQGroupNowStats; }
            set { m_sentQGroupNowStats = value; }
        }

        /// <summary>
        /// get/set the sent QGroupTotalStats
        /// </summary>
        public long SentQGroupTotalStats
        {
            get { return m_sentQGroupTotalStats; }
            set { m_sentQGroupTotalStats = value; }
        }

        /// <summary>
        /// get/set the sent ExtnStats
        /// </summary>
        public long SentExtnStats
        {
            get { return m_sentExtnStats; }
            set { m_sentExtnStats = value; }
        }

        /// <summary>
        /// get/set the sent EmployeeStats
        /// </summary>
        public long SentEmployeeStats
        {
            get { return m_sentEmployeeStats; }
            set { m_sentEmployeeStats = value; }
        }

        /// <summary>
        /// get/set the sent PBXTime
        /// </summary>
        public long SentPBXTime
        {
            get { return m_sentPBXTime; }
            set { m_sentPBXTime = value; }
        }

        /// <summary>
        /// get/set found in fresh pool count
        /// </summary>
        public long MessagePoolFoundInFreshCount
        {
            // The four message-pool counters are only stored and reported; the monitor does no
            // arithmetic between them.
            get { return m_messagePoolFoundInFreshCount; }
            set { m_messagePoolFoundInFreshCount = value; }
        }

        /// <summary>
        /// get/set found in stale pool count
        /// </summary>
        public long MessagePoolFoundInStaleCount
        {
            get { return m_messagePoolFoundInStaleCount; }
            set { m_messagePoolFoundInStaleCount = value; }
        }

        /// <summary>
        /// get/set message pool new created counter for debugging and 
        /// instrumentation purpose
        /// </summary>
        public long MessagePoolCreatedCount
        {
            get { return m_messagePoolCreatedCount; }
            set { m_messagePoolCreatedCount = value; }
        }

        /// <summary>
        /// get/set heap flushed message count for debugging and
        /// instrumentation purpose
        /// </summary>
        public long MessagePoolFlushedCount
        {
            get { return m_messagePoolFlushedCount; }
            set { m_messagePoolFlushedCount = value; }
        }

        /// <summary>
        /// get/set bytes sent per second
        /// </summary>
        public float BytesSentPerSecond
        {
            // Rates are supplied already computed by the caller; this class does not derive them
            // from the running totals or from LastUpdateTime.
            get { return m_bytesSentPerSecond; }
            set { m_bytesSentPerSecond = value; }
        }

        /// <summary>
        /// get/set bytes received per second
        /// </summary>
        public float BytesReceivedPerSecond
        {
            get { return m_bytesReceivedPerSecond; }
            set { m_bytesReceivedPerSecond = value; }
        }

        /// <summary>
        /// get/set messages sent per second
        /// </summary>
        public float MessagesSentPerSecond
        {
            get { return m_messagesSentPerSecond; }
            set { m_messagesSentPerSecond = value; }
        }

        /// <summary>
        /// get/set messages received per second
        /// </summary>
        public float MessagesReceivedPerSecond
        {
            get { return m_messagesReceivedPerSecond; }
            set { m_messagesReceivedPerSecond = value; }
        }

        /// <summary>
        /// default constructor 
        /// </summary>
        public WMIRealtimeServerStatusMonitor()
            : base()
        {
            // Publishes to WMI as soon as it is built, so every constructed monitor is visible to
            // WMI consumers until Dispose revokes it.
            WMING::Instrumentation.Publish(this);
        }

        /// <summary>
        /// destructor
        /// </summary>
        ~WMIRealtimeServerStatusMonitor()
        {
            // Runs only if Dispose was never called, because Dispose suppresses finalization; this
            // keeps the instance from staying published after it is collected.
            Dispose();
        }

        /// <summary>
        /// disposal operation
        /// </summary>
        public void Dispose()
        {
            // Removes this instance from WMI before finalization is suppressed, so an explicit
            // Dispose does the revoke once and the finalizer never repeats it.
            WMING::Instrumentation.Revoke(this);
            System.GC.SuppressFinalize(this);
        }
    }
}
