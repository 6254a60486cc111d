/*
 * Keeps a per-line view of a monitored phone device. For every line key the device reports, it
 * holds a LineState and turns the device's call events into state changes and party updates on
 * that LineState. Device events come in through the MonitoredDevice_* handlers. Most of them check
 * the line with lineExists, change the LineState (parties, call ID, start time, flags) and then
 * call performLineStateChanged. LineState notifications come back through the lineState_* handlers
 * and are raised again as LineStateChanged or LinePartiesChanged, carrying only the line key.
 * Several public events are attached directly to the monitored device rather than raised here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using jaltaRen.Client.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// The set of lines is fixed once the constructor finishes, because m_lineStates is filled only
    /// there. Handlers guarded by lineExists log and ignore events for any other line.
    /// </summary>
    public class DeviceState
    {
        /// <summary>
        /// Event data for the line-level events of this class. It carries only the line key, so
        /// subscribers look up details through LineStates.
        /// </summary>
        public class LineEventArgs : EventArgs
        {
            private string m_strLine = null;
            public LineEventArgs(string strLine)
            {
                m_strLine = strLine;
            }
            public string Line
            {
                get
                {
                    return m_strLine;
                }
            }
        }


        /// <summary>
        /// Source of all call events and device properties. It is set once in the constructor and
        /// never replaced.
        /// </summary>
        private MonitoredDevice m_monitoredDevice = null;
        /// <summary>
        /// Holds one LineState per key of MonitoredDevice.Lines, under the same string the device
        /// uses as CallEventData.DN. It is filled only in the constructor.
        /// </summary>
        private Dictionary<string, LineState> m_lineStates = new Dictionary<string, LineState>();
        /// <summary>
        /// Created on first use by Controller and reused after that.
        /// </summary>
        private DeviceViewController m_deviceController = null;
        /// <summary>
        /// Local subscribers of FeatureActivationChanged. While this is non-null, this object is
        /// subscribed to the device's own FeatureActivationChanged.
        /// </summary>
        private EventHandler<ActivateFeatureEventArgs> m_activateFeatureEvent;

        /// <summary>
        /// Order matters here. The LineState objects must exist before the device events are hooked
        /// and before the seeding loop, because both look lines up in m_lineStates. A duplicate key
        /// in Lines makes Dictionary.Add throw.
        /// </summary>
        public DeviceState(MonitoredDevice monitoredDevice)
        {
            m_monitoredDevice = monitoredDevice;
            // Each LineState gets a back reference to this object. Its state and party events are
            // routed to handlers that raise them again with the line key.
            foreach (KeyValuePair<string, int> kvp in m_monitoredDevice.Lines)
            {
                LineState lineState = new LineState(this, kvp.Key);
                m_lineStates.Add(kvp.Key, lineState);
                lineState.LineStateChanged += new EventHandler(lineState_LineStateChanged);
                lineState.LinePartiesChanged += new EventHandler(lineState_LinePartiesChanged);
            }

            // These handlers are never removed in this class, so this object stays subscribed to
            // the device for as long as the device holds them.
            m_monitoredDevice.MonitorSet += new EventHandler<MonitorSetEventArgs>(m_monitoredDevice_MonitorSet);
            m_monitoredDevice.AccountCodeSet += new EventHandler<AccountCodeSetEventArgs>(MonitoredDevice_AccountCodeSet);
            m_monitoredDevice.CallCleared += new EventHandler<CallClearedEventArgs>(MonitoredDevice_CallCleared);
            m_monitoredDevice.CallConferenced += new EventHandler<CallConferencedEventArgs>(MonitoredDevice_CallConferenced);
            m_monitoredDevice.CallDiverted += new EventHandler<CallDivertedEventArgs>(MonitoredDevice_CallDiverted);
            m_monitoredDevice.CallDelivered += new EventHandler<CallDeliveredEventArgs>(MonitoredDevice_CallDelivered);
            m_monitoredDevice.CallEstablished += new EventHandler<CallEstablishedEventArgs>(MonitoredDevice_CallEstablished);
            m_monitoredDevice.CallFailed += new EventHandler<CallFailedEventArgs>(MonitoredDevice_CallFailed);
            m_monitoredDevice.CallHeld += new EventHandler<CallHeldEventArgs>(MonitoredDevice_CallHeld);
            m_monitoredDevice.CallOriginated += new EventHandler<CallOriginatedEventArgs>(MonitoredDevice_CallOriginated);
            m_monitoredDevice.CallQueued += new EventHandler<CallQueuedEventArgs>(MonitoredDevice_CallQueued);
            m_monitoredDevice.CallReceived += new EventHandler<CallReceivedEventArgs>(MonitoredDevice_CallReceived);
            m_monitoredDevice.CallRetreived += new EventHandler<CallRetreivedEventArgs>(MonitoredDevice_CallRetreived);
            m_monitoredDevice.CallTransferred += new EventHandler<CallTransferredEventArgs>(MonitoredDevice_CallTransferred);            
            m_monitoredDevice.ConferenceHeld += new EventHandler<ConferenceHeldEventArgs>(MonitoredDevice_ConferenceHeld);
            m_monitoredDevice.DeviceDropped += new EventHandler<DeviceDroppedEventArgs>(MonitoredDevice_DeviceDropped);
            m_monitoredDevice.ExtensionInUse += new EventHandler<ExtensionInUseEventArgs>(MonitoredDevice_ExtensionInUse);
            m_monitoredDevice.RemotePartyUpdated += new EventHandler<RemotePartyUpdatedEventArgs>(MonitoredDevice_RemotePartyUpdated);
            // InService and OutOfService index m_lineStates directly by CallEventData.DN instead
            // of going through lineExists.
            m_monitoredDevice.OutOfService += new EventHandler<CallEventArgs>(MonitoredDevice_OutOfService);
            m_monitoredDevice.InService += new EventHandler<CallEventArgs>(MonitoredDevice_InService);
            m_monitoredDevice.WorkTimerExpired += new EventHandler<CallEventArgs>(MonitoredDevice_WorkTimerExpired);

            // Resilient-device events always update the first line of the device, not a line named
            // by the event.
            m_monitoredDevice.ResilientDevice += new EventHandler<ResilientDeviceEventArgs>(m_monitoredDevice_ResilientDevice);

            // Seeds each line with the monitor state the device already holds, so a line starts in
            // the matching state. Every key of MonitorState must also be a line key, or the
            // indexer in setMonitorState throws.
            foreach (string key in m_monitoredDevice.MonitorState.Keys)
            {
                setMonitorState(key, m_monitoredDevice.MonitorState[key]);
            }
        }

        /// <summary>
        /// Maps a device EventState onto a StateOfLine and applies it to the named line. Alerting
        /// becomes Ringing, Connected becomes Talking and ExtensionInUseState becomes InUse; the
        /// other listed states map by name. Any unlisted state leaves the line unchanged. The line
        /// key must be present in m_lineStates.
        /// </summary>
        private void setMonitorState(string line, EventState monitorEventState)
        {
            switch (monitorEventState)
            {
                case EventState.Calling:
                    m_lineStates[line].performLineStateChanged(StateOfLine.Calling);
                    break;
                case EventState.Connected:
                    m_lineStates[line].performLineStateChanged(StateOfLine.Talking);
                    break;
                case EventState.ExtensionInUseState:
                    m_lineStates[line].performLineStateChanged(StateOfLine.InUse);
                    break;
                case EventState.Failed:
                    m_lineStates[line].performLineStateChanged(StateOfLine.Failed);
                    break;
                case EventState.Held:
                    m_lineStates[line].performLineStateChanged(StateOfLine.Held);
                    break;
                case EventState.Idle:
                    m_lineStates[line].performLineStateChanged(StateOfLine.Idle);
                    break;
                case EventState.Dialing:
                    m_lineStates[line].performLineStateChanged(StateOfLine.Dialing);
                    break;
                case EventState.Unavailable:
                    m_lineStates[line].performLineStateChanged(StateOfLine.Unavailable);
                    break;
                case EventState.OutOfService:
                    m_lineStates[line].performLineStateChanged(StateOfLine.OutOfService);
                    break;
                case EventState.CampedOn:
                    m_lineStates[line].performLineStateChanged(StateOfLine.CampedOn);
                    break;
                case EventState.Alerting:
                    m_lineStates[line].performLineStateChanged(StateOfLine.Ringing);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Applies a monitor-state update only for a tracked line. Updates for other DNs are
        /// dropped without the log entry that lineExists writes.
        /// </summary>
        private void m_monitoredDevice_MonitorSet(object sender, MonitorSetEventArgs e)
        {
            if (m_lineStates.ContainsKey(e.CallEventData.DN))
            {
                setMonitorState(e.CallEventData.DN, e.MonitorState);
            }
        }

        /// <summary>
        /// Builds one DeviceViewController bound to this state on first access and returns that
        /// same instance afterwards.
        /// </summary>
        public DeviceViewController Controller
        {
            get
            {
                if (m_deviceController == null)
                {
                    m_deviceController = new DeviceViewController(this);
                }
                return m_deviceController;
            }
        }


        #region Properties
        /// <summary>
        /// These properties read the monitored device's current values on every call; nothing is
        /// cached in this class.
        /// </summary>
        public string ACDAgent
        {
            get
            {
                return m_monitoredDevice.ACDAgent;
            }
        }

        public string HotDeskingUserID
        {
            get
            {
                return m_monitoredDevice.HotDeskingUserID;
            }
        }

        public string RegistrationDN
        {
            get
            {
                return m_monitoredDevice.RegistrationDN;
            }
        }


        public bool IsDND
        {
            get
            {
                return m_monitoredDevice.IsDNDActive;
            }
        }

        public bool IsMKB
        {
            get
            {
                return m_monitoredDevice.IsMKBActive;
            }
        }

        public bool IsReseizeTimerActive
        {
            get
            {
                return m_monitoredDevice.IsReseizeTimerActive;
            }
        }

        public string CurrentMKBCode
        {
            get
            {
                return m_monitoredDevice.ActiveMKBCode;
            }
        }

        public bool IsMsgWaiting
        {
            get
            {
                return m_monitoredDevice.IsMsgWaiting;
            }
        }

        public bool AutoAnswer
        {
            get
            {
                return m_monitoredDevice.AutoAnswer;
            }
        }

        public ForwardingInfo Forwarding
        {
            get
            {
                return m_monitoredDevice.Forwarding;
            }
        }

        public bool WorkTimerActive
        {
            get
            {
                return m_monitoredDevice.WorkTimerActive;
            }
        }

        /// <summary>
        /// Returns the dictionary itself, not a copy. Adding or removing entries through it changes
        /// the set of lines that every handler here sees.
        /// </summary>
        public IDictionary<string, LineState> LineStates
        {
            get
            {
                return m_lineStates;
            }
        }

        public MonitoredDevice MonitoredDevice
        {
            get
            {
                return m_monitoredDevice;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Keeps this object subscribed to the device's FeatureActivationChanged only while it has
        /// at least one local subscriber. The first add attaches the relay, and the remove that
        /// empties the list detaches it. Removing with a newly built delegate works because C#
        /// delegates compare equal by target and method.
        /// </summary>
        public event EventHandler<ActivateFeatureEventArgs> FeatureActivationChanged
        {
            add
            {
                if (m_activateFeatureEvent == null)
                {
                    m_monitoredDevice.FeatureActivationChanged += new EventHandler<ActivateFeatureEventArgs>(m_monitoredDevice_FeatureActivationChanged);
                }
                m_activateFeatureEvent += value;
            }
            remove
            {
                m_activateFeatureEvent -= value;
                if (m_activateFeatureEvent == null)
                {
                    m_monitoredDevice.FeatureActivationChanged -= new EventHandler<ActivateFeatureEventArgs>(m_monitoredDevice_FeatureActivationChanged);
                }
            }
        }

        /// <summary>
        /// Raises FeatureActivationChanged with this DeviceState as sender. It does nothing when
        /// there are no subscribers. It is public, so other code can raise it as well as the device
        /// relay.
        /// </summary>
        public void FireActivateFeatureEvent(ActivateFeatureEventArgs e)
        {
            if (m_activateFeatureEvent != null)
            {
                m_activateFeatureEvent.Invoke(this, e);
            }
        }

        public void GetExtensionInfo()
        {
            m_monitoredDevice.GetExtensionInfo();
        }

        /// <summary>
        /// Handlers added here are attached to the monitored device itself, so this object plays no
        /// part when they fire.
        /// </summary>
        public event EventHandler<ACDAgentEventArgs> ACDAgentStateChanged
        {
            add
            {
                m_monitoredDevice.ACDAgentStateChanged += value;
            }
            remove
            {
                m_monitoredDevice.ACDAgentStateChanged -= value;
            }
        }

        /// <summary>
        /// Passes subscriptions straight to the device, like ACDAgentStateChanged.
        /// </summary>
        public event EventHandler<UserIDEventArgs> UserIDChanged
        {
            add
            {
                m_monitoredDevice.UserIDChanged += value;
            }
            remove
            {
                m_monitoredDevice.UserIDChanged -= value;
            }
        }

        /// <summary>
        /// Raised from clearLineData whenever a line is cleared while its work timer is active.
        /// This happens before the line's new state is published.
        /// </summary>
        public event EventHandler WorkTimerActivated;
        /// <summary>
        /// IncomingCall through CallDelivered are raised after the matching handler has applied the
        /// line's state change. They pass on the device's event arguments unchanged.
        /// </summary>
        public event EventHandler<CallReceivedEventArgs> IncomingCall;
        public event EventHandler<CallClearedEventArgs> CallCleared;
        public event EventHandler<CallEstablishedEventArgs> CallEstablished;
        public event EventHandler<CallTransferredEventArgs> CallTransferred;
        public event EventHandler<CallOriginatedEventArgs> CallOriginated;
        public event EventHandler<CallDeliveredEventArgs> CallDelivered;
        /// <summary>
        /// Subscribers attach to the device event directly. The same device event is also handled
        /// inside this class by MonitoredDevice_WorkTimerExpired, which the constructor registers.
        /// </summary>
        public event EventHandler<CallEventArgs> WorkTimerExpired
        {
            add
            {
                m_monitoredDevice.WorkTimerExpired += value;
            }
            remove
            {
                m_monitoredDevice.WorkTimerExpired -= value;
            }
        }


        /// <summary>
        /// Raised again from LineState notifications with only the line key.
        /// </summary>
        public event EventHandler<LineEventArgs> LineStateChanged;
        public event EventHandler<LineEventArgs> LinePartiesChanged;
        /// <summary>
        /// Raised only when a camp-back call is queued (CallQueuedCause.CampBack). It carries no
        /// line key.
        /// </summary>
        public event EventHandler CallWaiting;
        public event EventHandler<LineEventArgs> AnswerInvoked;

        /// <summary>
        /// Public subscribers attach to the device. Separately, MonitoredDevice_AccountCodeSet
        /// passes the same device event on to the line's LineState.
        /// </summary>
        public event EventHandler<AccountCodeSetEventArgs> AccountCodeSet
        {
            add
            {
                this.m_monitoredDevice.AccountCodeSet += value;
            }
            remove
            {
                this.m_monitoredDevice.AccountCodeSet -= value;
            }
        }

        #endregion

        /// <summary>
        /// Relays the device event. It is attached only while FeatureActivationChanged has local
        /// subscribers, and it raises the event again with this object as sender.
        /// </summary>
        void m_monitoredDevice_FeatureActivationChanged(object sender, ActivateFeatureEventArgs e)
        {
            FireActivateFeatureEvent(e);
        }

        /// <summary>
        /// AnswerInvoked is raised only through this method. It is protected internal, so code
        /// elsewhere in the assembly can signal an answer on a line.
        /// </summary>
        protected internal void OnAnswerInvoked(LineEventArgs e)
        {
            if (AnswerInvoked != null)
            {
                AnswerInvoked(this, e);
            }
        }

        /// <summary>
        /// Hands an account-code event to the LineState of its line. Events for unknown lines are
        /// logged by lineExists and ignored.
        /// </summary>
        private void MonitoredDevice_AccountCodeSet(object sender, AccountCodeSetEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];
                lineState.OnAccountCodeSet(e);
            }
        }

        private void OnWorkTimerActivated()
        {
            if (WorkTimerActivated != null)
            {
                WorkTimerActivated(this, EventArgs.Empty);
            }
        }

        private void OnCallWaiting()
        {
            if (CallWaiting != null)
            {
                CallWaiting(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// When the device's work timer expires, lines not on a call (Idle, Dialing, OutOfService,
        /// Unavailable) get their start time reset and their current state published again, so
        /// listeners refresh without a state change. Lines in any call state keep their timing.
        /// </summary>
        private void MonitoredDevice_WorkTimerExpired(object sender, CallEventArgs e)
        {
            foreach (LineState lineState in m_lineStates.Values)
            {
                switch (lineState.State)
                {
                    case StateOfLine.Idle:
                    case StateOfLine.Dialing:
                    case StateOfLine.OutOfService:
                    case StateOfLine.Unavailable:
                        {
                            // DateTime.MinValue is the no-timer value, the same one clearLineData
                            // uses.
                            lineState.m_startTime = DateTime.MinValue;
                            lineState.performLineStateChanged(lineState.State);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Clears every line, including held parties, with the work timer treated as inactive, then
        /// gives every line the same state. It walks the device's Lines, so each key must be
        /// present in m_lineStates.
        /// </summary>
        private void changeStateOfAllLines(StateOfLine newState)
        {
            foreach (KeyValuePair<string, int> kvp in m_monitoredDevice.Lines)
            {
                clearLineData(m_lineStates[kvp.Key], false, true);
                m_lineStates[kvp.Key].performLineStateChanged(newState);
            }
        }

        /// <summary>
        /// Returns the line to Idle after wiping its call data, including the held party. It uses
        /// performLineStateChangedOnInServiceEventReceived instead of the usual
        /// performLineStateChanged.
        /// </summary>
        private void MonitoredDevice_InService(object sender, CallEventArgs e)
        {
            clearLineData(m_lineStates[e.CallEventData.DN], false, true);
            m_lineStates[e.CallEventData.DN].performLineStateChangedOnInServiceEventReceived(StateOfLine.Idle);
        }

        /// <summary>
        /// Wipes the line's call data first, then picks the state from the cause. A hot-desk agent
        /// pseudo-unregister shows as Unavailable. Force, DeviceOutOfService and every other cause
        /// show as OutOfService. The event data is cast to OutOfServiceEvent to read the cause.
        /// </summary>
        private void MonitoredDevice_OutOfService(object sender, CallEventArgs e)
        {
            clearLineData(m_lineStates[e.CallEventData.DN], false, true);

            OutOfServiceEvent oosEvent = e.CallEventData as OutOfServiceEvent;
            switch (oosEvent.EventCause)
            {
                case OutServiceCause.Force:
                case OutServiceCause.DeviceOutOfService:
                default:
                    {
                        m_lineStates[e.CallEventData.DN].performLineStateChanged(StateOfLine.OutOfService);
                        break;
                    }
                case OutServiceCause.HotDeskAgentPseudoUnregister:
                    {
                        m_lineStates[e.CallEventData.DN].performLineStateChanged(StateOfLine.Unavailable);                        
                        break;
                    }
            }
        }
        /// <summary>
        /// Applies a resilient-device state to the prime line, the first entry of the device's
        /// Lines. It uses the same EventState to StateOfLine mapping as setMonitorState. Offering,
        /// Initiated, Reseizing, NilState and any unlisted state leave the line as it is.
        /// </summary>
        private void m_monitoredDevice_ResilientDevice(object sender, ResilientDeviceEventArgs e)
        {            
            string primeLineKey = m_monitoredDevice.Lines[0].Key;
            LineState primeLine = m_lineStates[primeLineKey];
            if (primeLine != null)
            {
                switch (e.EventState)
                {
                    case EventState.Connected:
                        primeLine.performLineStateChanged(StateOfLine.Talking);
                        break;
                    case EventState.Calling:
                        primeLine.performLineStateChanged(StateOfLine.Calling);
                        break;
                    case EventState.ExtensionInUseState:
                        primeLine.performLineStateChanged(StateOfLine.InUse);
                        break;
                    case EventState.Failed:
                        primeLine.performLineStateChanged(StateOfLine.Failed);
                        break;
                    case EventState.Held:
                        primeLine.performLineStateChanged(StateOfLine.Held);
                        break;
                    case EventState.Idle:
                        primeLine.performLineStateChanged(StateOfLine.Idle);
                        break;
                    case EventState.Dialing:
                        primeLine.performLineStateChanged(StateOfLine.Dialing);
                        break;
                    case EventState.CampedOn:
                        primeLine.performLineStateChanged(StateOfLine.CampedOn);
                        break;
                    case EventState.Alerting:
                        primeLine.performLineStateChanged(StateOfLine.Ringing);
                        break;
                    case EventState.OutOfService:
                        primeLine.performLineStateChanged(StateOfLine.OutOfService);
                        break;
                    case EventState.Unavailable:
                        primeLine.performLineStateChanged(StateOfLine.Unavailable);
                        break;
                    case EventState.NilState:
                    // do nothing
                    case EventState.Offering:
                    case EventState.Initiated:
                    case EventState.Reseizing:
                    default:
                        // do not handle other event types here
                        break;
                }
            }
            else
            {
                Logger.Log(Level.Info, "DeviceState::m_monitoredDevice_ResilientDevice - Prime line not found [" + primeLineKey + "]");
            }
        }

        /// <summary>
        /// Reports whether the line is tracked. When it is not, it logs at Detailed level with a
        /// stack trace, so a stray event can be traced back to the caller that raised it.
        /// </summary>
        private bool lineExists(string strLine)
        {
            bool bExists = m_lineStates.ContainsKey(strLine);

            if (!bExists)
            {
                StackTrace st = new StackTrace();
                Logger.Log(Level.Detailed, "DeviceState::lineExists - line {0} is not being monitored {1}", strLine, st);
            }

            return bExists;
        }

        /// <summary>
        /// Another device is using this extension. The line's call data is wiped, the using device
        /// becomes the current party, and the line shows InUse.
        /// </summary>
        private void MonitoredDevice_ExtensionInUse(object sender, ExtensionInUseEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState line = m_lineStates[e.Line];
                clearLineData(line, false, true);
                line.SetCurrentPartyInfo(e.UsingDevice);
                line.performLineStateChanged(StateOfLine.InUse);
            }
        }



        /// <summary>
        /// Replaces the current party with the newly connected device and announces a party change.
        /// The line state itself is not changed here.
        /// </summary>
        private void MonitoredDevice_RemotePartyUpdated(object sender, RemotePartyUpdatedEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState line = m_lineStates[e.Line];
                line.SetCurrentPartyInfo(e.ConnectedDevice);
                line.OnLinePartiesChanged();
            }
        }

        /// <summary>
        /// LineState raises its events with itself as sender. The cast recovers it so the event can
        /// be raised again with the line key.
        /// </summary>
        private void lineState_LinePartiesChanged(object sender, EventArgs e)
        {
            LineState lineState = sender as LineState;
            OnLinePartiesChanged(lineState.Line);
        }

        private void OnLinePartiesChanged(string strLine)
        {
            if (LinePartiesChanged != null)
            {
                this.LinePartiesChanged(this, new LineEventArgs(strLine));
            }
        }


        /// <summary>
        /// Same sender-to-line-key translation as lineState_LinePartiesChanged, used for state
        /// changes.
        /// </summary>
        void lineState_LineStateChanged(object sender, EventArgs e)
        {
            LineState lineState = sender as LineState;	
            OnLineStateChanged(lineState.Line);
        }

        private void OnLineStateChanged(string strLine)
        {
            if (LineStateChanged != null)
            {
                LineStateChanged(this, new LineEventArgs(strLine));
            }
        }

        /// <summary>
        /// Removes the first conference member that matches the dropped device, changing the list
        /// in place. It reports whether a member was found.
        /// </summary>
        private bool removeMemberFromConference(IList<ConfMember> members, BaseDevice droppedDevice)
        {
            bool bRemoved = false;

            int nIndex = findMemberInConference(members, droppedDevice);
            if (nIndex >= 0)
            {
                members.RemoveAt(nIndex);
                bRemoved = true;
            }
            return bRemoved;
        }

        /// <summary>
        /// Marks the first matching conference member as held, in place. It reports whether a
        /// member was found.
        /// </summary>
        private bool putMemberOnHold(IList<ConfMember> members, BaseDevice holdingDevice)
        {
            bool bHeld = false;

            int nIndex = findMemberInConference(members, holdingDevice);
            if (nIndex >= 0)
            {
                members[nIndex].IsHeld = true;
                bHeld = true;
            }
            return bHeld;
        }

        /// <summary>
        /// Returns the index of the device in the member list, or -1 if it is absent.
        /// ExternalDevice and ANIDevice are matched by trunk number instead of Dn. An external
        /// device also matches a member whose DN ends in a space followed by that trunk number. For
        /// example, trunk number 5551234 matches a member DN "9 5551234" but not "95551234".
        /// </summary>
        private int findMemberInConference(IList<ConfMember> members, BaseDevice deviceToFind)
        {
            int nIndex = -1;
            string strDN = deviceToFind.Dn;
            if (deviceToFind is ExternalDevice) strDN = (deviceToFind as ExternalDevice).TrunkNumber;
            // This test runs after the ExternalDevice test, so an ANIDevice is matched by its own
            // TrunkNumber.
            if (deviceToFind is ANIDevice) strDN = (deviceToFind as ANIDevice).TrunkNumber; //ANIDevice is subclass of ExternalDevice
            for (int i = 0; i < members.Count; ++i)
            {
                if (members[i].GetMember().DN == strDN)
                {
                    nIndex = i;
                    break;
                }
                else if ((deviceToFind is ExternalDevice) && (members[i].GetMember().DN.EndsWith(" " + strDN))) //MaskedExternalDevices don't have same DN as ConferenceMember, but end with same tndigits
                {
                    nIndex = i;
                    break;
                }
            }
            return nIndex;
        }

        /// <summary>
        /// Handles a device leaving the line's call, chosen by cause. OutOfServiceNotifyAllLines
        /// only forgets the camped-on party. ThisDeviceDropped clears the whole line to Idle or
        /// Dialing. ConferenceCancel discards the held party. ConferenceComplete resets the
        /// conference cause and then runs the member-dropped logic. Any other cause is ignored.
        /// </summary>
        private void MonitoredDevice_DeviceDropped(object sender, DeviceDroppedEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];
                switch (e.Cause)
                {
                    case DeviceDroppedCause.OutOfServiceNotifyAllLines:
                        {
                            lineState.m_campedOnParty = null;
                            lineState.OnLinePartiesChanged();
                        }
                        break;
                    case DeviceDroppedCause.ConferenceMemberDropped:
                        {
                            // The current party's conference is searched first, and the held
                            // party's only if nothing was removed. A conference left with one
                            // member collapses into a plain party for that member. For example, if
                            // members are A and B and B drops, the current party becomes A alone.
                            bool bRemoved = false;
                            if (lineState.CurrentParty != null)
                            {
                                bRemoved = removeMemberFromConference(lineState.CurrentParty.ConferenceMembers, e.DroppedDevice);
                                if (bRemoved && (lineState.CurrentParty.ConferenceMembers.Count == 1))
                                {
                                    lineState.SetCurrentPartyInfo(new PartyInfo(lineState.CurrentParty.ConferenceMembers[0]));
                                }
                            }

                            if ((lineState.HeldParty != null) && !bRemoved)
                            {
                                bRemoved = removeMemberFromConference(lineState.HeldParty.ConferenceMembers, e.DroppedDevice);
                                if (bRemoved && lineState.HeldParty.ConferenceMembers.Count == 1)
                                {
                                    lineState.SetHeldPartyInfo(new PartyInfo(lineState.HeldParty.ConferenceMembers[0]));
                                    // Only the collapse of the held party sets ConfBug on the new
                                    // held party.
                                    lineState.HeldParty.ConfBug = true;
                                }
                            }

                            // Party listeners are told only when a member was actually removed.
                            if (bRemoved) lineState.OnLinePartiesChanged();
                        }
                        break;
                    case DeviceDroppedCause.ThisDeviceDropped:
                        {
                            clearLine(lineState, e.EventState, e.IsWorkTimerActive, true);
                        }
                        break;
                    case DeviceDroppedCause.ConferenceCancel:
                        {
                            lineState.ClearHeldParty();
                            lineState.OnLinePartiesChanged();
                        }
                        break;
                    case DeviceDroppedCause.ConferenceComplete:
                        lineState.m_callConferencedCause = CallConferencedCause.NilCause;
                        // The goto reuses the member-dropped branch after the conference cause has
                        // been reset.
                        goto case DeviceDroppedCause.ConferenceMemberDropped;
                }
            }
        }


        /// <summary>
        /// A conference member put the call on hold. The current party's members are searched
        /// first, then the held party's. A match in the current conference shows the line as Held.
        /// A match in the held conference changes only the parties.
        /// </summary>
        private void MonitoredDevice_ConferenceHeld(object sender, ConferenceHeldEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];

                bool bPutOnHold = false;

                if (lineState.CurrentParty != null)
                {
                    bPutOnHold = putMemberOnHold(lineState.CurrentParty.ConferenceMembers, e.HoldingDevice);
                    if (bPutOnHold)
                    {
                        lineState.performLineStateChanged(StateOfLine.Held);
                    }
                }

                if ((lineState.HeldParty != null) && !bPutOnHold)
                {
                    bPutOnHold = putMemberOnHold(lineState.HeldParty.ConferenceMembers, e.HoldingDevice);
                    if (bPutOnHold)
                    {
                        lineState.OnLinePartiesChanged();
                    }
                }
            }
        }


        /// <summary>
        /// Wipes the per-call data of a line: camped-on party, current party, original destination
        /// and conference cause, and the held party when asked to. The start time becomes now (and
        /// WorkTimerActivated is raised) when the work timer is active, otherwise
        /// DateTime.MinValue. The line state is not touched, so callers must publish a state
        /// afterwards.
        /// </summary>
        private void clearLineData(LineState line, bool isWorkTimerActive, bool clearHeldParty)
        {
            line.m_campedOnParty = null;
            line.ClearCurrentParty();
            if (clearHeldParty)
            {
                line.ClearHeldParty();                
            }
            line.m_originalDestination = null;
            line.m_callConferencedCause = CallConferencedCause.NilCause;
            if (isWorkTimerActive)
            {
                line.m_startTime = DateTime.Now;
                OnWorkTimerActivated();
            }
            else line.m_startTime = DateTime.MinValue;
        }

        /// <summary>
        /// Clears the line, then publishes Dialing if the device reports it is still dialing, or
        /// Idle otherwise.
        /// </summary>
        private void clearLine(LineState line, EventState eventState, bool isWorkTimerActive, bool clearHeldParty)
        {
            clearLineData(line, isWorkTimerActive, clearHeldParty);
            if (eventState == EventState.Dialing)
            {
                line.performLineStateChanged(StateOfLine.Dialing);
            }
            else line.performLineStateChanged(StateOfLine.Idle);
        }


        /// <summary>
        /// A transfer ends this line's part in the call. The line is fully cleared, held party
        /// included, before CallTransferred is raised. Silent monitoring is switched off
        /// afterwards.
        /// </summary>
        void MonitoredDevice_CallTransferred(object sender, CallTransferredEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];
                clearLine(lineState, e.EventState, e.IsWorkTimerActive, true);
                OnCallTransferred(e);
                if (lineState.IsSilentMonitoring)
                {
                    lineState.IsSilentMonitoring = false;
                }                
            }
        }

        protected void OnCallTransferred(CallTransferredEventArgs e)
        {
            if (CallTransferred != null)
            {
                CallTransferred(this, e);
            }
        }

        /// <summary>
        /// Runs independent checks in order. A ringing line of an external hot-desk agent moves to
        /// Talking. A dialing line records the ringing party and moves to Calling. A silent-monitor
        /// delivery drops the held party and shows Talking. A pending blind transfer is closed.
        /// CallDelivered is raised last, after all of these.
        /// </summary>
        void MonitoredDevice_CallDelivered(object sender, CallDeliveredEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];

                if (lineState.State == StateOfLine.Ringing)
                {
                    if (m_monitoredDevice.IsExtHotDeskAgent)
                    {
                        lineState.performLineStateChanged(StateOfLine.Talking);
                    }
                }

                if (lineState.State == StateOfLine.Dialing)
                {
                    lineState.SetCurrentPartyInfo(e.RingingParty);
                    lineState.performLineStateChanged(StateOfLine.Calling);
                }

                if (e.Cause == CallDeliveredCause.SilentMonitor)
                {
                    lineState.IsSilentMonitoring = true;
                    lineState.ClearHeldParty();
                    lineState.performLineStateChanged(StateOfLine.Talking);
                }

                if(lineState.IsBlindTransferring)
                {
                    // Stop refreshing Extension Info if in blind transfer.
                    lineState.ClearBlindTransferState();
                    // drop the call as blind transfer is success
                    m_monitoredDevice.ClearCall(e.Line, lineState.CurrentCallID);
                }

                OnCallDelivered(e);
            }
        }

        protected void OnCallDelivered(CallDeliveredEventArgs e)
        {
            if (CallDelivered != null)
            {
                CallDelivered(this, e);
            }
        }

        /// <summary>
        /// Takes a call back off hold, using the event's call ID. Reconnect swaps the current and
        /// held parties. With no held party, it moves current to held and promotes the camped-on
        /// party. ConferenceComplete un-holds every conference member, or takes the connected
        /// device when there is no current party. CampedDropped and HotDeskRecovery promote the
        /// held party. Every cause ends in Talking.
        /// </summary>
        void MonitoredDevice_CallRetreived(object sender, CallRetreivedEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];
                lineState.m_currentCallID = e.CallID;
                switch (e.Cause)
                {
                    case CallRetreivedCause.Reconnect:
                        {
                            if (lineState.HeldParty != null)
                            {
                                PartyInfo pi = lineState.CurrentParty;
                                lineState.SetCurrentPartyInfo(lineState.HeldParty);
                                lineState.SetHeldPartyInfo(pi);
                            }
                            else //On Hotline, held party can be temporarily null
                            {
                                lineState.SetHeldPartyInfo(lineState.CurrentParty);
                                lineState.SetCurrentPartyInfo(lineState.m_campedOnParty);
                                lineState.m_campedOnParty = null;
                            }

                        }
                        break;
                    case CallRetreivedCause.ConferenceComplete:
                        if ((lineState.CurrentParty != null) && (lineState.CurrentParty.IsAConference))
                        {
                            foreach (ConfMember member in lineState.CurrentParty.ConferenceMembers)
                            {
                                member.IsHeld = false;
                            }                            
                        }
                        else if (lineState.CurrentParty == null)
                        {
                            lineState.SetCurrentPartyInfo(e.ConnectedDevice);
                        }
                        break;
                    case CallRetreivedCause.CampedDropped:
                    case CallRetreivedCause.HotDeskRecovery:
                        {
                            lineState.SetCurrentPartyInfo(lineState.HeldParty);
                            lineState.ClearHeldParty();
                        }
                        break;
                }
                lineState.performLineStateChanged(StateOfLine.Talking);
            }
        }

        /// <summary>
        /// Records the call ID and received cause, makes the caller the current party, drops any
        /// held party, and shows Ringing before IncomingCall is raised. Only non-camped calls store
        /// the original destination. For a camped call, the earlier m_originalDestination stays as
        /// it was.
        /// </summary>
        void MonitoredDevice_CallReceived(object sender, CallReceivedEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];
                lineState.m_currentCallID = e.CallID;
                lineState.m_receivedCause = e.Cause;
                switch (e.Cause)
                {
                    case CallReceivedCause.Camped:
                        {
                            lineState.SetCurrentPartyInfo(e.CallingDevice);
                            lineState.ClearHeldParty();
                        }
                        break;
                    default:
                        {
                            lineState.m_originalDestination = e.OriginalDest;
                            lineState.SetCurrentPartyInfo(e.CallingDevice);
                            lineState.ClearHeldParty();
                        }
                        break;
                }
                lineState.performLineStateChanged(StateOfLine.Ringing);
                OnIncomingCall(e);
            }
        }

        protected void OnIncomingCall(CallReceivedEventArgs e)
        {
            if (IncomingCall != null)
            {
                IncomingCall(this, e);
            }
        }

        /// <summary>
        /// CampBack records the waiting device as camped-on and raises CallWaiting and a party
        /// change, without changing the line state. CallIsWaiting makes the waiting device the
        /// current party and shows CampedOn. Any other cause just shows CampedOn.
        /// </summary>
        private void MonitoredDevice_CallQueued(object sender, CallQueuedEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];
                switch (e.Cause)
                {
                    case CallQueuedCause.CampBack:
                        {
                            lineState.m_campedOnParty = e.WaitingDevice;
                            OnCallWaiting();
                            lineState.OnLinePartiesChanged();
                            break;
                        }
                    case CallQueuedCause.CallIsWaiting:
                        {
                            lineState.SetCurrentPartyInfo(e.WaitingDevice);
                            lineState.performLineStateChanged(StateOfLine.CampedOn);
                        }
                        break;
                    default:
                        {
                            lineState.performLineStateChanged(StateOfLine.CampedOn);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// If the line already has an outbound call, this origination is flagged as an outbound
        /// transfer. Otherwise the transfer flag is reset, and the call counts as outbound only
        /// when it starts from Idle. Both flags are reset in MonitoredDevice_CallCleared.
        /// </summary>
        void MonitoredDevice_CallOriginated(object sender, CallOriginatedEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];

                if (lineState.m_isOutboundCall)
                {
                    lineState.m_isTransferingOutbound = true;
                }
                else
                {
                    lineState.m_isTransferingOutbound = false;
                    if (lineState.State == StateOfLine.Idle)
                    {
                        lineState.m_isOutboundCall = true;
                    }
                }
                
                lineState.m_currentCallID = e.CallID;
                switch (e.Cause)
                {
                    // A NewCall origination keeps the current party as the held party before the
                    // current party is cleared. Every cause then shows Dialing before
                    // CallOriginated is raised.
                    case CallOriginatedCause.NewCall:
                        {
                            lineState.SetHeldPartyInfo(lineState.CurrentParty);
                        }
                        break;
                    default:
                        break;
                }
                lineState.ClearCurrentParty();
                lineState.performLineStateChanged(StateOfLine.Dialing);
                OnCallOriginated(e);
            }
        }

        protected void OnCallOriginated(CallOriginatedEventArgs e)
        {
            if (CallOriginated != null)
            {
                CallOriginated(this, e);
            }
        }

        /// <summary>
        /// The sender is cast to IMonitoredDevice, which is read for its hot-desk user type below.
        /// If the current party is a conference, its last member may be removed, and a single
        /// survivor becomes a plain party. If there is no current party and the line is Holding,
        /// the held party moves back to current first.
        /// </summary>
        void MonitoredDevice_CallHeld(object sender, CallHeldEventArgs e)
        {
            if (lineExists(e.Line))
            {

                IMonitoredDevice monitoredDevice = sender as IMonitoredDevice;

                LineState lineState = m_lineStates[e.Line];

                if (lineState.CurrentParty != null)
                {
                    if (lineState.CurrentParty.IsAConference)
                    {
                        // The second clause implies the first, so in effect the removal runs for
                        // every cause except HotDeskUnregister.
                        if ((e.Cause != CallHeldCause.HotDeskUnregister) || (monitoredDevice.HotDeskUserType == HotDeskUserType.ExternalHotDeskAgent && e.Cause == CallHeldCause.WorkMode))
                        {
                            lineState.CurrentParty.ConferenceMembers.RemoveAt(lineState.CurrentParty.ConferenceMembers.Count - 1);
                            if (lineState.CurrentParty.ConferenceMembers.Count == 1)
                            {
                                lineState.SetCurrentPartyInfo(new PartyInfo(lineState.CurrentParty.ConferenceMembers[0]));
                            }
                        }
                    }
                }
                else if (lineState.State == StateOfLine.Holding)
                {
                    lineState.SetCurrentPartyInfo(lineState.HeldParty);
                    lineState.ClearHeldParty();
                }

                // WorkMode, for external hot-desk agents only, and HotDeskUnregister move the
                // current party to held and show Holding. CallerHolds,
                // RemoteHotDeskRecoveryNotification and SingleStepConferenceCompleted show Held
                // with the parties unchanged. Any other cause, including WorkMode for other user
                // types, changes no state.
                switch (e.Cause)
                {
                    case CallHeldCause.WorkMode:
                        if (monitoredDevice.HotDeskUserType == HotDeskUserType.ExternalHotDeskAgent)
                        {
                            if (lineState.CurrentParty != null)
                            {
                                lineState.SetHeldPartyInfo(lineState.CurrentParty);
                            }
                            lineState.ClearCurrentParty();
                            lineState.performLineStateChanged(StateOfLine.Holding);
                        }
                        break;
                    case CallHeldCause.HotDeskUnregister:
                        {
                            if (lineState.CurrentParty != null)
                            {
                                lineState.SetHeldPartyInfo(lineState.CurrentParty);
                            }
                            lineState.ClearCurrentParty();
                            lineState.performLineStateChanged(StateOfLine.Holding);
                        }
                        break;
                    case CallHeldCause.CallerHolds:
                    case CallHeldCause.RemoteHotDeskRecoveryNotification:
                    case CallHeldCause.SingleStepConferenceCompleted:
                        {
                            lineState.performLineStateChanged(StateOfLine.Held);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// OperationBusy and Treatment failures are logged and ignored, leaving the line as it was.
        /// Otherwise the cause is stored, the called device becomes the current party and the line
        /// shows Failed. A pending blind transfer is then closed.
        /// </summary>
        void MonitoredDevice_CallFailed(object sender, CallFailedEventArgs e)
        {
            if (lineExists(e.Line))
            {
                if (e.Cause == CallFailedCause.OperationBusy || e.Cause == CallFailedCause.Treatment)
                {
                    Logger.Log(Level.Information, "DeviceState::MonitoredDevice_CallFailed Ignoring Call Failed Event as the Event Cause is {0}", e.Cause.ToString());
                    return;
                }
                LineState lineState = m_lineStates[e.Line];
                lineState.m_failedCause = e.Cause;
                lineState.SetCurrentPartyInfo(e.CalledDevice);
                lineState.performLineStateChanged(StateOfLine.Failed);
                if (lineState.IsBlindTransferring)
                {
                    // Stop refreshing Extension Info if in blind transfer.
                    lineState.ClearBlindTransferState();
                    // drop the call as blind transfer is failed
                    m_monitoredDevice.ClearCall(e.Line, lineState.CurrentCallID);
                }
            }
        }

        /// <summary>
        /// Updates the call ID, sets the parties by cause, then publishes Talking before
        /// CallEstablished is raised. The start time is set for NewCall, AutoMakeCall and unlisted
        /// causes. Answered and AutoAnswer keep whatever start time the line already had.
        /// </summary>
        void MonitoredDevice_CallEstablished(object sender, CallEstablishedEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];
                lineState.m_currentCallID = e.CallID;
                switch (e.Cause)
                {
                    // Splits a two-member current conference: the member matching the connected
                    // device becomes current and the other becomes held. For example, with members
                    // [A, B] and B connected, the index is 1, so A is held and B is current. Any
                    // index other than 0, including -1 for no match, takes the else branch.
                    case CallEstablishedCause.ConferenceCompleted:
                        {
                            int index = findMemberInConference(lineState.CurrentParty.ConferenceMembers, e.ConnectedDevice);
                            if (index == 0)
                            {
                                // The held party is set first because both lines read
                                // CurrentParty's members. Replacing the current party first would
                                // make the second read use the new party.
                                lineState.SetHeldPartyInfo(new PartyInfo(lineState.CurrentParty.ConferenceMembers[1]));
                                lineState.SetCurrentPartyInfo(new PartyInfo(lineState.CurrentParty.ConferenceMembers[0]));
                            }
                            else
                            {
                                lineState.SetHeldPartyInfo(new PartyInfo(lineState.CurrentParty.ConferenceMembers[0]));
                                lineState.SetCurrentPartyInfo(new PartyInfo(lineState.CurrentParty.ConferenceMembers[1]));
                            }
                        }
                        break;
                    case CallEstablishedCause.NewCall:
                    case CallEstablishedCause.AutoMakeCall:
                        {
                            lineState.SetCurrentPartyInfo(new PartyInfo(e.ConnectedDevice));
                            lineState.m_startTime = DateTime.Now;
                        }
                        break;
                    case CallEstablishedCause.AutoAnswer:
                    case CallEstablishedCause.Answered:
                        {
                            lineState.SetCurrentPartyInfo(new PartyInfo(e.ConnectedDevice));
                        }
                        break;
                    default:
                        {
                            lineState.m_startTime = DateTime.Now;
                        }
                        break;
                }
                lineState.performLineStateChanged(StateOfLine.Talking);
               
                OnCallEstablished(e);
            }
        }

        protected void OnCallEstablished(CallEstablishedEventArgs e)
        {
            if (CallEstablished != null)
            {
                CallEstablished(this, e);
            }
        }

        /// <summary>
        /// A diverted call leaves this line. The line is cleared including the held party, with the
        /// work timer treated as inactive, then shows Idle or Dialing.
        /// </summary>
        private void MonitoredDevice_CallDiverted(object sender, CallDivertedEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState line = m_lineStates[e.Line];
                clearLine(line, e.EventState, false, true);
            }
        }

        /// <summary>
        /// Builds a conference party from the device's member list. It skips this line's own DN and
        /// the prime line's DN, so only the other parties remain. Dialed digits for trunk members
        /// are looked up in the line's existing parties, so this must run before they are replaced.
        /// It also clears the held party.
        /// </summary>
        private PartyInfo populateConferenceMembers(ConferenceMember[] members, LineState line)
        {
            PartyInfo party = new PartyInfo();
            foreach (ConferenceMember member in members)
            {
                if ((member.DN != line.Line) && (member.DN != m_monitoredDevice.Lines[0].Key))
                {
                    string strDialedDigits = getDialedDigitsForConferenceMember(member, line);
                    party.ConferenceMembers.Add(new ConfMember(member, strDialedDigits));
                }
            }
            line.ClearHeldParty();
            return party;
        }

        /// <summary>
        /// Only trunk (CO) members get dialed digits. The current party is searched first, then the
        /// held party if nothing was found. Members that are not trunks, and misses, give an empty
        /// string.
        /// </summary>
        private string getDialedDigitsForConferenceMember(ConferenceMember member, LineState line)
        {
            string strDialedDigits = string.Empty;

            if (member.DeviceType == ConferenceMember.CONFERENCE_DEVICE_TYPE.CO)
            {
                if (line.CurrentParty != null)
                {
                    strDialedDigits = getDialedDigitsForTrunkNumber(member.DN, line.CurrentParty);
                }

                if (strDialedDigits == string.Empty && line.HeldParty != null)
                {
                    strDialedDigits = getDialedDigitsForTrunkNumber(member.DN, line.HeldParty);
                }
            }
            return strDialedDigits;
        }

        /// <summary>
        /// In a conference party, the first CO member with this DN supplies its ConfMember.Number.
        /// In a single party, an ExternalDevice or ANIDevice with this trunk number supplies its
        /// DialedDigits. Anything else returns an empty string.
        /// </summary>
        private string getDialedDigitsForTrunkNumber(string strTrunkNumber, PartyInfo party)
        {
            string strDialedDigits = string.Empty;

            if (party.IsAConference)
            {
                foreach (ConfMember confMember in party.ConferenceMembers)
                {
                    ConferenceMember member = confMember.GetMember();
                    if (member.DeviceType == ConferenceMember.CONFERENCE_DEVICE_TYPE.CO && member.DN == strTrunkNumber)
                    {
                        strDialedDigits = confMember.Number;
                        break;
                    }
                }
            }
            else
            {
                BaseDevice device = party.GetDeviceInfo();
                if (device is ExternalDevice && (device as ExternalDevice).TrunkNumber == strTrunkNumber)
                {
                    strDialedDigits = device.DialedDigits;
                    return strDialedDigits;
                }
                
                if (device is ANIDevice && (device as ANIDevice).TrunkNumber == strTrunkNumber)
                {
                    strDialedDigits = device.DialedDigits;
                    return strDialedDigits;
                }
                
            }
            return strDialedDigits;
        }

        /// <summary>
        /// Stores the conference cause on the line, then acts on it. Consultation conferences end
        /// silent monitoring, rebuild the current party from the member list and show Talking.
        /// Conferenced and ConferenceAdded rebuild the current party and decide what remains held.
        /// Transferred only moves a ringing line to Talking. Other causes store the cause and
        /// nothing more.
        /// </summary>
        private void MonitoredDevice_CallConferenced(object sender, CallConferencedEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];
                lineState.m_callConferencedCause = e.Cause;
                switch (e.Cause)
                {
                    case CallConferencedCause.MoveConsultToSession: // Consider only the local event for Conf/Trans
                    case CallConferencedCause.ConsultationConferenced:
                        {
                            if (lineState.IsSilentMonitoring)
                            {
                                lineState.IsSilentMonitoring = false;
                            }

                            lineState.SetCurrentPartyInfo(populateConferenceMembers(e.Members, lineState));
                            lineState.performLineStateChanged(StateOfLine.Talking);
                        }
                        break;
                    case CallConferencedCause.Conferenced:
                    case CallConferencedCause.ConferenceAdded:
                        {
                            // The party from before the conference is saved so it can be matched
                            // against the new member list.
                            PartyInfo heldParty = lineState.CurrentParty;

                            lineState.SetCurrentPartyInfo(populateConferenceMembers(e.Members, lineState));

                            // A former single party that now appears among the members, or any
                            // Conferenced event, stops counting as held. With ConferenceAdded and
                            // no match, the held party is left alone. Otherwise, if the held party
                            // is a conference, the saved former current party becomes held; in
                            // every other case the held party is cleared.
                            if (heldParty != null && !heldParty.IsAConference)
                            {
                                int index = findMemberInConference(lineState.CurrentParty.ConferenceMembers, heldParty.GetDeviceInfo());                                
                                if (index >= 0 || (e.Cause == CallConferencedCause.Conferenced))
                                {                                    
                                    lineState.ClearHeldParty();
                                }
                            }
                            else if (lineState.HeldParty != null && lineState.HeldParty.IsAConference)
                            {                                                               
                                lineState.SetHeldPartyInfo(heldParty);
                            }
                            else
                            {
                                lineState.ClearHeldParty();
                            }

                            lineState.performLineStateChanged(StateOfLine.Talking);
                            lineState.OnLinePartiesChanged();
                            
                        }
                        break;
                    case CallConferencedCause.Transferred:
                        {
                            if (lineState.State == StateOfLine.Ringing)
                            {
                                lineState.performLineStateChanged(StateOfLine.Talking);
                            }
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Resets the outbound, transfer and silent-monitoring flags, then clears the line to Idle
        /// or Dialing while keeping its held party, so a call still on hold outlives the end of the
        /// active one. CallCleared is raised last.
        /// </summary>
        private void MonitoredDevice_CallCleared(object sender, CallClearedEventArgs e)
        {
            if (lineExists(e.Line))
            {
                LineState lineState = m_lineStates[e.Line];
                lineState.m_isOutboundCall = false;
                lineState.m_isTransferingOutbound = false;
                if (lineState.IsSilentMonitoring)
                {
                    lineState.IsSilentMonitoring = false;
                }
                clearLine(lineState, e.EventState, e.IsWorkTimerActive, false);
                OnCallCleared(e);
            }
        }

        protected void OnCallCleared(CallClearedEventArgs e)
        {
            if (CallCleared != null)
            {
                CallCleared(this, e);
            }
        }
    }
}
