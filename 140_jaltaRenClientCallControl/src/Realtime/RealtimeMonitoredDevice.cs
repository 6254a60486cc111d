/*
 * Models one monitored phone device on the realtime call-control client. It caches the device's
 * feature state, turns incoming call-control events into state changes and typed .NET events, and
 * forwards user commands to the parent client. Command methods call the parent
 * RealtimeCallControlClient, most of them passing this device's node ID and prime line (the first
 * entry of Lines) as the first two arguments. Incoming events enter through
 * HandleCallControlEvent, which rewrites the DN, updates the cached fields and holds back
 * conference events until their members arrive. It then publishes through FireCallControlEvent and
 * the catch-all CallControlEventReceived. Feature getters re-query the parent while a dirty flag
 * is set, and monitor state is served under a lock as a cached dictionary that MonitorSetEvent
 * invalidates.
 */
using System;
using System.Collections.Generic;

using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream.Softphone;

namespace jaltaRen.Client.CallControl.Realtime {
    /// <summary>
    /// Represents a device monitored by the realtime CallControl client.
    /// </summary>
    public class RealtimeMonitoredDevice : IMonitoredDevice {
        #region Private
        /// <summary>
        /// Client that runs every command and feature query for this device. The constructor does
        /// not set it; it is assigned through ParentClient and must be set before any command runs
        /// or any getter that refreshes feature state is read.
        /// </summary>
        RealtimeCallControlClient m_parentClient;

        /// <summary>
        /// Fixed at construction; passed to the parent client with the commands and placed in every
        /// CallControlEventArgs.
        /// </summary>
        int m_nodeID;

        /// <summary>
        /// Lines of the device as key/value pairs. The key of element 0 is the prime line that
        /// addresses commands, and the keys are the names under which MonitorState reports
        /// monitors.
        /// </summary>
        KeyValuePair<string, int>[] m_lines;

        /// <summary>
        /// While true, the agent, DND, MKB, auto-answer, message-waiting, hot-desk user and
        /// registration DN getters ask the parent client for extension info before returning. Set
        /// by the constructor, InServiceEvent and HandleServerOnline; cleared only by
        /// SetPhoneFeatureState.
        /// </summary>
        bool m_isFeatureStateDirty;

        /// <summary>
        /// Logged-in agent ID, or the hot-desk user after a hot-desk login; set to an empty string
        /// by either logout. Null or empty counts as no agent in IsExtHotDeskUser and
        /// IsExtHotDeskAgent.
        /// </summary>
        string m_acdAgent;
        /// <summary>
        /// Make-busy code as text, set only from a MakeBusyStateFeature activation event;
        /// SetPhoneFeatureState leaves it alone.
        /// </summary>
        string m_activeMkbCode;

        bool m_isDndActive;
        bool m_isMkbActive;
        bool m_isAutoAnswer;
        bool m_isMsgWaiting;

        /// <summary>
        /// Taken from cleared, dropped and transferred events, and reset to false by
        /// WorkTimerExpiredEvent; never queried from the server.
        /// </summary>
        bool m_isWorkTimerActive;
        /// <summary>
        /// Set only from the ReseizeTimerFeature activation event.
        /// </summary>
        bool m_isReseizeTimerActive;

        /// <summary>
        /// Written by hot-desk login events and reset to NillType on hot-desk logout; also publicly
        /// settable.
        /// </summary>
        jaltaRen.CallControl.Events.HotDeskUserType m_hotDeskUserType;

        string m_hotDeskingUserID;
        string m_registrationDN;

        /// <summary>
        /// Conferenced event held back until its PartyMemberCount member events have been
        /// collected; null when no conference is pending.
        /// </summary>
        CallConferencedEvent m_waitingConferencedEvent;

        /// <summary>
        /// Holds the state of monitors on this device.
        /// </summary>
        Dictionary<String, EventState> m_monitorState;

        /// <summary>
        /// Lock object for the monitor state.
        /// </summary>
        object m_monitorStateLock;

        /// <summary>
        /// Cached copy of the monitor state.
        /// </summary>
        Dictionary<String, EventState> m_cachedMonitorState;
        #endregion

        #region Events
        /// <summary>
        /// Raised after the typed event for each event that HandleCallControlEvent fully processes,
        /// with the raw event and node ID. It is not raised for conferenced or conference-member
        /// events, which return early.
        /// </summary>
        public event EventHandler<CallControlEventArgs> CallControlEventReceived;

        /// <summary>
        /// Typed events raised by FireCallControlEvent. Each one gets args built from the event
        /// cast to its concrete class, so an event whose EventType does not match its class throws
        /// InvalidCastException during dispatch.
        /// </summary>
        public event EventHandler<AccountCodeSetEventArgs> AccountCodeSet;
        public event EventHandler<ACDAgentEventArgs> ACDAgentStateChanged;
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

        /// <summary>
        /// Raised for ResilientDeviceEvent, which HandleCallControlEvent passes through with no
        /// state change.
        /// </summary>
        public event EventHandler<ResilientDeviceEventArgs> ResilientDevice;
        #endregion

        #region Public Properties
        /// <summary>
        /// Like the other feature getters, optionally asks the parent to refresh and then returns
        /// the field as it stands when that call returns.
        /// </summary>
        public String ACDAgent {
            get {
                if (m_isFeatureStateDirty)
                    m_parentClient.GetExtensionInfo(this);

                return m_acdAgent;
            }
        }

        public string ActiveMKBCode {
            get {
                if (m_isFeatureStateDirty)
                    m_parentClient.GetExtensionInfo(this);

                return m_activeMkbCode;
            }
        }

        public bool AutoAnswer {
            get {
                if (m_isFeatureStateDirty)
                    m_parentClient.GetExtensionInfo(this);

                return m_isAutoAnswer;
            }
        }

        /// <summary>
        /// Not cached and not tied to the dirty flag. Each read queries the parent for the prime
        /// line's forwarding state and copies its ten enabled and destination fields into a new
        /// ForwardingInfo.
        /// </summary>
        public ForwardingInfo Forwarding {
            get {
                ServerForwardFeatureStateMessage serverMessage = m_parentClient.QueryForwardingInfo(m_nodeID, PrimeLine);

                ForwardingInfo message = new ForwardingInfo();
                message.NAExtEnabled = serverMessage.NAExtEnabled;
                message.NAIntEnabled = serverMessage.NAIntEnabled;
                message.BusyExtEnabled = serverMessage.BusyExtEnabled;
                message.BusyIntEnabled = serverMessage.BusyIntEnabled;
                message.AlwaysEnabled = serverMessage.AlwaysEnabled;
                message.NAExtDestination = serverMessage.NAExtDestination;
                message.NAIntDestination = serverMessage.NAIntDestination;
                message.BusyExtDestination = serverMessage.BusyExtDestination;
                message.BusyIntDestination = serverMessage.BusyIntDestination;
                message.AlwaysDestination = serverMessage.AlwaysDestination;

                return message;
            }
        }

        /// <summary>
        /// Reflects the last snapshot, updated afterwards by DND activation events.
        /// </summary>
        public bool IsDNDActive {
            get {
                if (m_isFeatureStateDirty)
                    m_parentClient.GetExtensionInfo(this);

                return m_isDndActive;
            }
        }

        public bool IsMKBActive {
            get {
                if (m_isFeatureStateDirty)
                    m_parentClient.GetExtensionInfo(this);

                return m_isMkbActive;
            }
        }

        public bool IsMsgWaiting {
            get {
                if (m_isFeatureStateDirty)
                    m_parentClient.GetExtensionInfo(this);

                return m_isMsgWaiting;
            }
        }

        /// <summary>
        /// Key of the first line; assumes Lines has been assigned with at least one entry.
        /// </summary>
        public String PrimeLine {
            get {
                return m_lines[0].Key;
            }
        }

        /// <summary>
        /// Returns the stored array itself, so callers and this device share the same instance.
        /// </summary>
        public KeyValuePair<string, int>[] Lines {
            get {
                return m_lines;
            }
            internal set {
                m_lines = value;
            }
        }

        /// <summary>
        /// Reflects only the last event that carried work-timer state.
        /// </summary>
        public bool WorkTimerActive {
            get {
                return m_isWorkTimerActive;
            }
        }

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

        /// <summary>
        /// The internal setter wires the device to its client.
        /// </summary>
        public RealtimeCallControlClient ParentClient {
            get {
                return m_parentClient;
            }
            internal set {
                m_parentClient = value;
            }
        }

        public int NodeID {
            get {
                return m_nodeID;
            }
        }

        /// <summary>
        /// Under the lock, first adds a NilState entry for each line not yet tracked, so every line
        /// key appears. It then builds the cached copy only if it was cleared, so repeated reads
        /// return the same dictionary until a MonitorSetEvent arrives. Example: with lines A and B
        /// and only A set by a monitor event, the result is {A: that state, B: NilState}.
        /// </summary>
        public IDictionary<String, EventState> MonitorState {
            get {
                lock (m_monitorStateLock) {
                    // Make sure every line has a monitor state entry
                    for (int i = 0; i != m_lines.Length; i++) {
                        if (!m_monitorState.ContainsKey(m_lines[i].Key))
                            m_monitorState[m_lines[i].Key] = EventState.NilState;
                    }

                    // The snapshot is separate from m_monitorState, so callers editing the
                    // returned dictionary do not change the tracked state.
                    if (m_cachedMonitorState == null)
                        m_cachedMonitorState = new Dictionary<String, EventState>(m_monitorState);

                    return m_cachedMonitorState;
                }
            }
        }

        /// <summary>
        /// Filled only from the feature snapshot; hot-desk login and logout events leave it
        /// unchanged.
        /// </summary>
        public String HotDeskingUserID {
            get {
                if (m_isFeatureStateDirty)
                    m_parentClient.GetExtensionInfo(this);

                return m_hotDeskingUserID;
            }
        }

        /// <summary>
        /// Set by the snapshot and overwritten by hot-desk login or logout events.
        /// </summary>
        public String RegistrationDN {
            get {
                if (m_isFeatureStateDirty)
                    m_parentClient.GetExtensionInfo(this);

                return m_registrationDN;
            }
        }

        /// <summary>
        /// External hot-desk type with no agent. Reading ACDAgent may trigger a refresh, and
        /// whenever the type is External exactly one of this and IsExtHotDeskAgent is true.
        /// </summary>
        public bool IsExtHotDeskUser {
            get {
                return (HotDeskUserType == HotDeskUserType.External && (ACDAgent == null || ACDAgent == string.Empty));
            }
        }

        public bool IsExtHotDeskAgent {
            get {
                return (HotDeskUserType == HotDeskUserType.External && ACDAgent != null && ACDAgent != string.Empty);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Leaves Lines and ParentClient unset; both must be assigned before commands, PrimeLine or
        /// MonitorState are used. The dirty flag starts true, so the first feature read asks for a
        /// refresh.
        /// </summary>
        public RealtimeMonitoredDevice(int nodeID) {
            m_nodeID = nodeID;

            // Initialize monitors
            m_monitorStateLock = new object();
            m_monitorState = new Dictionary<string, EventState>();

            m_isFeatureStateDirty = true;
        }

        /// <summary>
        /// Asks the parent client for this device's extension info regardless of the dirty flag.
        /// </summary>
        public void GetExtensionInfo() {
            m_parentClient.GetExtensionInfo(this);
        }

        /// <summary>
        /// Loads a full feature snapshot from the server message and clears the dirty flag, so
        /// getters stop re-querying. The make-busy code, the hot-desk user type and the timer flags
        /// are not part of the snapshot and keep their values.
        /// </summary>
        internal void SetPhoneFeatureState(ServerExtensionFeatureStateMessage extenstionFeatures) {
            m_acdAgent = extenstionFeatures.AgentLoggedIn;
            m_isDndActive = extenstionFeatures.IsDND;
            m_isMkbActive = extenstionFeatures.IsMakeBusy;
            m_isAutoAnswer = extenstionFeatures.IsAutoAnswer;
            m_isMsgWaiting = extenstionFeatures.IsMessageWaiting;
            m_registrationDN = extenstionFeatures.RegistrationDN;
            m_hotDeskingUserID = extenstionFeatures.HotdeskUserDN;

            m_isFeatureStateDirty = false;

            Logger.Log(Level.DEBUG, "Setting phone feature state - NodeID:[{0}] DN:[{1}] Agent:[{2}] DND:[{3}] MKB:[{4}] AutoAnswer:[{5}] MsgWaiting:[{6}]", m_nodeID, m_lines[0], m_acdAgent, m_isDndActive, m_isMkbActive, m_isAutoAnswer, m_isMsgWaiting);
        }

        /// <summary>
        /// Entry point for server events addressed to this device. The steps run in this order:
        /// take the line DN, settle any pending conference, update cached state by event type, then
        /// publish to the typed event and to CallControlEventReceived.
        /// </summary>
        internal void HandleCallControlEvent(BaseCallControlEvent callControlEvent) {
            Logger.Log(Level.DEBUG, "Handling CallControlEvent received - Class:[{0}] Type:[{1}]", callControlEvent.EventClass, callControlEvent.EventType);

            // Update all line references
            if (callControlEvent.LineDN != null && callControlEvent.LineDN != String.Empty)
                callControlEvent.DN = callControlEvent.LineDN;

            // Handle any specific additional state processing
            if (m_waitingConferencedEvent != null) {
                // While a conference is pending, member events are collected and not published on
                // their own; the conferenced event is published when the count reaches
                // PartyMemberCount. Example: with PartyMemberCount 3, the first two member events
                // are only added, and the third triggers publication and clears the pending slot.
                if (callControlEvent.EventType == EventType.CallConferenceMemberEvent) {
                    // Add to the list of tracked members
                    CallConferenceMemberEvent member = (CallConferenceMemberEvent)callControlEvent;
                    m_waitingConferencedEvent.ConferenceMemberCollection.Add(member.ConferenceMemberInfo);

                    if (m_waitingConferencedEvent.ConferenceMemberCollection.Count == m_waitingConferencedEvent.PartyMemberCount) {
                        // Fire event and reset waiting status
                        FireCallControlEventAsync(m_waitingConferencedEvent);
                        m_waitingConferencedEvent = null;
                    }
                    return;
                } else {
                    // Unexpected event - Fire message and reset status
                    String reason = String.Format("Unexpected event type - Expected:[{0}] Actual:[{1}]", EventType.CallConferenceMemberEvent, callControlEvent.EventType);
                    // Any other event publishes the pending conference with the members collected
                    // so far, then falls through and is itself processed normally below.
                    FireCallControlEventAsync(m_waitingConferencedEvent);
                    m_waitingConferencedEvent = null;

                    Logger.Log(Level.WARN, "HandleCallControlEvent - {0}", reason);
                }
            }

            // Cases that only break still reach the publishing code after the switch; cases that
            // return skip it.
            switch (callControlEvent.EventType) {
                case EventType.AccountCodeSetEvent:
                    break;
                case EventType.CallDeliveredEvent:
                    break;
                case EventType.CallDivertedEvent:
                    break;
                case EventType.CallClearedEvent:
                    // Cleared, dropped and transferred events each carry the current work-timer
                    // state.
                    m_isWorkTimerActive = ((CallClearedEvent)callControlEvent).IsWorkTimerActive;
                    break;
                case EventType.DeviceDroppedEvent:
                    m_isWorkTimerActive = ((DeviceDroppedEvent)callControlEvent).IsWorkTimerActive;
                    break;
                case EventType.CallTransferredEvent:
                    m_isWorkTimerActive = ((CallTransferredEvent)callControlEvent).IsWorkTimerActive;
                    break;
                case EventType.CallEstablishedEvent:
                    break;
                case EventType.CallFailedEvent:
                    break;
                case EventType.CallHeldEvent:
                    break;
                case EventType.CallOriginatedEvent:
                    break;
                case EventType.CallQueuedEvent:
                    break;
                case EventType.CallReceivedEvent:
                    break;
                case EventType.CallRetrievedEvent:
                    break;
                case EventType.CallConferencedEvent:
                    // Held rather than published; the block above gathers the member events that
                    // follow. A new CallConferencedEvent arriving while one is pending first
                    // publishes the older one through the unexpected-event path.
                    m_waitingConferencedEvent = (CallConferencedEvent)callControlEvent;

                    return;
                // Reached only when no conference is pending, so such a member event is dropped
                // without being published.
                case EventType.CallConferenceMemberEvent:
                    // Will be handled above
                    return;
                case EventType.ConferenceHeldEvent:
                    break;
                case EventType.ExtensionInUseEvent:
                    break;
                case EventType.WorkTimerExpiredEvent:
                    // Expiry clears the flag locally without a server query.
                    m_isWorkTimerActive = false;
                    break;
                case EventType.ACDAgentFeatureEvent:
                    // Check to see if logged in agent has changed
                    ACDAgentFeatureEvent ACDAgentEvent = (ACDAgentFeatureEvent)callControlEvent;

                    // Only the ACD agent feature type changes state. A logout also clears
                    // make-busy, other states leave the fields as they are, and the dirty flag is
                    // not touched.
                    if (ACDAgentEvent.FeatureType == AgentFeatureType.ACDAgentFeature) {
                        switch (ACDAgentEvent.State) {
                            case FeatureState.FeatureEnabled: // Agent logged in
                                m_acdAgent = ACDAgentEvent.AgentID;
                                break;
                            case FeatureState.FeatureDisabled: // Agent logged out
                                m_acdAgent = "";
                                m_isMkbActive = false;
                                break;
                        }
                    }
                    break;
                case EventType.ActivateFeatureEvent:
                    // Check for agent or dnd changes
                    ActivateFeatureEvent activateEvent = (ActivateFeatureEvent)callControlEvent;

                    // Each sub-feature sets one cached field from whether the event state is
                    // FeatureEnabled. Unlisted feature types change nothing but are still
                    // published.
                    switch (activateEvent.FeatureType) {
                        case ActivateFeatureType.DNDFeature:
                            m_isDndActive = (activateEvent.State == FeatureState.FeatureEnabled ? true : false);
                            break;
                        case ActivateFeatureType.MakeBusyFeature:
                            m_isMkbActive = (activateEvent.State == FeatureState.FeatureEnabled ? true : false);
                            break;
                        case ActivateFeatureType.MakeBusyStateFeature:
                            // Stored whatever the event state is.
                            m_activeMkbCode = activateEvent.MakeBusyCode.ToString();
                            break;
                        case ActivateFeatureType.MessageWaitingIndicatorFeature:
                            m_isMsgWaiting = (activateEvent.State == FeatureState.FeatureEnabled ? true : false);
                            break;
                        case ActivateFeatureType.AutoAnswerFeature:
                            m_isAutoAnswer = (activateEvent.State == FeatureState.FeatureEnabled ? true : false);
                            break;
                        case ActivateFeatureType.ReseizeTimerFeature:
                            m_isReseizeTimerActive = (activateEvent.State == FeatureState.FeatureEnabled ? true : false);
                            break;
                    }
                    break;
                case EventType.OutOfServiceEvent:
                    Logger.Log(Level.WARN, "HandleCallControlEvent - Phone out of service event received - DN:[{0}]", callControlEvent.DN);
                    break;
                case EventType.InServiceEvent:
                    Logger.Log(Level.INFO, "HandleCallControlEvent - Phone in service event received - DN:[{0}]", callControlEvent.DN);
                    // Marks feature state stale, so the next getter read re-queries the parent
                    // client.
                    m_isFeatureStateDirty = true;
                    break;
                case EventType.MonitorSetEvent:
                    MonitorSetEvent monitorSetEvent = (MonitorSetEvent)callControlEvent;

                    lock (m_monitorStateLock) {
                        // Keyed by the event DN, which is already the line DN when the event
                        // carried one. Nulling the cache makes the next MonitorState read take a
                        // fresh snapshot.
                        m_monitorState[monitorSetEvent.DN] = monitorSetEvent.EventState;
                        m_cachedMonitorState = null;
                    }
                    break;
                case EventType.UserIDFeatureEvent:
                    UserIDFeatureEvent hotdeskStatusEvent = (UserIDFeatureEvent)callControlEvent;
                    // A hot-desk login sets the agent, registration DN and user type from the
                    // event, and a logout empties them. Other feature types and states change
                    // nothing.
                    if (hotdeskStatusEvent.FeatureType == UserIDFeatureType.HotDeskUserFeature) {
                        switch (hotdeskStatusEvent.State) {
                            case FeatureState.FeatureEnabled: // Hot Desk Agent Logged in
                                m_acdAgent = hotdeskStatusEvent.HotDeskingUser;
                                m_registrationDN = hotdeskStatusEvent.RegistrationDN;
                                m_hotDeskUserType = hotdeskStatusEvent.UserType;
                                Logger.Log(Level.DEBUG, "HandleCallControlEvent - {0}", "HotDeskUserFeature enabled");
                                break;
                            case FeatureState.FeatureDisabled: // Hot Desk Agent Logged out
                                m_acdAgent = "";
                                m_registrationDN = "";
                                m_hotDeskUserType = HotDeskUserType.NillType;
                                Logger.Log(Level.DEBUG, "HandleCallControlEvent - {0}", "HotDeskUserFeature disabled");
                                break;
                        }
                    }
                    break;
                case EventType.RemotePartyUpdateEvent:
                case EventType.ForwardFeatureEvent:
                    break;
            }

            // Fire event for any clients
            FireCallControlEventAsync(callControlEvent);

            // Exceptions from these handlers are caught and discarded so they do not leave
            // HandleCallControlEvent; the typed handlers raised just before run outside this try.
            try {
                // Fire requested event on client
                if (CallControlEventReceived != null)
                    CallControlEventReceived(this, new CallControlEventArgs(callControlEvent, m_nodeID));
            } catch (Exception) {
            }
        }

        internal void HandleServerOffline() {
        }

        /// <summary>
        /// Only marks feature state stale; no query is sent until a getter or GetExtensionInfo
        /// runs.
        /// </summary>
        public void HandleServerOnline() {
            m_isFeatureStateDirty = true;
        }

        /// <summary>
        /// Writes forwarding for the prime line; the Forwarding getter reads it back with a fresh
        /// query.
        /// </summary>
        public void AlterForwardingInfo(ForwardingInfo newInfo) {
            m_parentClient.AlterForwardingInfo(m_nodeID, PrimeLine, newInfo);
        }

        /// <summary>
        /// Call commands pass the node and prime line to identify the device, plus the line and
        /// call chosen by the caller. This class keeps no call state of its own.
        /// </summary>
        public void AlternateCall(String Line, CallID callID) {
            m_parentClient.AlternateCall(m_nodeID, PrimeLine, Line, callID);
        }

        public void AnswerCall(String Line, CallID callID) {
            m_parentClient.AnswerCall(m_nodeID, PrimeLine, Line, callID);
        }

        public void CamponCall(String Line, CallID callID) {
            m_parentClient.CamponCall(m_nodeID, PrimeLine, Line, callID);
        }

        public void CancelConsCall(String Line, CallID callID) {
            m_parentClient.CancelConsCall(m_nodeID, PrimeLine, Line, callID);
        }

        public void CancelWorkTimer() {
            m_parentClient.CancelWorkTimer(m_nodeID, PrimeLine);
        }

        public void ClearCall(string Line, CallID callID) {
            m_parentClient.ClearCall(m_nodeID, PrimeLine, Line, callID);
        }

        public void ConferenceCall(String Line, CallID callID) {
            m_parentClient.ConferenceCall(m_nodeID, PrimeLine, Line, callID);
        }

        /// <summary>
        /// Caller name and number default to empty strings and are passed through as given.
        /// </summary>
        public void ConsultationCall(String Line, String NumberToCall, CallID callID, string callerName = "", string callerNumber = "") {
            m_parentClient.ConsultationCall(m_nodeID, PrimeLine, Line, NumberToCall, callID, callerName, callerNumber);
        }

        public void HoldCall(string Line, CallID callID) {
            m_parentClient.HoldCall(m_nodeID, PrimeLine, Line, callID);
        }

        public void IntrudeCall(String Line, CallID callID) {
            m_parentClient.IntrudeCall(m_nodeID, PrimeLine, Line, callID);
        }

        public void ListenInCall(String Line, String SupervisorNumber, CallID callID) {
            m_parentClient.ListenInCall(m_nodeID, PrimeLine, Line, SupervisorNumber, callID);
        }

        public void CoachCall(String Line, int mode, CallID callID) {
            m_parentClient.CoachCall(m_nodeID, PrimeLine, Line, mode, callID);
        }

        public void CoachAll(String Line, int mode, CallID callID) {
            m_parentClient.CoachAll(m_nodeID, PrimeLine, Line, mode, callID);
        }

        public void MakeCall(String Line, String NumberToCall, String AccountCode, String callerName, String callerNumber) {
            m_parentClient.MakeCall(m_nodeID, PrimeLine, Line, NumberToCall, AccountCode, callerName, callerNumber);
        }

        public void NewCall(String Line, CallID callID) {
            m_parentClient.NewCall(m_nodeID, PrimeLine, Line, callID);
        }

        public void PickupCall(String Line, string RingingNumber) {
            m_parentClient.PickupCall(m_nodeID, PrimeLine, Line, RingingNumber);
        }

        public void RedirectCall(String Line, String NewDestination, CallID callID) {
            m_parentClient.RedirectCall(m_nodeID, PrimeLine, Line, NewDestination, callID);
        }

        public void RetreiveCall(String Line, String HoldNumber, CallID callID) {
            m_parentClient.RetreiveCall(m_nodeID, PrimeLine, Line, HoldNumber, callID);
        }

        public void SendCallbackMessage(String Line, CallID callID) {
            m_parentClient.SendCallbackMessage(m_nodeID, PrimeLine, Line, callID);
        }

        public void SendDigits(String Line, String Digits) {
            m_parentClient.SendDigits(m_nodeID, PrimeLine, Line, Digits);
        }

        public void SetAccountCode(String Line, String AccountCode, CallID callID) {
            m_parentClient.SetAccountCode(m_nodeID, PrimeLine, Line, AccountCode, callID);
        }

        /// <summary>
        /// A nodeID of -1 selects this device's node, and an empty baseExtension selects the prime
        /// line; any other value, including a null extension, is passed through. Example: (-1,
        /// agent, true, pin, "") on node 5 with prime line X sends node 5 and extension X.
        /// </summary>
        public void SetACDLoginStatus(int nodeID, String AgentID, bool Enable, string pin, string baseExtension) {
            m_parentClient.SetACDLoginStatus(nodeID != -1 ? nodeID : m_nodeID, baseExtension != String.Empty ? baseExtension : PrimeLine, AgentID, Enable, pin);
        }

        /// <summary>
        /// Group membership is addressed by the given reporting DN in place of the prime line.
        /// </summary>
        public void AgentJoinGroups(string reportingDN, string[] groups) {
            m_parentClient.AgentJoinGroups(m_nodeID, reportingDN, groups);
        }

        public void AgentLeaveGroups(string reportingDN, string[] groups) {
            m_parentClient.AgentLeaveGroups(m_nodeID, reportingDN, groups);
        }

        public void SetHotDskUsrLoginStatus(string UserDN, string UserPIN, bool Enable) {
            m_parentClient.SetHotDskUsrLoginStatus(m_nodeID, PrimeLine, UserDN, UserPIN, Enable);
        }

        public void SetExternalAgentLoginStatus(string UserDN, bool Enable) {
            m_parentClient.SetExternalAgentLoginStatus(m_nodeID, PrimeLine, UserDN, Enable);
        }

        public void SetExternalHotDskUsrLoginStatus(string UserDN, string UserPIN, bool Enable) {
            m_parentClient.SetExternalHotDskUsrLoginStatus(m_nodeID, PrimeLine, UserDN, UserPIN, Enable);
        }

        public void CancelReseizeTimer(string UserDN) {
            m_parentClient.CancelReseizeTimer(m_nodeID, PrimeLine, UserDN);
        }

        public void HotDskUsrTestPin(string HotDeskDeviceDN, string UserPIN) {
            m_parentClient.HotDskUsrTestPin(m_nodeID, PrimeLine, HotDeskDeviceDN, UserPIN);
        }

        /// <summary>
        /// Sends the prime line as both the device and the line argument.
        /// </summary>
        public void SetAutoAnswerStatus(bool Enable) {
            m_parentClient.SetAutoAnswerStatus(m_nodeID, PrimeLine, PrimeLine, Enable);
        }

        public void SetCallMeBack(string Line, CallID callID) {
            m_parentClient.SetCallMeBack(m_nodeID, PrimeLine, Line, callID);
        }

        public void SetDNDStatus(bool Enable) {
            m_parentClient.SetDNDStatus(m_nodeID, PrimeLine, Enable);
        }

        public void SetMKBStatus(String MKBCode, bool Enable) {
            m_parentClient.SetMKBStatus(m_nodeID, PrimeLine, MKBCode, Enable);
        }

        public void SplitConferenceCall(string Line, CallID callID) {
            m_parentClient.SplitConferenceCall(m_nodeID, PrimeLine, Line, callID);
        }

        public void TradeCall(string Line) {
            m_parentClient.TradeCall(m_nodeID, PrimeLine, Line);
        }

        public void TransferCall(String Line, CallID callID) {
            m_parentClient.TransferCall(m_nodeID, PrimeLine, Line, callID);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Publishes synchronously on the calling thread by delegating to FireCallControlEvent.
        /// </summary>
        void FireCallControlEventAsync(BaseCallControlEvent callControlEvent) {
            FireCallControlEvent(callControlEvent);
        }

        delegate void FireCallControlEventCallback(BaseCallControlEvent callControlEvent);
        /// <summary>
        /// Maps the event type to the matching typed event and builds its args with the event's DN
        /// where the args take one. Events with no subscribers are skipped, and unmatched types are
        /// only logged at debug level.
        /// </summary>
        void FireCallControlEvent(BaseCallControlEvent callControlEvent) {
            String funcName = "RealtimeMonitoredDevice - FireCallControlEvent";
            // Read once, after HandleCallControlEvent has replaced the DN with the line DN when
            // one was present.
            String DN = callControlEvent.DN;

            // A logging failure is swallowed so it cannot stop the dispatch below.
            try {
                Logger.Log(Level.DEBUG, "Received {0} on DN [{1}] - {2}", callControlEvent.EventType.ToString(), DN, funcName);
            } catch {
            }

            switch (callControlEvent.EventType) {
                case EventType.AccountCodeSetEvent:
                    if (AccountCodeSet != null)
                        AccountCodeSet(this, new AccountCodeSetEventArgs(DN, (AccountCodeSetEvent)callControlEvent));
                    break;
                case EventType.CallClearedEvent:
                    if (CallCleared != null)
                        CallCleared(this, new CallClearedEventArgs(DN, (CallClearedEvent)callControlEvent));
                    break;
                case EventType.CallDeliveredEvent:
                    if (CallDelivered != null)
                        CallDelivered(this, new CallDeliveredEventArgs(DN, (CallDeliveredEvent)callControlEvent));
                    break;
                case EventType.CallDivertedEvent:
                    if (CallDiverted != null)
                        CallDiverted(this, new CallDivertedEventArgs(DN, (CallDivertedEvent)callControlEvent));
                    break;
                case EventType.CallEstablishedEvent:
                    if (CallEstablished != null)
                        CallEstablished(this, new CallEstablishedEventArgs(DN, (CallEstablishedEvent)callControlEvent));
                    break;
                case EventType.CallFailedEvent:
                    if (CallFailed != null)
                        CallFailed(this, new CallFailedEventArgs(DN, (CallFailedEvent)callControlEvent));
                    break;
                case EventType.CallHeldEvent:
                    if (CallHeld != null)
                        CallHeld(this, new CallHeldEventArgs(DN, (CallHeldEvent)callControlEvent));
                    break;
                case EventType.CallOriginatedEvent:
                    if (CallOriginated != null)
                        CallOriginated(this, new CallOriginatedEventArgs(DN, (CallOriginatedEvent)callControlEvent));
                    break;
                case EventType.CallQueuedEvent:
                    if (CallQueued != null)
                        CallQueued(this, new CallQueuedEventArgs(DN, (CallQueuedEvent)callControlEvent));
                    break;
                case EventType.CallReceivedEvent:
                    if (CallReceived != null)
                        CallReceived(this, new CallReceivedEventArgs(DN, (CallReceivedEvent)callControlEvent));
                    break;
                case EventType.CallRetrievedEvent:
                    if (CallRetreived != null)
                        CallRetreived(this, new CallRetreivedEventArgs(DN, (CallRetrievedEvent)callControlEvent));
                    break;
                case EventType.CallTransferredEvent:
                    if (CallTransferred != null)
                        CallTransferred(this, new CallTransferredEventArgs(DN, (CallTransferredEvent)callControlEvent));
                    break;
                case EventType.CallConferencedEvent:
                    if (CallConferenced != null)
                        CallConferenced(this, new CallConferencedEventArgs(DN, (CallConferencedEvent)callControlEvent));
                    break;
                case EventType.ConferenceHeldEvent:
                    if (ConferenceHeld != null)
                        ConferenceHeld(this, new ConferenceHeldEventArgs(DN, (ConferenceHeldEvent)callControlEvent));
                    break;
                case EventType.DeviceDroppedEvent:
                    if (DeviceDropped != null)
                        DeviceDropped(this, new DeviceDroppedEventArgs(DN, (DeviceDroppedEvent)callControlEvent));
                    break;
                case EventType.ExtensionInUseEvent:
                    if (ExtensionInUse != null)
                        ExtensionInUse(this, new ExtensionInUseEventArgs(DN, (ExtensionInUseEvent)callControlEvent));
                    break;
                // In-service, out-of-service and work-timer-expired events use plain CallEventArgs
                // with no DN argument.
                case EventType.InServiceEvent:
                    if (InService != null)
                        InService(this, new CallEventArgs(callControlEvent));
                    break;
                case EventType.OutOfServiceEvent:
                    if (OutOfService != null)
                        OutOfService(this, new CallEventArgs(callControlEvent));
                    break;
                case EventType.RemotePartyUpdateEvent:
                    if (RemotePartyUpdated != null)
                        RemotePartyUpdated(this, new RemotePartyUpdatedEventArgs(DN, (RemotePartyUpdateEvent)callControlEvent));
                    break;
                case EventType.WorkTimerExpiredEvent:
                    if (WorkTimerExpired != null)
                        WorkTimerExpired(this, new CallEventArgs(callControlEvent));
                    break;
                case EventType.ACDAgentFeatureEvent:
                    if (ACDAgentStateChanged != null)
                        ACDAgentStateChanged(this, new ACDAgentEventArgs((ACDAgentFeatureEvent)callControlEvent));
                    break;
                case EventType.ActivateFeatureEvent:
                    if (FeatureActivationChanged != null)
                        FeatureActivationChanged(this, new ActivateFeatureEventArgs((ActivateFeatureEvent)callControlEvent));
                    break;
                case EventType.ForwardFeatureEvent:
                    if (ForwardingChanged != null)
                        ForwardingChanged(this, new ForwardingChangedEventArgs((ForwardFeatureEvent)callControlEvent));
                    break;
                case EventType.MonitorSetEvent:
                    if (MonitorSet != null)
                        MonitorSet(this, new MonitorSetEventArgs((MonitorSetEvent)callControlEvent));
                    break;
                case EventType.UserIDFeatureEvent:
                    if (UserIDChanged != null)
                        UserIDChanged(this, new UserIDEventArgs((UserIDFeatureEvent)callControlEvent));
                    break;
                case EventType.ResilientDeviceEvent:
                    if (ResilientDevice != null)
                        ResilientDevice(this, new ResilientDeviceEventArgs((ResilientDeviceEvent)callControlEvent));
                    break;
                default:
                    Logger.Log(Level.DEBUG, "Could not match event type for broadcast - EventType:[{0}] {1}", callControlEvent.EventType, funcName);
                    break;
            }
        }
        #endregion
    }
}
