using System;
using System.Collections.Generic;

using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Client.CallControl.Mitai {
    public class DirectMitaiMonitoredDevice : IMonitoredDevice {

        // Events //
        public event EventHandler<CallControlEventArgs> CallControlEventReceived;
        public event EventHandler<CallClearedEventArgs> CallCleared;
        public event EventHandler<CallConferencedEventArgs> CallConferenced;
        public event EventHandler<CallDivertedEventArgs> CallDiverted;
        public event EventHandler<CallDeliveredEventArgs> CallDelivered;
        public event EventHandler<CallEstablishedEventArgs> CallEstablished;
        public event EventHandler<CallFailedEventArgs> CallFailed;
        public event EventHandler<CallHeldEventArgs> CallHeld;
        public event EventHandler<CallOriginatedEventArgs> CallOriginated;
        public event EventHandler<CallQueuedEventArgs> CallQueued;
        public event EventHandler<CallReceivedEventArgs> CallReceived;
        public event EventHandler<CallRetreivedEventArgs> CallRetreived;
        public event EventHandler<CallTransferredEventArgs> CallTransferred;
        public event EventHandler<AccountCodeSetEventArgs> AccountCodeSet;
        public event EventHandler<ACDAgentEventArgs> ACDAgentStateChanged;
        public event EventHandler<ConferenceHeldEventArgs> ConferenceHeld;
        public event EventHandler<DeviceDroppedEventArgs> DeviceDropped;
        public event EventHandler<ExtensionInUseEventArgs> ExtensionInUse;
        public event EventHandler<ActivateFeatureEventArgs> FeatureActivationChanged;
        public event EventHandler<ForwardingChangedEventArgs> ForwardingChanged;
        public event EventHandler<CallEventArgs> InService;
        public event EventHandler<CallEventArgs> OutOfService;
        public event EventHandler<RemotePartyUpdatedEventArgs> RemotePartyUpdated;
        public event EventHandler<CallEventArgs> WorkTimerExpired;
        public event EventHandler<MonitorSetEventArgs> MonitorSet;
        public event EventHandler<UserIDEventArgs> UserIDChanged;
        public event EventHandler<ResilientDeviceEventArgs> ResilientDevice;

        // Private members //
        private DirectMitaiCallControlClient m_parentClient;

        private KeyValuePair<string, int>[] m_lines;
        private bool m_isFeatureStateDirty;
        private bool m_isAutoAnswer;
        private bool m_isDNDActive;
        private bool m_isMkbActive;
        private bool m_isMsgWaiting;
        private bool m_isWorkTimerActive;
        private string m_hotDeskingUserID;
        private string m_registrationDN;
        private bool m_isReseizeTimerActive;

        private HotDeskUserType m_hotDeskUserType;

        private CallConferencedEvent m_waitingConferencedEvent;

        private Dictionary<string, EventState> m_monitorState;
        private object m_monitorStateLock;

        Dictionary<string, jaltaRen.CallControl.Events.EventState> m_cachedMonitorState;

        #region IMonitoredDevice public properties

        /// <summary>
        /// Feature-state properties query the server through the parent client, and only while the
        /// cache is marked dirty. The cache starts out dirty and is marked dirty again when the
        /// extension or server comes back in service. SetPhoneFeatureState clears the mark.
        /// </summary>
        public string ACDAgent {
            get {
                if(m_isFeatureStateDirty) {
                    m_parentClient.GetExtensionInfo(this);
                }
                return m_acdAgent;
            }
        }

        public string ActiveMKBCode {
            get {
                if(m_isFeatureStateDirty) {
                    m_parentClient.GetExtensionInfo(this);
                }
                return m_activeMkbCode;
            }
        }

        public bool AutoAnswer {
            get {
                if(m_isFeatureStateDirty) {
                    m_parentClient.GetExtensionInfo(this);
                }
                return m_isAutoAnswer;
            }
        }

        /// <summary>
        /// Each read asks the server. There is no caching here.
        /// </summary>
        public ForwardingInfo Forwarding {
            get {
                return QueryForwardingInfo();
            }
        }

        public bool IsDNDActive {
            get {
                if(m_isFeatureStateDirty) {
                    m_parentClient.GetExtensionInfo(this);
                }
                return m_isDNDActive;
            }
        }

        public bool IsMKBActive {
            get {
                if(m_isFeatureStateDirty) {
                    m_parentClient.GetExtensionInfo(this);
                }
                return m_isMkbActive;
            }
        }

        public bool IsMsgWaiting {
            get {
                if(m_isFeatureStateDirty) {
                    m_parentClient.GetExtensionInfo(this);
                }
                return m_isMsgWaiting;
            }
        }

        /// <summary>
        /// Changes only through reseize-timer feature events, never through a server query.
        /// </summary>
        public bool IsReseizeTimerActive {
            get {
                return m_isReseizeTimerActive;
            }
        }

        public HotDeskUserType HotDeskUserType {
            get {
                return m_hotDeskUserType; 
            }
            set {
                m_hotDeskUserType = value;
            }
        }

        public KeyValuePair<string, int>[] Lines {
            get {
                return m_lines;
            }
            internal set {
                m_lines = value;
            }
        }

        /// <summary>
        /// Set from the flag carried by clear, drop and transfer events, and cleared when the
        /// timer-expired event arrives.
        /// </summary>
        public bool WorkTimerActive {
            get { return m_isWorkTimerActive; }
        }

        #endregion IMonitoredDevice public properties

        #region IClientDevice Members

        /// <summary>
        /// Always -1, because this device is not tied to a node.
        /// </summary>
        public int NodeID { get { return -1; } }

        /// <summary>
        /// Every known line gets an entry, with EVENT_INVALID for lines that have had no
        /// monitor-set event yet. The copy returned is built on the first read and returned again
        /// on later reads.
        /// </summary>
        public IDictionary<string, EventState> MonitorState {
            get {
                lock(m_monitorState) {
                    // This assumes Lines has been assigned. A null array throws here.
                    for(int i=0; i != m_lines.Length; ++i) {
                        if(!m_monitorState.ContainsKey(m_lines[i].Key)) {
                            m_monitorState[m_lines[i].Key] = jaltaRen.CallControl.Events.EventState.INVALID;
                        }
                    }

                    if(m_cachedMonitorState == null) {
                        m_cachedMonitorState = new Dictionary<string, jaltaRen.CallControl.Events.EventState>(m_monitorState);
                    }
                    return m_cachedMonitorState;
                }
            }
        }

        public string HotDeskingUserID {
            get {
                if(m_isFeatureStateDirty) {
                    m_parentClient.GetExtensionInfo(this);
                }
                return m_hotDeskingUserID; 
            }
        }

        public string RegistrationDN {
            get {
                if(m_isFeatureStateDirty) {
                    m_parentClient.GetExtensionInfo(this);
                }
                return m_registrationDN; 
            }
        }        

        /// <summary>
        /// The logged in HotDesk user is currently logged not logged in as an agent.
        /// </summary>
        public bool IsExtHotDeskUser {
            get {
                // A hot-desk user of type EHDU who is not also logged in as an agent. Reading
                // ACDAgent may trigger a server query.
                return HotDeskUserType == HotDeskUserType.External && (ACDAgent == null || ACDAgent == string.Empty); 
            }
        }

        /// <summary>
        /// The logged in HotDesk user is currently logged in as an agent.
        /// </summary>
        public bool IsExtHotDeskAgent {
            get {
                // The complement of IsExtHotDeskUser among EHDU users. It needs a non-empty agent
                // ID.
                return HotDeskUserType == HotDeskUserType.External && ACDAgent != null && ACDAgent != string.Empty;
            }
        }

        #endregion IClientDevice Members

        /// <summary>
        /// The first line is the prime line, and every request to the server is addressed by it. An
        /// empty Lines array throws here.
        /// </summary>
        internal string PrimeLine { get { return m_lines[0].Key; } }

        internal DirectMitaiCallControlClient ParentClient {
            get { return m_parentClient; }
            set { m_parentClient = value; }
        }

        /// <summary>
        /// The parent must be assigned through ParentClient before any action or dirty property
        /// read, because these dereference it.
        /// </summary>
        public DirectMitaiMonitoredDevice() : this(null) {
        }

        internal DirectMitaiMonitoredDevice(DirectMitaiCallControlClient parent) {
            m_parentClient = parent;
            m_waitingConferencedEvent = null;
            m_monitorStateLock = new object();
            m_monitorState = new Dictionary<string, EventState>();
            // Starts dirty so the first feature-property read fetches the real state from the
            // server.
            m_isFeatureStateDirty = true;
        }

        #region Public Methods

        /// <summary> Alter the forwarding information associated with a device.
        ///- <param name="newInfo">The new forwarding info</param> </summary>
        public void AlterForwardingInfo(ForwardingInfo newInfo) {
            m_parentClient.AlterForwardingInfo(PrimeLine, newInfo);
        }

        /// <summary> Alternates calls.
        ///- <param name="Line">The line device to alternate on</param>
        ///- <param name="callID">The call ID containing the call to alternate; null if only one call - otherwise undefined</param> </summary>
        public void AlternateCall(string Line, CallID callID) {
            m_parentClient.AlternateCall(PrimeLine, Line, callID);
        }

        /// <summary> Answers a call.
        ///- <param name="Line">The line device on which to act</param>
        ///- <param name="callID">The call ID to answer if multiple calls; null if only one call - otherwise undefined</param> </summary>
        public void AnswerCall(string Line, CallID callID) {
            m_parentClient.AnswerCall(PrimeLine, Line, callID);
        }

        /// <summary> Camps from the current phone to another phone.
        ///- <param name="Line">The line device to camp from</param>
        ///- <param name="callID">The call ID to camp or null if one call and to camp it; - otherwise its undefined hence use it only If there is one call and the camp must be done on the call</param> </summary>
        public void CamponCall(string Line, CallID callID) {
            m_parentClient.CamponCall(PrimeLine, Line, callID);
        }

        /// <summary> Cancels a consultation call.
        ///- <param name="Line">The line device to cancel on</param>
        ///- <param name="callID">The call ID to cancel the consultation call; null if only one call - otherwise undefined</param> </summary>
        public void CancelConsCall(string Line, CallID callID) {
            m_parentClient.CancelConsCall(PrimeLine, Line, callID);
        }

        /// <summary> Cancels the work timer if possible.
        /// During an ACD call, this allows this phone to possibly accept an ACD call directly after the call, rather than enter wrap. 
        /// </summary>
        public void CancelWorkTimer() {
            m_parentClient.CancelWorkTimer(PrimeLine);
        }

        /// <summary> Clears a call.
        ///- <param name="Line">The line device to clear the call on</param>
        ///- <param name="callID">The call ID to clear; null if only one call - otherwise undefined</param> </summary>
        public void ClearCall(string Line, CallID callID) {
            m_parentClient.ClearCall(PrimeLine, Line, callID);
        }

        /// <summary> Conference calls.
        ///- <param name="Line">The line device to act on</param>
        ///- <param name="callID">The call ID if multiple calls; null if only one call - otherwise undefined</param> </summary>
        public void ConferenceCall(string Line, CallID callID) {
            m_parentClient.ConferenceCall(PrimeLine, Line, callID);
        }

        /// <summary> Consultation call.
        ///- <param name="Line">The line device to set the consultation call on</param>
        ///- <param name="NumberToCall">The number to dial</param> 
        /// - <param name="callID">The call ID to act on or null if one call and that has to be acted on - otherwise its undefined</param>
        /// - <param name="callerName">Name of the caller.</param>
        /// - <param name="callerNumber">The CLID of the caller.</param>
        /// </summary>
        public void ConsultationCall(string Line, string NumberToCall, CallID callID, string callerName = "", string callerNumber = "") {
            m_parentClient.ConsultationCall(PrimeLine, Line, NumberToCall, callID, callerName, callerNumber);
        }

        /// <summary> Hold call.
        ///- <param name="Line">The line device to hold</param>
        ///- <param name="callID">Call ID to act on if both multiple calls; null if only one call - otherwise undefined</param> </summary>
        public void HoldCall(string Line, CallID callID) {
            m_parentClient.HoldCall(PrimeLine, Line, callID);
        }

        /// <summary> Intrudes on a call.
        ///- <param name="Line">The line device to intrude on</param>
        ///- <param name="callID">The call ID; null if only one call - otherwise undefined</param> </summary>
        public void IntrudeCall(string Line, CallID callID) {
            m_parentClient.IntrudeCall(PrimeLine, Line, callID);
        }

        /// <summary> Listen in on a call from a supervisor.
        ///- <param name="Line">The line device to listen on</param>
        ///- <param name="SupervisorNumber">The supervisors number which starts the call</param>
        ///- <param name="callID">The call ID</param> </summary>
        public void ListenInCall(string Line, string SupervisorNumber, CallID callID) {
            m_parentClient.ListenInCall(PrimeLine, Line, SupervisorNumber, callID);
        }

        public void CoachCall(string Line, int mode, CallID callID) {
            m_parentClient.CoachCall(PrimeLine, Line, mode, callID);
        }

        public void CoachAll(string Line, int mode, CallID callID) {
            m_parentClient.CoachAll(PrimeLine, Line, mode, callID);
        }

        /// <summary> Make a call.
        ///- <param name="NumberToCall">The number to dial</param>
        ///- <param name="Line">The line device to make the call on</param> </summary>
        public void MakeCall(string Line, string NumberToCall) {
            // Passes a null account code, and the three-argument overload supplies empty caller
            // name and number.
            MakeCall(Line, NumberToCall, null);
        }
        
        public void MakeCall(string Line, string NumberToCall, string AccountCode, string callerName, string callerNumber) {
            m_parentClient.MakeCall(PrimeLine, Line, NumberToCall, AccountCode, callerName, callerNumber);
        }

        public void MakeCall(string Line, string NumberToCall, string AccountCode) {
            m_parentClient.MakeCall(PrimeLine, Line, NumberToCall, AccountCode, String.Empty, String.Empty);
        }

        /// <summary> New call.
        /// Equivalent of an off hook action on a phone
        ///- <param name="Line">The line device to set a new call on</param>
        ///- <param name="callID">The call ID</param> </summary>
        public void NewCall(string Line, CallID callID) {
            m_parentClient.NewCall(PrimeLine, Line, callID);
        }

        /// <summary> Pickup call.
        ///- <param name="Line">The line device to pickup the call on</param>
        ///- <param name="RingingNumber">The number which is ringing to pickup</param> </summary>
        public void PickupCall(string Line, string RingingNumber) {
            m_parentClient.PickupCall(PrimeLine, Line, RingingNumber);
        }

        public ForwardingInfo QueryForwardingInfo() {
            return m_parentClient.QueryForwardingInfo(PrimeLine);
        }

        /// <summary> Redirect call.
        /// Directs a call to a newly specified number, does not require consultation after it is activated (see spec.)
        /// Equivalent of a single button transfer - mitai
        ///- <param name="Line">The line device to redirect</param>
        ///- <param name="NewDestination">The number to redirect the call to</param>
        ///- <param name="callID">The call ID to redirect; null if only one call to redirect - otherwise undefined</param>
        /// </summary>
        public void RedirectCall(string Line, string NewDestination, CallID callID) {
            m_parentClient.RedirectCall(PrimeLine, Line, NewDestination, callID);
        }

        /// <summary> Retreive call.
        ///- <param name="Line">The line device to retreive on</param>
        ///- <param name="HoldNumber">The number holding the call</param>
        ///- <param name="callID">The call ID to retreive; null if only one call-otherwise undefined</param> </summary>
        public void RetreiveCall(string Line, string HoldNumber, CallID callID) {
            m_parentClient.RetreiveCall(PrimeLine, Line, HoldNumber, callID);
        }

        /// <summary> Mimics the the callback key on the phone.
        ///- <param name="Line">The line device to activate the callback messaging for</param>
        ///- <param name="callID">The callID or null for a stand alone device; undefined otherwise</param> </summary>
        public void SendCallbackMessage(string Line, CallID callID) {
            m_parentClient.SendCallbackMessage(PrimeLine, Line, callID);
        }

        /// <summary> Sends the digits the user presses in response to a call.
        ///- <param name="Line">The line device to send the digits to</param>
        ///- <param name="Digits">The digits pressed by the user in response to the call</param> </summary>
        public void SendDigits(string Line, string Digits) {
            m_parentClient.SendDigits(PrimeLine, Line, Digits);
        }

        /// <summary> Sets the account code of the call.
        ///- <param name="Line">The line device to act on</param>
        ///- <param name="AccountCode">The account code</param>
        ///- <param name="callID">The call ID to act on; null if one call - otherwise undefined</param> </summary>
        public void SetAccountCode(string Line, string AccountCode, CallID callID) {
            m_parentClient.SetAccountCode(PrimeLine, Line, AccountCode, callID);
        }

        /// <summary> Sets the Automatic Call Distribution agent login status.
        ///- <param name="nodeID">The node the agent is at</param>
        ///- <param name="AgentID">The agents ID; null to log out - otherwise it is required to log in</param>
        ///- <param name="pin">The agents PIN used to authenticate the login at the phone (Call Manager requirement on login only; ignored on logout)</param>
        ///- <param name="baseExtension">The phones base extension (for the node); null to log out - otherwise it is required to log in</param> </summary>
        public void SetACDLoginStatus(int nodeID, string AgentID, bool Enable, string pin, string baseExtension) {
            m_parentClient.SetACDLoginStatus(PrimeLine, AgentID, Enable);
        }

        /// <summary> Sets the Hot Desking User login status.
        /// hotdesk user login.
        ///- <param name="UserDN">The hot deskers DN</param>
        ///- <param name="UserPIN">The users PIN; null to log out - otherwise it is required to log in</param>
        ///- <param name="Enable">True to enable the status, false to disable</param>
        /// </summary>
        public void SetHotDskUsrLoginStatus(string UserDN, string UserPIN, bool Enable) {
            m_parentClient.SetHotDskUsrLoginStatus(PrimeLine, UserDN, UserPIN, Enable);
        }

        public void SetExternalAgentLoginStatus(string UserDN, bool Enable) {
            m_parentClient.SetExternalAgentLoginStatus(PrimeLine, UserDN, Enable);
        }

        public void SetExternalHotDskUsrLoginStatus(string UserDN, string UserPIN, bool Enable) {
            m_parentClient.SetExternalHotDskUsrLoginStatus(PrimeLine, UserDN, UserPIN, Enable);
        }

        public void CancelReseizeTimer(string UserDN) {
            m_parentClient.CancelReseizeTimer(PrimeLine, UserDN);
        }

        public void HotDskUsrTestPin(string HotDeskDeviceDN, string UserPIN) {
            m_parentClient.HotDskUsrTestPin(PrimeLine, HotDeskDeviceDN, UserPIN);
        }

        /// <summary> Sets the auto answer status
        ///- <param name="Enable">True to enable autoanswering; false to disable autoanswering</param> </summary>
        public void SetAutoAnswerStatus(bool Enable) {
            m_parentClient.SetAutoAnswerStatus(PrimeLine, Enable);
        }

        /// <summary> Sets the callback status on a call.
        /// - <param name="Line">The line device to activate the callback messaging for</param>
        ///- <param name="callID">The callID or null for a stand alone device; undefined otherwise</param> </summary>
        public void SetCallMeBack(string Line, CallID callID) {
            m_parentClient.SetCallMeBack(PrimeLine, Line, callID);
        }

        /// <summary> Sets the DND status.
        ///- <param name="Enable">True to enable DND; false to disable DND</param> </summary>
        public void SetDNDStatus(bool Enable) {
            m_parentClient.SetDNDStatus(PrimeLine, Enable);
        }

        /// <summary> Sets the MKB status on a call.
        ///- <param name="MKBCode">A valid MKB code to set if enabling; ignored (should be null) if disabling </param>
        ///- <param name="Enable">True to enable MKB; false to disable MKB</param> </summary>
        public void SetMKBStatus(string MKBCode, bool Enable) {
            m_parentClient.SetMKBStatus(PrimeLine, MKBCode, Enable);
        }

        /// <summary> Split conferences.
        ///- <param name="Line">The line device to split</param>
        ///- <param name="callID">The call ID to split; null if only one call - otherwise undefined</param> </summary>
        public void SplitConferenceCall(string Line, CallID callID) {
            m_parentClient.SplitConferenceCall(PrimeLine, Line, callID);
        }

        /// <summary> Trade calls.
        ///- <param name="Line">The line device to fetch the consultation call from</param> </summary>
        public void TradeCall(string Line) {
            m_parentClient.TradeCall(PrimeLine, Line);
        }

        /// <summary> Transfer calls - equivalent of pressing transfer, then redirect. Used for three step transfers.
        ///- <param name="Line">The line device to act on</param>
        ///- <param name="callID">The call ID of which to transfer; null if one call - otherwise undefined</param> </summary>
        public void TransferCall(string Line, CallID callID) {
            m_parentClient.TransferCall(PrimeLine, Line, callID);
        }

        /// <summary>
        /// Queries the server directly and refreshes every cached feature, which also clears the
        /// dirty mark.
        /// </summary>
        public void UpdateFeatureState() {
            SetPhoneFeatureState(m_parentClient.QueryExtensionFeatures(PrimeLine));
        }

        public void GetExtensionInfo() {
        }

        public void AgentJoinGroups(string id, string[] groups) {
        }

        public void AgentLeaveGroups(string id, string[] groups) {
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Overwrites all cached features at once. The make-busy code, the reseize timer, the work
        /// timer and the hot-desk user type are not part of the server's feature state and stay as
        /// they are.
        /// </summary>
        internal void SetPhoneFeatureState(jaltaRen.Interfaces.MiTAI.IMiTAIReturn_ExtnFeatureState extnFeatureState) {
            m_acdAgent = extnFeatureState.AgentLoggedIn;
            m_isAutoAnswer = extnFeatureState.IsAutoAnswer;
            m_isDNDActive = extnFeatureState.IsDND;
            m_isMkbActive = extnFeatureState.IsMakeBusy;
            m_isMsgWaiting = extnFeatureState.IsMessageWaiting;
            m_hotDeskingUserID = extnFeatureState.HotDeskUserDN;
            m_registrationDN = extnFeatureState.RegistrationDN;
            m_isFeatureStateDirty = false;
        }

        internal void HandleMitaiEvent(BaseCallControlEvent callControlEvent) {
            const string sMet = "MitaiMonitoredDevice - HandleMitaiEvent";

            // The line DN, when present, replaces the event's DN before any handling. Consumers,
            // the monitor-state table and the logging below then see the line the event happened
            // on rather than the device DN.
            if(callControlEvent.LineDN != null && callControlEvent.LineDN != String.Empty) {
                callControlEvent.DN = callControlEvent.LineDN;
            }

            // While a conference-begin event is held back, each following conference-member event
            // is added to it, and the whole conference event is raised only once the member count
            // reaches the party count the begin event announced. For example, a begin event with a
            // party count of 3 is raised after the third member event, and not before.
            if(m_waitingConferencedEvent != null) {
                if(callControlEvent.EventType == EventType.CallConferenceMemberEvent) {
                    CallConferenceMemberEvent conferenceMemberEvent = (CallConferenceMemberEvent) callControlEvent;
                    m_waitingConferencedEvent.ConferenceMemberCollection.Add(conferenceMemberEvent.ConferenceMemberInfo);
                    if(m_waitingConferencedEvent.ConferenceMemberCollection.Count == m_waitingConferencedEvent.PartyMemberCount) {
                        FireCallControlEvent(m_waitingConferencedEvent);
                        m_waitingConferencedEvent = null;
                    }
                    // Member events are consumed here and never raised on their own, whether or
                    // not they complete the held conference event.
                    return;
                } else {
                    String reason = String.Format("Unexpected event type - Expected:[{0}] Actual:[{1}]", EventType.CallConferenceMemberEvent, callControlEvent.EventType);
                    FireCallControlEvent(m_waitingConferencedEvent);
                    m_waitingConferencedEvent = null;
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, "{0} - {1}", sMet, reason);
                }
            }


            // Cached feature state is updated before the event is raised. Handlers that read this
            // device's properties during the event then see the state the event reports.
            switch(callControlEvent.EventType) {
                case EventType.CallClearedEvent:
                    m_isWorkTimerActive = ((CallClearedEvent) callControlEvent).IsWorkTimerActive;
                    break;
                case EventType.DeviceDroppedEvent:
                    m_isWorkTimerActive = ((DeviceDroppedEvent) callControlEvent).IsWorkTimerActive;
                    break;
                case EventType.CallTransferredEvent:
                    m_isWorkTimerActive = ((CallTransferredEvent) callControlEvent).IsWorkTimerActive;
                    break;
                case EventType.CallConferencedEvent:
                    CallConferencedEvent conferenceBeginEvent = (CallConferencedEvent) callControlEvent;
                    // The begin event is stored rather than raised. It is raised later from the
                    // block above, once its member events have arrived. A second begin event
                    // arriving before the first completes goes through the block above first,
                    // which raises the earlier one.
                    m_waitingConferencedEvent = conferenceBeginEvent;
                    return;
                // A member event reaches this point only when no conference event is waiting. It
                // is dropped because it has nothing to attach to.
                case EventType.CallConferenceMemberEvent:
                    //Dont send these independant of the associated conference event
                    return;
                case EventType.WorkTimerExpiredEvent:
                    m_isWorkTimerActive = false;
                    break;
                case EventType.ACDAgentFeatureEvent:
                    ACDAgentFeatureEvent acdAgentEvent = (ACDAgentFeatureEvent) callControlEvent;
                    // Only agent-type ACD feature events change the cached agent, but all ACD
                    // feature events are still raised below.
                    if(acdAgentEvent.FeatureType != AgentFeatureType.ACDAgentFeature) {
                        break;
                    }

                    // States other than in-service and out-of-service leave the cached agent
                    // unchanged.
                    switch(acdAgentEvent.State) {
                        case FeatureState.FeatureEnabled:
                            m_acdAgent = acdAgentEvent.AgentID;
                            break;
                        // Logging an agent out also clears make-busy in the cache, with no
                        // separate make-busy event needed.
                        case FeatureState.FeatureDisabled:
                            m_acdAgent = "";
                            m_isMkbActive = false;
                            break;
                    }
                    break;

                case EventType.ActivateFeatureEvent: // Handle phone state changes where we can and send appropriate FirePhoneState*() //
                    ActivateFeatureEvent activateFeatureEvent = (ActivateFeatureEvent) callControlEvent;
                    switch(activateFeatureEvent.FeatureType) {
                        case ActivateFeatureType.AutoAnswerFeature:
                            m_isAutoAnswer = (activateFeatureEvent.State == FeatureState.FeatureEnabled);
                            break;
                        case ActivateFeatureType.DNDFeature:
                            m_isDNDActive = (activateFeatureEvent.State == FeatureState.FeatureEnabled);
                            break;
                        case ActivateFeatureType.MakeBusyFeature:
                            m_isMkbActive = (activateFeatureEvent.State == FeatureState.FeatureEnabled);
                            break;
                        // The profile feature carries the make-busy code rather than an on/off
                        // state, so it sets the active code and leaves the make-busy flag alone.
                        case ActivateFeatureType.FEATURE_TYPE_PROFILE:
                            m_activeMkbCode = activateFeatureEvent.MakeBusyCode.ToString();
                            break;
                        case ActivateFeatureType.MessageWaitingIndicatorFeature:
                            m_isMsgWaiting = (activateFeatureEvent.State == FeatureState.FeatureEnabled);
                            break;
                        case ActivateFeatureType.ReseizeTimerFeature:
                            m_isReseizeTimerActive = (activateFeatureEvent.State == FeatureState.FeatureEnabled);
                            break;
                    }
                    break;
                case EventType.OutOfServiceEvent:
                    Logger.Log(Level.INFO, "{0} - Phone out of service event received - DN:[{1}]", sMet, callControlEvent.DN);
                    break;
                case EventType.InServiceEvent:
                    Logger.Log(Level.DEBUG, "{0} - Phone in service event received - DN:[{1}]", sMet, callControlEvent.DN);
                    // An extension coming back into service may have changed features while it was
                    // out, so the next property read requeries them from the server.
                    m_isFeatureStateDirty = true;
                    break;
                case EventType.MonitorSetEvent:
                    MonitorSetEvent monitorSetEvent = (MonitorSetEvent) callControlEvent;
                    // Monitor-set events record their state per line DN, which feeds MonitorState.
                    m_monitorState[monitorSetEvent.DN] = monitorSetEvent.EventState;
                    break;
                case EventType.UserIDFeatureEvent:
                    UserIDFeatureEvent hotDeskEvent = (UserIDFeatureEvent) callControlEvent;
                    // Only user-type events change hot-desk state. A hot-desk login stores the
                    // hot-desk user in the same field as the ACD agent, so ACDAgent reports it
                    // too.
                    if(hotDeskEvent.FeatureType == UserIDFeatureType.HotDeskUserFeature) {
                        switch(hotDeskEvent.State) {
                            case FeatureState.FeatureEnabled:
                                //for Hot Desking
                                this.m_acdAgent = hotDeskEvent.HotDeskingUser;
                                this.m_registrationDN = hotDeskEvent.RegistrationDN;
                                this.m_hotDeskUserType = hotDeskEvent.UserType;
                                break;
                            // Logout resets the type to NONE, which makes IsExtHotDeskUser and
                            // IsExtHotDeskAgent both false.
                            case FeatureState.FeatureDisabled:
                                this.m_acdAgent = "";
                                this.m_registrationDN = "";
                                this.m_hotDeskUserType = HotDeskUserType.NillType;
                                break;
                        }
                    }
                    break;
            }
            // Every event that is not held back or swallowed above is raised, including types the
            // switch does not handle.
            this.FireCallControlEvent(callControlEvent);
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// The event-specific handler is raised first, then the generic CallControlEventReceived
        /// for every event, including types with no specific handler. Each handler is tested for
        /// null first, so unsubscribed events are skipped.
        /// </summary>
        private void FireCallControlEvent(BaseCallControlEvent mitaiEvent) {
            // The DN, possibly replaced by the line DN earlier, is the source passed to handlers
            // that take one.
            string src = mitaiEvent.DN;
            switch(mitaiEvent.EventType) {
                case EventType.AccountCodeSetEvent:
                    if(AccountCodeSet != null) {
                        AccountCodeSet(this, new AccountCodeSetEventArgs(src, (AccountCodeSetEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallClearedEvent:
                    if(CallCleared != null) {
                        CallCleared(this, new CallClearedEventArgs(src, (CallClearedEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallDeliveredEvent:
                    if(CallDelivered != null) {
                        CallDelivered(this, new CallDeliveredEventArgs(src, (CallDeliveredEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallDivertedEvent:
                    if(CallDiverted != null) {
                        CallDiverted(this, new CallDivertedEventArgs(src, (CallDivertedEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallEstablishedEvent:
                    if(CallEstablished != null) {
                        CallEstablished(this, new CallEstablishedEventArgs(src, (CallEstablishedEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallFailedEvent:
                    if(CallFailed != null) {
                        CallFailed(this, new CallFailedEventArgs(src, (CallFailedEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallHeldEvent:
                    if(CallHeld != null) {
                        CallHeld(this, new CallHeldEventArgs(src, (CallHeldEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallOriginatedEvent:
                    if(CallOriginated != null) {
                        CallOriginated(this, new CallOriginatedEventArgs(src, (CallOriginatedEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallQueuedEvent:
                    if(CallQueued != null) {
                        CallQueued(this, new CallQueuedEventArgs(src, (CallQueuedEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallReceivedEvent:
                    if(CallReceived != null) {
                        CallReceived(this, new CallReceivedEventArgs(src, (CallReceivedEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallRetrievedEvent:
                    if(CallRetreived != null) {
                        CallRetreived(this, new CallRetreivedEventArgs(src, (CallRetrievedEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallTransferredEvent:
                    if(CallTransferred != null) {
                        CallTransferred(this, new CallTransferredEventArgs(src, (CallTransferredEvent) mitaiEvent));
                    }
                    break;
                case EventType.CallConferencedEvent:
                    if(CallConferenced != null) {
                        CallConferenced(this, new CallConferencedEventArgs(src, (CallConferencedEvent) mitaiEvent));
                    }
                    break;
                case EventType.ConferenceHeldEvent:
                    if(ConferenceHeld != null) {
                        ConferenceHeld(this, new ConferenceHeldEventArgs(src, (ConferenceHeldEvent) mitaiEvent));
                    }
                    break;
                case EventType.DeviceDroppedEvent:
                    if(DeviceDropped != null) {
                        DeviceDropped(this, new DeviceDroppedEventArgs(src, (DeviceDroppedEvent) mitaiEvent));
                    }
                    break;
                case EventType.ExtensionInUseEvent:
                    if(ExtensionInUse != null) {
                        ExtensionInUse(this, new ExtensionInUseEventArgs(src, (ExtensionInUseEvent) mitaiEvent));
                    }
                    break;
                case EventType.InServiceEvent:
                    if(InService != null) {
                        InService(this, new CallEventArgs(mitaiEvent));
                    }
                    break;
                case EventType.OutOfServiceEvent:
                    if(OutOfService != null) {
                        OutOfService(this, new CallEventArgs(mitaiEvent));
                    }
                    break;
                case EventType.RemotePartyUpdateEvent:
                    if(RemotePartyUpdated != null) {
                        RemotePartyUpdated(this, new RemotePartyUpdatedEventArgs(src, (RemotePartyUpdateEvent) mitaiEvent));
                    }
                    break;
                case EventType.WorkTimerExpiredEvent:
                    if(WorkTimerExpired != null) {
                        WorkTimerExpired(this, new CallEventArgs(mitaiEvent));
                    }
                    break;
                case EventType.ACDAgentFeatureEvent:
                    if(ACDAgentStateChanged != null) {
                        ACDAgentStateChanged(this, new ACDAgentEventArgs((ACDAgentFeatureEvent) mitaiEvent));
                    }
                    break;
                case EventType.ActivateFeatureEvent:
                    if(FeatureActivationChanged != null) {
                        FeatureActivationChanged(this, new ActivateFeatureEventArgs((ActivateFeatureEvent) mitaiEvent));
                    }
                    break;
                case EventType.ForwardFeatureEvent:
                    if(ForwardingChanged != null) {
                        ForwardingChanged(this, new ForwardingChangedEventArgs((ForwardFeatureEvent) mitaiEvent));
                    }
                    break;
                case EventType.MonitorSetEvent:
                    if(MonitorSet != null) {
                        MonitorSet(this, new MonitorSetEventArgs((MonitorSetEvent) mitaiEvent));
                    }
                    break;
                case EventType.UserIDFeatureEvent:
                    if(UserIDChanged != null) {
                        UserIDChanged(this, new UserIDEventArgs((UserIDFeatureEvent) mitaiEvent));
                    }
                    break;
                case EventType.ResilientDeviceEvent:
                    if(ResilientDevice != null) {
                        ResilientDevice(this, new ResilientDeviceEventArgs((ResilientDeviceEvent) mitaiEvent));
                    }
                    break;
            }
            if(CallControlEventReceived != null) {
                CallControlEventReceived(this, new CallControlEventArgs(mitaiEvent));
            }
        }

        private string m_acdAgent = "";
        private string m_activeMkbCode = "";
        #endregion Private Methods

        internal void HandleServerOffline() {
        }

        /// <summary>
        /// A reconnect may have missed feature changes, so the cache is marked for requery.
        /// </summary>
        internal void HandleServerOnline() {
            m_isFeatureStateDirty = true;
        }
    }
}
