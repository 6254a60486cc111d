/*
 * Wraps a monitored telephony device so client code can issue call-control commands, read device
 * state and receive device events through one object. Each command method writes a formatted
 * diagnostic line when CallControlDiagnostic.LoggingEnabled is set, then forwards its arguments to
 * the wrapped IMonitoredDevice. Incoming device events take two paths. The constructor attaches
 * private handlers that run each event's arguments through CallControlDiagnostic.logEvent and pass
 * the result to the event receiver, while the public events attach caller handlers straight onto
 * the wrapped device. Properties read the wrapped device on every access, so this class holds no
 * copy of device state.
 */
using System;
using System.Collections.Generic;
using jaltaRen.MiTAI;
using jaltaRen.CallControl.Events;
using jaltaRen.Common;

namespace jaltaRen.Client.CallControl
{
    /// <summary>
    /// The constructor is internal, so only code in the same assembly can create instances. Both
    /// fields are set once there and no shown member reassigns them, so every command, property and
    /// event of one instance reaches the same underlying device.
    /// </summary>
    public class MonitoredDevice
    {
        /// <summary>
        /// Every command, property and event accessor delegates to this device. It is not
        /// null-checked: a null value passes the receiver check and then makes the first event
        /// subscription in the constructor throw a NullReferenceException.
        /// </summary>
        private IMonitoredDevice m_monitoredDevice;
        /// <summary>
        /// Every event the private handlers below forward ends up here. The constructor guarantees
        /// it is non-null, so the handlers call it without a check.
        /// </summary>
        private ICallControlEventReceiver m_eventReceiver;

        #region Constructors
        /// <summary>
        /// Builds the wrapper and subscribes the private handlers straight away, so device events
        /// are logged and forwarded from the moment construction finishes. Those subscriptions
        /// leave the wrapped device holding references to this instance's handler methods.
        /// </summary>
        internal MonitoredDevice(IMonitoredDevice monitoredDevice, ICallControlEventReceiver eventReceiver)
        {
            m_monitoredDevice = monitoredDevice;

            // The receiver is checked after the device field is assigned but before any handler is
            // attached. A null receiver therefore aborts construction before any subscription
            // exists on the device.
            if (eventReceiver == null)
            {
                throw new ArgumentNullException("eventReceiver");
            }
            else
            {
                m_eventReceiver = eventReceiver;
            }
            //wire up the event handlers here
            //we want to log events here for diagnostic purposes
            m_monitoredDevice.AccountCodeSet += new EventHandler<AccountCodeSetEventArgs>(m_monitoredDevice_AccountCodeSet);
            m_monitoredDevice.ACDAgentStateChanged += new EventHandler<ACDAgentEventArgs>(m_monitoredDevice_ACDAgentStateChanged);
            m_monitoredDevice.CallCleared += new EventHandler<CallClearedEventArgs>(m_monitoredDevice_CallCleared);
            m_monitoredDevice.CallConferenced += new EventHandler<CallConferencedEventArgs>(m_monitoredDevice_CallConferenced);
            m_monitoredDevice.CallDelivered += new EventHandler<CallDeliveredEventArgs>(m_monitoredDevice_CallDelivered);
            m_monitoredDevice.CallDiverted += new EventHandler<CallDivertedEventArgs>(m_monitoredDevice_CallDiverted);
            m_monitoredDevice.CallEstablished += new EventHandler<CallEstablishedEventArgs>(m_monitoredDevice_CallEstablished);
            m_monitoredDevice.CallFailed += new EventHandler<CallFailedEventArgs>(m_monitoredDevice_CallFailed);
            m_monitoredDevice.CallHeld += new EventHandler<CallHeldEventArgs>(m_monitoredDevice_CallHeld);
            m_monitoredDevice.CallOriginated += new EventHandler<CallOriginatedEventArgs>(m_monitoredDevice_CallOriginated);
            m_monitoredDevice.CallQueued += new EventHandler<CallQueuedEventArgs>(m_monitoredDevice_CallQueued);
            m_monitoredDevice.CallReceived += new EventHandler<CallReceivedEventArgs>(m_monitoredDevice_CallReceived);
            m_monitoredDevice.CallRetreived += new EventHandler<CallRetreivedEventArgs>(m_monitoredDevice_CallRetreived);
            m_monitoredDevice.CallTransferred += new EventHandler<CallTransferredEventArgs>(m_monitoredDevice_CallTransferred);
            m_monitoredDevice.ConferenceHeld += new EventHandler<ConferenceHeldEventArgs>(m_monitoredDevice_ConferenceHeld);
            m_monitoredDevice.DeviceDropped += new EventHandler<DeviceDroppedEventArgs>(m_monitoredDevice_DeviceDropped);
            m_monitoredDevice.ExtensionInUse += new EventHandler<ExtensionInUseEventArgs>(m_monitoredDevice_ExtensionInUse);
            m_monitoredDevice.FeatureActivationChanged += new EventHandler<ActivateFeatureEventArgs>(m_monitoredDevice_FeatureActivationChanged);
            m_monitoredDevice.ForwardingChanged += new EventHandler<ForwardingChangedEventArgs>(m_monitoredDevice_ForwardingChanged);
            m_monitoredDevice.RemotePartyUpdated += new EventHandler<RemotePartyUpdatedEventArgs>(m_monitoredDevice_RemotePartyUpdated);
            m_monitoredDevice.WorkTimerExpired += new EventHandler<CallEventArgs>(m_monitoredDevice_WorkTimerExpired);
            m_monitoredDevice.OutOfService += new EventHandler<CallEventArgs>(m_monitoredDevice_OutOfService);
            m_monitoredDevice.InService += new EventHandler<CallEventArgs>(m_monitoredDevice_InService);
            m_monitoredDevice.UserIDChanged += new EventHandler<UserIDEventArgs>(m_monitoredDevice_UserIDChanged);
            m_monitoredDevice.ResilientDevice += new EventHandler<ResilientDeviceEventArgs>(m_monitoredDevice_ResilientDevice);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns whatever array the wrapped device returns. This class neither copies nor caches
        /// it, and each pair associates a string key with an int.
        /// </summary>
        public KeyValuePair<string, int>[] Lines
        {
            get { return m_monitoredDevice.Lines; }
        }
        public bool IsDNDActive
        {
            get { return m_monitoredDevice.IsDNDActive; }
        }
        public string ACDAgent
        {
            get { return m_monitoredDevice.ACDAgent; }
        }
        public string HotDeskingUserID
        {
            get { return m_monitoredDevice.HotDeskingUserID; }
        }
        public string RegistrationDN
        {
            get { return m_monitoredDevice.RegistrationDN; }
        }
        public bool IsMKBActive
        {
            get { return m_monitoredDevice.IsMKBActive; }
        }
        public string ActiveMKBCode
        {
            get { return m_monitoredDevice.ActiveMKBCode; }
        }
        public bool AutoAnswer
        {
            get { return m_monitoredDevice.AutoAnswer; }
        }
        public bool IsMsgWaiting
        {
            get { return m_monitoredDevice.IsMsgWaiting; }
        }
        public ForwardingInfo Forwarding
        {
            get { return m_monitoredDevice.Forwarding; }
        }
        public bool WorkTimerActive
        {
            get { return m_monitoredDevice.WorkTimerActive; }
        }
        /// <summary>
        /// Read from the wrapped device on every access, like every property here. The dictionary
        /// maps string keys to EventState values.
        /// </summary>
        public IDictionary<string, EventState> MonitorState
        {
            get { return m_monitoredDevice.MonitorState; }
        }
        /// <summary>
        /// This is the only property with a setter. Assignments go directly to the wrapped device,
        /// and any effect they have is decided there.
        /// </summary>
        public HotDeskUserType HotDeskUserType
        {
            get { return m_monitoredDevice.HotDeskUserType; }
            set { m_monitoredDevice.HotDeskUserType = value; }
        }
        public bool IsExtHotDeskUser
        {
            get { return m_monitoredDevice.IsExtHotDeskUser; }
        }
        public bool IsExtHotDeskAgent
        {
            get { return m_monitoredDevice.IsExtHotDeskAgent; }
        }
        public bool IsReseizeTimerActive
        {
            get { return m_monitoredDevice.IsReseizeTimerActive; }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Unlike the command methods below, this one writes no diagnostic line before forwarding.
        /// The method returns nothing, so the caller gets no direct result here.
        /// </summary>
        public void GetExtensionInfo()
        {
            m_monitoredDevice.GetExtensionInfo();
        }

        #endregion

        #region Public Events

        /// <summary>
        /// The public events here are pass-throughs: add and remove put the caller's delegate on
        /// the wrapped device's own event. This class therefore keeps no subscriber list of its
        /// own. Caller handlers receive the device's events alongside the private logging handlers
        /// attached in the constructor, and neither set affects the other.
        /// </summary>
        public event EventHandler<ResilientDeviceEventArgs> ResilientDevice
        {
            add { m_monitoredDevice.ResilientDevice += value; }
            remove { m_monitoredDevice.ResilientDevice -= value; }
        }

        public event EventHandler<AccountCodeSetEventArgs> AccountCodeSet
        {
            add { m_monitoredDevice.AccountCodeSet += value; }
            remove { m_monitoredDevice.AccountCodeSet -= value; }
        }

        public event EventHandler<CallEventArgs> WorkTimerExpired
        {
            add { m_monitoredDevice.WorkTimerExpired += value; }
            remove { m_monitoredDevice.WorkTimerExpired -= value; }
        }
        public event EventHandler<CallEventArgs> InService
        {
            add { m_monitoredDevice.InService += value; }
            remove { m_monitoredDevice.InService -= value; }
        }
        public event EventHandler<CallEventArgs> OutOfService
        {
            add { m_monitoredDevice.OutOfService += value; }
            remove { m_monitoredDevice.OutOfService -= value; }
        }
        public event EventHandler<ExtensionInUseEventArgs> ExtensionInUse
        {
            add { m_monitoredDevice.ExtensionInUse += value; }
            remove { m_monitoredDevice.ExtensionInUse -= value; }
        }
        public event EventHandler<CallQueuedEventArgs> CallQueued
        {
            add { m_monitoredDevice.CallQueued += value; }
            remove { m_monitoredDevice.CallQueued -= value; }
        }
        public event EventHandler<CallReceivedEventArgs> CallReceived
        {
            add { m_monitoredDevice.CallReceived += value; }
            remove { m_monitoredDevice.CallReceived -= value; }
        }
        public event EventHandler<CallTransferredEventArgs> CallTransferred
        {
            add { m_monitoredDevice.CallTransferred += value; }
            remove { m_monitoredDevice.CallTransferred -= value; }
        }
        public event EventHandler<ConferenceHeldEventArgs> ConferenceHeld
        {
            add { m_monitoredDevice.ConferenceHeld += value; }
            remove { m_monitoredDevice.ConferenceHeld -= value; }
        }
        public event EventHandler<DeviceDroppedEventArgs> DeviceDropped
        {
            add { m_monitoredDevice.DeviceDropped += value; }
            remove { m_monitoredDevice.DeviceDropped -= value; }
        }
        public event EventHandler<RemotePartyUpdatedEventArgs> RemotePartyUpdated
        {
            add { m_monitoredDevice.RemotePartyUpdated += value; }
            remove { m_monitoredDevice.RemotePartyUpdated -= value; }
        }
        public event EventHandler<CallDivertedEventArgs> CallDiverted
        {
            add { m_monitoredDevice.CallDiverted += value; }
            remove { m_monitoredDevice.CallDiverted -= value; }
        }
        public event EventHandler<CallDeliveredEventArgs> CallDelivered
        {
            add { m_monitoredDevice.CallDelivered += value; }
            remove { m_monitoredDevice.CallDelivered -= value; }
        }
        public event EventHandler<ForwardingChangedEventArgs> ForwardingChanged
        {
            add { m_monitoredDevice.ForwardingChanged += value; }
            remove { m_monitoredDevice.ForwardingChanged -= value; }
        }
        public event EventHandler<ACDAgentEventArgs> ACDAgentStateChanged
        {
            add { m_monitoredDevice.ACDAgentStateChanged += value; }
            remove { m_monitoredDevice.ACDAgentStateChanged -= value; }
        }
        public event EventHandler<CallConferencedEventArgs> CallConferenced
        {
            add { m_monitoredDevice.CallConferenced += value; }
            remove { m_monitoredDevice.CallConferenced -= value; }
        }
        public event EventHandler<ActivateFeatureEventArgs> FeatureActivationChanged
        {
            add { m_monitoredDevice.FeatureActivationChanged += value; }
            remove { m_monitoredDevice.FeatureActivationChanged -= value; }
        }
        public event EventHandler<CallHeldEventArgs> CallHeld
        {
            add { m_monitoredDevice.CallHeld += value; }
            remove { m_monitoredDevice.CallHeld -= value; }
        }
        public event EventHandler<CallClearedEventArgs> CallCleared
        {
            add { m_monitoredDevice.CallCleared += value; }
            remove { m_monitoredDevice.CallCleared -= value; }
        }
        public event EventHandler<CallOriginatedEventArgs> CallOriginated
        {
            add { m_monitoredDevice.CallOriginated += value; }
            remove { m_monitoredDevice.CallOriginated -= value; }
        }
        public event EventHandler<CallEstablishedEventArgs> CallEstablished
        {
            add { m_monitoredDevice.CallEstablished += value; }
            remove { m_monitoredDevice.CallEstablished -= value; }
        }
        public event EventHandler<CallFailedEventArgs> CallFailed
        {
            add { m_monitoredDevice.CallFailed += value; }
            remove { m_monitoredDevice.CallFailed -= value; }
        }
        public event EventHandler<CallRetreivedEventArgs> CallRetreived
        {
            add { m_monitoredDevice.CallRetreived += value; }
            remove { m_monitoredDevice.CallRetreived -= value; }
        }
        /// <summary>
        /// CallControlEventReceived and MonitorSet have no private handler in the constructor.
        /// Nothing raised on them is logged or passed to m_eventReceiver by this class; callers see
        /// them only by subscribing here.
        /// </summary>
        public event EventHandler<CallControlEventArgs> CallControlEventReceived
        {
            add { m_monitoredDevice.CallControlEventReceived += value; }
            remove { m_monitoredDevice.CallControlEventReceived -= value; }
        }
        /// <summary>
        /// Like CallControlEventReceived, this event reaches only handlers that callers attach
        /// through it.
        /// </summary>
        public event EventHandler<MonitorSetEventArgs> MonitorSet
        {
            add { m_monitoredDevice.MonitorSet += value; }
            remove { m_monitoredDevice.MonitorSet -= value; }
        }
        public event EventHandler<UserIDEventArgs> UserIDChanged
        {
            add { m_monitoredDevice.UserIDChanged += value; }
            remove { m_monitoredDevice.UserIDChanged -= value; }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Every command method follows the same order: write the diagnostic line only when logging
        /// is enabled, passing string.Empty as logEvent's first argument, then forward the call.
        /// MakeCall fills the wrapped device's two trailing string parameters with empty strings,
        /// so callers of this wrapper cannot supply them. For example, MakeCall("1", "2000", "77")
        /// logs MakeCall(1, 2000, 77).
        /// </summary>
        public void MakeCall(string Line, string NumberToCall, string AccountCode)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("MakeCall({0}, {1}, {2})", Line, NumberToCall, AccountCode));
            }
            m_monitoredDevice.MakeCall(Line, NumberToCall, AccountCode, "", "");
        }

        /// <summary>
        /// The digit string is logged exactly as passed and forwarded unchanged, together with the
        /// line.
        /// </summary>
        public void SendDigits(string Line, string Digits)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SendDigits({0}, {1})", Line, Digits));
            }
            m_monitoredDevice.SendDigits(Line, Digits);
        }

        /// <summary>
        /// callID.ID is read only inside the logging branch. With logging on, a null callID throws
        /// a NullReferenceException before anything is forwarded; with logging off, the null is
        /// passed to the wrapped device unchanged. The same holds for every method in this class
        /// that logs callID.ID.
        /// </summary>
        public void ListenInCall(string Line, string SupervisorNumber, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("ListenInCall({0}, {1}, {2})", Line, SupervisorNumber, callID.ID));
            }
            m_monitoredDevice.ListenInCall(Line, SupervisorNumber, callID);
        }

        /// <summary>
        /// mode is an int passed through unchanged and logged as its decimal value, so mode 2
        /// appears as the 2 between the line and the call ID in the log text.
        /// </summary>
        public void CoachCall(string Line, int mode, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("CoachCall({0}, {1}, {2})", Line, mode, callID.ID));
            }
            m_monitoredDevice.CoachCall(Line, mode, callID);
        }

        /// <summary>
        /// Takes the same arguments and logs them the same way as CoachCall; only the name in the
        /// log text and the forwarded method differ.
        /// </summary>
        public void CoachAll(string Line, int mode, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("CoachAll({0}, {1}, {2})", Line, mode, callID.ID));
            }
            m_monitoredDevice.CoachAll(Line, mode, callID);
        }

        public void ClearCall(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("ClearCall({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.ClearCall(Line, callID);
        }
        /// <summary>
        /// Like MakeCall, this passes empty strings for the wrapped device's two trailing string
        /// parameters, so only the line, number and call ID come from the caller.
        /// </summary>
        public void ConsultationCall(string Line, string NumberToCall, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("ConsultationCall({0}, {1}, {2})", Line, NumberToCall, callID.ID));
            }
            m_monitoredDevice.ConsultationCall(Line, NumberToCall, callID, "", "");
        }
        public void AlternateCall(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("AlternateCall({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.AlternateCall(Line, callID);
        }

        public void TransferCall(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("TransferCall({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.TransferCall(Line, callID);
        }

        public void CancelConsCall(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("CancelConsCall({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.CancelConsCall(Line, callID);
        }

        public void ConferenceCall(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("ConferenceCall({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.ConferenceCall(Line, callID);
        }
        public void NewCall(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("NewCall({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.NewCall(Line, callID);
        }
        public void SplitConferenceCall(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SplitConferenceCall({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.SplitConferenceCall(Line, callID);
        }
        /// <summary>
        /// Takes only a line: no call ID is passed, so the null callID case described at
        /// ListenInCall cannot arise here.
        /// </summary>
        public void TradeCall(string Line)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("TradeCall({0})", Line));
            }
            m_monitoredDevice.TradeCall(Line);
        }
        public void AnswerCall(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("AnswerCall({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.AnswerCall(Line, callID);
        }
        /// <summary>
        /// Identifies the ringing call by number rather than by CallID, so logging touches only
        /// strings. A null RingingNumber simply formats as empty text.
        /// </summary>
        public void PickupCall(string Line, string RingingNumber)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("PickupCall({0}, {1})", Line, RingingNumber));
            }
            m_monitoredDevice.PickupCall(Line, RingingNumber);
        }
        public void HoldCall(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("HoldCall({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.HoldCall(Line, callID);
        }
        /// <summary>
        /// Takes both a hold number and a CallID. Both are logged in that order after the line and
        /// then forwarded unchanged.
        /// </summary>
        public void RetreiveCall(string Line, string HoldNumber, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("RetreiveCall({0}, {1}, {2})", Line, HoldNumber, callID.ID));
            }
            m_monitoredDevice.RetreiveCall(Line, HoldNumber, callID);
        }
        public void RedirectCall(string Line, string NewDestination, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("RedirectCall({0}, {1}, {2})", Line, NewDestination, callID.ID));
            }
            m_monitoredDevice.RedirectCall(Line, NewDestination, callID);
        }
        public void SendCallbackMessage(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SendCallbackMessage({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.SendCallbackMessage(Line, callID);
        }
        public void SetCallMeBack(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SetCallMeBack({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.SetCallMeBack(Line, callID);
        }
        public void IntrudeCall(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("IntrudeCall({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.IntrudeCall(Line, callID);
        }
        public void CamponCall(string Line, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("CamponCall({0}, {1})", Line, callID.ID));
            }
            m_monitoredDevice.CamponCall(Line, callID);
        }
        /// <summary>
        /// The account code is written into the log text in plain form, between the line and the
        /// call ID.
        /// </summary>
        public void SetAccountCode(string Line, string AccountCode, CallID callID)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SetAccountCode({0}, {1}, {2})",
                    Line, AccountCode, callID.ID));
            }
            m_monitoredDevice.SetAccountCode(Line, AccountCode, callID);
        }
        /// <summary>
        /// A bool formats as True or False, so SetDNDStatus(true) logs SetDNDStatus(True).
        /// </summary>
        public void SetDNDStatus(bool Enable)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SetDNDStatus({0})",
                    Enable));
            }
            m_monitoredDevice.SetDNDStatus(Enable);
        }
        /// <summary>
        /// Only AgentID and Enable are written to the log; nodeID, pin and baseExtension are
        /// forwarded but left out of the text. For example, SetACDLoginStatus(1, "4001", true, pin,
        /// "2000") logs SetACDLoginStatus(4001, True).
        /// </summary>
        public void SetACDLoginStatus(int nodeID, string AgentID, bool Enable, string pin, string baseExtension)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SetACDLoginStatus({0}, {1})",
                    AgentID, Enable));
            }
            m_monitoredDevice.SetACDLoginStatus(nodeID, AgentID, Enable, pin, baseExtension);
        }

        /// <summary>
        /// Builds the logged group list by appending each entry followed by a comma, so reportingDN
        /// "3000" with groups {"10", "20"} logs AgentJoinGroups(3000,[10,20,] and an empty array
        /// gives []. The loop runs only with logging on. A null array therefore throws there only
        /// in that case, and is otherwise forwarded as is.
        /// </summary>
        public void AgentJoinGroups(string reportingDN, string[] groups)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                System.Text.StringBuilder temp = new System.Text.StringBuilder();
                foreach (string s in groups)
                {
                    temp.AppendFormat("{0},", s);
                }
                CallControlDiagnostic.logEvent(string.Empty, string.Format("AgentJoinGroups({0},[{1}]",
                    reportingDN, temp));
            }
            m_monitoredDevice.AgentJoinGroups(reportingDN, groups);
        }

        /// <summary>
        /// Formats the group list exactly as AgentJoinGroups does, with its own name as the prefix.
        /// The same null-array behaviour applies.
        /// </summary>
        public void AgentLeaveGroups(string reportingDN, string[] groups)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                System.Text.StringBuilder temp = new System.Text.StringBuilder();
                foreach (string s in groups)
                {
                    temp.AppendFormat("{0},", s);
                }
                CallControlDiagnostic.logEvent(string.Empty, string.Format("AgentLeaveGroups({0},[{1}]",
                    reportingDN, temp));
            }
            m_monitoredDevice.AgentLeaveGroups(reportingDN, groups);
        }
        /// <summary>
        /// UserPIN is forwarded but not written to the log; only UserDN and Enable appear in the
        /// text.
        /// </summary>
        public void SetHotDskUsrLoginStatus(string UserDN, string UserPIN, bool Enable)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SetHotDskUsrLoginStatus({0}, {1})",
                    UserDN, Enable));
            }
            m_monitoredDevice.SetHotDskUsrLoginStatus(UserDN, UserPIN, Enable);
        }
        /// <summary>
        /// The DN string is logged unchanged and forwarded as the single argument.
        /// </summary>
        public void CancelReseizeTimer(string UserDN)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("CancelReseizeTimer({0})",
                    UserDN));
            }
            m_monitoredDevice.CancelReseizeTimer(UserDN);
        }


        /// <summary>
        /// Only the device DN is logged. UserPIN goes to the wrapped device but not into the log
        /// text.
        /// </summary>
        public void HotDskUsrTestPin(string HotDeskDeviceDN, string UserPIN)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("HotDskUsrTestPin({0})",
                    HotDeskDeviceDN));
            }
            m_monitoredDevice.HotDskUsrTestPin(HotDeskDeviceDN, UserPIN);
        }

        /// <summary>
        /// Both MKBCode and Enable appear in the log line, with Enable rendered as True or False.
        /// </summary>
        public void SetMKBStatus(string MKBCode, bool Enable)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SetMKBStatus({0}, {1})",
                    MKBCode, Enable));
            }
            m_monitoredDevice.SetMKBStatus(MKBCode, Enable);
        }
        /// <summary>
        /// Like SetDNDStatus, the single flag is logged as True or False and then forwarded.
        /// </summary>
        public void SetAutoAnswerStatus(bool Enable)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SetAutoAnswerStatus({0})",
                    Enable));
            }
            m_monitoredDevice.SetAutoAnswerStatus(Enable);
        }
        /// <summary>
        /// Takes no arguments, so the log text is a fixed string instead of a format call.
        /// </summary>
        public void CancelWorkTimer()
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, "CancelWorkTimer()");
            }
            m_monitoredDevice.CancelWorkTimer();
        }
        /// <summary>
        /// string.Format renders newInfo through its ToString, so the log shows whatever
        /// ForwardingInfo produces there. A null value formats as an empty string and is still
        /// forwarded.
        /// </summary>
        public void AlterForwardingInfo(ForwardingInfo newInfo)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("AlterForwardingInfo({0})",
                    newInfo));
            }
            m_monitoredDevice.AlterForwardingInfo(newInfo);
        }
        /// <summary>
        /// The agent string and the flag are both logged, then forwarded unchanged.
        /// </summary>
        public void SetExternalAgentLoginStatus(string Agent, bool Enable)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SetExternalAgentLoginStatus({0}, {1})",
                    Agent, Enable));
            }
            m_monitoredDevice.SetExternalAgentLoginStatus(Agent, Enable);
        }
        /// <summary>
        /// Like SetHotDskUsrLoginStatus, this leaves UserPIN out of the log while forwarding it.
        /// </summary>
        public void SetExternalHotDskUsrLoginStatus(string UserDN, string UserPIN, bool Enable)
        {
            if (CallControlDiagnostic.LoggingEnabled)
            {
                CallControlDiagnostic.logEvent(string.Empty, string.Format("SetExternalHotDskUsrLoginStatus({0}, {1})",
                    UserDN, Enable));
            }
            m_monitoredDevice.SetExternalHotDskUsrLoginStatus(UserDN, UserPIN, Enable);
        }

        /// <summary>
        /// Acts only when the wrapped device is a RealtimeMonitoredDevice, calling its
        /// HandleServerOnline; for any other implementation it does nothing. It writes no
        /// diagnostic line, even when logging is enabled.
        /// </summary>
        public void MakeMonitoredDeviceDirty()
        {
            //if the server went down, and then up again, the monitored device dictionary could
            //get out of sync, so lets make it dirty, and get it recreated
            if (m_monitoredDevice is jaltaRen.Client.CallControl.Realtime.RealtimeMonitoredDevice)
            {
                ((jaltaRen.Client.CallControl.Realtime.RealtimeMonitoredDevice)m_monitoredDevice).HandleServerOnline();
            }
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Every private handler has the same shape: CallControlDiagnostic.logEvent receives the
        /// event arguments, and its return value, not e itself, is what m_eventReceiver gets. No
        /// LoggingEnabled check is made here, so logEvent runs for every event. The sender argument
        /// is ignored.
        /// </summary>
        private void m_monitoredDevice_ResilientDevice(object sender, ResilientDeviceEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_UserIDChanged(object sender, UserIDEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }

        /// <summary>
        /// InService, OutOfService and WorkTimerExpired all carry plain CallEventArgs, so a literal
        /// event name is passed along with e. That name keeps the three apart in what logEvent
        /// produces and forwards.
        /// </summary>
        private void m_monitoredDevice_InService(object sender, CallEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent("InService", e));
        }

        private void m_monitoredDevice_OutOfService(object sender, CallEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent("OutOfService", e));
        }
        /// <summary>
        /// Uses the same name-taking logEvent overload as InService and OutOfService, with its own
        /// literal name.
        /// </summary>
        private void m_monitoredDevice_WorkTimerExpired(object sender, CallEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent("WorkTimerExpired", e));
        }
        private void m_monitoredDevice_RemotePartyUpdated(object sender, RemotePartyUpdatedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_ForwardingChanged(object sender, ForwardingChangedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_FeatureActivationChanged(object sender, ActivateFeatureEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_ExtensionInUse(object sender, ExtensionInUseEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_DeviceDropped(object sender, DeviceDroppedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_ConferenceHeld(object sender, ConferenceHeldEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_CallTransferred(object sender, CallTransferredEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_CallRetreived(object sender, CallRetreivedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }

        private delegate void callRecievedMethod(CallReceivedEvent eventData);

        /// <summary>
        /// Forwards the received call the same way as the other handlers, through logEvent to the
        /// receiver.
        /// </summary>
        private void m_monitoredDevice_CallReceived(object sender, CallReceivedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_CallQueued(object sender, CallQueuedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_CallOriginated(object sender, CallOriginatedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_CallHeld(object sender, CallHeldEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_CallFailed(object sender, CallFailedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_CallEstablished(object sender, CallEstablishedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_CallDiverted(object sender, CallDivertedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }

        private void m_monitoredDevice_CallDelivered(object sender, CallDeliveredEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }

        private void m_monitoredDevice_CallConferenced(object sender, CallConferencedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_CallCleared(object sender, CallClearedEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        private void m_monitoredDevice_ACDAgentStateChanged(object sender, ACDAgentEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        /// <summary>
        /// This handler was the first one hooked in the constructor and forwards exactly like every
        /// handler above it.
        /// </summary>
        private void m_monitoredDevice_AccountCodeSet(object sender, AccountCodeSetEventArgs e)
        {
            m_eventReceiver.ReceiveCallControlEvent(CallControlDiagnostic.logEvent(e));
        }
        #endregion
    }
}
