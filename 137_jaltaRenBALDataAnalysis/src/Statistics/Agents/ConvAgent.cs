/*
 * Tracks an agent's telephony lines, decides which conversation events concern that agent, and
 * derives the agent's state, queue and current call from those lines. EventAffectsMe first
 * consults the base class. It then sorts each event through either a logged-out switch or an
 * active switch, and sets joinConv and leaveConv to tell the caller whether the agent enters or
 * leaves the conversation. CreditConvEvent routes the event to native or regular crediting. Line
 * state lives in LinesDictionary, and most queries here scan its values. CurrentCredittingLine,
 * set while handling ChannelCreate, feeds GetCurrentLinkedCall and the AssocQueue fallback chain.
 */
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using static System.FormattableString;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public abstract partial class ConvAgent : Agent
    {
        /// <summary>
        /// Backs WorktimerQueue; only this class and subclasses can set it, through the protected
        /// setter.
        /// </summary>
        private Queue mWorktimeQueue;
        /// <summary>
        /// Backs CoacherDN, whose getter turns a null or empty value into an empty string.
        /// </summary>
        private string mCoacherDN;
        public DateTime LastACDIdleTime { get; set; }
        /// <summary>
        /// Holds the agent's lines. Every line query in this class scans its values through
        /// LinesEnumerable, in dictionary enumeration order.
        /// </summary>
        protected Dictionary<string, AgnLineInfo> LinesDictionary;
        public int ReseizeTimerDuration; //Use this to set the timer interval value
        //Use this to avoid duplicate CallReseized Event when there is more than 1 persons monitoring an agent
        public HashSet<string> MonitoredCalls;
        public Timer ReseizeTimer;
        private int mNextLineNumber;
        private bool mForceInboxUpdateOnCallCleared;

        /// <summary>
        /// Always true for this agent type, so crediting is driven by incoming events.
        /// </summary>
        public override bool IsCredittingEventBased => true;



        protected ConvAgent(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            // Lines and monitored calls start empty, so line queries return false or null until
            // events populate them.
            this.LinesDictionary = new Dictionary<string, AgnLineInfo>();
            MonitoredCalls = new HashSet<string>();
            this.PreviousOveridingState = AgentStates.None;
            InitDataMgrs();
        }

        /// <summary>
        /// True only when a held line carries a call and some other line, told apart by LineKey,
        /// also carries a call while held, talking or in work timer. Example: line A held on call X
        /// and line B talking on call Y gives true; a lone held line gives false.
        /// </summary>
        public bool HasConsultationCall()
        {
            AgnLineInfo HeldLine = LinesEnumerable.FirstOrDefault(line => line.IsHold() && !string.IsNullOrEmpty(line.CurrentCall));
            bool res = false;
            if (HeldLine != null)
            {
                res = LinesEnumerable.Any(line => (line.LineKey != HeldLine.LineKey &&
                                                   (line.IsHold() || 
                                                    line.IsTalkState() || line.IsWorktimer) && 
                                                    (!string.IsNullOrEmpty(line.CurrentCall))));
                if (res)
                {
                    // Debug trace of every line's call, start time, state and key, written only
                    // when a consultation is detected.
                    LinesEnumerable.ToList().ForEach(l => Logger.Log(this, Level.Debug, "HasConsultationCall::Current Call [{0}] " +
                                                                                          "StartTime [{1}] " +
                                                                                          "LineState [{2}] LineKey [{3}]",
                                                                                          l.CurrentCall, l.StartTimeOfCall, 
                                                                                          l.CurrentLineState, l.LineKey));
                }
            }

            return res;
        }

        /// <summary>
        /// True when some non-idle line with a call has native metadata, and that line either has
        /// no parked-call metadata or its parked-call metadata is also native.
        /// </summary>
        public bool HasNativeCall()
        {
            return LinesEnumerable.Any(line => (!string.IsNullOrEmpty(line.CurrentCall) && line.CurrentLineState != LineStates.Idle) &&
                                                (line.CurrentcallMetadata != null && line.CurrentcallMetadata.Native == true && (line.CurrentParkedCallMetadata == null || line.CurrentParkedCallMetadata.Native == true)));
        }

        /// <summary>
        /// Same held-line search as HasConsultationCall, but the second line must be held or
        /// talking; a line only in work timer is not picked. This can return null even when
        /// HasConsultationCall is true. It also returns null if the second line's call has no
        /// linked metadata.
        /// </summary>
        public ConvMetadata GetConsultationCall()
        {
            AgnLineInfo HeldLine = LinesEnumerable.FirstOrDefault(line => line.IsHold() && !string.IsNullOrEmpty(line.CurrentCall));
            ConvMetadata linkedCall = null;
            if (HeldLine != null)
            {
                AgnLineInfo line2 = LinesEnumerable.FirstOrDefault(line => (line.LineKey != HeldLine.LineKey && (line.IsHold() || line.IsTalkState()) && !string.IsNullOrEmpty(line.CurrentCall)));
                if (line2 != null)
                {
                    linkedCall = GetLinkedCall(line2.CurrentCall);
                }
            }

            return linkedCall;
        }

        public AgnLineInfo CurrentCredittingLine { get; set; }

        public Queue LastCreditedQueue { get; private set; }



        /// <summary>
        /// A logged-off agent is LoggedOff. Otherwise the highest-ranked line decides the state
        /// unless that line is idle or off-hook. In that case DND takes precedence over MKB, and
        /// MKB over Idle; with no lines at all, the same DND/MKB/Idle fallback applies.
        /// </summary>
        public override AgentStates GetOverridingState()
        {
            AgentStates overridingState;
            if (LoggedIn)
            {
                LineInfo overridingLine = GetOverridingLine();
                if (overridingLine != null && !overridingLine.IsIdle && !overridingLine.IsOffhook)
                {
                    overridingState = LineStateHelper.GetAgentStateForLineState(overridingLine.CurrentLineState);
                }
                else
                {
                    if (this.IsDND)
                    {
                        overridingState = AgentStates.DND;
                    }
                    else if (this.IsMKB)
                    {
                        overridingState = AgentStates.MKB;
                    }
                    else
                    {
                        overridingState = AgentStates.Idle;
                    }
                }
            }
            else
            {
                overridingState = AgentStates.LoggedOff;
            }
            return overridingState;
        }

        /// <summary>
        /// Scans lines in order and replaces the current pick whenever the helper does not rank the
        /// pick's state above the candidate's. On ties the later line therefore wins if the
        /// helper's comparison is strict. Returns null when the agent has no lines.
        /// </summary>
        public override LineInfo GetOverridingLine()
        {
            LineInfo overridingLine = null;
            foreach (AgnLineInfo line in this.LinesEnumerable)
            {
                if (overridingLine == null)
                {
                    overridingLine = line;
                }
                else if (!LineStateHelper.IsState1Greater(overridingLine.CurrentLineState, line.CurrentLineState))
                {
                    overridingLine = line;
                }
            }
            return overridingLine;
        }

        /// <summary>
        /// Resolves the linked conversation of the line last set as crediting line; returns null
        /// when no crediting line is set.
        /// </summary>
        public override ConvMetadata GetCurrentLinkedCall()
        {
            AgnLineInfo line = this.CurrentCredittingLine;
            ConvMetadata call = null;
            if (line != null)
            {
                call = GetLinkedCall(line.CurrentCall);
            }
            return call;
        }

        /// <summary>
        /// Get the queue associated with a specific ConvEvent (Live or Manufactured)
        /// </summary>
        /// <param name="convEvent"></param>
        /// <returns></returns>
        public Queue GetCurrentCallQueue(ConvEvent convEvent)
        {
            // Without conversation metadata none of the three lookups below can run.
            if (convEvent.ConversationMetadata == null)
            {
                return null;
            }
            Queue queue = null;
            // First source: the queue the conversation itself associates with this agent.
            queue = convEvent.ConversationMetadata.GetQueueForDevice(this);
            if (queue != null)
            {
                return queue;
            }
            // Second source: the "Queue" data entry, parsed as a Guid key. A string not in Guid
            // format makes the Guid constructor throw FormatException. An unknown key falls
            // through to the next source.
            string value = convEvent.ConversationMetadata.GetData("Queue");
            if (!string.IsNullOrEmpty(value))
            {
                queue = DeviceManager.GetQueueByPkey(new Guid(value));
                if (queue != null)
                {
                    return queue;
                }
            }

            // Last source: the future queue key, looked up directly; the result is null when the
            // manager does not know that key.
            if (convEvent.ConversationMetadata.FutureQueueKey != Guid.Empty)
            {
                value = convEvent.ConversationMetadata.FutureQueueKey.ToString();
                return DeviceManager.GetQueueByPkey(new Guid(value));
            }
            return null;
        }

        /// <summary>
        /// Both flags are reset first, so the base class and the checks below start from false. If
        /// the base class accepts the event, its verdict and flags stand and neither switch runs.
        /// </summary>
        public override bool EventAffectsMe(ConvEvent cEvent, ref bool joinConv, ref bool leaveConv)
        {
            joinConv = false;
            leaveConv = false;
            bool eventAffectsMe = false;
            if (base.EventAffectsMe(cEvent, ref joinConv, ref leaveConv))
            {
                eventAffectsMe = true;
            }
            else
            {
                // The restricted switch handles a logged-out agent receiving a non-native event,
                // or a presence change while logged out. Native events for a logged-out agent
                // other than presence changes go to the full switch below.
                if ((!LoggedIn && !cEvent.IsNative) || (cEvent.EventType == EventType.PresenceChanged && !LoggedIn))
                {
                    switch (cEvent.EventType)
                    {
                        case EventType.AgentLogin:
                            eventAffectsMe = Employee.Equals(cEvent.PrimaryDevice);
                            break;
                        case EventType.AgentLogout:
                            eventAffectsMe = Employee.Equals(cEvent.PrimaryDevice);
                            break;
                        case EventType.ACDStatusChanged:
                            eventAffectsMe = Employee.Equals(cEvent.PrimaryDevice);
                            break;
                        case EventType.PresenceChanged:
                            eventAffectsMe = Employee.Equals(cEvent.PrimaryDevice);
                            break;
                        // A callback-accepted print affects the agent only when the agent is its
                        // primary device. Post-completion work is explicitly rejected while no
                        // line rings and the agent is already in work timer; every other cause
                        // leaves the result false.
                        case EventType.Printed:
                        {
                            if (cEvent.EventType == EventType.Printed && cEvent.EventCause == EventCause.CallBackRequestAccepted)
                            {
                                eventAffectsMe = Employee.Equals(cEvent.PrimaryDevice);
                            }
                            else if (cEvent.EventCause == EventCause.PostCompletionWork && !IsAnyLineRinging() && GetOverridingState() == AgentStates.Worktimer)
                            {
                                eventAffectsMe = false;
                                leaveConv = false;
                            }

                            break;
                        }
                        case EventType.DeviceFeatureSet:
                        {
                            eventAffectsMe = Employee.Equals(cEvent.PrimaryDevice);
                            break;
                        }
                        // The event is never reported as affecting a logged-out agent. When the
                        // channel check passes, it still copies the User and Path device IDs into
                        // ANI and DNIS and sets the crediting line's call to the original global
                        // call ID. joinConv keeps the value the check produced.
                        case EventType.ChannelCreate:
                        {
                            eventAffectsMe = false;
                            if (CheckChannelCreate(cEvent, out joinConv))
                            {
                                DeviceId ani = cEvent.GetDeviceIdByType(DeviceType.User);
                                DeviceId dnis = cEvent.GetDeviceIdByType(DeviceType.Path);
                                if (ani != null)
                                {
                                    cEvent.ConversationMetadata.ANI = ani.Id;
                                }
                                if (dnis != null)
                                {
                                    cEvent.ConversationMetadata.DNIS = dnis.Id;
                                }
                                // The line returned here is dereferenced without a null check, so
                                // GetLineForEvent must yield a line for a channel-create event
                                // that passed the check.
                                CurrentCredittingLine = GetLineForEvent(cEvent);
                                CurrentCredittingLine.CurrentCall = cEvent.ConversationMetadata.OriginalGlobalCallId;
                            }

                            break;
                        }
                        case EventType.TerminalFeatureSet:
                        {
                            eventAffectsMe = CheckWorktimer(cEvent, ref joinConv, ref leaveConv);
                            break;
                        }
                        // An ACD logon by this agent's employee logs the agent in at the event
                        // time. This is the only case in this switch that changes login state.
                        case EventType.LoggedOn:
                        {
                            if (!(LoggedIn) && cEvent.ConversationMetadata.IsACD && Employee.Equals(cEvent.PrimaryDevice))
                            {
                                Login(cEvent.EventTime);
                                eventAffectsMe = true;
                            }

                            break;
                        }
                        // Everything else is dropped for a logged-out agent, with an info log when
                        // that level is enabled.
                        default:
                        {
                            if (Logger.ShouldLog(Level.Info))
                            {
                                Logger.Log(Level.Info, "Ignoring EventType {0} because agent is not logged in", cEvent.EventType.ToString());
                            }
                            break;
                        }
                    }

                }
                else
                {
                    // Full switch for logged-in agents and for native events reaching a logged-out
                    // agent.
                    switch (cEvent.EventType)
                    {
                        case EventType.AgentLogin:
                            eventAffectsMe = Employee.Equals(cEvent.PrimaryDevice);
                            break;
                        case EventType.AgentLogout:
                            eventAffectsMe = Employee.Equals(cEvent.PrimaryDevice);
                            break;
                        // A cancelled work timer that passes the check both affects the agent and
                        // makes it leave the conversation.
                        case EventType.AgentCancelWKT:
                            eventAffectsMe = leaveConv = CheckCancelWorktimer(cEvent);
                            break;
                        // Availability changes count only when the agent's employee is among the
                        // affected devices; otherwise a debug line explains the skip.
                        case EventType.DeviceNotAvailable:
                        case EventType.DeviceAvailable:
                        {
                            if (cEvent.AffectedDevices.Contains(this.Employee))
                            {
                                eventAffectsMe = true;
                            }
                            else
                            {
                                Logger.Log(Level.Debug, "{0} will not be processed as it doesnt contain Employee {1} in affected devices list", cEvent.EventType.ToString(), Employee.ID);
                            }
                            break;
                        }
                        // LoggedIn is checked again because this switch also receives native
                        // events while logged out.
                        case EventType.DeviceQuery:
                        {
                            if (LoggedIn && Employee.Equals(cEvent.PrimaryDevice))
                            {
                                eventAffectsMe = true;
                            }
                            break;

                        }
                        case EventType.QueueAdd:
                        case EventType.QueueRemove:
                        case EventType.MemberLoggedOn:
                        case EventType.MemberLoggedOut:
                        {
                            if (Employee.Equals(cEvent.PrimaryDevice))
                            {
                                eventAffectsMe = true;
                            }
                            break;
                        }
                        case EventType.PresenceChanged:
                        // A print that is not a callback acceptance is handled as a hold. Presence
                        // changes and callback acceptances go through the call-cleared check.
                        case EventType.Printed:
                        {
                            if (cEvent.EventType == EventType.Printed && cEvent.EventCause != EventCause.CallBackRequestAccepted)
                            {
                                eventAffectsMe = CheckHoldEvent(cEvent);
                                break;
                            }

                            // The call first writes its out parameter into eventAffectsMe, then
                            // the returned value overwrites it, so the return value decides.
                            eventAffectsMe = CheckCallClearedEvent(cEvent, out eventAffectsMe, out bool workTimerEnabled);

                            if (eventAffectsMe)
                            {
                                // Post-completion work is not credited when no line rings and the
                                // agent is already in work timer, and leaveConv stays false.
                                if (cEvent.EventCause == EventCause.PostCompletionWork && !IsAnyLineRinging() && GetOverridingState() == AgentStates.Worktimer)
                                {
                                    eventAffectsMe = false;
                                    leaveConv = false;
                                }
                                // Without a work timer enabled by the event or already running,
                                // the agent leaves the conversation at once.
                                if (!(workTimerEnabled || IsWorkTimer))
                                {
                                    leaveConv = true;
                                }

                            }

                            break;
                        }
                        // Only held, unheld and ringing device states are checked; any other
                        // device state leaves the event unaffecting.
                        case EventType.CallState:
                        {
                            switch (cEvent.DeviceState)
                            {
                                case DeviceState.HELD:
                                {
                                    eventAffectsMe = CheckHoldEvent(cEvent);
                                    break;
                                }
                                case DeviceState.UNHELD:
                                {
                                    eventAffectsMe = CheckRetreiveHoldEvent(cEvent);
                                    break;
                                }
                                case DeviceState.RINGING:
                                {
                                    eventAffectsMe = CheckRingingEvent(cEvent, out joinConv);
                                    break;
                                }
                                default:
                                {
                                    break;
                                }
                            }
                            break;
                        }
                        case EventType.ChannelCreate:
                            eventAffectsMe = CheckChannelCreate(cEvent, out joinConv);
                            break;
                        case EventType.ConnectionCleared:
                            {
                                // The check runs first and sets cleared, so the agent is affected
                                // and leaves when either the check returns true or it reports the
                                // connection cleared.
                                if (CheckConnectionClearedEvent(cEvent, out bool cleared) | cleared)
                                {
                                    eventAffectsMe = true;
                                    leaveConv = true;
                                }
                                break;
                            }
                        // Any device feature set in this switch affects the agent and makes it
                        // leave the conversation, with no device check.
                        case EventType.DeviceFeatureSet:
                            eventAffectsMe = true;
                            leaveConv = true;
                            break;
                        case EventType.Originated:
                        {
                            eventAffectsMe = true;
                            joinConv = true;
                            break;
                        }
                        // joinConv is forced back to false after the check, so an offered call
                        // never joins the agent to the conversation here.
                        case EventType.Offered:
                        {
                            eventAffectsMe = CheckCallReceivedEvent(cEvent, out joinConv);
                            joinConv = false;
                            break;
                        }
                        // Queued events are judged by the same check as ringing and may set
                        // joinConv.
                        case EventType.Queued:
                            eventAffectsMe = CheckRingingEvent(cEvent, out joinConv);
                            break;
                        case EventType.Diverted:
                            eventAffectsMe = CheckDivertedEvent(cEvent, ref leaveConv, ref joinConv);
                            break;
                        // An established call joins the agent unless it is an immediate
                        // call-forward aimed at this agent's line.
                        case EventType.Established:
                        {
                            if (CheckCallEstablished(cEvent))
                            {
                                eventAffectsMe = true;
                                joinConv = !IsCallfowardForMe(cEvent);
                            }
                            break;
                        }
                        // A failure that passes the check affects the agent and makes it leave.
                        case EventType.Failed:
                        {
                            if (CheckCallFailed(cEvent))
                            {
                                eventAffectsMe = true;
                                leaveConv = true;
                            }
                            break;
                        }
                        case EventType.Held:
                        {
                            eventAffectsMe = CheckHoldEvent(cEvent);
                            break;
                        }
                        case EventType.LoggedOn:
                        {
                            eventAffectsMe = CheckRingingEvent(cEvent, out joinConv);
                            break;
                        }
                        // Attended events are judged by the originated-call check, which may set
                        // joinConv.
                        case EventType.Attended:
                        {
                            eventAffectsMe = CheckOriginatedEvent(cEvent, out joinConv);
                            break;
                        }
                        case EventType.ExclusionGranted:
                        {
                            if (Employee.Equals(cEvent.PrimaryDevice))
                            {
                                eventAffectsMe = true;
                            }
                            break;
                        }
                        case EventType.CallWaitingStart:
                        case EventType.CallWaitingStop:
                        {
                            if (Employee.Equals(cEvent.PrimaryDevice))
                            {
                                eventAffectsMe = true;
                            }
                            break;
                        }
                        case EventType.Retrieved:
                        case EventType.Unheld:
                        {
                            eventAffectsMe = CheckRetreiveHoldEvent(cEvent);
                            break;
                        }
                        case EventType.CallInformation:
                        {
                            if (Employee.Equals(cEvent.PrimaryDevice))
                            {
                                eventAffectsMe = true;
                            }
                            break;
                        }
                        case EventType.CallControlCapabilitiesChanged:
                        {
                            if (Employee.Equals(cEvent.PrimaryDevice))
                            {
                                eventAffectsMe = true;
                            }
                            break;

                        }
                        // Transferred events may set joinConv, leaveConv or both, depending on the
                        // transfer check.
                        case EventType.Transferred:
                        {
                            eventAffectsMe = CheckCallTransferredEvent(cEvent, ref joinConv, ref leaveConv);
                            break;
                        }
                        case EventType.TerminalFeatureSet:
                        {
                            eventAffectsMe = CheckWorktimer(cEvent, ref joinConv, ref leaveConv);
                            break;
                        }
                        // Conference events always affect the agent and join it, without checking
                        // the devices involved.
                        case EventType.Conferenced:
                        {
                            eventAffectsMe = true;
                            joinConv = true;
                            break;
                        }
                        default:
                            break;
                    }
                }
            }
            return eventAffectsMe;
        }

        /// <summary>
        /// True only for an immediate-forward cause whose Path device ID equals the employee's line
        /// URI; a missing Path device gives false.
        /// </summary>
        private bool IsCallfowardForMe(ConvEvent cEvent)
        {
            bool res = false;
            DeviceId path = cEvent.GetDeviceIdByType(DeviceType.Path);
            if (path != null && path.Id == Employee.LineUri && cEvent.EventCause == EventCause.callForwardImmediate)
            {
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Subclasses map an event to one of the agent's lines. The ChannelCreate handling above
        /// relies on a non-null result.
        /// </summary>
        public abstract AgnLineInfo GetLineForEvent(ConvEvent cEvent);
        public abstract bool HasLineForEvent(ConvEvent cEvent);
        protected abstract void MergeLines(AgnLineInfo masterLine, AgnLineInfo lineToMerge);
        /// <summary>
        /// Its return value decides whether presence and callback-accepted print events affect the
        /// agent. workTimerEnabled then decides whether the agent leaves the conversation right
        /// away.
        /// </summary>
        protected abstract bool CheckCallClearedEvent(ConvEvent cEvent, out bool callRejected, out bool workTimerEnabled);

        public event ClassificationCodeEntered OnClassificationCodeEntered;

        /// <summary>
        /// Events are dropped when the agent has no employee, logging a warning. They are also
        /// dropped when the event's callback caller number equals the employee's line URI.
        /// </summary>
        public override void CreditConvEvent(ConvEvent cEvent)
        {
            if (Employee == null)
            {
                Logger.Log(Level.Warning, "Agent {0} has no emplyee", ID);
                return;
            }
            if (cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.CallBackRequestCallerNumber == Employee.LineUri)
            {
                Logger.Log(Level.Debug, "{0} - CallBackRequest - Ignoring EventType [{1}] for LineUri: [{2}]", this, cEvent.EventType.ToString(), Employee.LineUri);
                return;
            }
            // Native events are credited only when the global ProcessNativeCTIEvents setting is
            // on; otherwise they are silently ignored.
            if (cEvent.IsNative)
            {
                if (StatisticGlobal.Settings.ProcessNativeCTIEvents)
                {
                    this.CreditNativeConvEvent(cEvent);
                }
            }
            else
            {
                this.PrivCreditConvEvent(cEvent);
            }
        }

        /// <summary>
        /// Last fallback for AssocQueue, used only while the agent is in MKB with a reseize-timer
        /// code.
        /// </summary>
        protected Queue ReseizeTimerQueue;
        public bool IsMonitorSet { get; set; }

        /// <summary>
        /// Falls back in order: the overriding line's call, then the crediting line's call, then
        /// ReseizeTimerQueue. The last fallback applies only in MKB with a reseize-timer code.
        /// Returns null when none applies.
        /// </summary>
        public override Queue AssocQueue
        {
            get
            {
                Queue assocQueue = null;
                ConvMetadata overridingCall = this.OverridingCall;
                if (overridingCall != null)
                {
                    assocQueue = overridingCall.GetQueueForDevice(this);
                }
                if (assocQueue == null)
                {
                    overridingCall = this.GetCurrentLinkedCall();
                    if (overridingCall != null)
                    {
                        assocQueue = overridingCall.GetQueueForDevice(this);
                    }
                }
                //reseize associate with queue
                if (assocQueue == null && this.MKBCode != null && this.GetOverridingState() == AgentStates.MKB && this.MKBCode.IsReseizeTimerCode)
                {
                    assocQueue = this.ReseizeTimerQueue;
                }
                return assocQueue;
            }
        }

        private bool m_IsDND;
        private MKBCode m_MKBCode;
        private DNDCode m_DNDCode;

        public override MKBCode MKBCode
        {
            get { return this.m_MKBCode; }
        }
        /// <summary>
        /// True when the base reports a work timer or any line is in Worktimer state; the scan
        /// stops at the first such line.
        /// </summary>
        public override bool IsWorkTimer
        {
            get
            {
                bool isWorkTimer = base.IsWorkTimer;
                foreach (AgnLineInfo line in this.LinesEnumerable)
                {
                    if (line.CurrentLineState == LineStates.Worktimer)
                    {
                        isWorkTimer = true;
                        break;
                    }
                }
                return isWorkTimer;
            }
        }
        private DateTime m_MKBStart;
        private DateTime m_DNDStart;
        public override DateTime MKBStart
        {
            get
            {
                return this.m_MKBStart;
            }
        }

        public override DateTime DNDStart
        {
            get
            {
                return this.m_DNDStart;
            }
        }

        public override DNDCode DNDCode
        {
            get
            {
                return this.m_DNDCode;
            }
            set
            {
                this.m_DNDCode = value;
            }
        }

        /// <summary>
        /// This is the CoActherDN, this is notification to Agent to tell him that
        /// He has being monitoring/coaching
        /// </summary>
        public System.String CoacherDN
        {
            // Never returns null: a null or empty stored value is reported as an empty string.
            get
            {
                if (!string.IsNullOrEmpty(this.mCoacherDN))
                {
                    return this.mCoacherDN;
                }
                return "";
            }
            // Marks AgentNow dirty only on a real change, but fires the silent-monitor state event
            // on every assignment, even an unchanged value.
            set
            {
                if (this.mCoacherDN != value)
                {
                    this.AgentNow.Dirty = true;
                }
                this.mCoacherDN = value;
                FireSilentMonitorAgentStateChangeEvent();
            }
        }

        public Guid MonitoredAgentId { get; set; }

        public Tuple<Guid, Guid> AgtConsCallLegToClear { get; set; }
        public override Queue WorktimerQueue
        {
            get
            {
                return this.mWorktimeQueue;
            }
            protected set
            {
                this.mWorktimeQueue = value;
            }
        }

        /// <summary>
        /// Reads the overriding line directly, so it requires the agent to have at least one line;
        /// with none, GetOverridingLine returns null.
        /// </summary>
        public DateTime WorkTimerStartTime
        {
            get
            {
                return this.GetOverridingLine().WorktimerStartTime;
            }
        }

        /// <summary>
        /// Resolves the linked conversation of the highest-ranked line. Returns null when there are
        /// no lines or the line has no linked call.
        /// </summary>
        public ConvMetadata OverridingCall
        {
            get
            {
                ConvMetadata call = null;
                AgnLineInfo line = this.GetOverridingLine() as AgnLineInfo;
                if (line != null)
                {
                    call = GetLinkedCall(line.CurrentCall);
                }
                return call;
            }
        }

        public ConvMetadata ActiveCall { get; set; }

        /// <summary>
        /// The as cast yields null when the underlying shifts object is not AgnAgentShifts;
        /// AgentByPeriod behaves the same way for its data manager.
        /// </summary>
        public AgnAgentShifts ShiftStats
        {
            get
            {
                return this.m_Shifts as AgnAgentShifts;
            }
        }
        public AgnAgentIntervalDataMgr AgentByPeriod
        {
            get
            {
                return this.m_IntervalData as AgnAgentIntervalDataMgr;
            }
        }

        public override bool IsDND
        {
            get
            {
                return m_IsDND;
            }
            set
            {
                m_IsDND = value;
            }
        }

        /// <summary>
        /// The getter always reports MediaServer; the value the setter stores in mActiveMedia is
        /// not what this getter returns.
        /// </summary>
        public override MediaServer ActiveMedia
        {
            get
            {
                return this.MediaServer;
            }
            set
            {
                this.mActiveMedia = value;
            }
        }

        /// <summary>
        /// This agent type always reports that it is not on secondary media.
        /// </summary>
        public override bool IsOnSecondaryMedia
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// A live view of the dictionary's values. Adding or removing lines while a caller
        /// enumerates it throws InvalidOperationException.
        /// </summary>
        public IEnumerable<AgnLineInfo> LinesEnumerable
        {
            get
            {
                return this.LinesDictionary.Values;
            }
        }

        /// <summary>
        /// False during a consultation call and whenever any line is in an ACD state. Otherwise
        /// true when any line is in an outbound state.
        /// </summary>
        public bool IsOutbound()
        {
            if (!HasConsultationCall())
            {
                if (LinesEnumerable.Any(f => LineStateHelper.IsACD(f.CurrentLineState)))
                {
                    return false;
                }
                else
                {
                    return LinesEnumerable.Any(f => LineStateHelper.IsOutbound(f.CurrentLineState));
                }
            }
            return false;
        }

        /// <summary>
        /// Logged-off agents and agents in None, DND or MKB are unavailable. Work timer counts as
        /// available unless the global setting pegs it as unavailable, and every other state is
        /// available.
        /// </summary>
        public override bool IsAvailableToQueue
        {
            get
            {
                if (!LoggedIn)
                {
                    return false;
                }
                switch (GetOverridingState())
                {
                    case AgentStates.None:
                        return false;
                    case AgentStates.DND:
                        return false;
                    case AgentStates.Worktimer:
                        return !StatisticGlobal.Settings.IsWorktimerPeggedAsUnavailable;
                    case AgentStates.MKB:
                        return false;
                }
                return true;
            }
        }

        public virtual bool IsPendingRinging { get; set; }

        public string LastCallIdCleared { get; protected set; }

        public bool IsCallfoward { get; set; }
    }
}
