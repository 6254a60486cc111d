/*
 * Models one telephone line as a state machine over LineStates and timestamps each call and its
 * state changes, while subclasses supply the accumulated ring, talk, hold and work-timer totals.
 * Public transitions either open a call through NewCall, which resets times and queue and skips
 * validation, or move within it through StateChange. StateChange validates the move, credits the
 * state being left through CreditStateTime, updates the timestamps and wraps the assignment in the
 * StateChanging and StateChanged hooks. The m_Worktimer flag makes Idle divert into Worktimer
 * until RemoveWorktimer clears it.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public abstract class LineInfo
    {
        #region Fields and Properties
        #region Abstract fields
        public abstract double AccumulatedRingtime { get; }
        public abstract double AccumulatedTalkTime { get; }
        public abstract double AccumulatedACDTalkTime { get; }
        public abstract double AccumulatedHoldTime { get; set; }
        public abstract double AccumulatedWorktimerTime { get; }
        #endregion

        #region Identification and state properties
        public DateTime StartTimeOfCall { get; set; }
        public DateTime AnswerTimeOfCall { get; protected set; }
        public DateTime EndTimeOfCall { get; protected set; }
        public DateTime LastStateChange { get; set; }
        public DateTime WorktimerStartTime { get; protected set; }
        /// <summary>
        /// Set on the first move into Idle or Worktimer and kept through later idle-side changes;
        /// NewCall resets it to MinValue.
        /// </summary>
        public DateTime IdleStartTime { get; protected set; }

        protected LineStates m_LineState;
        protected LineStates m_LineStateWas;
        protected int m_Line;
        /// <summary>
        /// Queue of the current ACD call. ResetLine clears it, so a NewCall drops it unless the
        /// caller restores it, as MakeOutbound does.
        /// </summary>
        protected Queue m_Queue;
        /// <summary>
        /// Work-timer request flag, separate from the Worktimer line state. It stays set after the
        /// line leaves that state, and RemoveWorktimer clears it.
        /// </summary>
        protected bool m_Worktimer;
        #endregion

        #region Property shortcuts
        public int LineNumber
        {
            get { return m_Line; }
        }

        public LineStates CurrentLineState
        {
            get { return m_LineState; }
            set { m_LineState = value; }
        }

        public LineStates PreviousLineState
        {
            get { return m_LineStateWas; }
        }
        public bool IsSilentMonitoringLine { get; set; }

        /// <summary>
        /// True right after NewCall, ResetLine or SetStateTimes, because those write both times to
        /// the same instant while StateChange moves only LastStateChange.
        /// </summary>
        public bool IsNewCall { get { return this.StartTimeOfCall == this.LastStateChange; } }

        public bool IsIdle { get { return LineStateHelper.IsIdle(this.CurrentLineState); } }
        public bool IsRinging { get { return LineStateHelper.IsRinging(this.CurrentLineState); } }
        public bool IsRingingNonACD { get { return LineStateHelper.IsRingingNonACD(this.CurrentLineState); } }
        public bool IsACD { get { return LineStateHelper.IsACD(this.CurrentLineState); } }
        public bool IsACDHold { get { return LineStateHelper.IsACDHold(this.CurrentLineState); } }
        public bool IsNonACD { get { return LineStateHelper.IsNonACD(this.CurrentLineState); } }
        public bool IsNonACDHold { get { return LineStateHelper.IsNonACDHold(this.CurrentLineState); } }
        public bool IsOutbound { get { return LineStateHelper.IsOutbound(this.CurrentLineState); } }
        public bool IsOutboundHold { get { return LineStateHelper.IsOutboundHold(this.CurrentLineState); } }
        public bool IsOffhook { get { return LineStateHelper.IsOffHook(this.CurrentLineState); } }
        public bool IsHold() { return IsACDHold || IsNonACDHold || IsOutboundHold; }
        public bool IsTalkState() { return IsACD || IsNonACD || IsOutbound; }
        public bool IsWorktimer { get { return LineStateHelper.IsWorktimer(this.CurrentLineState); } }

        public bool IsUnderlyingWorktimer { get { return m_Worktimer; } }
        public Queue AssociatedQueue
        {
            get { return this.m_Queue; }
            protected set { this.m_Queue = value; }
        }

        #endregion
        #endregion //Fields and Properties

        #region Constructors
        protected LineInfo(int line)
        {
            m_Line = line;
        }
        #endregion //Constructors

        #region Line state transitions
        #region Ringing
        /// <summary>
        /// Ignored while the line is already ringing or on an ACD call. Otherwise it opens a new
        /// call in Ringing and records the queue, which may be null.
        /// </summary>
        public void RingingACD(DateTime time, Queue queueDevice = null)
        {
            if (this.IsRinging || this.IsACD)
            {
                return;
            }

            NewCall(time, LineStates.Ringing);

            m_Queue = queueDevice;
            if (this.AssociatedQueue == null)
            {
                this.AssociatedQueue = queueDevice;
            }

        }

        public void RingingNonACD(DateTime time)
        {
            if (this.IsRingingNonACD)
            {
                return;
            }

            NewCall(time, LineStates.NonACDRinging);

        }

        /// <summary>
        /// Acts only on a ringing ACD line, sending it through Idle, which can land in Worktimer
        /// when the work-timer flag is set.
        /// </summary>
        public void StopRingingACD(DateTime time, Queue queueDevice = null)
        {
            if (this.IsRinging)
            {
                Idle(time);
            }
        }
        #endregion

        #region Answered
        /// <summary>
        /// An ACD call already on the same queue object only restarts its start and answer times. A
        /// different queue first ends the current call to Idle and then continues. A ringing line
        /// keeps its call start and moves to ACD with the answer time recorded, and any other state
        /// opens a new ACD call. The queue is stored last so the NewCall reset cannot clear it.
        /// </summary>
        public virtual void AnswerACD(DateTime time, Queue queueDevice)
        {
            if (IsACD)
            {
                if (object.ReferenceEquals(queueDevice, m_Queue))
                {
                    StartTimeOfCall = time;
                    AnswerTimeOfCall = time;
                    return;
                }
                else
                {
                    EndCall(time, LineStates.Idle);
                }
            }

            if (IsRinging)
            {
                AnswerTimeOfCall = time;
                StateChange(time, LineStates.ACD);
            }
            else
            {
                NewCall(time, LineStates.ACD);
            }

            m_Queue = queueDevice;
            if (this.AssociatedQueue == null)
            {
                this.AssociatedQueue = queueDevice;
            }
        }

        /// <summary>
        /// Does nothing on a NonACD line. From any other state, ringing included, it opens a new
        /// NonACD call with fresh start and answer times.
        /// </summary>
        public void AnswerNonACD(DateTime time)
        {
            if (IsNonACD)
            {
                return;
            }

            NewCall(time, LineStates.NonACD);

        }
        #endregion

        #region Outbound
        /// <summary>
        /// The queue of an ACD call on hold is captured before NewCall clears it and put back
        /// afterwards. This lets ValidateStateChange accept Outbound to ACD and lets RetrieveHold
        /// return this line to ACD.
        /// </summary>
        public void MakeOutbound(DateTime time)
        {
            Queue previousQueue = null;
            if (this.IsACDHold)
            {
                previousQueue = m_Queue;
            }

            if (IsOutbound)
                return;

            NewCall(time, LineStates.Outbound);

            if (previousQueue != null)
            {
                m_Queue = previousQueue;
            }
        }

        /// <summary>
        /// While the work-timer flag is set, the first Idle moves the line into Worktimer and a
        /// second one, from Worktimer, ends it to Idle. For example, ACD then Idle at t1 gives
        /// Worktimer, and Idle again at t2 gives Idle.
        /// </summary>
        public void Idle(DateTime time)
        {
            if (IsIdle)
            {
                return;
            }
            if (m_Worktimer && !this.IsWorktimer)
            {
                StateChange(time, LineStates.Worktimer);
            }
            else
            {
                EndCall(time, LineStates.Idle);
            }
        }

        public void Outbound(DateTime time)
        {
            StateChange(time, LineStates.Outbound);
        }
        #endregion

        #region Hold
        /// <summary>
        /// Talk states go to their matching hold state, while lines already on hold or in work
        /// timer are only logged and left alone. Any other state, such as Idle, Ringing or OffHook,
        /// becomes NonACDHold when LineNumber is 0 and Idle otherwise, since state starts as Idle.
        /// </summary>
        public void Hold(DateTime time)
        {
            LineStates state = LineStates.Idle;
            if (LineStateHelper.IsACD(this.CurrentLineState))
            {
                state = LineStates.ACDHold;
            }
            else if (LineStateHelper.IsNonACD(this.CurrentLineState))
            {
                state = LineStates.NonACDHold;
            }
            else if (LineStateHelper.IsOutbound(this.CurrentLineState))
            {
                state = LineStates.OutboundHold;
            }
            else if (LineStateHelper.IsHoldState(this.CurrentLineState))
            {
                if (Logger.ShouldLog(Level.INFO))
                {
                    Logger.Log(Level.INFO, "Line-{0} SetHold On Line-Line Is Already On HOLD!", this.m_Line);
                }
                return;
            }
            else if (LineStateHelper.IsWorktimer(this.CurrentLineState))
            {
                if (Logger.ShouldLog(Level.INFO))
                {
                    Logger.Log(Level.INFO, "Line-{0} SetHold On Line-Line Is in work timer", this.m_Line);
                }
                return;
            }
            else
            {
                if (m_Line == 0)
                {
                    state = LineStates.NonACDHold;
                }
            }

            StateChange(time, state);
        }



        /// <summary>
        /// Ends the held call straight to Idle, without the work-timer diversion that Idle applies.
        /// </summary>
        public void HoldAbandoned(DateTime time)
        {
            EndCall(time, LineStates.Idle);
        }

        /// <summary>
        /// Hold states resume their talk state, and an Outbound line with a stored queue becomes
        /// ACD. With isMIVB set and no conference, retrieve works as a toggle: a talk state goes on
        /// hold, and an Idle line or a transfer recall with no answer becomes NonACD. Anything else
        /// logs an error and leaves the state as it is, though a missing answer time has already
        /// been filled in.
        /// </summary>
        public void RetrieveHold(DateTime time, bool isConference = false, bool isMIVB = false, bool IsTransferRecallNoAnswerReceived = false)
        {
            // This uses the event time when no answer time was ever recorded.
            if (this.AnswerTimeOfCall == DateTime.MinValue)
            {
                this.AnswerTimeOfCall = time;
            }
            if (LineStateHelper.IsACDHold(this.CurrentLineState) || (m_Queue != null && LineStateHelper.IsOutbound(this.CurrentLineState)))
            {
                StateChange(time, LineStates.ACD);
            }
            else if (LineStateHelper.IsNonACDHold(this.CurrentLineState))
            {
                StateChange(time, LineStates.NonACD);
            }
            else if (LineStateHelper.IsOutboundHold(this.CurrentLineState))
            {
                StateChange(time, LineStates.Outbound);
            }
            else if (isMIVB && LineStateHelper.IsACD(CurrentLineState) && !isConference)
            {
                StateChange(time, LineStates.ACDHold);
            }
            else if (isMIVB && LineStateHelper.IsNonACD(CurrentLineState) && !isConference)
            {
                StateChange(time, LineStates.NonACDHold);
            }
            else if (isMIVB && LineStateHelper.IsOutbound(CurrentLineState) && !isConference)
            {
                StateChange(time, LineStates.OutboundHold);
            }
            else if (isMIVB && (LineStateHelper.IsIdle(CurrentLineState) || IsTransferRecallNoAnswerReceived))
            {
                StateChange(time, LineStates.NonACD);
            }
            else
            {
                Logger.Log(Level.ERROR, "Invalid state change - Retrieving hold from {0} at {1} on line {2}", LineStateHelper.StateToString(this.CurrentLineState), time, m_Line);
            }
        }
        #endregion

        #region Work timer
        /// <summary>
        /// Honoured only when LineNumber is 0, when the line is in ACD or ACDHold, or when the line
        /// number as text equals MKBCode.PFWorkTimerCode; otherwise the call has no effect. An
        /// accepted request sets the flag and start time and moves the line into Worktimer.
        /// </summary>
        public void SetWorktimer(DateTime time)
        {
            if (this.IsWorktimer)
            {
                return;
            }

            if (this.LineNumber == 0 ||
                LineStateHelper.IsActiveACDState(this.CurrentLineState) ||
                this.LineNumber.ToString() == jaltaRen.BAL.DataAnalysis.Devices.MKBCode.PFWorkTimerCode)
            {
                m_Worktimer = true;
                WorktimerStartTime = time;
                StateChange(time, LineStates.Worktimer);
            }
        }

        /// <summary>
        /// The flag and start time are cleared on every call. The call ends only when the line is
        /// in Worktimer, or in a state whose agent state maps to AfterCallWork. Worktimer goes to
        /// Idle, and any other such state is passed back through StateChange as its own target.
        /// </summary>
        public void RemoveWorktimer(DateTime time)
        {
            bool isWorktimerAgentState = LineStateHelper.IsWorktimer(this.CurrentLineState) || AgentStateHelper.ToAvailableState(LineStateHelper.GetAgentStateForLineState(this.CurrentLineState)) == AgentAvailableState.AfterCallWork;
            LineStates state = LineStateHelper.IsWorktimer(this.CurrentLineState) ? LineStates.Idle : this.CurrentLineState;
            m_Worktimer = false;
            this.WorktimerStartTime = DateTime.MinValue;
            if (isWorktimerAgentState)
            {
                EndCall(time, state);
            }
        }
        #endregion

        #region Line state
        public void OffHook(DateTime time)
        {
            StateChange(time, LineStates.OffHook);
        }

        /// <summary>
        /// ResetLine puts the line straight into Unknown with cleared times and queue, then
        /// StateChange, which always accepts Unknown, runs the crediting and the hooks. From
        /// Unknown, ValidateStateChange rejects every target except Unknown, so the next
        /// StateChange resets the line again.
        /// </summary>
        public virtual void SetUnknown(DateTime time)
        {
            ResetLine(time, LineStates.Unknown);
            StateChange(time, LineStates.Unknown);
        }
        #endregion
        #endregion //Line state transitions



        #region General methods
        /// <summary>
        /// Aligns the start, last-change and end times on one instant, which makes IsNewCall true;
        /// state, answer time and queue are left as they are.
        /// </summary>
        public void SetStateTimes(DateTime time)
        {
            this.StartTimeOfCall = time;
            this.LastStateChange = time;
            this.EndTimeOfCall = time;
        }

        /// <summary>
        /// A non-idle line is sent through Idle when forced or when more than clearThresholdSecs
        /// have passed since the last state change, with both times compared in UTC. With a
        /// threshold of 30, a last change 45 seconds earlier clears the line because 45 &gt; 30,
        /// while exactly 30 seconds does not. Idle may leave the line in Worktimer rather than
        /// Idle.
        /// </summary>
        public void ClearLine(DateTime time, bool forceClear, int clearThresholdSecs = 0)
        {

            if (!LineStateHelper.IsIdle(this.CurrentLineState))
            {
                TimeSpan sinceLastStateChange = time.ToUniversalTime() - this.LastStateChange.ToUniversalTime();
                if (forceClear || sinceLastStateChange.TotalSeconds > clearThresholdSecs)
                {
                    this.Idle(time);
                }
            }
        }
        #endregion

        #region Internal methods

        #region Line new/end
        /// <summary>
        /// Opens a call without ValidateStateChange or CreditStateTime, so the state being left is
        /// not credited. StateChanging sees the new state before the reset, and clearing
        /// IdleStartTime lets the next move to Idle or Worktimer record a fresh one.
        /// </summary>
        protected void NewCall(DateTime time, LineStates lineState)
        {
            this.StateChanging(lineState);
            ResetLine(time, lineState);
            this.IdleStartTime = DateTime.MinValue;
            this.StateChanged(time);
        }

        protected void EndCall(DateTime time, LineStates lineState)
        {
            StateChange(time, lineState);
        }

        /// <summary>
        /// Sets every call timestamp to time, the state to lineState and the previous state to
        /// Idle, and drops the queue; SetUnknown and StateChange call it as well.
        /// </summary>
        protected virtual void ResetLine(DateTime time, LineStates lineState)
        {
            this.StartTimeOfCall = time;
            this.AnswerTimeOfCall = time;
            this.LastStateChange = time;
            this.EndTimeOfCall = time;
            this.CurrentLineState = lineState;
            this.m_LineStateWas = LineStates.Idle;
            this.m_Queue = null;
        }

        public void ResetLine(DateTime time)
        {
            this.ResetLine(time, LineStates.Idle);
        }

        /// <summary>
        /// A rejected transition first resets the line to the target, so the state credited is the
        /// target itself over a reset timeline, and PreviousLineState ends up equal to the new
        /// state. CreditStateTime runs before LastStateChange moves, so an override can still read
        /// when the state being left began. StateChanging is called while CurrentLineState still
        /// holds the old state.
        /// </summary>
        protected virtual void StateChange(DateTime time, LineStates lineState)
        {
            if (!ValidateStateChange(lineState))
            {
                ResetLine(time, lineState);
            }

            if ((LineStateHelper.IsIdle(lineState) || LineStateHelper.IsWorktimer(lineState)) &&
                this.IdleStartTime == DateTime.MinValue)
            {
                this.IdleStartTime = time;
            }

            this.CreditStateTime(time, this.CurrentLineState);

            this.LastStateChange = time;
            this.EndTimeOfCall = time;
            this.m_LineStateWas = this.CurrentLineState;
            this.StateChanging(lineState);
            this.CurrentLineState = lineState;
            this.StateChanged(time);
        }

        protected abstract void StateChanging(LineStates nextLineState);
        protected abstract void StateChanged(DateTime time);

        /// <summary>
        /// Lists the allowed targets for each current state, and Unknown is accepted from anywhere.
        /// A current state outside the listed ones, such as Unknown, logs an error and rejects the
        /// change. For example, NonACD to ACD is rejected, so StateChange resets the line into ACD.
        /// NonACDRinging is not a target from Idle; RingingNonACD reaches it through NewCall, which
        /// skips this check.
        /// </summary>
        protected bool ValidateStateChange(LineStates lineState)
        {
            bool result = false;

            if (lineState == LineStates.Unknown)
            {
                result = true;
            }
            else if (LineStateHelper.IsIdle(CurrentLineState))
            {
                result = LineStateHelper.IsRinging(lineState) ||
                         LineStateHelper.IsACD(lineState) ||
                         LineStateHelper.IsNonACD(lineState) ||
                         LineStateHelper.IsOffHook(lineState) ||
                         LineStateHelper.IsOutbound(lineState) || LineStateHelper.IsNonACD(lineState);
            }
            else if (LineStateHelper.IsRinging(CurrentLineState))
            {
                result = LineStateHelper.IsACD(lineState) ||
                         LineStateHelper.IsIdle(lineState);
            }
            else if (LineStateHelper.IsACD(CurrentLineState))
            {
                result = LineStateHelper.IsACDHold(lineState) ||
                         LineStateHelper.IsWorktimer(lineState) ||
                         LineStateHelper.IsIdle(lineState);
            }
            else if (LineStateHelper.IsACDHold(CurrentLineState))
            {
                result = LineStateHelper.IsACD(lineState) ||
                         LineStateHelper.IsWorktimer(lineState) ||
                         LineStateHelper.IsIdle(lineState);
            }
            else if (LineStateHelper.IsNonACD(CurrentLineState))
            {
                result = LineStateHelper.IsNonACDHold(lineState) ||
                         LineStateHelper.IsIdle(lineState);
            }
            else if (LineStateHelper.IsNonACDHold(CurrentLineState))
            {
                result = LineStateHelper.IsNonACD(lineState) ||
                         LineStateHelper.IsIdle(lineState);
            }
            else if (LineStateHelper.IsOutbound(CurrentLineState))
            {
                result = LineStateHelper.IsOutboundHold(lineState) ||
                         LineStateHelper.IsIdle(lineState) ||
                         (m_Queue != null && LineStateHelper.IsACD(lineState));
            }
            else if (LineStateHelper.IsOutboundHold(CurrentLineState))
            {
                result = LineStateHelper.IsOutbound(lineState) ||
                         LineStateHelper.IsIdle(lineState);
            }
            else if (LineStateHelper.IsWorktimer(CurrentLineState))
            {
                result = LineStateHelper.IsOutbound(lineState) ||
                         LineStateHelper.IsNonACD(lineState) ||
                         LineStateHelper.IsIdle(lineState);
            }
            else if (LineStateHelper.IsOffHook(CurrentLineState))
            {
                result = LineStateHelper.IsRinging(lineState) ||
                         LineStateHelper.IsACD(lineState) ||
                         LineStateHelper.IsNonACD(lineState) ||
                         LineStateHelper.IsOffHook(lineState) ||
                         LineStateHelper.IsIdle(lineState) ||
                         LineStateHelper.IsOutbound(lineState);
            }
            else if (LineStateHelper.IsRingingNonACD(CurrentLineState))
            {
                result = LineStateHelper.IsIdle(lineState) ||
                         LineStateHelper.IsNonACD(lineState);
            }
            else
            {
                Logger.Log(Level.ERROR, "Invalid State Change");
            }

            return result;
        }



        /// <summary>
        /// Empty by default. StateChange calls it with the change time and the state being left,
        /// before LastStateChange is updated.
        /// </summary>
        protected virtual void CreditStateTime(DateTime time, LineStates currentLineState) { }
        #endregion
        #endregion
    }
}
