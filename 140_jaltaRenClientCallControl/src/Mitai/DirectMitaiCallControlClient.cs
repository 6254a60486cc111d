/*
 * Drives a MiTAI engine directly as a call-control client. Each command registers a pending work
 * item under a fresh Guid tag and passes that tag, with one shared completion callback, to the
 * engine. It then blocks until the callback finds the item by its tag, stores the result and
 * signals it. Phone monitors bind every line DN of a device to one DirectMitaiMonitoredDevice, and
 * the event callback deserializes pipe-delimited event strings and routes each one to the device
 * bound to its DN. The state moves from Offline to Online through the engine's ConnectionOpened
 * event. A dropped connection switches to Reconnecting and retries every two minutes until it is
 * Online again or Close sets Offline, while separate ReaderWriterLocks guard the work-item map and
 * the device map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jaltaRen.Interfaces.MiTAI;
using System.Runtime.InteropServices;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.RTStream.Softphone;

namespace jaltaRen.Client.CallControl.Mitai
{
    /// <summary>
    /// Each instance creates its own MiTAIEngine, callback delegates and clock thread in its
    /// constructor. The static constructor initializes the engine library once for the type, before
    /// any instance exists.
    /// </summary>
    public class DirectMitaiCallControlClient : ICallControlClient, IDisposable
    {
        #region Public

        /// <summary>
        /// Reads the engine's own open flag rather than m_connectionState, so this property and
        /// ConnectionState are maintained by different code paths.
        /// </summary>
        public bool IsOpen
        {
            get { return m_mitaiEngine.IsOpen; }
        }

        /// <summary>
        /// Offline, Online or Reconnecting as set by this class; VerifyConnectionState checks this
        /// value, not IsOpen.
        /// </summary>
        public CallControlConnectionState ConnectionState
        {
            get { return m_connectionState; }
        }

        /// <summary>
        /// Backed by the private m_connectionStatusChanged field so the connection handlers and
        /// ReconnectHandler can raise it directly from inside the class.
        /// </summary>
        public event EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged
        {
            add { m_connectionStatusChanged += value; }
            remove { m_connectionStatusChanged -= value; }
        }

        /// <summary>
        /// Raised from MitaiEventCallbackHandler only after the event has been handed to its
        /// device; when deserialization or the device lookup throws, subscribers are not told.
        /// </summary>
        public event EventHandler<CallControlEventArgs> CallControlEventReceived;

        /// <summary>
        /// Runs once per type, before the first instance is built, so the engine library is
        /// initialized before any MiTAIEngine is constructed.
        /// </summary>
        static DirectMitaiCallControlClient()
        {
            MiTAIEngine.Init(1, 10, 90d, true);
        }

        /// <summary>
        /// The client starts Offline, and commands throw until the engine raises ConnectionOpened
        /// or the reconnect loop succeeds and sets Online.
        /// </summary>
        public DirectMitaiCallControlClient()
        {
            m_connectionState = CallControlConnectionState.Offline;
            m_workItemCollectionLock = new ReaderWriterLock();
            m_CollectionLock = new ReaderWriterLock();
            m_tagToPendingOperationMap = new Dictionary<Guid, PendingWorkItem<IMiTAIReturn>>();
            m_dnToMonitorDeviceMap = new Dictionary<string, DirectMitaiMonitoredDevice>();
            // The three callback delegates are built once and kept in fields, so every engine call
            // passes the same instances instead of a new delegate per command.
            m_reconnectHandler = new ReconnectCallback(ReconnectHandler);
            m_mitaiCompletionCallback = new MitaiCompletionCallBack(MitaiCompletionCallbackHandler);
            m_mitaiEventCallback = new MiTAIEventCallback(MitaiEventCallbackHandler);

            m_mitaiEngine = new MiTAIEngine(0);
            // The clock thread starts at once but calls SetClock only while the engine reports
            // IsOpen, so it idles until a connection is open.
            InitClockUpdaterThread();

            // These two handlers drive the Online and Reconnecting transitions; Close is the only
            // other code that changes the state.
            m_mitaiEngine.ConnectionDropped += m_mitaiEngine_ConnectionDropped;
            m_mitaiEngine.ConnectionOpened += m_mitaiEngine_ConnectionOpened;
        }

        /// <summary>
        /// Does nothing when already Offline, so a second Close, or Dispose after Close, returns
        /// without touching the engine or the maps.
        /// </summary>
        public void Close()
        {
            if (m_connectionState != CallControlConnectionState.Offline)
            {
                // The state is set to Offline before the engine is closed. A ConnectionDropped
                // raised during the close then takes the Offline branch and reports a closed
                // connection instead of starting a reconnect. A running ReconnectHandler loop also
                // ends at its next check.
                m_connectionState = CallControlConnectionState.Offline;
                m_mitaiEngine.Close();
                // Each map is emptied under its own writer lock. Pending work items are dropped
                // without being signalled, so a thread still waiting on one ends through its own
                // timeout.
                m_CollectionLock.AcquireWriterLock(Timeout.Infinite);
                try { m_dnToMonitorDeviceMap.Clear(); } finally { m_CollectionLock.ReleaseLock(); }
                m_workItemCollectionLock.AcquireWriterLock(Timeout.Infinite);
                try { m_tagToPendingOperationMap.Clear(); } finally { m_workItemCollectionLock.ReleaseLock(); }
            }
        }

        public void Dispose()
        {
            Close();
        }

        #endregion

        #region ICallControlClient Members

        /// <summary>
        /// Only the address reaches the engine; Port is stored just for the Online status message.
        /// The engine's result is returned, but the state stays Offline here, and Online is set by
        /// the ConnectionOpened handler.
        /// </summary>
        public bool Connect(string address, int Port)
        {
            // Reconnecting also counts as not Offline, so Connect is refused while the reconnect
            // loop owns the engine.
            if (m_connectionState != CallControlConnectionState.Offline)
            {
                throw new InvalidOperationException("MitaiCallControlClient must be in offline state to connect");
            }

            m_mitaiIP = address;
            m_mitaiPort = Port;
            return m_mitaiEngine.Connect(m_mitaiIP);
        }

        public KeyValuePair<string, int>[] GetDeviceLineInformation(string DNNumber, int NodeID)
        {
            var monitoredDevice = GetMonitoredDevice(DNNumber);
            if (monitoredDevice != null)
            {
                return monitoredDevice.Lines;
            }
            else
            {
                throw new InvalidOperationException(string.Format("Device not found - DN:[{0}]", DNNumber));
            }
        }

        /// <summary>
        /// Sets a monitor on DNnumber and waits for the PhoneMonitorReturn. It then builds a device
        /// from the returned line info, queries that device's extension features and binds each
        /// line DN to it before returning the device.
        /// </summary>
        public IMonitoredDevice AddPhoneMonitor(int nodeID, string DNnumber)
        {
            const string logId = "MitaiCallControlClient - AddPhoneMonitor";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            try
            {
                // The device-map writer lock is held across the whole engine round trip and
                // GetExtensionInfo. An event for one of the new lines arriving on another thread
                // therefore waits in MitaiEventCallbackHandler until the device is in the map. The
                // completion callback takes only the work-item lock, so it can still signal the
                // wait below.
                m_CollectionLock.AcquireWriterLock(Timeout.Infinite);

                m_mitaiEngine.SetPhoneMonitor(
                    workItemGuid,
                    m_mitaiCompletionCallback,
                    m_mitaiEventCallback,
                    DNnumber);

                // Returns only on an SX_OK result; otherwise the exception leaves here, no device
                // is created, and the finally block releases the lock.
                WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);

                // The cast expects the engine to answer SetPhoneMonitor with a PhoneMonitorReturn;
                // a result of another type throws InvalidCastException.
                MiTAIEngine.PhoneMonitorReturn monitorReturn = (MiTAIEngine.PhoneMonitorReturn)workItem.ReturnValue;

                DirectMitaiMonitoredDevice monitoredDevice = new DirectMitaiMonitoredDevice();
                monitoredDevice.Lines = monitorReturn.LineInfo;
                monitoredDevice.ParentClient = this;

                // Binds every line DN into m_dnToMonitorDeviceMap under the lock taken above. A DN
                // that is already bound makes Dictionary.Add throw ArgumentException, and lines
                // added before it stay bound.
                GetExtensionInfo(monitoredDevice);

                return monitoredDevice;
            }
            finally
            {
                // Checked rather than released unconditionally, because AcquireWriterLock sits
                // inside the try and may not have completed when the finally runs.
                if (m_CollectionLock.IsWriterLockHeld)
                {
                    m_CollectionLock.ReleaseLock();
                }
            }
        }

        public IMonitoredQueue AddQueueMonitor(int nodeID, string DNnumber)
        {
            throw new NotImplementedException();
        }

        public void Initialize(object initializationParameters)
        {
        }

        /// <summary>
        /// Removes the engine monitor line by line, each line with its own work item and 30-second
        /// wait, and unbinds each line DN after its removal succeeds. A failure on one line throws
        /// and leaves the later lines bound. There is no connection-state check, so the engine call
        /// decides the outcome when offline.
        /// </summary>
        public void RemovePhoneMonitor(int nodeID, string DNnumber, bool ForceRemove)
        {
            const string logId = "MitaiCallControlClient - RemovePhoneMonitor";
            var monitoredDevice = GetMonitoredDevice(DNnumber);
            if (monitoredDevice != null)
            {
                for (int index = 0; index != monitoredDevice.Lines.Length; index++)
                {
                    PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
                    Guid workItemGuid = AddWorkItem(workItem);
                    m_mitaiEngine.RemoveMonitor(
                        workItemGuid,
                        m_mitaiCompletionCallback,
                        m_mitaiEventCallback,
                        monitoredDevice.Lines[index].Key);
                    WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);

                    // Unbinding by each line key rather than by DNnumber clears every entry that
                    // GetExtensionInfo added for this device.
                    RemoveMonitoredDevice(monitoredDevice.Lines[index].Key);
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format("Device not found - DN:[{0}]", DNnumber));
            }
        }

        /// <summary>
        /// Sends all five forwarding modes in one request, each enabled flag and destination taken
        /// from newInfo. A caller changing one mode therefore has to pass the other modes as they
        /// should stay, for example values read with QueryForwardingInfo.
        /// </summary>
        internal void AlterForwardingInfo(string line, ForwardingInfo newInfo)
        {
            const string logId = "MitaiCallControlClient - AlterForwardingInfo";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.SetExtnForwardingInfo(
                workItemGuid,
                m_mitaiCompletionCallback,
                line,
                newInfo.NAExtEnabled,
                newInfo.NAExtDestination,
                newInfo.NAIntEnabled,
                newInfo.NAIntDestination,
                newInfo.BusyExtEnabled,
                newInfo.BusyExtDestination,
                newInfo.BusyIntEnabled,
                newInfo.BusyIntDestination,
                newInfo.AlwaysEnabled,
                newInfo.AlwaysDestination);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// The pattern shared by the command methods below: check Online, register a work item to
        /// get a Guid tag, and pass the tag and the shared completion callback to the engine. The
        /// method then blocks until MitaiCompletionCallbackHandler signals the item. The item is
        /// registered before the engine call, so a completion that arrives before the wait starts
        /// still finds it. The call id goes to the engine as the string form of callID.ID.
        /// </summary>
        internal void AlternateCall(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - AlternateCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.AlternateCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);            
        }

        /// <summary>
        /// The engine request carries only primeLine and line, not a call id.
        /// </summary>
        internal void AnswerCall(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - AnswerCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.AnswerCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void CamponCall(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - CamponCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.CamponCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void CancelConsCall(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - CancelConsCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.CancelConsCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Takes a single line; this request has no prime line and no call id.
        /// </summary>
        internal void CancelWorkTimer(string Line)
        {
            const string logId = "MitaiCallControlClient - CancelWorkTimer";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.CancelWorkTimer(workItemGuid, m_mitaiCompletionCallback, Line);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Like AnswerCall, the engine request is addressed by primeLine and line alone.
        /// </summary>
        internal void ClearCall(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - ClearCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.ClearCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void ConferenceCall(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - ConferenceCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.ConferenceCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// callerName and callerNumber default to empty strings and are forwarded unchanged,
        /// together with NumberToCall and the call id text.
        /// </summary>
        internal void ConsultationCall(string primeLine, string line, string NumberToCall, CallID callID, string callerName = "", string callerNumber = "")
        {
            const string logId = "MitaiCallControlClient - ConsultationCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.ConsultationCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line, NumberToCall, callID.ID.ToString(), callerName, callerNumber);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void HoldCall(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - HoldCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.HoldCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void IntrudeCall(string primeLine, string line,
            CallID callID)
        {
            const string logId = "MitaiCallControlClient - IntrudeCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.IntrudeCall(workItemGuid, m_mitaiCompletionCallback, primeLine,
                line, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void ListenInCall(string primeLine, string line, string SupervisorNumber,
            CallID callID)
        {
            const string logId = "MitaiCallControlClient - ListenInCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.ListenCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line, SupervisorNumber, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// The engine request carries line, the integer mode and the call id text; mode is passed
        /// through without checks.
        /// </summary>
        internal void CoachCall(string primeLine, string line, int mode,
            CallID callID)
        {
            const string logId = "MitaiCallControlClient - CoachCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.CoachCall(workItemGuid, m_mitaiCompletionCallback, line, mode, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Same arguments as CoachCall, sent as the engine's CoachAll request.
        /// </summary>
        internal void CoachAll(string primeLine, string line, int mode,
            CallID callID)
        {
            const string logId = "MitaiCallControlClient - CoachAll";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.CoachAll(workItemGuid, m_mitaiCompletionCallback, line, mode, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Places an outgoing call from line to NumberToCall. An account code, when one is given,
        /// selects a different engine request, and that request is built from line without
        /// primeLine.
        /// </summary>
        internal void MakeCall(string primeLine, string line, string NumberToCall, string AccountCode, string callerName, string callerNumber)
        {
            const string logId = "MitaiCallControlClient - MakeCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            // A null or empty AccountCode sends the plain MakeCall. For example, "" places the
            // call without a code, while "4711" goes through MakeCallWithAccountCode with that
            // code.
            if (AccountCode == null || AccountCode == string.Empty)
            {
                m_mitaiEngine.MakeCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line, NumberToCall, callerName, callerNumber);
            }
            else
            {
                m_mitaiEngine.MakeCallWithAccountCode(workItemGuid, m_mitaiCompletionCallback, line, NumberToCall, AccountCode, callerName, callerNumber);
            }

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void NewCall(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - NewCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.NewCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void PickupCall(string primeLine, string line, string RingingNumber)
        {
            const string logId = "MitaiCallControlClient - PickupCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.PickupCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line, RingingNumber);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Succeeds only when the engine returns a ForwardFeatureState result. Its ten fields are
        /// copied one for one into a new ForwardingInfo, the same ten values that
        /// AlterForwardingInfo sends back.
        /// </summary>
        internal ForwardingInfo QueryForwardingInfo(string line)
        {
            const string logId = "MitaiCallControlClient - QueryForwardingInfo";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.QueryExtnForwardingInfo(workItemGuid, m_mitaiCompletionCallback, line);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);

            // WaitOnPendingWorkItem has already ensured a non-null SX_OK result, so only the
            // result type needs checking here.
            if (workItem.ReturnValue.ReturnType == MitaiReturnType.ForwardFeatureState)
            {
                MiTAIEngine.ExtnForwardFeatureStateReturn returnValue = (MiTAIEngine.ExtnForwardFeatureStateReturn)workItem.ReturnValue;

                ForwardingInfo returnInfo = new ForwardingInfo();
                returnInfo.NAExtEnabled = returnValue.NoAnswerExternalEnabled;
                returnInfo.NAExtDestination = returnValue.NoAnswerExternalDestination;
                returnInfo.NAIntEnabled = returnValue.NoAnswerInternalEnabled;
                returnInfo.NAIntDestination = returnValue.NoAnswerInternalDestination;
                returnInfo.BusyExtEnabled = returnValue.BusyExternalEnabled;
                returnInfo.BusyExtDestination = returnValue.BusyExternalDestination;
                returnInfo.BusyIntEnabled = returnValue.BusyInternalEnabled;
                returnInfo.BusyIntDestination = returnValue.BusyInternalDestination;
                returnInfo.AlwaysEnabled = returnValue.AlwaysEnabled;
                returnInfo.AlwaysDestination = returnValue.AlwaysDestination;

                return returnInfo;
            }
            else
            {
                string errorMsg = "Operation failed - Incorrect return type";
                throw new ApplicationException(errorMsg);
            }
        }

        /// <summary>
        /// The engine result is cast directly to ServerSnapShotInfoDeviceMessage; a result of any
        /// other type throws InvalidCastException.
        /// </summary>
        public ServerSnapShotInfoDeviceMessage GetSnapShotInfoDevice(int nodeID, string line)
        {
            const string logId = "MitaiCallControlClient - GetSnapShotInfoDevice";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.SnapShotInfoDevice(workItemGuid, m_mitaiCompletionCallback, line);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);

            ServerSnapShotInfoDeviceMessage returnValue = (ServerSnapShotInfoDeviceMessage)workItem.ReturnValue;

            return returnValue;
        }

        /// <summary>
        /// Unlike most commands, the call id goes to the engine as callID.ID itself rather than its
        /// string form, and it comes before the line arguments.
        /// </summary>
        internal void RedirectCall(string primeLine, string line, string NewDestination, CallID callID)
        {
            const string logId = "MitaiCallControlClient - RedirectCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.RedirectCall(workItemGuid, m_mitaiCompletionCallback, callID.ID, primeLine, line, NewDestination);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Like RedirectCall, this passes callID.ID directly rather than as text.
        /// </summary>
        internal void RetreiveCall(string primeLine, string line, string HoldNumber,
            CallID callID)
        {
            const string logId = "MitaiCallControlClient - RetreiveCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.RetrieveCall(
                workItemGuid,
                m_mitaiCompletionCallback,
                primeLine,
                line,
                callID.ID);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void SendCallbackMessage(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - SendCallbackMessage";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.SendCallbackMessage(workItemGuid, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// The whole Digits string goes to the engine in one OutpulseDigits request on the given
        /// line; no per-digit splitting is done here.
        /// </summary>
        internal void SendDigits(string primeLine, string line,
            string Digits)
        {
            const string logId = "MitaiCallControlClient - SendDigits";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.OutpulseDigits(workItemGuid, m_mitaiCompletionCallback, primeLine, line, Digits);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void SetAccountCode(string primeLine, string line, string AccountCode,
            CallID callID)
        {
            const string logId = "MitaiCallControlClient - SetAccountCode";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.SetAccountCode(
                workItemGuid,
                m_mitaiCompletionCallback,
                primeLine,
                line,
                AccountCode,
                callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Enable chooses AgentLogin or AgentLogout. Both take the same Line and AgentID, and the
        /// one work item serves whichever request is sent.
        /// </summary>
        internal void SetACDLoginStatus(string Line, string AgentID, bool Enable)
        {
            const string logId = "MitaiCallControlClient - SetACDLoginStatus";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            if (Enable)
            {
                m_mitaiEngine.AgentLogin(workItemGuid, m_mitaiCompletionCallback, Line, AgentID);
            }
            else
            {
                m_mitaiEngine.AgentLogout(workItemGuid, m_mitaiCompletionCallback, Line, AgentID);
            }

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Only the login request carries UserPIN; the logout request identifies the user by UserDN
        /// alone.
        /// </summary>
        internal void SetHotDskUsrLoginStatus(string Line, string UserDN, string UserPIN, bool Enable)
        {
            const string logId = "MitaiCallControlClient - SetHotDskUsrLoginStatus";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            if (Enable)
            {
                m_mitaiEngine.HotDskUsrLogin(
                    workItemGuid,
                    m_mitaiCompletionCallback,
                    Line,
                    UserDN,
                    UserPIN);
            }
            else
            {
                m_mitaiEngine.HotDskUsrLogout(
                    workItemGuid,
                    m_mitaiCompletionCallback,
                    Line,
                    UserDN);
            }

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Enable chooses the external agent login or logout request, both addressed by Line and
        /// UserDN.
        /// </summary>
        internal void SetExternalAgentLoginStatus(string Line, string UserDN, bool Enable)
        {
            const string logId = "MitaiCallControlClient - SetExternalAgetLoginStatus";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            if (Enable)
            {
                m_mitaiEngine.ExternalAgentLogin(
                    workItemGuid,
                    m_mitaiCompletionCallback,
                    Line,
                    UserDN);
            }
            else
            {
                m_mitaiEngine.ExternalAgentLogout(
                    workItemGuid,
                    m_mitaiCompletionCallback,
                    Line,
                    UserDN);
            }

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Whether UserPIN is empty decides which kind of external request is sent. With a
        /// non-empty PIN, login and logout use the hot-desk requests; with a null or empty PIN they
        /// use the external agent requests. For example, Enable false with a null PIN calls
        /// ExternalAgentLogout.
        /// </summary>
        internal void SetExternalHotDskUsrLoginStatus(string Line, string UserDN, string UserPIN, bool Enable)
        {
            const string logId = "MitaiCallControlClient - SetExternalHotDskUsrLoginStatus";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            if (Enable)
            {
                if (UserPIN != null && UserPIN != string.Empty)
                {
                    m_mitaiEngine.ExternalHotDskUsrLogin(
                        workItemGuid,
                        m_mitaiCompletionCallback,
                        Line,
                        UserDN,
                        UserPIN);
                }
                else
                {
                    m_mitaiEngine.ExternalAgentLogin(
                        workItemGuid,
                        m_mitaiCompletionCallback,
                        Line,
                        UserDN);
                }
            }
            else
            {
                if (UserPIN != null && UserPIN != string.Empty)
                {
                    m_mitaiEngine.ExternalHotDskUsrLogout(
                        workItemGuid,
                        m_mitaiCompletionCallback,
                        Line,
                        UserDN);
                }
                else
                {
                    m_mitaiEngine.ExternalAgentLogout(
                        workItemGuid,
                        m_mitaiCompletionCallback,
                        Line,
                        UserDN);
                }
            }

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void CancelReseizeTimer(string Line, string UserDN)
        {
            const string logId = "MitaiCallControlClient - CancelReseizeTimer";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.CancelReseizeTimer(
                workItemGuid,
                m_mitaiCompletionCallback,
                Line);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Sends the PIN test for HotDeskDeviceDN on Line. The outcome reaches the caller only
        /// through the return code, so any non-OK code surfaces from WaitOnPendingWorkItem as
        /// CallControlClientException.
        /// </summary>
        internal void HotDskUsrTestPin(string Line, string HotDeskDeviceDN, string UserPIN)
        {
            const string logId = "MitaiCallControlClient - SetHotDskUsrLoginStatus";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.HotDeskPinTest(
                workItemGuid,
                m_mitaiCompletionCallback,
                Line,
                HotDeskDeviceDN,
                UserPIN);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Enable chooses SetAutoAnswer or RemoveAutoAnswer for the line.
        /// </summary>
        internal void SetAutoAnswerStatus(string line, bool Enable)
        {
            const string logId = "MitaiCallControlClient - SetAutoAnswerStatus";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            if (Enable)
            {
                m_mitaiEngine.SetAutoAnswer(
                    workItemGuid,
                    m_mitaiCompletionCallback,
                    line);
            }
            else
            {
                m_mitaiEngine.RemoveAutoAnswer(
                    workItemGuid,
                    m_mitaiCompletionCallback,
                    line);
            }

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void SetCallMeBack(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - SetCallMeBack";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.SetCallMeBack(
                workItemGuid,
                m_mitaiCompletionCallback,
                primeLine,
                line,
                callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// Addressed by a DN rather than a prime-line and line pair; enable chooses between setting
        /// and removing do-not-disturb.
        /// </summary>
        internal void SetDNDStatus(string dn, bool enable)
        {
            const string logId = "MitaiCallControlClient - SetDNDStatus";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            if (enable)
            {
                m_mitaiEngine.ExtnSetDND(
                    workItemGuid,
                    m_mitaiCompletionCallback,
                    dn);
            }
            else
            {
                m_mitaiEngine.ExtnRemoveDND(
                    workItemGuid,
                    m_mitaiCompletionCallback,
                    dn);
            }

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        /// <summary>
        /// MKBCode must hold an integer, because int.Parse converts it before the request. A value
        /// such as "12a" throws FormatException, and nothing is sent to the engine. Disabling sends
        /// only the line.
        /// </summary>
        internal void SetMKBStatus(string line, string MKBCode, bool Enable)
        {
            const string logId = "MitaiCallControlClient - SetMKBStatus";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            if (Enable)
            {
                m_mitaiEngine.ExtnSetMKB(
                    workItemGuid,
                    m_mitaiCompletionCallback,
                    line,
                    int.Parse(MKBCode));
            }
            else
            {
                m_mitaiEngine.ExtnRemoveMKB(
                    workItemGuid,
                    m_mitaiCompletionCallback,
                    line);
            }

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void SplitConferenceCall(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - SplitConferenceCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.SplitConferenceCall(
                workItemGuid,
                m_mitaiCompletionCallback,
                primeLine,
                line,
                callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }
        /// <summary>
        /// The request carries only the prime line and the line, with no call id.
        /// </summary>
        internal void TradeCall(string primeLine, string Line)
        {
            const string logId = "MitaiCallControlClient - TradeCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.TradeCall(workItemGuid, m_mitaiCompletionCallback, primeLine, Line);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        internal void TransferCall(string primeLine, string line, CallID callID)
        {
            const string logId = "MitaiCallControlClient - TransferCall";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.TransferCall(workItemGuid, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);
        }

        #endregion

        #region Internal

        /// <summary>
        /// The cast expects the engine to answer QueryExtnFeatures with an
        /// IMiTAIReturn_ExtnFeatureState; any other result type throws InvalidCastException.
        /// </summary>
        internal IMiTAIReturn_ExtnFeatureState QueryExtensionFeatures(string line)
        {
            const string logId = "MitaiCallControlClient - QueryExtensionFeatures";
            VerifyConnectionState();

            PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(logId);
            Guid workItemGuid = AddWorkItem(workItem);

            m_mitaiEngine.QueryExtnFeatures(workItemGuid, m_mitaiCompletionCallback, line);

            WaitOnPendingWorkItem(workItem, DefaultTimeoutLengthSecs);

            return (IMiTAIReturn_ExtnFeatureState)workItem.ReturnValue;
        }

        /// <summary>
        /// Takes no lock itself. AddPhoneMonitor calls it while holding the device-map writer lock,
        /// which covers the Dictionary.Add calls below.
        /// </summary>
        internal void GetExtensionInfo(DirectMitaiMonitoredDevice monitoredDevice)
        {
            // Features are queried for the prime line only and applied to the device before any of
            // its lines are bound into the map.
            IMiTAIReturn_ExtnFeatureState featureState = QueryExtensionFeatures(monitoredDevice.PrimeLine);
            monitoredDevice.SetPhoneFeatureState(featureState);

            //Bind Dn to monitored prime device
            for (int index = 0; index != monitoredDevice.Lines.Length; index++)
            {
                // Dictionary.Add rather than an indexer assignment, so a line already bound to a
                // device throws instead of being rebound.
                m_dnToMonitorDeviceMap.Add(monitoredDevice.Lines[index].Key, monitoredDevice);
            }
        }
        #endregion

        #region Utility

        /// <summary>
        /// One thread per client instance; marking it background lets the process exit while the
        /// thread is still looping.
        /// </summary>
        private void InitClockUpdaterThread()
        {
            m_clockUpdaterThread = new Thread(new ThreadStart(ClockUpdaterThreadProc));
            m_clockUpdaterThread.Name = "Mitai clock updater thread";
            m_clockUpdaterThread.IsBackground = true;
            m_clockUpdaterThread.Start();
        }

        /// <summary>
        /// Loops once a second. Whenever the engine is open, it sends DateTime.Now.TimeOfDay, the
        /// local time since midnight; for example, half past two in the afternoon is sent as
        /// 14:30:00.
        /// </summary>
        private void ClockUpdaterThreadProc()
        {
            while (true)
            {
                if (m_mitaiEngine != null && m_mitaiEngine.IsOpen)
                {
                    m_mitaiEngine.SetClock(DateTime.Now.TimeOfDay);
                }

                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Only Online passes. Reconnecting is rejected the same as Offline, so commands fail at
        /// once during a reconnect instead of waiting on the engine.
        /// </summary>
        private void VerifyConnectionState()
        {
            if (m_connectionState != CallControlConnectionState.Online)
            {
                throw new InvalidOperationException(string.Format("Cannot perform operation unless connection is online - Current State:[{0}]",
                    m_connectionState));
            }
        }

        /// <summary>
        /// Counts both a missing result and any code other than SX_OK as failure.
        /// </summary>
        private bool VerifyWorkItemReturn(PendingWorkItem<IMiTAIReturn> workItem)
        {
            return workItem.ReturnValue != null && workItem.ReturnValue.ReturnCode == (int)MITAI_RETURN_CODE.SX_OK;
        }

        /// <summary>
        /// Returns normally only when MitaiCompletionCallbackHandler has filled in an SX_OK result.
        /// On any other outcome it throws CallControlClientException, carrying workItem.Name, which
        /// is the caller's logId, and the return code.
        /// </summary>
        private void WaitOnPendingWorkItem(PendingWorkItem<IMiTAIReturn> workItem, int timeoutSeconds)
        {
            try
            {
                workItem.WaitOne(DefaultTimeoutLengthSecs);
            }
            finally
            {
                // WaitOne throws when the wait times out, so the entry is dropped here.
                if (workItem.ReturnValue == null)
                {
                    // An answered item was already removed by the completion handler, so only an
                    // unanswered one needs to be searched for here.
                    RemovePendingWorkItem(workItem);
                }
            }
            // Reached after a signalled wait, so a result that arrived with a failing code still
            // throws here.
            if (!VerifyWorkItemReturn(workItem))
            {
                // -1 stands for a missing result. Casting it to MITAI_RETURN_CODE prints the enum
                // member's name in the message, or the number itself if no member has that value.
                int returnCode = -1;
                if (workItem.ReturnValue != null)
                {
                    returnCode = workItem.ReturnValue.ReturnCode;
                }
                throw new CallControlClientException(string.Format("Operation failed - Operation:[{0}] ReturnCode:[{1}]",
                    workItem.Name, ((MITAI_RETURN_CODE)returnCode).ToString()), returnCode);
            }
        }

        #endregion

        #region Work item management

        /// <summary>
        /// The reader lock lets completion callbacks look up tags concurrently. An unknown tag
        /// yields null, because TryGetValue leaves the out value at its default.
        /// </summary>
        private PendingWorkItem<IMiTAIReturn> GetWorkItem(Guid tag)
        {
            try
            {
                m_workItemCollectionLock.AcquireReaderLock(Timeout.Infinite);
                PendingWorkItem<IMiTAIReturn> workItem;
                m_tagToPendingOperationMap.TryGetValue(tag, out workItem);
                return workItem;
            }
            finally
            {
                if (m_workItemCollectionLock.IsReaderLockHeld)
                {
                    m_workItemCollectionLock.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Each call gets a fresh Guid, so concurrent commands never share a tag. The tag is made
        /// before the lock is taken, since creating it touches no shared state.
        /// </summary>
        private Guid AddWorkItem(PendingWorkItem<IMiTAIReturn> workItem)
        {
            try
            {
                Guid tag = Guid.NewGuid();
                m_workItemCollectionLock.AcquireWriterLock(Timeout.Infinite);
                m_tagToPendingOperationMap.Add(tag, workItem);
                return tag;
            }
            finally
            {
                if (m_workItemCollectionLock.IsWriterLockHeld)
                {
                    m_workItemCollectionLock.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Scans the map by reference, because the waiter holds the item but not its tag. The loop
        /// breaks right after Remove, because continuing to enumerate a Dictionary after changing
        /// it throws InvalidOperationException.
        /// </summary>
        private void RemovePendingWorkItem(PendingWorkItem<IMiTAIReturn> workItem)
        {
            try
            {
                m_workItemCollectionLock.AcquireWriterLock(Timeout.Infinite);
                foreach (KeyValuePair<Guid, PendingWorkItem<IMiTAIReturn>> entry in m_tagToPendingOperationMap)
                {
                    if (entry.Value == workItem)
                    {
                        m_tagToPendingOperationMap.Remove(entry.Key);
                        break;
                    }
                }
            }
            finally
            {
                if (m_workItemCollectionLock.IsWriterLockHeld)
                {
                    m_workItemCollectionLock.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Called from the completion path after the waiter has been signalled; a tag that is not
        /// found only logs a warning and does not throw.
        /// </summary>
        private void RemoveWorkItem(Guid tag)
        {
            const string logId = "MitaiCallControlClient - RemoveWorkItem";
            try
            {
                m_workItemCollectionLock.AcquireWriterLock(Timeout.Infinite);
                if (m_tagToPendingOperationMap.ContainsKey(tag))
                {
                    m_tagToPendingOperationMap.Remove(tag);
                }
                else
                {
                    Logger.Log(Level.Warning, "{0} - {1}",
                        logId, "Pending operation not found - Tag:[{0}]", tag);
                }
            }
            finally
            {
                if (m_workItemCollectionLock.IsWriterLockHeld)
                {
                    m_workItemCollectionLock.ReleaseLock();
                }
            }
        }

        #endregion

        #region Device management

        /// <summary>
        /// A null dn returns null instead of letting TryGetValue throw ArgumentNullException; an
        /// unbound DN also returns null.
        /// </summary>
        private DirectMitaiMonitoredDevice GetMonitoredDevice(string dn)
        {
            try
            {
                m_CollectionLock.AcquireReaderLock(Timeout.Infinite);
                DirectMitaiMonitoredDevice device;
                if (dn == null || !m_dnToMonitorDeviceMap.TryGetValue(dn, out device))
                {
                    return null;
                }
                return device;
            }
            finally
            {
                if (m_CollectionLock.IsReaderLockHeld)
                {
                    m_CollectionLock.ReleaseLock();
                }
            }
        }

        private void AddMonitoredDevice(DirectMitaiMonitoredDevice device)
        {
            if (device == null)
            {
                throw new ArgumentException("Cannot add monitored device - Device is invalid");
            }

            if (device.Lines == null || device.PrimeLine == string.Empty)
            {
                throw new ArgumentException("Cannot add monitored device - Prime DN is invalid");
            }

            try
            {
                m_CollectionLock.AcquireWriterLock(Timeout.Infinite);
                m_dnToMonitorDeviceMap.Add(device.PrimeLine, device);
            }
            finally
            {
                if (m_CollectionLock.IsWriterLockHeld)
                {
                    m_CollectionLock.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// An empty DN is rejected with ArgumentException and an unbound DN is ignored. A null dn
        /// reaches ContainsKey, which throws ArgumentNullException.
        /// </summary>
        private void RemoveMonitoredDevice(string dn)
        {
            if (dn == string.Empty)
            {
                throw new ArgumentException("Cannot remove monitored device - DN is invalid");
            }

            try
            {
                m_CollectionLock.AcquireWriterLock(Timeout.Infinite);

                if (m_dnToMonitorDeviceMap.ContainsKey(dn))
                {
                    m_dnToMonitorDeviceMap.Remove(dn);
                }
            }
            finally
            {
                if (m_CollectionLock.IsWriterLockHeld)
                {
                    m_CollectionLock.ReleaseLock();
                }
            }
        }

        #endregion

        #region Callbacks

        private void m_mitaiEngine_ConnectionDropped(object sender, EventArgs e)
        {
            const string logId = "MitaiCallControlClient - m_mitaiEngine_ConnectionDropped";
            
            List<DirectMitaiMonitoredDevice> devices;
            // The device snapshot is taken under the reader lock, which is released before the
            // devices are called, so device handlers run without the map locked. Values holds one
            // entry per bound line, so a device with three lines receives HandleServerOffline
            // three times.
            m_CollectionLock.AcquireReaderLock(Timeout.Infinite);
            try { devices = m_dnToMonitorDeviceMap.Values.ToList(); } finally { m_CollectionLock.ReleaseLock(); }
            foreach (DirectMitaiMonitoredDevice device in devices)
            {
                // Each device is notified inside its own try, so one failing device is logged and
                // the rest are still notified.
                try
                {
                    device.HandleServerOffline();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning, "{0} - {1}",
                        logId, ex.ToString());
                }
            }

            // Copied to a local, so a handler removed between the null check and the call cannot
            // cause a NullReferenceException.
            EventHandler<ConnectionStatusEventArgs> handler = m_connectionStatusChanged;
            // Offline here means Close set the state before the drop; any other state means the
            // link was lost, and a reconnect is started.
            if (m_connectionState != CallControlConnectionState.Offline)
            {
                if (handler != null)
                {
                    handler(this, new ConnectionStatusEventArgs(
                        CallControlConnectionState.Reconnecting, "MiTAI connection failure - Attempting to reconnect..."));
                }
                // Set to Reconnecting after subscribers are told, but before the loop starts.
                // ReconnectHandler runs only while the state is Reconnecting and would exit at
                // once without this line.
                m_connectionState = CallControlConnectionState.Reconnecting;
                // BeginInvoke runs ReconnectHandler asynchronously, so this handler returns
                // without waiting through the two-minute retry sleeps. The completion delegate
                // calls EndInvoke so that an exception from the loop is observed and logged.
                m_reconnectHandler.BeginInvoke(delegate(IAsyncResult ar)
                {
                    const string asyncId = "MitaiCallControlClient - m_mitaiEngine_ConnectionDropped (AsyncCallback)";
                    try
                    {
                        m_reconnectHandler.EndInvoke(ar);                        
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Warning, "Exception thrown from async callback:\r\n:{0} - {1}",
                            asyncId, ex.ToString());
                    }
                    return;
                }, null);
            }
            else
            {
                if (handler != null)
                {
                    handler(this, new ConnectionStatusEventArgs(
                        CallControlConnectionState.Offline, "MiTAI connection closed"));
                }
            }
        }

        private void m_mitaiEngine_ConnectionOpened(object sender, EventArgs e)
        {
            const string logId = "MitaiCallControlClient - m_mitaiEngine_ConnectionOpened";
            // Set to Online before the devices are notified, so any command issued during
            // HandleServerOnline passes VerifyConnectionState.
            m_connectionState = CallControlConnectionState.Online;

            //Tell our monitored devices
            List<DirectMitaiMonitoredDevice> devices;
            // Same snapshot-then-notify sequence as the dropped handler, with each device's
            // failure logged separately.
            m_CollectionLock.AcquireReaderLock(Timeout.Infinite);
            try { devices = m_dnToMonitorDeviceMap.Values.ToList(); } finally { m_CollectionLock.ReleaseLock(); }
            foreach (DirectMitaiMonitoredDevice device in devices)
            {
                try
                {
                    device.HandleServerOnline();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning, "{0} - {1}",
                        logId, ex.ToString());
                }
            }

            //Notify client
            if (m_connectionStatusChanged != null)
            {
                // The message includes both the address and the port stored by Connect.
                m_connectionStatusChanged(this, 
                    new ConnectionStatusEventArgs(
                        CallControlConnectionState.Online, 
                        string.Format("MiTAI connection online - Connected to {0}:{1}", 
                        m_mitaiIP, m_mitaiPort)));
            }
        }

        /// <summary>
        /// Retries Connect with the stored address every DefaultReconnectDelayMins minutes while
        /// the state stays Reconnecting. When Close sets Offline, the loop ends at its next check,
        /// though a sleep already in progress runs out first. On success it sets Online and raises
        /// ConnectionStatusChanged itself.
        /// </summary>
        private void ReconnectHandler()
        {
            const string logId = "MitaiCallControlClient - ReconnectHandler";
            while (m_connectionState == CallControlConnectionState.Reconnecting)
            {
                if (m_mitaiEngine.Connect(m_mitaiIP))
                {
                    m_connectionState = CallControlConnectionState.Online;
                    if (m_connectionStatusChanged != null)
                    {
                        m_connectionStatusChanged(this,
                            new ConnectionStatusEventArgs(CallControlConnectionState.Online, "MiTAI connection online"));
                    }
                    break;
                }
                else
                {
                    Thread.Sleep(TimeSpan.FromMinutes(DefaultReconnectDelayMins));
                    continue;
                }
            }

            // Any exit without Online means another path, such as Close, changed the state during
            // the loop; this is logged as a cancelled reconnect.
            if (m_connectionState != CallControlConnectionState.Online)
            {
                Logger.Log(Level.Notice, "{0} - {1}",
                    logId, "Reconnect cancelled");
            }
        }

        /// <summary>
        /// Runs for every completed engine request, and the tag in the return identifies the
        /// waiting item. The result is stored before SetComplete, so the woken waiter sees it. An
        /// item already dropped after a timeout is not found, so its late result is discarded.
        /// </summary>
        private void MitaiCompletionCallbackHandler(IMiTAIReturn mitaiReturn)
        {
            PendingWorkItem<IMiTAIReturn> workItem = GetWorkItem(mitaiReturn.Tag);
            if (workItem != null)
            {
                workItem.ReturnValue = mitaiReturn;
                workItem.SetComplete();
                RemoveWorkItem(mitaiReturn.Tag);
            }
        }

        /// <summary>
        /// Strings that are not call-control events are ignored without logging.
        /// </summary>
        private void MitaiEventCallbackHandler(string mitaiEvent)
        {
            const string logId = "MitaiCallControlClient - MitaiEventCallbackHandler";

            if (PipeDelimitedFormatter.IsCallControlEvent(mitaiEvent))
            {
                BaseCallControlEvent deserializedEvent = null;

                try
                {
                    //Deserialize mitai event                    
                    deserializedEvent = PipeDelimitedFormatter.Deserialize(mitaiEvent, -1);
                    // The reader lock is held through device dispatch and the public event, so
                    // Close and RemoveMonitoredDevice wait for their writer lock while a device
                    // handles the event. GetMonitoredDevice then takes the same reader lock again,
                    // which ReaderWriterLock allows on the same thread.
                    m_CollectionLock.AcquireReaderLock(Timeout.Infinite);
                    SendEventToClient(deserializedEvent);
                    if (CallControlEventReceived != null)
                    {
                        CallControlEventReceived(this, new CallControlEventArgs(deserializedEvent));
                    }
                }
                catch (Exception ex)
                {
                    string errMsg = string.Format("Error handling Mitai Event:\r\nEvent:[{0}]", mitaiEvent);
                    Logger.Log(Level.Warning, "{0} - {1}\r\n{2}",
                        logId, errMsg, ex.ToString());
                }
                finally
                {
                    if (m_CollectionLock.IsReaderLockHeld)
                    {
                        m_CollectionLock.ReleaseLock();
                    }
                }
            }
        }

        /// <summary>
        /// Throws when the DN is not bound; the caller's catch turns that into a warning, and
        /// CallControlEventReceived is not raised for that event.
        /// </summary>
        private void SendEventToClient(BaseCallControlEvent deserializedEvent)
        {
            //Get related device
            DirectMitaiMonitoredDevice device = GetMonitoredDevice(deserializedEvent.DN);
            if (device != null)
            {
                device.HandleMitaiEvent(deserializedEvent);
            }
            else
            {
                throw new ApplicationException(string.Format("Could not find device associated to Mitai event - Device:[{0}]",
                    deserializedEvent.DN));
            }
        }
        #endregion

        #region Private Variables
        //Const
        private const int DefaultReconnectDelayMins = 2;
        /// <summary>
        /// The wait applied to every command's pending work item.
        /// </summary>
        private const int DefaultTimeoutLengthSecs = 30;

        /// <summary>
        /// Keyed by line DN; every line of a monitored device is a separate key pointing to the
        /// same device object. Guarded by m_CollectionLock.
        /// </summary>
        private Dictionary<string, DirectMitaiMonitoredDevice> m_dnToMonitorDeviceMap;
        /// <summary>
        /// Pending requests keyed by Guid tag. An entry lives from AddWorkItem until the completion
        /// callback removes it or the waiter drops it after an unanswered wait. Guarded by
        /// m_workItemCollectionLock.
        /// </summary>
        private Dictionary<Guid, PendingWorkItem<IMiTAIReturn>> m_tagToPendingOperationMap;        
        /// <summary>
        /// Two separate locks let completion callbacks, which need only the work-item map, proceed
        /// while AddPhoneMonitor holds the device-map writer lock.
        /// </summary>
        private ReaderWriterLock m_workItemCollectionLock;
        private ReaderWriterLock m_CollectionLock;

        //Connection info
        private CallControlConnectionState m_connectionState;
        /// <summary>
        /// Kept so ReconnectHandler can call Connect again with the same address.
        /// </summary>
        private string m_mitaiIP;
        /// <summary>
        /// Appears only in the Online status message; the engine connects using the address alone.
        /// </summary>
        private int m_mitaiPort;

        //Mitai engine
        private MiTAIEngine m_mitaiEngine;
        /// <summary>
        /// Shared by every command; the engine returns the tag, so one handler can match any result
        /// to its waiter.
        /// </summary>
        private MitaiCompletionCallBack m_mitaiCompletionCallback;
        /// <summary>
        /// Passed only with the monitor requests, SetPhoneMonitor and RemoveMonitor.
        /// </summary>
        private MiTAIEventCallback m_mitaiEventCallback;

        //Reconnect handler
        private ReconnectCallback m_reconnectHandler;

        private Thread m_clockUpdaterThread;

        //Public events
        private event EventHandler<ConnectionStatusEventArgs> m_connectionStatusChanged;
        #endregion
    }
}
