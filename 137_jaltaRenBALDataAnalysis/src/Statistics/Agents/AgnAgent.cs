using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Tools;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public class AgnAgent : Agent
    {
        #region AgnAgent Events

        /// <summary>
        /// Backing delegate for OnClassificationCodeEntered. It is null while no handler is
        /// attached, so HandleClassificationCode checks it before invoking.
        /// </summary>
        private ClassificationCodeEntered m_ClassificationCodeEntered = null;
        /// <summary>
        /// Custom accessors so that handlers can be added and removed from any thread without a
        /// lock.
        /// </summary>
        public event ClassificationCodeEntered OnClassificationCodeEntered
        {
            add
            {
                // Lock-free add: builds the combined delegate from the value last read, then swaps
                // it in only if the field still holds that value. If another thread changed the
                // field in between, CompareExchange returns the newer value and the loop retries,
                // so no concurrent subscription is lost.
                ClassificationCodeEntered eventHandler = m_ClassificationCodeEntered, prev;
                do
                {
                    prev = eventHandler;
                    ClassificationCodeEntered newHandler = (ClassificationCodeEntered)Delegate.Combine(prev, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref m_ClassificationCodeEntered, newHandler, prev);
                } while (eventHandler != prev);
            }
            remove
            {
                // Same compare-and-swap retry loop as add, using Delegate.Remove; removing a
                // handler that is not attached leaves the delegate unchanged.
                ClassificationCodeEntered eventHandler = m_ClassificationCodeEntered, prev;
                do
                {
                    prev = eventHandler;
                    ClassificationCodeEntered newHandler = (ClassificationCodeEntered)Delegate.Remove(prev, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref m_ClassificationCodeEntered, newHandler, prev);
                } while (eventHandler != prev);
            }
        }
        #endregion AgnAgent Events

        #region AgnAgent Variables
        private Dictionary<int, AgnLineInfo> m_Lines;

        /// <summary>
        /// Raised by SetMKB and cleared by RemoveMKB; GetOverridingState reports MKB only when no
        /// line is busy and DND is not set.
        /// </summary>
        private bool m_IsMKB;
        private bool m_IsDND;

        /// <summary>
        /// Last code given to SetMKB or SetDND. RemoveMKB and RemoveDND leave these codes in place,
        /// so the properties still return the previous code after removal.
        /// </summary>
        private MKBCode m_MKBCode = null;
        private DNDCode m_DNDCode = null;

        /// <summary>
        /// Time the current MKB or DND period began; reset to DateTime.MinValue when the flag is
        /// removed.
        /// </summary>
        private DateTime m_MKBStart;
        private DateTime m_DNDStart;
        #endregion AgnAgent Variables

        #region AgnAgent Properties

        /// <summary>
        /// True for this agent type: its statistics are credited event by event through
        /// CreditConvEvent.
        /// </summary>
        public override bool IsCredittingEventBased
        {
            get { return true; }
        }

        public override MKBCode MKBCode
        {
            get { return this.m_MKBCode; }
        }

        public override DateTime MKBStart
        {
            get { return this.m_MKBStart; }
        }

        public override DateTime DNDStart
        {
            get { return this.m_DNDStart; }
        }

        public override DNDCode DNDCode
        {
            get { return this.m_DNDCode; }
        }

        /// <summary>
        /// Queue that the current call has assigned to this agent, found through the overriding
        /// line's call. It is null when no line holds a call, so it must be read before SetIdle
        /// clears the call.
        /// </summary>
        public override Queue AssocQueue
        {
            get
            {
                Queue retQueue = null;
 
                ConvMetadata convMeta = this.CurrentCall;

                if (convMeta != null)
                {
                    retQueue = convMeta.GetQueueForDevice(this);
                }
                return retQueue;
            }
        }

        /// <summary>
        /// Queue whose wrap-up time drives the agent's current worktimer. HandleCallClearedEvent
        /// sets it from AssocQueue; ringing, answering, idling, unknown and killed calls reset it
        /// to null.
        /// </summary>
        public override Queue WorktimerQueue
        {
            get;
            protected set;
        }

        public DateTime WorkTimerStartTime
        {
            get
            {
                return GetOverridingLine().WorktimerStartTime;
            }

        }

        /// <summary>
        /// Call on the overriding line, or null when the agent has no lines at all.
        /// </summary>
        public ConvMetadata CurrentCall
        {
            get
            {
                ConvMetadata conv = null;
                AgnLineInfo l = this.GetOverridingLine() as AgnLineInfo;

                if (l != null)
                {
                    conv = l.CurrentCall;
                }

                return conv;
            }
        }

        public AgnAgentShifts ShiftStats
        {
            get { return this.m_Shifts as AgnAgentShifts; }
        }

        public AgnAgentIntervalDataMgr AgentByPeriod
        {
            get { return this.m_IntervalData as AgnAgentIntervalDataMgr; }
        }

        public override bool IsMKB
        {
            get { return this.m_IsMKB; }
        }

        public override bool IsDND
        {
            get { return this.m_IsDND; }
        }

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

        public override bool IsOnSecondaryMedia
        {
            get
            {

                return false;
            }
        }

        /// <summary>
        /// Available only while logged in and in no blocking state. Unknown, DND, Worktimer and MKB
        /// block; any other state, such as a line in talk, still counts as available here.
        /// </summary>
        public override bool IsAvailableToQueue
        {
            get
            {
                if (!this.LoggedIn)
                    return false;
                AgentStates state = this.GetOverridingState();

                switch (state)
                {
                    case AgentStates.Unknown:
                    case AgentStates.DND:
                    case AgentStates.Worktimer:
                    case AgentStates.MKB:			
                        return false;
                    default:
                        return true;
                }
            }
        }
        #endregion AgnAgent Properties

        /// <summary>
        /// Init runs straight after the base constructor because every handler needs the lines
        /// dictionary, inbox, shift and interval managers it creates.
        /// </summary>
        public AgnAgent(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            this.Init();
        }

        #region IAgnStatisticObject Members

        public override AgentStates GetOverridingState()
        {
            AgentStates retState = AgentStates.Unknown;

            if (!this.LoggedIn)
            {
                retState = AgentStates.LoggedOut;
            }
            else
            {
                LineInfo line = this.GetOverridingLine();
                if (line != null && !line.IsIdle)
                {
                    retState = LineStateHelper.GetAgentStateForLineState(line.CurrentLineState);
                }
                else if (this.IsDND)
                {
                    retState = AgentStates.DND;
                }
                else if (this.IsMKB)
                {
                    retState = AgentStates.MKB;
                }
                else
                {
                    retState = AgentStates.AVAILABLE;
                }
            }

            return retState;
        }

        public override LineInfo GetOverridingLine()
        {
            AgnLineInfo retLine = (this.m_Lines.ContainsKey(0)) ? this.m_Lines[0] : null;

            bool isMainLineUsed = (retLine != null && (LineStateHelper.IsTalkState(retLine.CurrentLineState)
                || LineStateHelper.IsHoldState(retLine.CurrentLineState)
                || LineStateHelper.IsRinging(retLine.CurrentLineState)));

            if (!isMainLineUsed)
            {
                foreach (AgnLineInfo line in this.m_Lines.Values)
                {
                    if (retLine == null)
                    {
                        retLine = line;
                        continue;
                    }
                    else if (line.CurrentLineState == LineStates.Idle)
                    {
                        continue;
                    }
                    else
                    {
                        if (retLine.LineNumber == 0 || retLine.CurrentLineState > line.CurrentLineState
                            || retLine.CurrentLineState == LineStates.Idle
                            || retLine.CurrentLineState == line.CurrentLineState && retLine.LineNumber > line.LineNumber)
                        {
                            retLine = line;
                        }
                    }
                }
            }

            return retLine;
        }

        #endregion IAgnStatisticObject Members

        #region ConvEvent Helper Methods

        public override ConvMetadata GetCurrentLinkedCall()
        {
            return this.GetCreateLine(0).CurrentCall;
        }

		/// <summary>
        /// Checks to see if the conv event is something that this agent is intereted in.
        /// </summary>
        public override bool EventAffectsMe(ConvEvent cEvent, ref bool joinConv, ref bool leaveConv)
        {
            // Both out flags are reset first, so callers get fresh answers even when the base
            // check or a case below does not set them.
            joinConv = false;
            leaveConv = false;
            bool bRetVal = false;

            // The base class gets the first chance. If it claims the event, the flags it set are
            // kept and no case below is checked.
            if (base.EventAffectsMe(cEvent, ref joinConv, ref leaveConv))
            {
                bRetVal = true;
            }
            else if (!this.LoggedIn)
            {
                // A logged-out agent only reacts to its own employee's login. Every other event is
                // ignored until then, including the login handled in CreditConvEvent.
                if (cEvent.EventType == EventType.AgentLogin && this.Employee.Equals(cEvent.PrimaryDevice))
                {
                    bRetVal = true;
                    return bRetVal;
                }
                return bRetVal;
            }
            else
            {
                // Each case below decides whether the event concerns this agent. joinConv is set
                // when the agent enters a call, and leaveConv when the call or work period ends
                // for it.
                switch (cEvent.EventType)
                {
                    // Code, DND and MKB changes only apply when this agent's employee is the
                    // primary device.
                    case EventType.ACCOUNT_CODE:
                    case EventType.AGENT_DND_CANCELLED:
                    case EventType.AGENT_MKB_CANCELLED:
                    case EventType.AgentSetDND:
                    case EventType.AgentSetMKB:
                        {
                            if (this.Employee.Equals(cEvent.PrimaryDevice))
                            {
                                bRetVal = true;
                            }
                            break;
                        }
                    case EventType.AgentLogout:
                        {
                            if (this.LoggedIn && this.Employee.Equals(cEvent.PrimaryDevice))
                            {
                                bRetVal = true;
                            }
                            break;
                        }
                    // A transfer concerns this agent only when it is the event's HUNT_GROUP
                    // device.
                    case EventType.TRANSFER:
                        {
                            if (this.CheckCallTransferredEvent(cEvent))
                                bRetVal = true;
                            break;
                        }
                    case EventType.CANCEL_WORK_TIMER:
                        {
                            // Claimed and treated as leaving the conversation only under the
                            // conditions in CheckCancelWorktimer.
                            bRetVal = leaveConv = this.CheckCancelWorktimer(cEvent);
                            break;
                        }
                    case EventType.AGENT_JOIN_GROUP:
                    case EventType.AGENT_LEAVE_GROUP:
                        {
                            if (cEvent.AffectedDevices.Contains(this.Employee))
                            {
                                bRetVal = true;
                            }
                            break;
                        }
                    case EventType.CallCleared:
                        {
                            bool callRejected;

                            // Rejection is also reported through this method's return value, so a
                            // rejected call both affects the agent and makes it leave.
                            if (this.CheckCallClearedEvent(cEvent, out callRejected))
                            {
                                bRetVal = leaveConv = true;
                            }
                            break;
                        }
                    case EventType.STATE_UPDATE:
                        {
                            switch (cEvent.DeviceState)
                            {
                                case DeviceState.Connected:
                                    {
                                        // A Connected update means the agent leaves if it was the
                                        // AGENT device on a rejected call, or the EMPLOYEE or
                                        // Extension device for any cause.
                                        if ((Equals(cEvent.GetAgentByType(DeviceType.AGENT))
                                            && cEvent.EventCause == EventCause.REJECT) ||
                                             Equals(cEvent.GetAgentByType(DeviceType.EMPLOYEE)) ||
                                                    Equals(cEvent.GetAgentByType(DeviceType.Extension)))
                                        {
                                            bRetVal = leaveConv = true;
                                        }
                                        break;
                                    }
                                case DeviceState.HOLD:
                                    {
                                        bRetVal = CheckHoldEvent(cEvent);
                                        break;
                                    }
                                case DeviceState.ACTIVE:
                                    {
                                        bRetVal = CheckRetreiveHoldEvent(cEvent);
                                        break;
                                    }
                                case DeviceState.RINGING:
                                    {
                                        // CheckRingingEvent accepts any STATE_UPDATE in the
                                        // RINGING state, so the agent joins without a device match
                                        // here; CreditConvEvent then sorts the alert by device
                                        // type.
                                        bRetVal = joinConv = CheckRingingEvent(cEvent);
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                            break;
                        }
                    case EventType.OFF_HOOK:
                        {
                            // Going off hook joins the conversation only in the INITIATED state
                            // and only for this agent's employee.
                            if (cEvent.DeviceState == DeviceState.INITIATED && this.Employee.Equals(cEvent.PrimaryDevice))
                            {
                                bRetVal = joinConv = true;
                            }
                            break;
                        }
                    case EventType.MEDIA_CONNECTION_CLEARED:
                        {

                            bool callAbandoned;

                            // Both operands come from the same check, so the event affects the
                            // agent only when the cause is CALL_ABNDND, without a device match.
                            if (this.CheckConnectionClearedEvent(cEvent, out callAbandoned) || callAbandoned)
                            {
                                bRetVal = leaveConv = true;
                            }
                            break;
                        }
                    case EventType.CONV_KILLED:
                        {
                            // A killed conversation always affects the agent and makes it leave.
                            bRetVal = true;
                            leaveConv = true;
                            break;
                        }
                    case EventType.INBOUND:
                        {
                            // For INBOUND the ringing check needs cause NONE, this agent as
                            // Extension device and a Queue as primary device.
                            bRetVal = joinConv = this.CheckRingingEvent(cEvent);
                            break;
                        }
                    case EventType.CALL_NEW_ENTRANT:
                        {
                            // A new entrant joins the agent when it is the EMPLOYEE, UNSPECIFIED
                            // or HUNT_GROUP device of the event.
                            if (CheckCallEstablished(cEvent))
                            {
                                bRetVal = joinConv = true;
                            }
                            break;
                        }
                    case EventType.CALL_HOLD:
                        {
                            bRetVal = CheckHoldEvent(cEvent);
                            break;
                        }
                    case EventType.CALL_RETRIEVE:
                        {
                            bRetVal = CheckRetreiveHoldEvent(cEvent);
                            break;
                        }
                    case EventType.WorkTimer:
                        {
                            // A wrap-up timer event for this employee is treated as leaving the
                            // conversation, whether the timer starts or ends.
                            if (this.Employee.Equals(cEvent.PrimaryDevice))
                            {
                                bRetVal = true;
                                leaveConv = true;
                            }
                            break;
                        }
                }
            }

            return bRetVal;
           
        }

        /// <summary>
        /// Shared by EventAffectsMe and SetAnswer, so both apply the same three device types when
        /// deciding whether a new entrant is this agent.
        /// </summary>
        private bool CheckCallEstablished(ConvEvent cEvent)
        {
            return Equals(cEvent.GetAgentByType(DeviceType.EMPLOYEE)) ||
                   Equals(cEvent.GetAgentByType(DeviceType.UNSPECIFIED)) ||
                   Equals(cEvent.GetAgentByType(DeviceType.HUNT_GROUP));
        }
        #endregion ConvEvent Helper Methods

        #region IAgnStatisticGrpObject Members

        /// <summary>
        /// Applies one conversation event. It re-runs EventAffectsMe to filter the event,
        /// dispatches to the handler for its type, and forwards the event to the inbox only if the
        /// overriding state changed.
        /// </summary>
        public override void CreditConvEvent(ConvEvent cEvent)
        {

            // Captured before any handler runs. Reading it afterwards would compare the new state
            // with itself and never reach the inbox.
            AgentStates oldOveridingState = this.GetOverridingState();
            bool joinConv = false;
            bool leaveConv = false;

            // The join and leave flags are filled in but not used in this method; only the
            // affects-me result gates the dispatch.
            if (this.EventAffectsMe(cEvent, ref joinConv, ref leaveConv))
            {

                switch (cEvent.EventType)
                {
                    case EventType.CANCEL_WORK_TIMER:
                        {
                            CancelWorkTimer(cEvent);
                            break;
                        }
                    case EventType.AGENT_JOIN_GROUP:
                        {
                            this.JoinGroup(cEvent.Groups);
                            break;
                        }
                    case EventType.AGENT_LEAVE_GROUP:
                        {
                            this.LeaveGroup(cEvent.Groups);
                            break;
                        }
                    case EventType.AgentLogout:
                        {
                            this.LogOut(cEvent.EventTime);
                            break;
                        }
                    case EventType.AGENT_DND_CANCELLED:
                        {
                            this.RemoveDND(cEvent.EventTime);
                            break;
                        }
                    case EventType.AGENT_MKB_CANCELLED:
                        {
                            this.RemoveMKB(cEvent.EventTime);
                            break;
                        }
                    case EventType.AgentSetDND:
                        {
                            this.SetDND(cEvent.EventTime, cEvent.DNDCode);
                            break;
                        }
                    case EventType.AgentSetMKB:
                        {
                            this.SetMKB(cEvent.EventTime, cEvent.MKBCode);
                            break;
                        }
                    case EventType.CallCleared:
                        {
                            this.HandleCallClearedEvent(cEvent);
                            break;
                        }
                    case EventType.STATE_UPDATE:
                        {
                            switch (cEvent.DeviceState)
                            {
                                case DeviceState.Connected:
                                    {
                                        this.HandleCallClearedEvent(cEvent);
                                        break;
                                    }
                                case DeviceState.HOLD:
                                    {
                                        this.Hold(cEvent);
                                        break;
                                    }
                                case DeviceState.ACTIVE:
                                    {
                                        this.RetrieveHold(cEvent);
                                        break;
                                    }
                                case DeviceState.RINGING:
                                    {
                                        // Which device type this agent appears as decides the
                                        // handler. As both EMPLOYEE and Extension the line goes
                                        // off hook; as Extension only it is outbound; as EMPLOYEE
                                        // only it rings. If neither matches, nothing happens.
                                        bool empAlert = Equals(cEvent.GetAgentByType(DeviceType.EMPLOYEE));
                                        bool outAlert = Equals(cEvent.GetAgentByType(DeviceType.Extension));

                                        if (empAlert && outAlert)
                                        {
                                            this.SetOffHook(cEvent.EventTime);
                                        }
                                        else if (outAlert)
                                        {
                                            this.Outbound(cEvent);
                                        }
                                        else if (empAlert)
                                        {
                                            this.Ringing(cEvent);
                                        }

                                        break;
                                    }
                            }
                            break;
                        }
                    case EventType.OFF_HOOK:
                        {
                            if (cEvent.DeviceState == DeviceState.INITIATED)
                            {
                                this.SetOffHook(cEvent.EventTime);
                            }
                            break;
                        }
                    case EventType.MEDIA_CONNECTION_CLEARED:
                        {
                            // Abandoned media connections take the same clearing path, where the
                            // abandon also dequeues the call from its queue.
                            this.HandleCallClearedEvent(cEvent);
                            break;
                        }
                    case EventType.CONV_KILLED:
                        {
                            this.HandleCallKilledEvent(cEvent.EventTime);
                            break;
                        }
                    case EventType.INBOUND:
                        {
                            this.Ringing(cEvent);
                            break;
                        }
                    case EventType.CALL_NEW_ENTRANT:
                        {
                            this.SetAnswer(cEvent);
                            
                            break;
                        }
                    case EventType.CALL_HOLD:
                        {
                            this.Hold(cEvent);
                            break;
                        }
                    case EventType.AgentLogin:
                        {
                            // Reached only while logged out, or when the base check accepted a
                            // login; Login itself also returns early if already logged in.
                            this.Login(cEvent.EventTime);
                            break;
                        }
                    case EventType.CALL_RETRIEVE:
                        {
                            this.RetrieveHold(cEvent);
                            break;
                        }
                    case EventType.ACCOUNT_CODE:
                        {
                            this.SetAccountCode(cEvent);
                            break;
                        }
                    case EventType.TRANSFER:
                        {
                            this.HandleCallTransferredEvent(cEvent);
                            break;
                        }                    
                    case EventType.WorkTimer:
                        {
                            this.HandleWorkTimerEvent(cEvent);
                            break;
                        }
                }

                AgentStates newOverridingState = this.GetOverridingState();

                // The inbox receives only events that changed the ranked state, so an event that
                // alters line details without changing the state is not forwarded.
                if (oldOveridingState != newOverridingState)
                {
                    this.Inbox.CreditConversationEvent(cEvent);
                }
            }
        }

        /// <summary>
        /// The conversation metadata will have all the line states calculated for this particular call. Use this, to credit the
        /// line-states for this AGENT.
        /// </summary>
        public override void CreditConversation(ConvMetadata convMetadata)
        {
            // The same finished conversation is credited to the live view, the device-by-device
            // data and the interval data, in that order.
            this.AgentNow.CreditConversation(convMetadata);
            this.DeviceByDeviceMgr.CreditConversation(convMetadata);

            // The interval manager returns the interval it changed, or null. Listeners are
            // notified only when an interval came back.
            AgnAgentInterval interval = this.AgentByPeriod.CreditConversation(convMetadata);
            if (interval != null)
            {
                this.FireAgentByPeriodChangedEvent(interval);
            }
        }

        #endregion IAgnStatisticGrpObject Members

        #region IAgnSupervisorObject Members

        /// <summary>
        /// Stops and returns false when the base flush fails, so the agent-specific data is flushed
        /// only after the base data. The interval and device-by-device managers are flushed at the
        /// active media time.
        /// </summary>
        public override bool Flush()
        {
            if (!base.Flush())
            {
                return false;
            }

            if (this.m_IntervalData != null)
            {
                this.m_IntervalData.Flush(this.GetActiveMediaTime());
            }

            if (this.m_Shifts != null)
            {
                this.ShiftStats.Flush();
            }
            if(this.DeviceByDeviceMgr != null)
            {
                this.DeviceByDeviceMgr.Flush(this.GetActiveMediaTime());
               
            }
            return true;
        }
        #endregion IAgnSupervisorObject Members

        #region Local Methods
        /// <summary>
        /// Creates the per-agent managers and the lines dictionary. Any handler or property used
        /// before this runs would find them null.
        /// </summary>
        private void Init()
        {
            this.PreviousOveridingState = AgentStates.Unknown;
            this.m_Shifts = new AgnAgentShifts(this);
            this.m_IntervalData = new AgnAgentIntervalDataMgr(this);
            this.DeviceByDeviceMgr = new Statistics.DeviceByDevice.DeviceByDeviceDataMgr(this);
            this.m_Lines = new Dictionary<int, AgnLineInfo>();
            this.Inbox = new AgnAgentInbox(this);
            this.AgentNow = new AgnAgentNow(this as Agent);
            this.m_presenceData = new AgentPresenceData(this);
        }

        /// <summary>
        /// Resolves a line by number with different rules by sign. For a positive number it returns
        /// the existing line or null and never adds one; an existing busy line is idled at the
        /// active media time when a statistic manager is present. For zero or a negative number it
        /// returns the stored line, creating and storing it first if missing.
        /// </summary>
        public AgnLineInfo GetCreateLine(int line)
        {
            AgnLineInfo retLine = null;

            if (line > 0)
            {
                if (m_Lines.ContainsKey(line))
                {
                    retLine = m_Lines[line];
                }

                // The idle step needs StatisticManager because GetActiveMediaTime supplies the
                // time. Without a manager the line is returned unchanged.
                if (retLine != null && !retLine.IsIdle && this.StatisticManager != null)
                {
                    retLine.Idle(this.GetActiveMediaTime());
                }
            }
            else
            {
                if (this.m_Lines.ContainsKey(line))
                {
                    retLine = this.m_Lines[line];
                }

                if (retLine == null)
                {
                    retLine = new AgnLineInfo(this, line);

                    this.m_Lines.Add(line, retLine);
                }
            }

            return retLine;
        }

        #region CheckEvent Methods
        /// <summary>
        /// Ringing is recognized in two ways. An INBOUND event with cause NONE counts when this
        /// agent is the Extension device and the primary device is a Queue. A STATE_UPDATE event
        /// counts whenever its device state is RINGING.
        /// </summary>
        private bool CheckRingingEvent(ConvEvent cEvent)
        {
            bool retVal = false;
            if (cEvent.EventType == EventType.INBOUND && cEvent.EventCause == EventCause.NONE)
            {
                if (Equals(cEvent.GetAgentByType(DeviceType.Extension)) && cEvent.PrimaryDevice is Queue)
                {
                    retVal = true;
                }

            }
            else if (cEvent.EventType == EventType.STATE_UPDATE && cEvent.DeviceState == DeviceState.RINGING)
            {
                retVal = true;
            }

            return retVal;

        }

        /// <summary>
        /// The state part of the condition relies on &amp;&amp; binding tighter than ||. A
        /// CALL_HOLD event always qualifies, while a TRANSFER qualifies only when the call is ACD.
        /// The event must also name this agent as EMPLOYEE, Extension or HUNT_GROUP.
        /// </summary>
        private bool CheckHoldEvent(ConvEvent cEvent)
        {
            bool retVal = false;

            if (((cEvent.EventType == EventType.STATE_UPDATE && cEvent.DeviceState == DeviceState.HOLD)
                || (cEvent.EventType == EventType.CALL_HOLD || cEvent.EventType == EventType.TRANSFER && cEvent.ConversationMetadata.IsACD))
                && (Equals(cEvent.GetAgentByType(DeviceType.EMPLOYEE)) || Equals(cEvent.GetAgentByType(DeviceType.Extension)) ||
                Equals(cEvent.GetAgentByType(DeviceType.HUNT_GROUP))))
            {
                retVal = true;
            }
            return retVal;
        }

        private bool CheckRetreiveHoldEvent(ConvEvent cEvent)
        {
            AgnLineInfo lineStats = this.GetCreateLine(0);
            bool retVal = false;

            if (lineStats.IsHold())
            {
                if ((cEvent.EventType == EventType.STATE_UPDATE && cEvent.DeviceState == DeviceState.ACTIVE)
                  || (cEvent.EventType == EventType.CALL_RETRIEVE))
                {
                    retVal = Equals(cEvent.GetAgentByType(DeviceType.EMPLOYEE)) || Equals(cEvent.GetAgentByType(DeviceType.Extension));
                }
            }

            return retVal;
        }

        /// <summary>
        /// A worktimer can be cancelled only while the agent is in the Worktimer state, by its own
        /// employee, and while the inbox is not waiting for a classification code.
        /// </summary>
        private bool CheckCancelWorktimer(ConvEvent cEvent)
        {
            bool retVal = (this.GetOverridingState() == AgentStates.Worktimer
                && (Employee.Equals(cEvent.PrimaryDevice) && !Inbox.ShouldWaitTillClassficationCode));
            return retVal;
        }

        private bool CheckCallTransferredEvent(ConvEvent cEvent)
        {
            return Equals(cEvent.GetAgentByType(DeviceType.HUNT_GROUP));
        }



        /// <summary>
        /// Returns true when the call was rejected or when it cleared for this agent; callRejected
        /// tells the two apart.
        /// </summary>
        private bool CheckCallClearedEvent(ConvEvent cEvent, out bool callRejected)
        {
            bool retVal = false;

            // A rejection is this agent as EMPLOYEE device with cause REJECT.
            // HandleCallClearedEvent turns it into MKB instead of idle.
            callRejected = Equals(cEvent.GetAgentByType(DeviceType.EMPLOYEE)) && cEvent.EventCause == EventCause.REJECT;
            // On a CUICM node the clear is matched on the primary device being this agent's
            // employee. On other nodes it is matched on the EMPLOYEE or Extension device.
            if (!callRejected && this.MediaServer.NodeType == NodeTypes.CUICM)
            {
                retVal = this.Employee.Equals(cEvent.PrimaryDevice);
            }
            else if(!callRejected)
            {
                retVal = Equals(cEvent.GetAgentByType(DeviceType.EMPLOYEE))
                   || Equals(cEvent.GetAgentByType(DeviceType.Extension));
            }
            // retVal stays false for a rejection, so the rejection flag becomes the result.
            // Example: a rejected call returns true with callRejected true, and an unrelated clear
            // returns false.
            if(!retVal)
                return callRejected;
            return true;
        }

        /// <summary>
        /// Abandonment needs a MEDIA_CONNECTION_CLEARED event with cause CALL_ABNDND. The result
        /// and the out value are always equal.
        /// </summary>
        private bool CheckConnectionClearedEvent(ConvEvent cEvent, out bool callAbandoned)
        {
            callAbandoned = cEvent.EventType == EventType.MEDIA_CONNECTION_CLEARED
                && cEvent.EventCause == EventCause.CALL_ABNDND;
            return callAbandoned;
        }
        #endregion CheckEvent Methods

        #region HandleEvent Methods

        /// <summary>
        /// Ignored when already logged in, so repeated login events do not restart the shift.
        /// </summary>
        private void Login(DateTime time)
        {
            if (this.LoggedIn)
            {
                return;
            }
            // The previous state is saved while LoggedIn is still false, so it reads LoggedOut.
            this.PreviousOveridingState = this.GetOverridingState();
            this.LoggedIn = true;
            this.ShiftStats.Login(time);
            this.FireAgentStateChangeEvent(time);
            this.ClassificationCodeReceivedSinceLastIdle = false;
            //Presence model
            this.PresenceData.CreditJoinGroupPresence(null);

            // When the presence change made the presence data dirty, the linked employee's live
            // data is marked dirty too, so it is refreshed.
            if (this.PresenceData.Dirty)
            {
                Employee employee = this.GetAssocEmployee();
                if (employee != null && employee.EmployeeNow != null)
                {
                    employee.EmployeeNow.Dirty = true;
                }
            }

        }

        /// <summary>
        /// Ignored when already logged out. The state change event is fired last, after the line,
        /// shift, employee, presence and inbox have all been updated.
        /// </summary>
        public override void LogOut(DateTime time)
        {
            if (!this.LoggedIn)
            {
                return;
            }
            
            // Saved before LoggedIn is cleared, so it holds the state the agent had while still
            // logged in.
            this.PreviousOveridingState = this.GetOverridingState();
            this.LoggedIn = false;            
            this.LoggedInLoggedOutTime = time;
            // The overriding line is cleared only when one exists. A logged-in agent that never
            // received a call could have none.
            LineInfo overridingLine = this.GetOverridingLine();
            if (overridingLine != null)
            {
                // The line is cleared with the logout threshold from global settings.
                overridingLine.ClearLine(time, false, StatisticGlobal.Settings.LogoutClearLinesThreshold);
            }
            this.ShiftStats.Logout(time);

            Employee employee = this.GetAssocEmployee();
            if (employee != null)
            {
                employee.Logout(time);
            }

            // Default presence is set here only when the media server does not report presence
            // itself.
            if (!this.MediaServer.SupportsPresence)
            {
                //Presence model
                this.SetDefaultPresentEverywhere(false);
            }

            // Pending inbox items are dropped and the delta reset, so nothing carries over into
            // the next login.
            this.Inbox.Items.Clear();

            this.Inbox.ResetDelta();
            this.FireAgentStateChangeEvent(time);
        }

        /// <summary>
        /// Enters MKB, or switches its code. Not in MKB: OnStateChanging, set, then OnSetMKB with
        /// true. Already in MKB with the same code object: only the start time and code are
        /// rewritten and no callback runs. Different code while the old one is null or not default:
        /// RemoveMKB runs first, then entry as from scratch. Different code while the old one is
        /// default: no removal and no OnStateChanging, and OnSetMKB gets false.
        /// </summary>
        protected void SetMKB(DateTime time, MKBCode newMkbCode, bool pegCount = true)
        {
            // Codes are compared by reference, so two distinct objects that describe the same code
            // still count as a change.
            bool codeChanged = this.IsMKB && !ReferenceEquals(newMkbCode, this.m_MKBCode);
            bool fireEvent = codeChanged && ((this.m_MKBCode == null) || !this.m_MKBCode.IsDefaultMKBCode);

            if (fireEvent)
            {
                this.RemoveMKB(time);

            }
            // After RemoveMKB cleared the flag, IsMKB is false, so this also stays true for the
            // switch-code case.
            fireEvent = this.IsMKB == false || fireEvent;

            if (fireEvent)
                this.OnStateChanging();

            this.m_IsMKB = true;
            this.m_MKBStart = time;
            this.m_MKBCode = newMkbCode;        

            if (fireEvent)
                this.OnSetMKB(pegCount, true);
            else if (codeChanged)
                this.OnSetMKB(pegCount, false);

        }

        /// <summary>
        /// OnStateChanging and OnRemoveMKB run only if MKB was set. The flag and start time are
        /// reset in every case, and the code is kept.
        /// </summary>
        protected void RemoveMKB(DateTime time)
        {
            bool fireEvent = this.m_IsMKB;
            if (fireEvent)
            {
                this.OnStateChanging();

            }

            this.m_IsMKB = false;
            this.m_MKBStart = DateTime.MinValue;


            if (fireEvent)
                this.OnRemoveMKB();

        }

        /// <summary>
        /// Works like SetMKB without the default-code exception. A different code while already in
        /// DND removes DND and sets it again with full callbacks. The same code only restarts the
        /// start time.
        /// </summary>
        protected void SetDND(DateTime time, DNDCode dndCode)
        {
            // A null dndCode while DND holds a code also counts as different, so DND is removed
            // and set again. The old code stays, because a null code is never stored.
            bool fireEvent = this.IsDND && !ReferenceEquals(dndCode, this.m_DNDCode);
            if (fireEvent)
            {
                this.RemoveDND(time);
            }
            fireEvent = !this.IsDND || fireEvent;
            if (fireEvent)
            {
                this.OnStateChanging();
            }

            this.m_IsDND = true;
            this.m_DNDStart = time;
            if (dndCode != null)
            {
                this.m_DNDCode = dndCode;
            }
            if (fireEvent)
            {
                this.OnSetDND();
            }
        }

        /// <summary>
        /// The callbacks run only if DND was set. The flag and start time are reset in every case,
        /// and the code is kept.
        /// </summary>
        protected void RemoveDND(DateTime time)
        {
            bool fireEvent = this.IsDND;
            if (fireEvent)
            {
                this.OnStateChanging();
            }

            this.m_IsDND = false;
            this.m_DNDStart = DateTime.MinValue;

            if (fireEvent)
            {
                this.OnRemoveDND();
            }
        }

        /// <summary>
        /// Presence is credited for the joined groups before the state change event fires, so
        /// listeners see the new groups.
        /// </summary>
        private void JoinGroup(string[] Grps)
        {
            this.PresenceData.CreditJoinGroupPresence(Grps);

            this.FireAgentStateChangeEvent();

            if (this.PresenceData.Dirty)
            {
                Employee employee = this.GetAssocEmployee();
                if (employee != null && employee.EmployeeNow != null)
                {
                    employee.EmployeeNow.Dirty = true;
                }
            }
        }

        /// <summary>
        /// Mirror of JoinGroup for the groups being left, with the same dirty propagation to the
        /// employee.
        /// </summary>
        private void LeaveGroup(string[] Grps)
        {
            this.PresenceData.CreditLeaveGroupPresence(Grps);

            this.FireAgentStateChangeEvent();

            if (this.PresenceData.Dirty)
            {
                Employee employee = this.GetAssocEmployee();
                if (employee != null && employee.EmployeeNow != null)
                {
                    employee.EmployeeNow.Dirty = true;
                }
            }
        }

        /// <summary>
        /// Repeats the cancel check from EventAffectsMe, since the state could have changed in
        /// between. Unlike RemoveWorktimer, it does not force inbox items out.
        /// </summary>
        private void CancelWorkTimer(ConvEvent cEvent)
        {
            if (this.CheckCancelWorktimer(cEvent))
            {
                AgnLineInfo line = this.GetCreateLine(0);
                line.RemoveWorktimer(cEvent.EventTime);
                this.ClassificationCodeReceivedSinceLastIdle = false;
            }
        }

		private void Ringing(ConvEvent cEvent)
        {
            //Handles calls that have been initiated by the system like agent called by a queue
            if (this.CheckRingingEvent(cEvent))
            {
                AgnLineInfo line = this.GetCreateLine(0);
                line.CurrentCall = cEvent.ConversationMetadata;

                foreach (AgentGrp group in this.AgentGrps.Values)
                {
                    cEvent.ConversationMetadata.AddDeviceAffected(group);
                }

                if (cEvent.ConversationMetadata.IsACD)
                {
                    // A new ACD call ends any earlier wrap-up link to a queue.
                    this.WorktimerQueue = null;
                    // SetQueueForDevice may return null, in which case the dequeue step is
                    // skipped.
                    Queue queue = cEvent.ConversationMetadata.SetQueueForDevice(this);

                    if (queue != null)
                    {
                        queue.HandleDequeuedEvent(cEvent);
                    }
                    // The ringing peg is recorded before RingingACD is called on the line, keyed
                    // by the line number.
                    this.ShiftStats.ShiftPegCountTracker.SetRingingPegCount(line.LineNumber, true);

                    line.RingingACD(cEvent.EventTime, null);
                }
                else
                {
                    line.RingingNonACD(cEvent.EventTime);
                }
            }
        }

        private void Hold(ConvEvent cEvent)
        {
            if (this.CheckHoldEvent(cEvent))
            {
                AgnLineInfo line = this.GetCreateLine(0);
                line.CurrentCall = cEvent.ConversationMetadata;
                this.ShiftStats.ShiftPegCountTracker.SetHoldPegCount(line.LineNumber, true);
                line.Hold(cEvent.EventTime);
            }
        }

        private void RetrieveHold(ConvEvent cEvent)
        {
            if (this.CheckRetreiveHoldEvent(cEvent))
            {
                AgnLineInfo line = this.GetCreateLine(0);
                line.CurrentCall = cEvent.ConversationMetadata;

                line.RetrieveHold(cEvent.EventTime);
            }
        }

        private void HandleCallKilledEvent(DateTime time)
        {
            this.WorktimerQueue = null;
            this.SetUnknown(time);
            this.SetIdle(time);
        }
        /// <summary>
        /// Ends the agent's part in a call. A rejection puts the agent into MKB with the system
        /// make-busy code. Otherwise a matching clear or abandon leads to either a worktimer or
        /// idle.
        /// </summary>
        private void HandleCallClearedEvent(ConvEvent cEvent)
        {
            bool callRejected;
            bool callAbandoned;

            bool doIdle = this.CheckCallClearedEvent(cEvent, out callRejected);
            // |= keeps a true result from the first check, so either a matching clear or an
            // abandon is enough to end the call.
            doIdle |= this.CheckConnectionClearedEvent(cEvent, out callAbandoned);

            if (callRejected)
            {
                this.SetMKB(cEvent.EventTime, this.DeviceManager.GetMKBCode(MKBCode.SystemMakeBusyCode), true);
            }
            else if (doIdle)
            { 
                //Handle dequeued event
                if (callAbandoned)
                {
                    // An abandoned call is dequeued from the queue the conversation assigns to
                    // this agent, when there is one.
                    Queue q = cEvent.ConversationMetadata.SetQueueForDevice(this);

                    if (q != null)
                    {
                        q.HandleDequeuedEvent(cEvent);
                    }
                }

                // Wrap-up only applies after an ACD call with talk time, or when the agent is in
                // AFTER_CALL_CLASSIFICATION. A call that rang but was never talked on goes
                // straight to idle.
                if(cEvent.ConversationMetadata.GetACDTalkDuration(this) > 0 
                    || this.GetOverridingState() == AgentStates.AFTER_CALL_CLASSIFICATION)
                {
                   
                    if (this.AssocQueue != null && !cEvent.ConversationMetadata.IsAbandonedForQueue(this.AssocQueue)
                        && this.AssocQueue.IsWrapUpTimeEnabled)
                    {
                        // Example: a wrap-up duration of 30 seconds starts a worktimer linked to
                        // the queue. A zero duration idles the line even though wrap-up is
                        // enabled.
                        if (this.AssocQueue.WrapUpDuration.TotalSeconds > 0)
                        {
                            this.WorktimerQueue = this.AssocQueue;
                            this.SetWorktimer(cEvent.EventTime);
                        }
                        else
                        {
                            this.WorktimerQueue = null;
                            this.SetIdle(cEvent.EventTime);
                        }
                    }
                    else
                    {
                        this.WorktimerQueue = null;
                        this.SetIdle(cEvent.EventTime);
                    }
                }
                else
                {
                    this.WorktimerQueue = null;
                    this.SetIdle(cEvent.EventTime);
                }

                // Runs only on the non-rejected path, so a rejecting agent stays among the call's
                // participants.
                cEvent.ConversationMetadata.CallParticipants.Remove(this.EmployeeID);
            }
        }

        private void HandleCallTransferredEvent(ConvEvent cEvent)
        {
            if (this.CheckCallTransferredEvent(cEvent))
            {
                if (cEvent.ConversationMetadata.IsACD)
                {
                    this.Hold(cEvent);
                }
                else
                {
                    this.SetOffHook(cEvent.EventTime);
                }
            }
        }

        private void SetUnknown(DateTime time)
        {
            this.WorktimerQueue = null;
            AgnLineInfo line = this.GetCreateLine(0);

            line.SetUnknown(time);
            line.CurrentCall = null;
        }

        private void SetIdle(DateTime time)
        {
            this.WorktimerQueue = null;
            AgnLineInfo line = this.GetCreateLine(0);

            line.Idle(time);
            line.CurrentCall = null;
            this.ClassificationCodeReceivedSinceLastIdle = false;
        }

        /// <summary>
        /// Only the wrap-up start and end causes change anything; other causes are claimed by
        /// EventAffectsMe but do nothing here.
        /// </summary>
        private void HandleWorkTimerEvent(ConvEvent cEvent)
        {
            if (cEvent.EventCause == EventCause.TIMER_WRAP_UP_START)
            {
                this.SetWorktimer(cEvent.EventTime);
            }
            else if (cEvent.EventCause == EventCause.TIMER_WRAP_UP_END)
            {
                this.RemoveWorktimer(cEvent.EventTime);
            }
        }

        private void SetWorktimer(DateTime time)
        {
            if (this.GetOverridingState() != AgentStates.Worktimer)
            {
                this.ShiftStats.ShiftPegCountTracker.SetWorktimerPegCount(0, true);
            }
            AgnLineInfo line = this.GetCreateLine(0);
            line.SetWorktimer(time);
        }

        private void RemoveWorktimer(DateTime time)
        {
            AgnLineInfo line = this.GetCreateLine(0);

            this.Inbox.ForceRemoveInboxItemDueToCancelWorkTimer();
            line.RemoveWorktimer(time);
            this.ClassificationCodeReceivedSinceLastIdle = false;
        }

        private void SetOffHook(DateTime time)
        {
            AgnLineInfo line = this.GetCreateLine(0);
            line.OffHook(time);
        }

        private void SetAnswer(ConvEvent cEvent)
        {
            // Answering any call ends the wrap-up link, even when the checks below change nothing.
            this.WorktimerQueue = null;

            AgnLineInfo line = this.GetCreateLine(0);
            if (CheckCallEstablished(cEvent))
            {
                if (Equals(cEvent.GetAgentByType(DeviceType.EMPLOYEE)) || Equals(cEvent.GetAgentByType(DeviceType.UNSPECIFIED)))
                {
                    if (cEvent.ConversationMetadata.IsACD)
                    {
                        line.CurrentCall = cEvent.ConversationMetadata;

                        Queue queue = this.AssocQueue;
                        if (!line.IsHold())
                        {
                            this.ShiftStats.ShiftPegCountTracker.SetACDPegCount(line.LineNumber, true);
                        }

                        line.AnswerACD(cEvent.EventTime, queue);
                    }
                    else
                    {
                        if (!AgentStateHelper.IsACDToQueue(this.GetOverridingState()))
                        {
                            line.CurrentCall = cEvent.ConversationMetadata;
                            if (!line.IsHold())
                            {

                                this.ShiftStats.ShiftPegCountTracker.SetNonACDPegCount(line.LineNumber, true);
                            }

                            line.AnswerNonACD(cEvent.EventTime);
                        }
                    }
                }
                else if (Equals(cEvent.GetAgentByType(DeviceType.HUNT_GROUP)))
                {
                    AgentStates curState = this.GetOverridingState();

                    if (!AgentStateHelper.IsACDToQueue(curState))
                    {
                        line.MakeOutbound(cEvent.EventTime);
                    }
                }
            }
        }

        private void Outbound(ConvEvent cEvent)
        {
            AgnLineInfo line = this.GetCreateLine(0);
            line.CurrentCall = cEvent.ConversationMetadata;
            this.ShiftStats.ShiftPegCountTracker.SetOutPegCount(line.LineNumber, true);
            line.MakeOutbound(cEvent.EventTime);
        }

        /// <summary>
        /// Only an AgnConvEvent carries the device ids needed to find the account code; other event
        /// types are ignored.
        /// </summary>
        private void SetAccountCode(ConvEvent cEvent)
        {
            AgnConvEvent agnCEvent = cEvent as AgnConvEvent;
            if (agnCEvent != null)
            {
                // Uses the first device id of type ACCOUNT_CODE and stops when there is none.
                DeviceId accDevice = agnCEvent.MyConversationEvent.DeviceIds.FirstOrDefault(
                    id => id.DeviceType == DeviceType.ACCOUNT_CODE);

                if (accDevice == null)
                    return;

                AccCode accCode = this.DeviceManager.GetAccCode(accDevice.Id);

                // Classification codes raise the classification handling unless the code is the
                // default non-compliance code. Every code found is still added to the call's
                // affected devices.
                if (accCode.IsClassificationCode && accCode.ID != AccCode.DefaultNonComplianceCodeID)
                {
                    this.HandleClassificationCode(accCode);
                }

                cEvent.ConversationMetadata.AddDeviceAffected(accCode);

                cEvent.ConversationMetadata.SetQueueForDevice(accCode);
            }
        }

        /// <summary>
        /// Records that a classification code arrived since the last idle, updates the first inbox
        /// item being handled, and raises OnClassificationCodeEntered.
        /// </summary>
        private void HandleClassificationCode(AccCode accCode)
        {
            this.ClassificationCodeReceivedSinceLastIdle = true;
            if (this.Inbox.FirstItemBeingHandled != null)
            {
                // The item needs a class code exactly when the inbox is not waiting for one.
                this.Inbox.FirstItemBeingHandled.ClassCodeRequired = !(this.Inbox.ShouldWaitTillClassficationCode);
            }

            // Uses the media server time when a statistic manager is present, otherwise the local
            // clock.
            DateTime time = this.StatisticManager != null ? this.GetActiveMediaTime() : DateTime.Now;

            // The event is raised only when a handler is attached; the agent passes itself as
            // sender and inside the arguments.
            if (this.m_ClassificationCodeEntered != null)
            {
                this.m_ClassificationCodeEntered(this, new ClassificationCodeEnteredArgs(time, this, accCode));
            }
        }
        #endregion HandleEvent Methods
        #endregion Local Methods
    }
}
