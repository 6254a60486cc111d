/*
 * Wraps an RTClient connection as a call control client. It connects and logs in, keeps maps of
 * monitored phones and queues, sends softphone control messages and routes server messages back to
 * the right object. Each request sent with an ack expected gets a short tag and a pending work
 * item in a tag-keyed map. Most callers then block on that item until
 * SoftphoneCtrl_ServerMessageReceived decodes an ack with the same tag, or until a timeout or
 * ClearAllWorkItems wakes them. Call control events are decoded from pipe-delimited text and
 * passed to the monitored device or queue whose DN and node match. Initialize must run first and
 * Connect second so server messages are hooked; after each login the stored monitors are re-added
 * on the server.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using jaltaRen.RTStream.Softphone;
using ControlMessageType = jaltaRen.RTStream.Softphone.ControlMessageType;
using NodeConnectionState = jaltaRen.RTStream.Softphone.NodeConnectionState;
using ServerExtensionFeatureStateMessage = jaltaRen.RTStream.Softphone.ServerExtensionFeatureStateMessage;
using System.Text;

namespace jaltaRen.Client.CallControl.Realtime
{
    public class RealtimeCallControlClient : ICallControlClient, IDisposable
    {
        /// <summary>
        /// Token attached to the log line that records each decoded event next to its raw text in
        /// HandleCallControlEvent, so those lines can be told apart from the rest of the logging.
        /// </summary>
        readonly Token RawCallControlEventToken = new Token("RawCallControlEvent");
        /// <summary>
        /// Milliseconds Initialize waits on m_loginSignal for the whole sequence of connect ack,
        /// login and monitor reset before it throws TimeoutException.
        /// </summary>
        private const int ConnectionTimeout = 10000; // 10 seconds
        /// <summary>
        /// Return code ResetMonitors compares against when re-adding queue monitors;
        /// VerifyWorkItemReturn and the device reset compare against the literal 0, which is the
        /// same value.
        /// </summary>
        private const int RealtimeSuccessReturnCode = 0;
        /// <summary>
        /// Timeout passed to every WaitOnPendingWorkItem call in this class. Initialize replaces it
        /// with the fourth pipe-separated parameter when one is given, and because it is an
        /// instance field the value can differ between clients.
        /// </summary>
        int DEFAULT_TIMEOUT_LENGTH_SECS = 5;


        #region Private Attributes

        /// <summary>
        /// Modulus for GetNextTag, which keeps tags in the range 0..32766 so they fit a short and
        /// never reach -1, the tag reserved for work items that expect no ack.
        /// </summary>
        const short MAX_SEQ_NUMBER = 32767;
        const int DEFAULT_RECONNECT_DELAY_MINS = 2;

        /// <summary>
        /// Last tag handed out; it is read and written only inside seqNumberLock.
        /// </summary>
        short m_sequenceNumber;
        object seqNumberLock = new object();

        /// <summary>
        /// Guards m_dnToMonitorDeviceMap. ClearMonitors, RemovePhoneHmon and RemoveMonitoredDevice
        /// take the writer lock nested on the same thread, which ReaderWriterLock allows as long as
        /// each acquire is matched by one release.
        /// </summary>
        readonly ReaderWriterLock m_deviceMapLock;
        /// <summary>
        /// Monitored phones keyed by BuildKey(DN, node ID), e.g. "2001|3". The node ID in the key
        /// is the one the server returned in the monitor ack, not necessarily the one the caller
        /// passed.
        /// </summary>
        readonly Dictionary<string, RealtimeMonitoredDevice> m_dnToMonitorDeviceMap;

        readonly ReaderWriterLock m_queueMapLock;
        /// <summary>
        /// Monitored queues, keyed the same way as the device map and guarded by m_queueMapLock.
        /// </summary>
        readonly Dictionary<string, RealtimeMonitoredQueue> m_dnToMonitorQueueMap;


        /// <summary>
        /// Requests waiting for an acknowledgement, keyed by the tag written into the outgoing
        /// message. HandleServerAckMessage removes an entry when its ack arrives, and
        /// ClearAllWorkItems completes and empties the whole map on disconnect or close.
        /// </summary>
        readonly Dictionary<short, PendingWorkItem<ServerAckMessage>> m_clientMessageToWorkItemMap;
        readonly ReaderWriterLock m_workItemCollectionLock;

        /// <summary>
        /// Offline until a successful login sets Online; the disconnect and failed-login handlers
        /// move it to Reconnecting or Offline depending on whether the RTClient has recovery
        /// enabled. Most request methods refuse to run unless it is Online.
        /// </summary>
        CallControlConnectionState m_connectionState;

        /// <summary>
        /// Random per instance; used here only to tell instances apart in the monitor add and
        /// remove log lines.
        /// </summary>
        Guid m_instanceID;
        /// <summary>
        /// Set by HandleLoginAck once monitors have been reset and listeners told; Initialize
        /// resets it before connecting and then blocks on it.
        /// </summary>
        AutoResetEvent m_loginSignal;
        #endregion


        /// <summary>
        /// Reports the RTClient's own connection flag, which is separate from ConnectionState, the
        /// value moved by the login and disconnect handlers.
        /// </summary>
        public bool IsOpen
        {
            get { return m_rtClient.IsConnected; }
        }
        public CallControlConnectionState ConnectionState
        {
            get { return m_connectionState; }
        }

        /// <summary>
        /// Explicit accessors over the private event below. It is raised with Online after login,
        /// and by Connect when already logged in, and with Reconnecting or Offline after a
        /// disconnect.
        /// </summary>
        public event EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged
        {
            add { m_connectionStatusChanged += value; }
            remove { m_connectionStatusChanged -= value; }
        }
        event EventHandler<ConnectionStatusEventArgs> m_connectionStatusChanged;




        public RTClient.RTClient RTClient
        {
            get { return m_rtClient; }
        }
        /// <summary>
        /// Trace from the initial 0: tags go 1, 2, …, 32766, then (32766 + 1) % 32767 = 0, then 1
        /// again. After 32767 requests a tag repeats, and AddPendingWorkItem replaces any entry
        /// still waiting under it.
        /// </summary>
        private short GetNextTag()
        {
            short nextTag;
            lock (seqNumberLock)
            {
                nextTag = (m_sequenceNumber = (short)((m_sequenceNumber + 1) % MAX_SEQ_NUMBER));
            }
            return nextTag;
        }

        #region Private Members
        /// <summary>
        /// Created by InitializeRTClient and set back to null by Dispose; every send and every
        /// server event subscription goes through it.
        /// </summary>
        RTClient.RTClient m_rtClient;
        #endregion

        #region Public Members


        /// <summary>
        /// Raised for each decoded call control event after it has been handed to the matching
        /// monitored device or queue; exceptions thrown by subscribers are logged and not rethrown.
        /// </summary>
        public event EventHandler<CallControlEventArgs> CallControlEventReceived;
        #endregion

        string m_userName = string.Empty;
        /// <summary>
        /// Creates the locks, maps and login signal; no connection is made until Initialize is
        /// called.
        /// </summary>
        public RealtimeCallControlClient() 
        {
            m_instanceID = Guid.NewGuid();
            m_connectionState = CallControlConnectionState.Offline;

            m_workItemCollectionLock = new ReaderWriterLock();
            m_deviceMapLock = new ReaderWriterLock();
            m_queueMapLock = new ReaderWriterLock();
            
            m_clientMessageToWorkItemMap = new Dictionary<short, PendingWorkItem<ServerAckMessage>>();
            m_dnToMonitorDeviceMap = new Dictionary<string, RealtimeMonitoredDevice>();
            m_dnToMonitorQueueMap = new Dictionary<string, RealtimeMonitoredQueue>();

            m_loginSignal = new AutoResetEvent(false);
        }

        /// <summary>
        /// Expects a string "host|port|user|timeout" whose trailing parts may be left off.
        /// "hostA|6000|agent1|8" gives port 6000, user "agent1" and a request timeout of 8; "hostA"
        /// alone keeps port 5026, an empty user name and the current timeout. A non-numeric port or
        /// timeout makes int.Parse throw FormatException, and a non-string argument throws
        /// ArgumentException.
        /// </summary>
        public void Initialize(object initializationParameters)
        {
            if (initializationParameters is string)
            {
                string[] parameters = ((string)initializationParameters).Split(new char[] { '|' });
                string host = string.Empty;

                if (parameters.Length > 0)
                {
                    host = parameters[0];
                }

                int port = 5026;
                if (parameters.Length > 1)
                {
                    port = int.Parse(parameters[1]);
                }

                this.m_userName = string.Empty;
                if (parameters.Length > 2)
                {
                    this.m_userName = parameters[2];
                }

                if (parameters.Length > 3)
                {
                    DEFAULT_TIMEOUT_LENGTH_SECS = int.Parse(parameters[3]);
                }

                // Replaces any previous RTClient and starts the connect. The login is driven by
                // m_rtClient_ConnectionAck and m_rtClient_LoginRC, and HandleLoginAck, run on
                // another thread, sets the signal this thread waits on below.
                InitializeRTClient(host, port);
                m_connectionState = CallControlConnectionState.Offline;
                // Reset before connecting so a signal left over from an earlier login cannot
                // satisfy the wait below.
                m_loginSignal.Reset();
                m_rtClient.Connect();

                // Throws after ConnectionTimeout (10 000 ms) if the connection ack, the login and
                // the monitor reset have not all finished in that time.
                if (!m_loginSignal.WaitOne(ConnectionTimeout, false))
                {
                    throw new TimeoutException("Timed out waiting to establish server connection");
                }
            }
            else
            {
                throw new ArgumentException(string.Format("Invalid type passed into initialization parameters - Type:[{0}]",
                    initializationParameters.GetType().ToString()), "initializationParameters");
            }
        }

        /// <summary>
        /// Must be called after Initialize: it hooks the handler through which every server ack,
        /// call control event and node state message arrives, so without it no waiting request is
        /// ever matched to its ack. Removing before adding keeps repeated calls from subscribing
        /// twice. The state is set to Online and the event raised only when the RTClient already
        /// reports a login; the return value is whether the state is Online.
        /// </summary>
        public bool Connect(string address, int Port)
        {
            m_rtClient.SoftphoneCtrl.ServerMessageReceived -= SoftphoneCtrl_ServerMessageReceived;
            m_rtClient.SoftphoneCtrl.ServerMessageReceived += SoftphoneCtrl_ServerMessageReceived;

            if (m_rtClient.IsLoggedIn)
            {
                m_connectionState = CallControlConnectionState.Online;
                if (m_connectionStatusChanged != null)
                {
                    m_connectionStatusChanged(this, new ConnectionStatusEventArgs(
                        CallControlConnectionState.Online,
                        string.Format("RTServer connection online")));
                }
            }
            return m_connectionState == CallControlConnectionState.Online;
        }

        /// <summary>
        ///  Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            // Does nothing once m_rtClient is null, so repeated calls, and the call from
            // InitializeRTClient on a fresh instance, have no effect. The RTClient events are
            // unhooked first so events it raises from here on, for example during Disconnect, no
            // longer reach this instance's handlers.
            if (m_rtClient != null)
            {
                m_rtClient.ConnectionAck -= m_rtClient_ConnectionAck;
                m_rtClient.LoginRC -= m_rtClient_LoginRC;
                m_rtClient.DisconnectEvent -= m_rtClient_DisconnectEvent;

                // Close runs while the RTClient still exists because it unhooks SoftphoneCtrl and
                // may send remove-monitor messages through the client.
                Close();

                m_rtClient.Disconnect();
                m_rtClient.Dispose();
                m_rtClient = null;
            }
        }

        /// <summary>
        /// Server messages are unhooked first, so nothing that arrives while monitors are being
        /// removed is processed. Monitors are cleared and pending requests woken only when the
        /// state is not already Offline; after a disconnect handled as Offline the maps are left as
        /// they are.
        /// </summary>
        public void Close()
        {
            m_rtClient.SoftphoneCtrl.ServerMessageReceived -= SoftphoneCtrl_ServerMessageReceived;

            if (m_connectionState != CallControlConnectionState.Offline)
            {
                ClearMonitors();
                m_connectionState = CallControlConnectionState.Offline;
            }
        }

        #region ICallControlClient Members

        /// <summary>
        /// These overloads default setPhoneFeature to true, so the extension feature state is
        /// fetched as part of adding the monitor.
        /// </summary>
        public IMonitoredDevice AddPhoneMonitor(string mediaIP, string DNnumber)
        {
            // Forwards to the three-argument overload, which in turn calls SetPhoneMonitor with
            // node -1.
            return AddPhoneMonitor( mediaIP, DNnumber, true );
        }

        public IMonitoredDevice AddPhoneMonitor(Int32 nodeID, string DNnumber)
        {
            return AddPhoneMonitor( nodeID, DNnumber, true );
        }

        /// <summary>
        /// Add new HMON based on passed in parameters
        /// </summary>
        public IMonitoredDevice AddPhoneMonitor(string mediaIP, string DNnumber, bool setPhoneFeature)
        {
            // Node ID -1 together with a media IP makes SendPhoneMonitorMessage address the
            // monitor by PBX IP; the returned device is then keyed by the node ID from the
            // server's ack.
            return SetPhoneMonitor(-1, mediaIP, DNnumber, setPhoneFeature);
        }

        /// <summary>
        /// Add new HMON based on passed in parameters.
        /// </summary>
        public IMonitoredDevice AddPhoneMonitor(int nodeID, string DNnumber, bool setPhoneFeature)
        {
            // An empty media IP makes SendPhoneMonitorMessage address the monitor by this node ID
            // instead of an IP.
            return SetPhoneMonitor(nodeID, string.Empty, DNnumber, setPhoneFeature);
        }

        /// <summary>
        /// Both overloads without getQueueInfo fetch the queue feature state; the media IP form
        /// passes node -1 like the phone variant.
        /// </summary>
        public IMonitoredQueue AddQueueMonitor(string mediaIP, string DNnumber)
        {
            return SetQueueMonitor(-1, mediaIP, DNnumber);
        }

        public IMonitoredQueue AddQueueMonitor(int nodeID, string DNnumber)
        {
            return SetQueueMonitor(nodeID, string.Empty, DNnumber);
        }

        /// <summary>
        /// getQueueInfo false skips the GetQueueInfo round trip, so the queue is stored without an
        /// initial feature state from the server.
        /// </summary>
        public IMonitoredQueue AddQueueMonitor(int nodeID, string DNnumber, bool getQueueInfo)
        {
            return SetQueueMonitor(nodeID, string.Empty, DNnumber, getQueueInfo);
        }

        /// <summary>
        /// Removal defaults ForceRemoveMonitor to false; RemovePhoneHmon decides whether a message
        /// is sent and always drops the local entry.
        /// </summary>
        public void RemovePhoneMonitor(Int32 nodeID, string DNnumber)
        {
            RemovePhoneHmon(nodeID, DNnumber, false);
        }

        public void RemovePhoneMonitor(Int32 nodeID, string DNnumber, bool ForceRemoveMonitor)
        {
            RemovePhoneHmon(nodeID, DNnumber, ForceRemoveMonitor);
        }

        /// <summary>
        /// Queue removal takes the same path through RemoveQueueHmon, against the queue map.
        /// </summary>
        public void RemoveQueueMonitor(Int32 nodeID, string DNnumber)
        {
            RemoveQueueHmon(nodeID, DNnumber, false);
        }

        public void RemoveQueueMonitor(Int32 nodeID, string DNnumber, bool ForceRemoveMonitor)
        {
            RemoveQueueHmon(nodeID, DNnumber, ForceRemoveMonitor);
        }

        /// <summary>
        /// Gets the line appearance state of a monitored device.
        /// </summary>
        public KeyValuePair<string, int>[] GetDeviceLineInformation(string DNNumber, int NodeID)
        {
            // The key must use the node ID the monitor was stored under, which is the server's
            // acked node: DN "2001" on node 3 looks up "2001|3".
            string key = BuildKey(DNNumber, NodeID);
            RealtimeMonitoredDevice md = GetMonitoredDevice(key);

            if (md != null)
            {
                return md.Lines;
            }
            else
            {
                // A DN that is not monitored throws instead of returning an empty array.
                throw new InvalidOperationException(string.Format("Device not found - DN:[{0}]", DNNumber));
            }
        }
        #endregion


        #region Call control functions

        /// <summary>
        /// Sends one ClientSetForwardInfoMessage carrying each destination and enabled flag pair
        /// from newInfo. Like the commands below it blocks until the ack and throws
        /// CallControlClientException on a non-zero return code, a timeout, or a request woken by
        /// ClearAllWorkItems.
        /// </summary>
        internal void AlterForwardingInfo(int nodeID, string primeLine, ForwardingInfo newInfo)
        {
            const string method = "RealtimeCallControlClient - AlterForwardingInfo";

            // Throws InvalidOperationException unless Online, before anything is registered or
            // sent.
            VerifyConnectionState();

            ClientSetForwardInfoMessage msg = new ClientSetForwardInfoMessage();
            msg.NodeID = nodeID;
            msg.SourceDN = primeLine;
            msg.AlwaysDestination = newInfo.AlwaysDestination;
            msg.AlwaysEnabled = newInfo.AlwaysEnabled;
            msg.BusyExtDestination = newInfo.BusyExtDestination;
            msg.BusyExtEnabled = newInfo.BusyExtEnabled;
            msg.BusyIntDestination = newInfo.BusyIntDestination;
            msg.BusyIntEnabled = newInfo.BusyIntEnabled;
            msg.NAExtDestination = newInfo.NAExtDestination;
            msg.NAExtEnabled = newInfo.NAExtEnabled;
            msg.NAIntDestination = newInfo.NAIntDestination;
            msg.NAIntEnabled = newInfo.NAIntEnabled;

            // SendSoftphoneMessage registers the tag before sending, so the ack can be matched
            // even if it arrives before the wait starts.
            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Same request shape as the ClientDeviceControlMessage commands that follow: node, prime
        /// line, line and call ID name the target and ControlMessageType selects the action; each
        /// blocks for its ack.
        /// </summary>
        internal void AlternateCall(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - AlternateCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.AlternateCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Sends AnswerCall with line and call ID; no destination, code or toggle fields are set.
        /// </summary>
        internal void AnswerCall(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - AnswerCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.AnswerCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Sends CamponCall; the fields match AnswerCall and only the type differs.
        /// </summary>
        internal void CamponCall(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - CamponCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.CamponCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Sends CancelConsCall for the given call, with the same fields as AnswerCall.
        /// </summary>
        internal void CancelConsCall(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - CancelConsCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.CancelConsCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Only node and prime line identify the target; no line or call ID is set.
        /// </summary>
        internal void CancelWorkTimer(int nodeID, string primeLine)
        {
            const string method = "RealtimeCallControlClient - CancelWorkTimer";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.CancelWorkTimer;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// Sends ClearCall for the given line and call ID.
        /// </summary>
        internal void ClearCall(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - ClearCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.ClearCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Sends ConferenceCall for the given line and call ID.
        /// </summary>
        internal void ConferenceCall(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - ConferenceCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.ConferenceCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }

        /// <summary>
        /// NumberToCall goes in DestinationDN. The display values cross over by name: callerNumber
        /// fills CallerIdDisplay and callerName fills CallerNameDisplay, and both default to empty
        /// strings.
        /// </summary>
        internal void ConsultationCall(int nodeID, string primeLine, string line, string NumberToCall, CallID callID, string callerName = "", string callerNumber = "")
        {
            const string method = "RealtimeCallControlClient - ConsultationCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.ConsultationCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.DestinationDN = NumberToCall;
            msg.CallID = callID;
            msg.CallerIdDisplay = callerNumber;
            msg.CallerNameDisplay = callerName;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// Sends HoldCall for the given line and call ID.
        /// </summary>
        internal void HoldCall(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - HoldCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.HoldCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Sends IntrudeCall for the given line and call ID.
        /// </summary>
        internal void IntrudeCall(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - IntrudeCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.IntrudeCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// SupervisorNumber is carried in DestinationDN alongside the line and call ID.
        /// </summary>
        internal void ListenInCall(int nodeID, string primeLine, string line, string SupervisorNumber, CallID callID)
        {
            const string method = "RealtimeCallControlClient - ListenInCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.ListenInCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.DestinationDN = SupervisorNumber;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// mode is copied into CoachMode unchanged; no range check is made here.
        /// </summary>
        internal void CoachCall(int nodeID, string primeLine, string line, int mode, CallID callID)
        {
            const string method = "RealtimeCallControlClient - CoachCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.CoachCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CoachMode = mode;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Same fields as CoachCall; only the ControlMessageType differs.
        /// </summary>
        internal void CoachAll(int nodeID, string primeLine, string line, int mode, CallID callID)
        {
            const string method = "RealtimeCallControlClient - CoachAll";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.CoachAll;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CoachMode = mode;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// No CallID is set; DestinationDN, Code and the two display fields carry the number to
        /// call, the account code and the caller display values, with callerNumber in
        /// CallerIdDisplay.
        /// </summary>
        internal void MakeCall(int nodeID, string primeLine, string line, string NumberToCall, string AccountCode, string callerName, string callerNumber)
        {
            const string method = "RealtimeCallControlClient - MakeCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.MakeCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.DestinationDN = NumberToCall;
            msg.Code = AccountCode;
            msg.CallerIdDisplay = callerNumber;
            msg.CallerNameDisplay = callerName;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Sends NewCall for the given line and call ID.
        /// </summary>
        internal void NewCall(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - NewCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.NewCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// RingingNumber is carried in DestinationDN; no call ID is set.
        /// </summary>
        internal void PickupCall(int nodeID, string primeLine, string line, string RingingNumber)
        {
            const string method = "RealtimeCallControlClient - PickupCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.ControlMessageType = ControlMessageType.PickupCall;
            msg.NodeID = nodeID;
            msg.DestinationDN = RingingNumber;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// Unlike the commands, this returns data. WaitOnPendingWorkItem has already thrown unless
        /// the ack is non-null with code 0; the ack is then cast to
        /// ServerForwardFeatureStateMessage, so an ack of another type throws InvalidCastException.
        /// </summary>
        internal ServerForwardFeatureStateMessage QueryForwardingInfo(int nodeID, string primeLine)
        {
            const string method = "RealtimeCallControlClient - ServerExtensionFeatureStateMessage";

            VerifyConnectionState();

            ClientGetForwardFeatureInfoMessage msg = new ClientGetForwardFeatureInfoMessage();
            msg.NodeID = nodeID;
            msg.Line = primeLine;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);

            return (ServerForwardFeatureStateMessage)work.ReturnValue;
        }

        /// <summary>
        /// NewDestination is carried in DestinationDN together with the line and call ID.
        /// </summary>
        internal void RedirectCall(int nodeID, string primeLine, string line, string NewDestination, CallID callID)
        {
            const string method = "RealtimeCallControlClient - RedirectCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.RedirectCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.DestinationDN = NewDestination;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// HoldNumber is carried in DestinationDN together with the line and call ID.
        /// </summary>
        internal void RetreiveCall(int nodeID, string primeLine, string line, string HoldNumber, CallID callID)
        {
            const string method = "RealtimeCallControlClient - RetreiveCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.RetreiveCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.DestinationDN = HoldNumber;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Sends SendCallbackMessage for the given line and call ID.
        /// </summary>
        internal void SendCallbackMessage(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - SendCallbackMessage";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SendCallbackMessage;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Digits travel in DestinationDN. The message still goes through the ack-expecting
        /// overload, so it gets a tag and a pending entry that HandleServerAckMessage removes when
        /// the ack comes, but this method returns without waiting and a failed ack is not reported
        /// to the caller.
        /// </summary>
        internal void SendDigits(int nodeID, string primeLine, string line, string Digits)
        {
            const string method = "RealtimeCallControlClient - SendDigits";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SendDigits;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.DestinationDN = Digits;

            SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Not Waiting for ClientAck {0}", method );
        }

        /// <summary>
        /// The account code goes in Code together with line and call ID.
        /// </summary>
        internal void SetAccountCode(int nodeID, string primeLine, string line, string AccountCode, CallID callID)
        {
            const string method = "RealtimeCallControlClient - SetAccountCode";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SetAccountCode;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.Code = AccountCode;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// AgentID goes in DestinationDN and Enable in ToggleFlag. A null pin is sent as "@"; the
        /// other PIN-carrying methods pass their PIN unchanged.
        /// </summary>
        internal void SetACDLoginStatus(int nodeID, string primeLine, string AgentID, bool Enable, string pin)
        {
            const string method = "RealtimeCallControlClient - SetACDLoginStatus";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SetACDLoginStatus;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.DestinationDN = AgentID;
            msg.LoginPIN = pin ?? "@";
            msg.ToggleFlag = Enable;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }

        /// <summary>
        /// UserDN goes in DestinationDN, UserPIN in LoginPIN and Enable in ToggleFlag; no line is
        /// set.
        /// </summary>
        internal void SetHotDskUsrLoginStatus(int nodeID, string primeLine, string UserDN, string UserPIN, bool Enable)
        {
            const string method = "RealtimeCallControlClient - SetHotDskUsrLoginStatus";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SetHotDskUsrLoginStatus;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.DestinationDN = UserDN;
            msg.LoginPIN = UserPIN;
            msg.ToggleFlag = Enable;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// Like SetHotDskUsrLoginStatus but without a PIN.
        /// </summary>
        internal void SetExternalAgentLoginStatus(int nodeID, string primeLine, string UserDN, bool Enable)
        {
            const string method = "RealtimeCallControlClient - SetExternalAgentLoginStatus";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SetExternalAgentLoginStatus;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.DestinationDN = UserDN;
            msg.ToggleFlag = Enable;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// Same fields as SetHotDskUsrLoginStatus, with its own ControlMessageType.
        /// </summary>
        internal void SetExternalHotDskUsrLoginStatus(int nodeID, string primeLine, string UserDN, string UserPIN, bool Enable)
        {
            const string method = "RealtimeCallControlClient - SetExternalHotDskUsrLoginStatus";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SetExternalHotDskUsrLoginStatus;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.DestinationDN = UserDN;
            msg.LoginPIN = UserPIN;
            msg.ToggleFlag = Enable;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// UserDN goes in DestinationDN; no line, call ID or toggle is set.
        /// </summary>
        internal void CancelReseizeTimer(int nodeID, string primeLine, string UserDN)
        {
            const string method = "RealtimeCallControlClient - SetExternalHotDskUsrLoginStatus";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.CancelReseizeTimer;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.DestinationDN = UserDN;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// UserDN and UserPIN are sent without a ToggleFlag; only the ack's return code is checked.
        /// </summary>
        internal void HotDskUsrTestPin(int nodeID, string primeLine, string UserDN, string UserPIN)
        {
            const string method = "RealtimeCallControlClient - HotDskUsrTestPin";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.HotDeskUserTestPin;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.DestinationDN = UserDN;
            msg.LoginPIN = UserPIN;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// A line-level toggle: line and Enable are sent, no call ID.
        /// </summary>
        internal void SetAutoAnswerStatus(int nodeID, string primeLine, string line, bool Enable)
        {
            const string method = "RealtimeCallControlClient - SetAutoAnswerStatus";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SetAutoAnswerStatus;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.ToggleFlag = Enable;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Sends SetCallMeBack for the given line and call ID.
        /// </summary>
        internal void SetCallMeBack(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - SetCallMeBack";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SetCallMeBack;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// A prime-line toggle: no line or call ID, just node, prime line and enable.
        /// </summary>
        internal void SetDNDStatus(int nodeID, string primeLine, bool enable)
        {
            const string method = "RealtimeCallControlClient - SetDNDStatus";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SetDNDStatus;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.ToggleFlag = enable;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// path goes into SourcePrimeLine; otherwise the message matches SetDNDStatus with its own
        /// type.
        /// </summary>
        internal void SetQueueDNDStatus(int nodeID, string path, bool enable)
        {
            const string method = "RealtimeCallControlClient - SetQueueDNDStatus";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SetQueueDNDStatus;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = path;
            msg.ToggleFlag = enable;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// MKBCode goes in Code and Enable in ToggleFlag.
        /// </summary>
        internal void SetMKBStatus(int nodeID, string primeLine, string MKBCode, bool Enable)
        {
            const string method = "RealtimeCallControlClient - SetMKBStatus";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SetMKBStatus;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.Code = MKBCode;
            msg.ToggleFlag = Enable;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// Sends SplitConferenceCall for the given line and call ID.
        /// </summary>
        internal void SplitConferenceCall(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - SplitConferenceCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.SplitConferenceCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        
        /// <summary>
        /// No call ID is set; the line alone names the target.
        /// </summary>
        internal void TradeCall(int nodeID, string primeLine, string line)
        {
            const string method = "RealtimeCallControlClient - TradeCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.TradeCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "{0} Waiting for ClientAck", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Sends TransferCall for the given line and call ID.
        /// </summary>
        internal void TransferCall(int nodeID, string primeLine, string line, CallID callID)
        {
            const string method = "RealtimeCallControlClient - TransferCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.TransferCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = primeLine;
            msg.SourceLine = line;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "{0} Waiting for ClientAck", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }

        /// <summary>
        /// No VerifyConnectionState here; it runs inside SetPhoneMonitor, which has already
        /// checked. The request names the device's NodeID and PrimeLine, and on success the ack is
        /// cast to ServerExtensionFeatureStateMessage and applied to the device.
        /// </summary>
        internal void GetExtensionInfo(RealtimeMonitoredDevice monitoredDevice)
        {
            const string method = "RealtimeCallControlClient - GetExtensionInfo";

            ClientGetExtensionInfoMessage msg = new ClientGetExtensionInfoMessage();
            msg.NodeID = monitoredDevice.NodeID;
            msg.Line = monitoredDevice.PrimeLine;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "{0} Waiting for GetExtensionInfoAck", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);

            if (!VerifyWorkItemReturn(work))
            {
                throw new Exception(string.Format("Cannot get phone monitor state - ReturnCode:[{0}]",
                    work.ReturnValue == null ? "null" : work.ReturnValue.ReturnCode.ToString()));
            }

            ServerExtensionFeatureStateMessage worker = (ServerExtensionFeatureStateMessage)work.ReturnValue;

            monitoredDevice.SetPhoneFeatureState(worker);
        }

        /// <summary>
        /// Public but with no connection state check; a non-zero code or timeout throws from
        /// WaitOnPendingWorkItem, otherwise the ack is returned cast to the snapshot type.
        /// </summary>
        public ServerSnapShotInfoDeviceMessage GetSnapShotInfoDevice(int nodeID, string line)
        {
            const string method = "RealtimeCallControlClient - GetSnapShotInfoDevice";

            ClientGetSnapShotInfoDeviceMessage msg = new ClientGetSnapShotInfoDeviceMessage();
            msg.NodeID = nodeID;
            msg.Line = line;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "{0} Waiting for GetSnapShotInfoDevice", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);

            if (!VerifyWorkItemReturn(work))
            {
                throw new Exception(string.Format("Cannot get SnapShot Info Device - ReturnCode:[{0}]",
                    work.ReturnValue == null ? "null" : work.ReturnValue.ReturnCode.ToString()));
            }

            ServerSnapShotInfoDeviceMessage worker = (ServerSnapShotInfoDeviceMessage)work.ReturnValue;

            return worker;
        }
        /// <summary>
        /// Queue counterpart of GetExtensionInfo: called from SetQueueMonitor, it names the queue
        /// by NodeID and QueueDN and applies the ack to the queue.
        /// </summary>
        internal void GetQueueInfo( RealtimeMonitoredQueue monitoredQueue )
        {
            const string method = "RealtimeCallControlClient - GetQueueInfo";

            ClientGetQueueInfoMessage msg = new ClientGetQueueInfoMessage();
            msg.NodeID = monitoredQueue.NodeID;
            msg.QueueDN = monitoredQueue.QueueDN;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "{0} Waiting for GetQueueInfoAck", method );
            WaitOnPendingWorkItem( work, DEFAULT_TIMEOUT_LENGTH_SECS );

            if ( !VerifyWorkItemReturn(work) )
            {
                throw new Exception( string.Format("Cannot get queue monitor state - ReturnCode:[{0}]",
                    work.ReturnValue == null ? "null" : work.ReturnValue.ReturnCode.ToString() ) );
            }

            ServerQueueFeatureStateMessage worker = (ServerQueueFeatureStateMessage)work.ReturnValue;

            monitoredQueue.SetQueueFeatureState( worker );
        }

        /// <summary>
        /// An empty array switches to AgentJoinAllGroups and sends an empty SourceLine; otherwise
        /// the group IDs are joined, e.g. {"5","7"} becomes "5|7". The reporting DN goes in
        /// SourcePrimeLine.
        /// </summary>
        internal void AgentJoinGroups(int nodeID, string reportingDN, string[] groups)
        {
            const string method = "RealtimeCallControlClient - AgentJoinGroups";

            VerifyConnectionState();

            ControlMessageType controlMsgType = groups.Length > 0 ? ControlMessageType.AgentJoinGroups : ControlMessageType.AgentJoinAllGroups;

            string strGrps = BuildGroupIdString(groups);

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = controlMsgType;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = reportingDN;
            msg.SourceLine = strGrps;

            Logger.Log(Level.INFORM, "{2} Sending command AgentJoinGroups for reportingDN {0} joining agent groups: {1}", reportingDN, strGrps, method);
            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "{0} Waiting for ClientAck", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }
        /// <summary>
        /// Same mapping as AgentJoinGroups: an empty array sends AgentLeaveAllGroups, otherwise
        /// AgentLeaveGroups with the joined IDs.
        /// </summary>
        internal void AgentLeaveGroups(int nodeID, string reportingDN, string[] groups)
        {
            const string method = "RealtimeCallControlClient - AgentLeaveGroups";

            VerifyConnectionState();

            ControlMessageType controlMsgType = groups.Length > 0 ? ControlMessageType.AgentLeaveGroups : ControlMessageType.AgentLeaveAllGroups;

            string strGrps = BuildGroupIdString(groups);

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = controlMsgType;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = reportingDN;
            msg.SourceLine = strGrps;

            Logger.Log(Level.INFORM, "{2} Sending command AgentLeaveGroups for reportingDN {0} leaving agent groups: {1}", reportingDN, strGrps, method);
            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "{0} Waiting for ClientAck", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }

        /// <summary>
        /// QueueDN fills both SourcePrimeLine and SourceLine; NumberToTap goes in DestinationDN.
        /// </summary>
        internal void TapCall(int nodeID, string QueueDN, string NumberToTap, CallID callID)
        {
            const string method = "RealtimeCallControlClient - TapCall";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            msg.ControlMessageType = ControlMessageType.TapCall;
            msg.NodeID = nodeID;
            msg.SourcePrimeLine = QueueDN;
            msg.SourceLine = QueueDN;
            msg.DestinationDN = NumberToTap;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }

        /// <summary>
        /// For CallBack Feature
        /// </summary>
        internal void TapCallBack(int nodeID, string QueueDN, string NumberToTap, CallID callID, bool setup)
        {
            // setup true sends TapCallBackSetup and false sends TapCallBackComplete; the other
            // fields match TapCall.
            const string method = "RealtimeCallControlClient - TapForCallBack";

            VerifyConnectionState();

            ClientDeviceControlMessage msg = new ClientDeviceControlMessage();
            if (setup)
                msg.ControlMessageType = ControlMessageType.TapCallBackSetup;
            else
                msg.ControlMessageType = ControlMessageType.TapCallBackComplete;

            msg.NodeID = nodeID;
            msg.SourcePrimeLine = QueueDN;
            msg.SourceLine = QueueDN;
            msg.DestinationDN = NumberToTap;
            msg.CallID = callID;

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(msg);

            Logger.Log( Level.DEBUG, "Waiting for ClientAck {0}", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);
        }

        #endregion

        /// <summary>
        /// Joins group IDs with '|': {"12","3","45"} gives "12|3|45", with an initial capacity of 2
        /// * 3 * 2 = 12 that StringBuilder grows past when needed. A single ID is returned
        /// unchanged and an empty array gives "".
        /// </summary>
        private string BuildGroupIdString(string[] groups)
        {
            string list;

            if (groups.Length > 0)
            {
                StringBuilder sb = new StringBuilder(groups[0], (groups[0].Length) * groups.Length * 2);
                for (int i = 1; i < groups.Length; i++)
                {
                    sb.AppendFormat("|{0}", groups[i]);
                }
                list = sb.ToString();
            }
            else
            {
                list = "";
            }
            return list;
        }

        #region Private Methods

        /// <summary>
        /// Dispose tears down any previous RTClient first, which through Close also removes stored
        /// monitors if the state is not Offline; on first use m_rtClient is null and it does
        /// nothing. The new client's connection, login and disconnect events are hooked here;
        /// server messages are hooked by Connect.
        /// </summary>
        private void InitializeRTClient(string host, int port)
        {
            Dispose();

            m_rtClient = new RTClient.RTClient(host, port, true);

            m_rtClient.ConnectionAck += m_rtClient_ConnectionAck;
            m_rtClient.LoginRC += m_rtClient_LoginRC;
            m_rtClient.DisconnectEvent += m_rtClient_DisconnectEvent;
        }
        /// <summary>
        /// Reconnecting also counts as not online, so requests fail at once during recovery rather
        /// than waiting out a timeout.
        /// </summary>
        private void VerifyConnectionState()
        {
            if (m_connectionState != CallControlConnectionState.Online)
            {
                throw new InvalidOperationException(string.Format("Cannot perform operation unless connection is online - Current State:[{0}]", m_connectionState));
            }
        }
        
        /// <summary>
        /// A null ReturnValue, which ClearAllWorkItems sets and a timeout leaves, counts as
        /// failure, as does any non-zero code.
        /// </summary>
        private bool VerifyWorkItemReturn(PendingWorkItem<ServerAckMessage> workItem)
        {
            return workItem.ReturnValue != null && workItem.ReturnValue.ReturnCode == 0;
        }

        private void WaitOnPendingWorkItem(PendingWorkItem<ServerAckMessage> workItem, int timeoutSeconds )
        {
            bool timedOut = false;

            try
            {
                // timeoutSeconds is passed straight to the work item's WaitOne; a TimeoutException
                // from it is caught and mapped to the server timeout code below.
                workItem.WaitOne(timeoutSeconds);
            }
            catch ( TimeoutException )
            {
                timedOut = true;
            }

            // Return code chosen: the ack's own code if one arrived, even after a timeout; else
            // the server timeout code if timed out; else -1, which is what a request woken by
            // ClearAllWorkItems reports. A timed-out item stays in the pending map, where a late
            // ack still finds and removes it.
            if ( !VerifyWorkItemReturn( workItem ) || timedOut )
            {
                int returnCode = -1;

                if ( workItem.ReturnValue != null )
                {
                    returnCode = workItem.ReturnValue.ReturnCode;
                }
                else if ( timedOut )
                {
                    returnCode = (int)MITAI_RETURN_CODE.SXERR_MITAI_SERVER_TIMEOUT_ERROR;
                }

                throw new CallControlClientException(
                                                        string.Format( "Operation failed - MessageTag:[{0}] ReturnCode:[{1}]",
                                                        workItem.ClientMessage.MessageTag, (MITAI_RETURN_CODE)returnCode ),
                                                        returnCode );
            }
        }

        private PendingWorkItem<ServerAckMessage> SendSoftphoneMessage(ClientMessage softphoneClientMessage)
        {
            return SendSoftphoneMessage(softphoneClientMessage, true);
        }
        /// <summary>
        /// ackExpected decides whether the request is tracked: true allocates a tag, writes it into
        /// the message and stores the item in the map; false makes an untracked item with tag -1 so
        /// callers get the same return type.
        /// </summary>
        private PendingWorkItem<ServerAckMessage> SendSoftphoneMessage(ClientMessage softphoneClientMessage, bool ackExpected)
        {
            const string method = "RealtimeCallControlClient - SendSoftphoneMessage";

            PendingWorkItem<ServerAckMessage> workItem = null;
            if (ackExpected)
            {
                // Registration happens before the send so that an ack arriving on the event thread
                // before the caller starts waiting still finds its item.
                workItem = AddPendingWorkItem();

                softphoneClientMessage.MessageTag = workItem.Tag;

                workItem.ClientMessage = softphoneClientMessage;
            }
            else
            {
                // This item is not put in the map and the message's tag is left as it is;
                // HandleServerAckMessage ignores acks tagged -1.
                workItem = new PendingWorkItem<ServerAckMessage>(-1);
            }

            SoftphoneClientMsg msg = new SoftphoneClientMsg();
            // The message is serialized once and sent through the RTClient as raw bytes.
            msg.RawData = SoftphoneClientMessageSerializer.Serialize(softphoneClientMessage);
            m_rtClient.SendMsg(msg);


            Logger.Log( Level.DEBUG, "{2} - ClientMessage sent- MessageTag:[{0}] MessageType:[{1}]",
                softphoneClientMessage.MessageTag, softphoneClientMessage.SoftphoneMessageType, method );

            return workItem;
        }
        /// <summary>
        /// Returns null for a tag that is not pending; the reader lock waits with no timeout.
        /// </summary>
        private PendingWorkItem<ServerAckMessage> GetPendingWorkItem(short tag)
        {
            try
            {
                m_workItemCollectionLock.AcquireReaderLock(-1);

                PendingWorkItem<ServerAckMessage> pendingWorkItem = null;
                m_clientMessageToWorkItemMap.TryGetValue(tag, out pendingWorkItem);

                return pendingWorkItem;
            }
            finally
            {
                ReleaseReaderLock(m_workItemCollectionLock);
            }
        }

        /// <summary>
        /// Adds pending work item to collection.  Synchronized.
        /// </summary>
        private PendingWorkItem<ServerAckMessage> AddPendingWorkItem()
        {
            try
            {
                // The tag is allocated under seqNumberLock before the map's writer lock is taken,
                // so the two locks are never held together.
                PendingWorkItem<ServerAckMessage> pendingWorkItem = new PendingWorkItem<ServerAckMessage>( GetNextTag() );

                m_workItemCollectionLock.AcquireWriterLock( -1 );

                // The tag should be unique, but just checking just to be safe.
                if ( !m_clientMessageToWorkItemMap.ContainsKey( pendingWorkItem.Tag ) )
                {
                    m_clientMessageToWorkItemMap.Add( pendingWorkItem.Tag, pendingWorkItem );
                }
                else
                {
                    Logger.Log( Level.WARN, "Map already contains - Tag:[{0}], updating workItem...", pendingWorkItem.Tag );
                    // The older item under the same tag is dropped from the map; its waiter can
                    // then only be woken by its own timeout.
                    m_clientMessageToWorkItemMap[pendingWorkItem.Tag] = pendingWorkItem;
                }

                return pendingWorkItem;
            }
            finally
            {
                ReleaseWriterLock(m_workItemCollectionLock);
            }
        }


        /// <summary>
        /// Removes pending work item from collection.  Synchronized.
        /// </summary>
        private void RemovePendingWorkItem(short tag)
        {
            // A missing tag is only logged. HandleServerAckMessage calls this right after finding
            // the item, so a miss means another thread removed it in between, such as
            // ClearAllWorkItems.
            string method = "RealtimeCallControlClient - RemovePendingWorkItem";

            try
            {
                m_workItemCollectionLock.AcquireWriterLock( -1 );

                if ( m_clientMessageToWorkItemMap.ContainsKey( tag ) )
                {
                    m_clientMessageToWorkItemMap.Remove( tag );
                }
                else
                {
                    Logger.Log( Level.DEBUG, "{1} Pending operation not found - Tag:[{0}]", tag, method );
                }
            }
            finally
            {
                ReleaseWriterLock( m_workItemCollectionLock );
            }
        }


        /// <summary>
        /// Sends a remove request only when the key is stored and the state is Online; otherwise it
        /// logs. Exceptions are logged, not rethrown, so removal never fails for the caller.
        /// </summary>
        private void RemovePhoneHmon(int nodeID, string DNnumber, bool ForceRemoveMonitor)
        {
            string key = BuildKey(DNnumber, nodeID);

            try
            {
                m_deviceMapLock.AcquireWriterLock( -1 );

                if ( m_dnToMonitorDeviceMap.ContainsKey( key ) )
                {
                    if ( m_connectionState == CallControlConnectionState.Online )
                    {
                        ClientPhoneMonitorMessage msg = new ClientPhoneMonitorMessage();
                        msg.AddMonitor = false;
                        msg.DN = DNnumber;
                        msg.NodeID = nodeID;
                        msg.ForceMonitorCmdExecution = ForceRemoveMonitor;

                        Logger.Log(Level.INFORM, "Sending Remove PhoneMonitor message - InstanceID:[{0}] NodeID:[{1}] DN:[{2}] ForceRemoveMonitor:[{3}]",
                            m_instanceID, nodeID, DNnumber, ForceRemoveMonitor);
                        // No ack is expected, so nothing waits and no pending entry is made.
                        SendSoftphoneMessage(msg, false); // No ack message for remove monitor req
                    }
                    else
                    {
                        Logger.Log(Level.WARN, "Connection to Softphone Server is down, RemoveMonitor message not sent - NodeID:[{0}] DN:[{1}]", nodeID, DNnumber);
                    }
                }
                else
                    Logger.Log(Level.ERROR, string.Format("Failed to RemovePhoneMonitor on DN:[{0}] NodeID:[{1}] - Not found in collection.", DNnumber, nodeID));
            }
            catch ( Exception ex )
            {
                Logger.Log(Level.ERROR, "Unable to remove phone monitor - NodeID:[{0}] DN:[{1}]\r\n{2}", nodeID, DNnumber, ex);
            }
            finally
            {
                // The local entry is removed in finally, so the device leaves the map even when
                // the message could not be sent or the connection is down. RemoveMonitoredDevice
                // takes the writer lock again on this thread, and the outer hold is released after
                // it.
                RemoveMonitoredDevice( key );
                ReleaseWriterLock(m_deviceMapLock);
            }
        }
        /// <summary>
        /// Queue counterpart of RemovePhoneHmon: same send rule and same unconditional removal from
        /// the queue map.
        /// </summary>
        private void RemoveQueueHmon(int nodeID, string DNnumber, bool ForceRemoveMonitor)
        {
            string key = BuildKey(DNnumber, nodeID);

            try
            {
                m_queueMapLock.AcquireWriterLock( -1 );

                if ( m_dnToMonitorQueueMap.ContainsKey( key ) )
                {
                    if ( m_connectionState == CallControlConnectionState.Online )
                    {
                        ClientQueueMonitorMessage msg = new ClientQueueMonitorMessage();
                        msg.AddMonitor = false;
                        msg.DN = DNnumber;
                        msg.NodeID = nodeID;
                        msg.ForceMonitorCmdExecution = ForceRemoveMonitor;

                        Logger.Log(Level.INFORM, "Sending Remove QueueMonitor message - InstanceID:[{0}] NodeID:[{1}] DN:[{2}] ForceRemoveMonitor:[{3}]",
                            m_instanceID, nodeID, DNnumber, ForceRemoveMonitor);
                        SendSoftphoneMessage(msg, false); // No ack message for remove monitor req
                    }
                    else
                    {
                        Logger.Log(Level.WARN, "Connection to Softphone Server is down, RemoveMonitor message not sent - NodeID:[{0}] DN:[{1}]", nodeID, DNnumber);
                    }
                }
                else
                    Logger.Log(Level.ERROR, string.Format("Failed to RemoveQueueMonitor on DN:[{0}] NodeID:[{1}] - Not found in collection.", DNnumber, nodeID));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "Unable to remove Queue monitor - NodeID:[{0}] DN:[{1}]\r\n{2}", nodeID, DNnumber, ex);
            }
            finally
            {
                RemoveMonitoredQueue( key );
                ReleaseWriterLock(m_queueMapLock);
            }
        }

        /// <summary>
        /// Sends the add request and waits for the monitor ack, builds the device from it,
        /// optionally fetches its feature state, then stores it. Failures before the writer lock is
        /// taken propagate to the caller.
        /// </summary>
        private IMonitoredDevice SetPhoneMonitor(int nodeID, string mediaIP, string DNnumber, bool setExtensionFeature)
        {
            VerifyConnectionState();

            try
            {
                Logger.Log(Level.INFORM, "Sending Add PhoneMonitor message - InstanceID:[{0}] NodeID:[{1}] MediaIP[{2}] DN:[{3}]",
                    m_instanceID, nodeID, mediaIP, DNnumber);
                ServerMonitorAckMessage ackMessage = SendPhoneMonitorMessage(nodeID, mediaIP, DNnumber);
                // A node ID below 1 in the ack is treated as failure and throws
                // InvalidOperationException before anything is stored.
                int ackNodeID = ackMessage.NodeID;

                if (ackNodeID < 1)
                {
                    string msg = string.Format("Failed to addDeviceMonitor, ackNodeID is invalid - DN:[{0}] NodeID:[{1}]", DNnumber, ackNodeID);
                    throw new InvalidOperationException(msg);
                }

                // Keyed by the acked node: DN "2001" requested with node -1 and a media IP, acked
                // as node 3, is stored as "2001|3".
                string key = BuildKey(DNnumber, ackNodeID);

                RealtimeMonitoredDevice mdevice = new RealtimeMonitoredDevice(ackNodeID);
                mdevice.Lines = ackMessage.Lines;
                // Each line's Key is logged as a monitored DN; an empty line list is logged but
                // the device is still stored.
                if (mdevice.Lines.Length > 0)
                {
                    for (int i = 0; i < mdevice.Lines.Length; i++)
                    {
                        Logger.Log(Level.INFORM, "MitaiProxy server successfully added phone monitor on DN:[{0}] NodeID:[{1}]", mdevice.Lines[i].Key, ackNodeID);
                    }
                }
                else
                {
                    Logger.Log(Level.INFORM, "ackMessage.Lines.Length is 0, NO line is being monitored.");
                }
                mdevice.ParentClient = this;
                if (setExtensionFeature)
                {
                    GetExtensionInfo(mdevice);
                }

                // The writer lock is taken only after the GetExtensionInfo round trip, so server
                // messages can still reach monitored devices while it runs.
                m_deviceMapLock.AcquireWriterLock(-1);

                // A duplicate key throws InvalidOperationException after the server has
                // acknowledged the monitor; the existing entry is kept.
                if (m_dnToMonitorDeviceMap.ContainsKey(key))
                {
                    string msg = string.Format("Device is already monitored - DN:[{0}] NodeID:[{1}]", DNnumber, ackNodeID);
                    throw new InvalidOperationException(msg);
                }

                m_dnToMonitorDeviceMap.Add(key, mdevice);
                    

                return mdevice;
            }
            finally
            {
                // The helper releases only if the writer lock is held, which covers exceptions
                // thrown before the lock was taken.
                ReleaseWriterLock(m_deviceMapLock);
            }
        }

        private IMonitoredQueue SetQueueMonitor( int nodeID, string mediaIP, string DNnumber )
        {
            return SetQueueMonitor( nodeID, mediaIP, DNnumber, true );
        }
        /// <summary>
        /// Queue counterpart of SetPhoneMonitor, with getQueueInfo controlling the GetQueueInfo
        /// round trip.
        /// </summary>
        private IMonitoredQueue SetQueueMonitor(int nodeID, string mediaIP, string DNnumber, bool getQueueInfo)
        {
            VerifyConnectionState();

            try
            {
                Logger.Log(Level.INFORM, "Sending Add QueueMonitor message - InstanceID:[{0}] NodeID:[{1}] MediaIP[{2}] DN:[{3}]",
                    m_instanceID, nodeID, mediaIP, DNnumber);
                ServerMonitorAckMessage ackMessage = SendQueueMonitorMessage( nodeID, mediaIP, DNnumber );
                int ackNodeID = ackMessage.NodeID;

                // As for phones, an acked node ID below 1 throws before the queue is stored.
                if ( ackNodeID < 1 )
                {
                    string msg = string.Format( "Failed to addQueueMonitor, ackNodeID is invalid - DN:[{0}] NodeID:[{1}]", DNnumber, ackNodeID );
                    throw new InvalidOperationException( msg );
                }

                string key = BuildKey( DNnumber, ackNodeID );

                RealtimeMonitoredQueue monitoredQueue = new RealtimeMonitoredQueue( ackNodeID );
                // The queue DN is taken from the first line in the acknowledgement, or the
                // requested DN when it lists none, and ResetMonitors later re-adds the queue under
                // this value.
                monitoredQueue.QueueDN = ackMessage.Lines.Length > 0 ? ackMessage.Lines[0].Key : DNnumber;

                Logger.Log(Level.INFORM, "MitaiProxy server successfully added Queue monitor on DN:[{0}] NodeID:[{1}]", DNnumber, ackNodeID);

                monitoredQueue.ParentClient = this;

                if ( getQueueInfo )
                {
                    GetQueueInfo( monitoredQueue );
                }

                // As for phone monitors, the writer lock is taken only after the GetQueueInfo
                // round trip, so server messages can still reach monitored queues while it runs.
                m_queueMapLock.AcquireWriterLock( -1 );

                if ( m_dnToMonitorQueueMap.ContainsKey( key ) )
                {
                    string msg = string.Format( "Queue is already monitored - DN:[{0}] NodeID:[{1}]", DNnumber, ackNodeID );
                    throw new InvalidOperationException( msg );
                }

                m_dnToMonitorQueueMap.Add( key, monitoredQueue );

                return monitoredQueue;
            }
            finally
            {
                ReleaseWriterLock( m_queueMapLock );
            }
        }

        /// <summary>
        /// Returns null when the key is not stored; the reader lock lets lookups run alongside each
        /// other.
        /// </summary>
        private RealtimeMonitoredDevice GetMonitoredDevice(string key)
        {
            try
            {
                m_deviceMapLock.AcquireReaderLock(-1);

                RealtimeMonitoredDevice monitoredDevice = null;
                m_dnToMonitorDeviceMap.TryGetValue(key, out monitoredDevice);

                return monitoredDevice;
            }
            finally
            {
                ReleaseReaderLock(m_deviceMapLock);
            }
        }
        /// <summary>
        /// Queue lookup under the queue map's reader lock; null when absent.
        /// </summary>
        private RealtimeMonitoredQueue GetMonitoredQueue(string key)
        {
            try
            {
                m_queueMapLock.AcquireReaderLock( -1 );

                RealtimeMonitoredQueue monitoredQueue = null;
                m_dnToMonitorQueueMap.TryGetValue(key, out monitoredQueue);

                return monitoredQueue;
            }
            finally
            {
                ReleaseReaderLock(m_queueMapLock);
            }
        }
        /// <summary>
        /// Removing an absent key does nothing; keys from BuildKey always contain '|' and so are
        /// never empty.
        /// </summary>
        private void RemoveMonitoredDevice(string key)
        {
            if (key != string.Empty)
            {
                try
                {
                    m_deviceMapLock.AcquireWriterLock(-1);

                    if (m_dnToMonitorDeviceMap.ContainsKey(key))
                    {
                        m_dnToMonitorDeviceMap.Remove(key);
                    }
                }
                finally
                {
                    ReleaseWriterLock(m_deviceMapLock);
                }
            }
        }
        /// <summary>
        /// Queue counterpart of RemoveMonitoredDevice under the queue map's writer lock.
        /// </summary>
        private void RemoveMonitoredQueue( string key )
        {
            if ( key != string.Empty )
            {
                try
                {
                    m_queueMapLock.AcquireWriterLock( -1 );

                    if ( m_dnToMonitorQueueMap.ContainsKey( key ) )
                    {
                        m_dnToMonitorQueueMap.Remove( key );
                    }
                }
                finally
                {
                    ReleaseWriterLock( m_queueMapLock );
                }
            }
        }
        #endregion

        #region Response handlers

        /// <summary>
        /// Matches an ack to its pending request by tag, stores the ack and wakes the waiting
        /// caller.
        /// </summary>
        private void HandleServerAckMessage(ServerAckMessage message)
        {
            const string method = "RealtimeCallControlClient - HandleServerAckMessage";

            // Acks tagged -1 are skipped because no work item is ever registered under that tag.
            if (message.ClientMessageTag != -1)
            {
                Logger.Log(Level.DEBUG, "{3} AckMessage received - MessageTag:[{0}] AckType:[{1}] ReturnCode:[{2}]",
                    message.ClientMessageTag, message.AckMessageType, message.ReturnCode, method);

                // See if we're expecting this ack 
                PendingWorkItem<ServerAckMessage> workItem = GetPendingWorkItem(message.ClientMessageTag);

                if (workItem != null)
                {
                    // ReturnValue is stored before SetComplete so the woken caller sees it; the
                    // item leaves the map first, freeing the tag for reuse.
                    workItem.ReturnValue = message;

                    RemovePendingWorkItem(message.ClientMessageTag);

                    workItem.SetComplete();

                    // Log label: device control requests show as e.g.
                    // "DeviceControlMessage-HoldCall", other requests as the plain message type.
                    string msgType = workItem.ClientMessage.SoftphoneMessageType == ClientMessageType.DeviceControlMessage ?
                        string.Format("{0}-{1}", workItem.ClientMessage.SoftphoneMessageType,
                                                    ((ClientDeviceControlMessage)workItem.ClientMessage).ControlMessageType) :
                                                    workItem.ClientMessage.SoftphoneMessageType.ToString();
                    Logger.Log(Level.DEBUG, "{2} - AckMessage handled - MessageTag:[{0}] MessageType:[{1}]",
                        message.ClientMessageTag, msgType, method);
                }
                else
                {
                    // Happens for an ack arriving after ClearAllWorkItems or for a tag whose item
                    // AddPendingWorkItem replaced.
                    string msg = string.Format("Could not match AckMessage tag to PendingWorkItem - MessageTag:[{0}]", message.ClientMessageTag);
                    Logger.Log(Level.ERROR, "{0} - {1}", method, msg);
                }
            }
        }

        /// <summary>
        /// Parses a raw event string and delivers it first to the matching monitored object, then
        /// to CallControlEventReceived subscribers.
        /// </summary>
        private void HandleCallControlEvent(ServerCallControlEventMessage message)
        {
            const string method = "RealtimeCallControlClient - HandleCallControlEvent";

            int nodeID = message.NodeID;
            string procMessage = message.RawCallControlEvent;

            // Text not recognized as a call control event is dropped without logging.
            if (PipeDelimitedFormatter.IsCallControlEvent(procMessage))
            {
                BaseCallControlEvent callControlEvent = null;

                try
                {
                    callControlEvent = PipeDelimitedFormatter.Deserialize( procMessage, -1 );

                    Logger.Log(Level.INFORM, RawCallControlEventToken, "RealtimeCallControlClient::HandleCallControlEvent - {0} [{1}]", callControlEvent, procMessage );

                    // SendEventToClient catches handler exceptions itself; the outer catch mainly
                    // reports parse failures with the raw text.
                    SendEventToClient(callControlEvent, nodeID);

                    if (CallControlEventReceived != null)
                    {
                        try
                        {
                            // Subscriber exceptions are caught here so they are logged apart from
                            // event parse errors.
                            CallControlEventReceived(this, new CallControlEventArgs(callControlEvent, nodeID));
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.ERROR, "{0} - {1}", method, ex.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    string msg = string.Format("Error handling Mitai Event:\r\nEvent:[{0}]", procMessage);
                    Logger.Log(Level.ERROR, "{2} - {0}\r\n{1}", msg, ex, method);
                }
            }
        }

        /// <summary>
        /// Turns a node going offline or online into OutOfServiceEvent or InServiceEvent for the
        /// devices on that node; monitored queues receive neither.
        /// </summary>
        private void HandleNodeConnectionStateMessage(ServerNodeConnectionStateMessage serverNodeConnectionStateMessage)
        {
            string method = "RealtimeCallControlClient - HandleCallControlEvent";

            NodeConnectionState state = serverNodeConnectionStateMessage.NodeConnectionState;

            switch (state)
            {
                case NodeConnectionState.Offline:
                    OutOfServiceEvent outOfServiceEvent;
                    try
                    {
                        // One event object is reused: its DN is overwritten before each device's
                        // handler runs, so a handler that keeps the object sees the DN of the last
                        // device served.
                        outOfServiceEvent = new OutOfServiceEvent();

                        // The reader lock is taken inside try, and the release helper checks it is
                        // held, so an exception before the acquire does not break the finally.
                        m_deviceMapLock.AcquireReaderLock(-1);

                        foreach (KeyValuePair<string, RealtimeMonitoredDevice> kvp in m_dnToMonitorDeviceMap)
                        {
                            //only send messages to clients that are on that node.
                            if (kvp.Value.NodeID == serverNodeConnectionStateMessage.NodeID)
                            {
                                outOfServiceEvent.DN = kvp.Value.PrimeLine;
                                kvp.Value.HandleCallControlEvent(outOfServiceEvent);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, "{0} - {1}", method, ex);
                    }
                    finally
                    {
                        ReleaseReaderLock(m_deviceMapLock);
                    }

                    break;

                case NodeConnectionState.Online:
                    InServiceEvent inServiceEvent;

                    try
                    {
                        // Same pattern as the offline branch, with one InServiceEvent reused for
                        // each device on the node.
                        inServiceEvent = new InServiceEvent();

                        m_deviceMapLock.AcquireReaderLock(-1);

                        foreach (KeyValuePair<string, RealtimeMonitoredDevice> kvp in m_dnToMonitorDeviceMap)
                        {
                            //only send messages to clients that are on that node.
                            if (kvp.Value.NodeID == serverNodeConnectionStateMessage.NodeID)
                            {
                                inServiceEvent.DN = kvp.Value.PrimeLine;
                                kvp.Value.HandleCallControlEvent(inServiceEvent);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, "{0} - {1}", method, ex);
                    }
                    finally
                    {
                        ReleaseReaderLock(m_deviceMapLock);
                    }

                    break;

                // Any other state is only logged; no device is notified.
                default:
                    Logger.Log(Level.ERROR, "{1} - Received unrecognized node connection state - State:[{0}]", serverNodeConnectionStateMessage.NodeConnectionState, method);
                    break;

            }

        }

        /// <summary>
        /// Searches for the related DN in the inventory of monitored devices/queues and sends the event to them.
        /// </summary>
        private void SendEventToClient(BaseCallControlEvent callControlEvent, int NodeID)
        {
            // The key is built from the event's DN and node, e.g. DN "2001" on node 3 gives
            // "2001|3"; a device with that key takes precedence and the queue map is searched only
            // when none exists.
            string key = BuildKey(callControlEvent.DN, NodeID);
            RealtimeMonitoredDevice monitoredDevice = GetMonitoredDevice(key);

            if (monitoredDevice != null)// sending evemt to device
            {
                try
                {
                    monitoredDevice.HandleCallControlEvent(callControlEvent);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }
            else// sending event to queue
            {
                RealtimeMonitoredQueue monitoredQueue = GetMonitoredQueue(key);
                if ( monitoredQueue != null )
                {
                    try
                    {
                        monitoredQueue.HandleCallControlEvent(callControlEvent);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }
            }
        }


       

        #endregion


        /// <summary>
        /// Builds Phone Monitor message and sends it to the server.  Synchronous
        /// </summary>
        /// <param name="mediaIP">Start using node ID (preferred), otherwise the PBX IP.</param>
        /// <param name="dn">Phone DN to start monitoring.</param>
        /// <returns>The monitor acknowledgement returned by the server.</returns>
        private ServerMonitorAckMessage SendPhoneMonitorMessage(int nodeID, string mediaIP, string dn)
        {
            // A non-empty mediaIP sets PbxIp and leaves NodeID unset; otherwise NodeID is sent. A
            // null mediaIP is not equal to string.Empty and so takes the PbxIp branch.
            string method = "RealtimeCallControlClient - SendPhoneMonitorMessage";
            Logger.Log(Level.DEBUG, "{0} parameters Node:{1} MediaIP:{2} DN:{3}", method, nodeID, mediaIP, dn);
            ClientPhoneMonitorMessage clientMonitorMsg = new ClientPhoneMonitorMessage();
            clientMonitorMsg.AddMonitor = true;
            clientMonitorMsg.DN = dn;

            if (mediaIP != string.Empty)
            {
                clientMonitorMsg.PbxIp = mediaIP;
            }
            else
            {
                clientMonitorMsg.NodeID = nodeID;
            }

            return SendMonitorMessageToServer(clientMonitorMsg);
        }
        /// <summary>
        /// Queue counterpart of SendPhoneMonitorMessage with the same PbxIp or NodeID choice.
        /// </summary>
        private ServerMonitorAckMessage SendQueueMonitorMessage( int nodeID, string mediaIP, string dn )
        {
            ClientQueueMonitorMessage clientMonitorMsg = new ClientQueueMonitorMessage();
            clientMonitorMsg.AddMonitor = true;
            clientMonitorMsg.DN = dn;

            if ( mediaIP != string.Empty )
            {
                clientMonitorMsg.PbxIp = mediaIP;
            }
            else
            {
                clientMonitorMsg.NodeID = nodeID;
            }

            return SendMonitorMessageToServer( clientMonitorMsg );
        }
        /// <summary>
        /// Blocks for the monitor ack; WaitOnPendingWorkItem throws on a non-zero code, so a
        /// returned ack has code 0 before it is cast.
        /// </summary>
        private ServerMonitorAckMessage SendMonitorMessageToServer( ClientMessage monitorMessage )
        {
            string method = "RealtimeCallControlClient - SendPhoneMonitorMessageToServer";

            PendingWorkItem<ServerAckMessage> work = SendSoftphoneMessage(monitorMessage );

            Logger.Log( Level.DEBUG, "{0} - Waiting for MonitorAck", method );
            WaitOnPendingWorkItem(work, DEFAULT_TIMEOUT_LENGTH_SECS);

            return (ServerMonitorAckMessage)work.ReturnValue;
        }


        #region Server event handlers

        /// <summary>
        /// Runs on a thread-pool thread after login. The order matters: state to Online, monitors
        /// re-added, devices told, listeners told, and only then the login signal that releases
        /// Initialize.
        /// </summary>
        private void HandleLoginAck()
        {
            string method = "RealtimeCallControlClient - HandleLoginAck";

            // Set first so that calls made from device HandleServerOnline handlers or status
            // listeners pass VerifyConnectionState.
            m_connectionState = CallControlConnectionState.Online;

            ResetMonitors();

            // The reader lock is held while each device's HandleServerOnline runs; a device's
            // exception is logged so the others still run.
            m_deviceMapLock.AcquireReaderLock(-1);
            foreach (KeyValuePair<string, RealtimeMonitoredDevice> kvp in m_dnToMonitorDeviceMap)
            {
                try
                {
                    kvp.Value.HandleServerOnline();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, "{0} - {1}", method, ex);
                }
            }
            ReleaseReaderLock(m_deviceMapLock);

            if (m_connectionStatusChanged != null)
            {
                string msg = string.Format("RTServer connection online");
                Logger.Log(Level.INFORM, "{0} - {1}", method, msg);
                m_connectionStatusChanged(this, new ConnectionStatusEventArgs(
                    CallControlConnectionState.Online,
                    msg));
            }

            // Set last so Initialize returns only after monitors are reset and listeners notified.
            m_loginSignal.Set();
        }

        /// <summary>
        /// Re-adds each stored device and queue monitor on the server after a login, using the
        /// stored node ID and DN rather than a media IP.
        /// </summary>
        private void ResetMonitors()
        {
            const string method = "RealtimeCallControlClient - ResetMonitors";

            ServerMonitorAckMessage ackMessage = null;

            // Reset RealtimeMonitoredDevice monitors.
            try
            {
                m_deviceMapLock.AcquireReaderLock(-1);

                if (m_dnToMonitorDeviceMap.Count > 0)
                {
                    Logger.Log(Level.INFORM, "{1} Resetting Softphone monitors - Count:[{0}]", m_dnToMonitorDeviceMap.Count, method);

                    foreach (KeyValuePair<string, RealtimeMonitoredDevice> kvp in m_dnToMonitorDeviceMap)
                    {
                        // Retries the same device until the server returns 0, sleeping 2000 ms
                        // between attempts and with no limit on retries; the map's reader lock
                        // stays held, so adding or removing monitors waits until this finishes.
                        while (true)
                        {
                            try
                            {
                                // Re-set the monitor on this monitored device.
                                ackMessage = SendPhoneMonitorMessage(kvp.Value.NodeID, string.Empty, kvp.Value.PrimeLine);

                                // A non-zero code already makes WaitOnPendingWorkItem throw, so
                                // failures normally arrive as exceptions caught below.
                                if (ackMessage.ReturnCode == 0)
                                {
                                    break;
                                }
                                else
                                {
                                    throw new ApplicationException(string.Format("Unable to reset monitor on device - DN:[{0}] ReturnCode:[{1}]",
                                        kvp.Value.PrimeLine, ackMessage.ReturnCode));
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(Level.ERROR, "{1} = Failed to re-set monitor on device, trying again in 2 seconds...\r\n{0}", ex, method);

                                Thread.Sleep(2000);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} - {1}", method, ex);
            }
            finally
            {
                ReleaseReaderLock(m_deviceMapLock);
            }

            // Reset RealtimeMonitoredQueue monitors
            try
            {
                m_queueMapLock.AcquireReaderLock( -1 );

                if ( m_dnToMonitorQueueMap.Count > 0 )
                {
                    Logger.Log(Level.INFORM, "{1} Resetting Queue monitors - Count:[{0}]", m_dnToMonitorQueueMap.Count, method );

                    foreach ( KeyValuePair<string, RealtimeMonitoredQueue> kvp in m_dnToMonitorQueueMap )
                    {
                        while ( true )
                        {
                            try
                            {
                                // Queues are re-added by the QueueDN stored in SetQueueMonitor,
                                // which may differ from the DN originally requested.
                                ackMessage = SendQueueMonitorMessage( kvp.Value.NodeID, string.Empty, kvp.Value.QueueDN );

                                if ( ackMessage.ReturnCode == RealtimeSuccessReturnCode )
                                {
                                    break;
                                }
                                else
                                {
                                    throw new ApplicationException( string.Format( "Unable to reset monitor on Queue - DN:[{0}] ReturnCode:[{1}]", 
                                        kvp.Value.QueueDN, ackMessage.ReturnCode ) );
                                }
                            }
                            catch ( Exception ex )
                            {
                                Logger.Log(Level.ERROR, "{1} = Failed to re-set monitor on Queue, trying again in 20 seconds...\r\n{0}", ex, method);

                                // The queue retry also sleeps 2000 ms per failed attempt, with no
                                // retry limit.
                                Thread.Sleep(2000);
                            }
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                Logger.Log(Level.ERROR, "{0} - {1}", method, ex);
            }
            finally
            {
                ReleaseReaderLock(m_queueMapLock);
            }
        }

        /// <summary>
        /// Iterates a ToList snapshot because RemovePhoneMonitor removes entries from the same
        /// dictionary during the loop; the writer lock is taken again inside, on the same thread.
        /// </summary>
        private void ClearMonitors()
        {
            m_deviceMapLock.AcquireWriterLock( -1 );
            foreach ( KeyValuePair<string, RealtimeMonitoredDevice> monitoredDevice in m_dnToMonitorDeviceMap.ToList())
            {
                RemovePhoneMonitor( monitoredDevice.Value.NodeID, monitoredDevice.Value.PrimeLine );
            }
            // Clear empties anything still in the map after the per-entry removals.
            m_dnToMonitorDeviceMap.Clear();
            ReleaseWriterLock(m_deviceMapLock);

            m_queueMapLock.AcquireWriterLock( -1 );
            foreach ( KeyValuePair<string, RealtimeMonitoredQueue> monitoredQueue in m_dnToMonitorQueueMap.ToList())
            {
                RemoveQueueMonitor( monitoredQueue.Value.NodeID, monitoredQueue.Value.QueueDN );
            }
            m_dnToMonitorQueueMap.Clear();
            ReleaseWriterLock( m_queueMapLock );

            // Pending items are completed and the pending map is emptied under its lock.
            ClearAllWorkItems();
        }
        /// <summary>
        /// Wakes each caller still waiting on an ack and empties the pending map, under its writer
        /// lock.
        /// </summary>
        private void ClearAllWorkItems()
        {
            const string method = "RealtimeCallControlClient - ClearAllWorkItems";

            try
            {
                m_workItemCollectionLock.AcquireWriterLock(-1);

                foreach (PendingWorkItem<ServerAckMessage> workItem in m_clientMessageToWorkItemMap.Values.ToList() )
                {
                    // A null ReturnValue makes the woken caller's WaitOnPendingWorkItem throw
                    // CallControlClientException with code -1.
                    workItem.ReturnValue = null;
                    workItem.SetComplete();
                }

                m_clientMessageToWorkItemMap.Clear();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} - {1}", method, ex);
            }
            finally
            {
                ReleaseWriterLock(m_workItemCollectionLock);
            }
        }

        /// <summary>
        /// "2001" on node 3 gives "2001|3"; a null DN gives "|3".
        /// </summary>
        private string BuildKey(string dn, int NodeID)
        {
            return string.Format("{0}|{1}", dn, NodeID);
        }

        #endregion

        #region Lock releasing util methods

        /// <summary>
        /// Releases only when this thread holds the lock, so finally blocks can call it even when
        /// the acquire was never reached. One call releases one level of a nested hold.
        /// </summary>
        private void ReleaseReaderLock(ReaderWriterLock _lock)
        {
            if (_lock.IsReaderLockHeld)
            {
                _lock.ReleaseReaderLock();
            }
        }
        /// <summary>
        /// Writer counterpart; in the nested ClearMonitors path each call releases one level, so
        /// the outer hold survives until its own release.
        /// </summary>
        private void ReleaseWriterLock(ReaderWriterLock _lock)
        {
            if (_lock.IsWriterLockHeld)
            {
                _lock.ReleaseWriterLock();
            }
        }
        #endregion

        #region RTClient event handlers

        /// <summary>
        /// Answers the server's connection ack by logging in with the stored user name, an empty
        /// second argument and the softphone client type; the login result arrives in
        /// m_rtClient_LoginRC.
        /// </summary>
        private void m_rtClient_ConnectionAck(object sender, SrvrConnectionAckEventArgs args)
        {
            const string method = "RealtimeCallControlClient - m_rtClient_ConnectionAck";

            Logger.Log(Level.INFORM, "{0} Connection to server established, logging in...", method);
            m_rtClient.Login(m_userName, string.Empty, ClientType.eSoftphone);
        }

        private void m_rtClient_LoginRC(object sender, SrvrLoginAckEventArgs e)
        {
            if (m_rtClient.IsLoggedIn)
            {
                // HandleLoginAck runs through the delegate's BeginInvoke on a thread-pool thread,
                // so this handler returns while it waits on monitor acks; its exceptions surface
                // at EndInvoke in the callback and are logged.
                ThreadStart ts = new ThreadStart(HandleLoginAck);

                ts.BeginInvoke((result) =>
                {
                    string innerMethod = "RealtimeCallControlClient - HandleLoginAck (AsyncCallback)";

                    try
                    {
                        ts.EndInvoke(result);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, "{1} Exception thrown from async callback:\r\n:{0}",
                            ex, innerMethod);
                    }

                }, null);
            }
            else
            {
                // A failed login raises no ConnectionStatusChanged and leaves m_loginSignal unset,
                // so Initialize waits until its timeout.
                m_connectionState = m_rtClient.IsRecoveryEnabled ? CallControlConnectionState.Reconnecting : CallControlConnectionState.Offline; 
            }
        }
        /// <summary>
        /// Wakes blocked requests, updates the state, tells listeners and then the monitored
        /// devices; the monitor maps are kept so ResetMonitors can re-add them after the next
        /// login.
        /// </summary>
        private void m_rtClient_DisconnectEvent(object sender, EventArgs e)
        {
            string method = "RealtimeCallControlClient - m_rtClient_DisconnectEvent";

            // Pending requests are woken first, so callers blocked on acks fail at once with -1.
            ClearAllWorkItems();

            m_connectionState = m_rtClient.IsRecoveryEnabled ? CallControlConnectionState.Reconnecting : CallControlConnectionState.Offline;

            if (m_connectionStatusChanged != null)
            {
                string msg = string.Format("RTServer connection disconnected{0}",
                    m_connectionState == CallControlConnectionState.Reconnecting ? " - Reconnecting..." : "");
                Logger.Log(Level.INFORM, "{0} {1}", method, msg);
                m_connectionStatusChanged(this, new ConnectionStatusEventArgs(m_connectionState, msg));
            }

            // Each device's HandleServerOffline runs under the reader lock with its exceptions
            // logged; queues get no offline notice.
            m_deviceMapLock.AcquireReaderLock(-1);
            foreach (KeyValuePair<string, RealtimeMonitoredDevice> kvp in m_dnToMonitorDeviceMap)
            {
                try
                {
                    kvp.Value.HandleServerOffline();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, "{0} {1}", method, ex);
                }
            }
            ReleaseReaderLock(m_deviceMapLock);
        }

        /// <summary>
        /// Decodes the whole raw buffer from offset 0 and dispatches by message type to the ack,
        /// event or node state handler.
        /// </summary>
        private void SoftphoneCtrl_ServerMessageReceived(object sender, SoftphoneServerMessageEventArgs e)
        {
            string method = "RealtimeCallControlClient - SoftphoneCtrl_ServerMessageReceived";

            ServerMessage message =
                SoftphoneServerMessageSerializer.Deserialize(e.ServerMessage.RawData,
                0, e.ServerMessage.RawData.Length);

            switch (message.SoftphoneMessageType)
            {
                case ServerMessageType.Ack:
                    HandleServerAckMessage((ServerAckMessage)message);
                    break;

                case ServerMessageType.CallControlEvent:
                    HandleCallControlEvent((ServerCallControlEventMessage)message);
                    break;

                case ServerMessageType.NodeConnectionState:
                    HandleNodeConnectionStateMessage((ServerNodeConnectionStateMessage)message);
                    break;


                // Any other message type is only logged at WARN.
                default:
                    string logmsg = string.Format("Unhandled event type - Type:[{0}]", message.SoftphoneMessageType);
                    Logger.Log(Level.WARN, "{0} - {1}", method, logmsg);
                    break;
            }
        }

        #endregion
    }
}
