/*
 * Tracks timing for one line of a voice extension, accumulating seconds spent ringing, talking,
 * talking on ACD, on hold and in worktimer. CreditStateTime adds the time since the last state
 * change to the accumulator for the given state. It resets the line when that interval is negative
 * or the state matches no accumulator. State-change hooks forward each transition to the owning
 * VoiceExtn. AuditLine lets a caller force an overlong state back to idle using the extension's
 * audit limits, and CopyLine produces a snapshot bound to any extension.
 */
using System;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public class VoiceLineInfo : LineInfo
    {
        /// <summary>
        /// Static, so the 100-message cap on negative-interval warnings is shared by every line in
        /// the process and never resets.
        /// </summary>
        protected static int m_numDeltaWarnings = 0;
        /// <summary>
        /// Accumulators are in seconds; only hold time has a public setter.
        /// </summary>
        protected double m_AccumulatedRingtime = 0.0;
        protected double m_AccumulatedTalkTime = 0.0;
        protected double m_AccumulatedACDTalkTime = 0.0;
        protected double m_AccumulatedHoldTime = 0.0;
        protected double m_AccumulatedWorktimerTime = 0.0;
        /// <summary>
        /// Owning extension; every hook and the audit check test it for null.
        /// </summary>
        protected VoiceExtn m_Extn;

        public override double AccumulatedRingtime
        {
            get
            {
                return this.m_AccumulatedRingtime;
            }
        }

        public override double AccumulatedTalkTime
        {
            get
            {
                return this.m_AccumulatedTalkTime;
            }
        }

        public override double AccumulatedACDTalkTime
        {
            get
            {
                return this.m_AccumulatedACDTalkTime;
            }
        }

        public override double AccumulatedHoldTime
        {
            get
            {
                return this.m_AccumulatedHoldTime;
            }
            set
            {
                this.m_AccumulatedHoldTime = value;
            }
        }

        public override double AccumulatedWorktimerTime
        {
            get
            {
                return this.m_AccumulatedWorktimerTime;
            }
        }

        public VoiceLineInfo(VoiceExtn extn, int line)
            : base(line)
        {
            this.m_Extn = extn;
            this.IsSilentMonitoringLine = false;
        }

        //--801041
        public VoiceLineInfo CopyLine()
        {
            return CopyLine(m_Extn);
        }
        /// <summary>
        /// Creates a new line with the same line number on the given extension and copies timing,
        /// state, queue and worktimer fields into it. The parameterless overload binds the copy to
        /// this line's extension.
        /// </summary>
        public VoiceLineInfo CopyLine(VoiceExtn extn)
        {
            VoiceLineInfo lineTmp = new VoiceLineInfo(extn, this.m_Line);
            lineTmp.m_AccumulatedHoldTime = this.m_AccumulatedHoldTime;
            lineTmp.StartTimeOfCall = this.StartTimeOfCall;
            lineTmp.AnswerTimeOfCall = this.AnswerTimeOfCall;
            lineTmp.LastStateChange = this.LastStateChange;
            lineTmp.EndTimeOfCall = this.EndTimeOfCall;
            lineTmp.CurrentLineState = this.CurrentLineState;
            lineTmp.m_LineStateWas = this.m_LineStateWas;
            lineTmp.m_AccumulatedRingtime = this.m_AccumulatedRingtime;
            lineTmp.m_AccumulatedTalkTime = this.m_AccumulatedTalkTime;
            lineTmp.m_AccumulatedACDTalkTime = this.m_AccumulatedACDTalkTime;
            lineTmp.m_AccumulatedHoldTime = this.m_AccumulatedHoldTime;
            lineTmp.m_AccumulatedWorktimerTime = this.m_AccumulatedWorktimerTime;
            lineTmp.m_Queue = this.m_Queue;
            lineTmp.m_Worktimer = this.m_Worktimer;
            lineTmp.WorktimerStartTime = this.WorktimerStartTime;
            lineTmp.IdleStartTime = this.IdleStartTime;

            return lineTmp;
        }

        /// <summary>
        /// Moves the line to idle at the extension's active agent media time when
        /// IsLineStateDurationValid reports an overrun; nothing happens without a StatisticManager.
        /// </summary>
        public void AuditLine()
        {
            if (!this.IsLineStateDurationValid() && this.m_Extn.StatisticManager != null)
            {
                base.Idle(this.m_Extn.GetActiveAgentMediaTime());
            }
        }

        public override void AnswerACD(DateTime time, Queue queueDevice)
        {
            // 201444 - unavailable state accumulation is battery biased if line
            // was held/accumulated before answering the call. So we need to 
            // zero out this timer when we answer the ACD call. This counter is
            // meant specifically for unavailable state percentage calculations.
            // It only makes sense to reset it here if the ACD has not already been answered
            if (IsACD && queueDevice == m_Queue)
            {
                m_AccumulatedHoldTime = 0.0; // 201444
                m_AccumulatedTalkTime = 0.0; // 201801
                m_AccumulatedACDTalkTime = 0.0; // 201926
            }

            base.AnswerACD(time, queueDevice);
        }

        protected override void ResetLine(DateTime time, LineStates lineState)
        {
            // Reset all the accumulated times to 0
            base.ResetLine(time, lineState);

            // Zeroed after the base reset, so every accumulator restarts with the new state.
            m_AccumulatedRingtime = 0.0;
            m_AccumulatedTalkTime = 0.0;
            m_AccumulatedACDTalkTime = 0.0;
            m_AccumulatedHoldTime = 0.0;
            m_AccumulatedWorktimerTime = 0.0;
        }

        protected override void StateChange(DateTime time, LineStates lineState)
        {
            // Notify the extension that the line state changed.
            if (this.m_Extn != null)
            {
                // Passes None before the base applies the change, whereas StateChanging passes the
                // agent state mapped from the next line state.
                this.m_Extn.OnExtnStateChanging(AgentStates.None);
            }

            base.StateChange(time, lineState);
        }

        protected override void StateChanging(LineStates nextLineState)
        {
            if (this.m_Extn != null)
            {
                this.m_Extn.OnExtnStateChanging(LineStateHelper.GetAgentStateForLineState(nextLineState));
            }
        }

        // Notify the extension that the line state changed.
        protected override void StateChanged(DateTime time)
        {
            if (this.m_Extn != null)
            {
                // Passes this line and the change time to the extension once the change is done.
                this.m_Extn.OnExtnLineChanged(this, time);
            }
        }

        protected override void CreditStateTime(DateTime time, LineStates lineState)
        {
            // Check the time since the last state change and add to the appropriate accumulator.
            TimeSpan deltaTime = time.ToUniversalTime() - this.LastStateChange.ToUniversalTime();
            // Negative intervals go to the else branch, where the line is reset and a warning is
            // logged. Otherwise, for example, LastStateChange at 10:00:00 and time at 10:00:45 in
            // an ACD talk state add 45 to both talk time and ACD talk time.
            if (0.0 <= deltaTime.TotalSeconds)
            {
                // BCM's way of ringing does not send us ringing, and the pone set continues to think its idle while the ringing is going on.
                // --801177
                if (LineStateHelper.IsRinging(lineState))
                {
                    // While the extension has received a recall, ringing time is counted as talk
                    // time instead.
                    if (m_Extn != null && m_Extn.IsRecallReceived)
                    {
                        m_AccumulatedTalkTime += deltaTime.TotalSeconds;
                        return;
                    }
                    m_AccumulatedRingtime += deltaTime.TotalSeconds;
                    return;
                }
                if (LineStateHelper.IsTalkState(lineState))
                {
                    m_AccumulatedTalkTime += deltaTime.TotalSeconds;
                    if (LineStateHelper.IsACD(lineState))
                    {
                        m_AccumulatedACDTalkTime += deltaTime.TotalSeconds;
                        return;
                    }
                }
                else
                {
                    if (LineStateHelper.IsHoldState(lineState))
                    {
                        this.m_AccumulatedHoldTime += deltaTime.TotalSeconds;
                        return;
                    }
                    if (LineStateHelper.IsWorktimer(lineState))
                    {
                        this.m_AccumulatedWorktimerTime += deltaTime.TotalSeconds;
                        return;
                    }
                    // OffHook, Idle and NonACDRinging accumulate nothing and leave the line as it
                    // is. Any other state that matched no accumulator resets the line and logs a
                    // message.
                    if (!lineState.Equals(LineStates.OffHook) && !lineState.Equals(LineStates.Idle) && !lineState.Equals(LineStates.NonACDRinging))
                    {
                        this.ResetLine(time, lineState);
                        Logger.Log(Level.Message, "Problem Accumulating Time, lineState = " + lineState.ToString());
                        return;
                    }
                }
            }
            else
            {
                // After 100 warnings, further negative intervals are reset without logging.
                if (VoiceLineInfo.m_numDeltaWarnings < 100)
                {
                    VoiceLineInfo.m_numDeltaWarnings++;
                    Logger.Log(Level.Message, "TotalSeconds since last state change < 0: " + deltaTime.TotalSeconds.ToString());
                }
                this.ResetLine(time, lineState);
            }
        }

        /// <summary>
        /// Returns false only when a non-idle line has stayed in its state longer than the
        /// applicable extension limit, or when ringing exceeds the ringing timeout. A missing
        /// extension or StatisticManager, or an idle line, counts as valid.
        /// </summary>
        private bool IsLineStateDurationValid()
        {
            bool isValid = true;

            // If extn not defined, return ? don't know 
            if (m_Extn == null)
            {
                return true;
            }

            //Crash Protection
            if (m_Extn.StatisticManager == null)
            {
                return true;
            }

            // If the line was idle, return ? nothing to do
            if (!LineStateHelper.IsIdle(this.CurrentLineState))
            {
                //ZOOMSMETL-1437 - deltaTime.TotalSeconds is being reported inaccurate like for some periods it would be 2 minutes or more off from actual duration
                System.TimeSpan deltaTime = this.m_Extn.GetActiveAgentMediaTime().ToUniversalTime() - this.LastStateChange.ToUniversalTime();

                // If mitaiTime is before the last state change, do nothing
                int totalSeconds = (int)deltaTime.TotalSeconds;
                // Elapsed seconds are truncated to int; a negative value, meaning media time is
                // behind the last change, skips the limit checks.
                if (totalSeconds >= 0 && this.IsWorktimer == false)
                {
                    if (LineStateHelper.IsHoldState(this.CurrentLineState))
                    {
                        if (0 < m_Extn.AuditHoldTimeSecs)
                        {
                            // Determine if the state has gone beyond max allowable
                            isValid = totalSeconds <= m_Extn.AuditHoldTimeSecs;
                        }
                    }
                    else if (this.m_Line == 0)
                    {
                        if (0 < m_Extn.AuditPrimeLineTimeSecs)
                        {
                            // Determine if the state has gone beyond max allowable
                            isValid = totalSeconds <= m_Extn.AuditPrimeLineTimeSecs;
                        }
                    }
                    else if (0 < this.m_Line)
                    {
                        if (0 < m_Extn.AuditSecondaryLineTimeSecs)
                        {
                            // Determine if the state has gone beyond max allowable
                            isValid = totalSeconds <= m_Extn.AuditSecondaryLineTimeSecs;
                        }
                    }

                    if (!isValid)
                    {
                        Logger.Log(Level.Detail, "VoiceLineInfo - IsLineStateDurationValid - Extn {0} line state audited and expired at {1}, state is {2}, duration {3}",
                                                m_Extn.ID, m_Extn.GetActiveAgentMediaTime(), CurrentLineState, deltaTime);
                    }
                }

                // An expired worktimer is removed here directly rather than reported. isValid
                // keeps its value, so AuditLine does not idle the line for it. A
                // MaxWorktimerSeconds of 0 disables the timeout.
                if (IsWorktimer == true)
                {
                    if (this.WorktimerStartTime > DateTime.MinValue && totalSeconds > m_Extn.MediaServer.MaxWorktimerSeconds && m_Extn.MediaServer.MaxWorktimerSeconds != 0)
                    {
                        this.RemoveWorktimer(m_Extn.GetActiveAgentMediaTime());
                        Logger.Log(Level.Message, "VoiceLineInfo - IsLineStateDurationValid - Worktimer timeout has expired for extension : {0}-{1}. Removing worktimer", m_Extn.MediaServer.ID, m_Extn.ID);
                    }
                }
                else if (IsRinging == true && !AgentStateHelper.IsHoldState(m_Extn.PreviousState) && StartTimeOfCall > DateTime.MinValue)
                {
                    // Reached only when not in worktimer, when the extension's previous state was
                    // not hold, and when the call has a start time.
                    int ringingTimeout = m_Extn.AgentRingingStateTime; // Configure ringing state timeout in an ini file
                    // A timeout of zero or less also overrides any invalid result from the line
                    // limits above, so a ringing line is then always valid.
                    if (ringingTimeout <= 0)
                    {
                        isValid = true; // we only audit for ringing state if configured in the ini file
                    }
                    else if (totalSeconds > ringingTimeout)
                    {
                        // Returning false here lets AuditLine idle the ringing line.
                        isValid = false;
                        Logger.Log(Level.Message, "VoiceLineInfo - IsLineStateDurationValid - Ringing timeout has expired for extension: {0}-{1}. Removing ringing", m_Extn.MediaServer.ID, m_Extn.ID);
                    }
                }
            }

            return isValid;
        }
    }
}
