/*
 * Tracks one message's handling by one MCC agent as a state machine over Idle, Ringing, ACD and
 * ACDHold, and accumulates seconds spent ringing, talking and on hold. The public event methods
 * first skip redundant events. They then call NewCall, which zeroes the totals, or StateChange,
 * which credits the time since the last change to the state being left. A transition the
 * validation table rejects resets the message to the target state instead of crediting time. When
 * an agent is set, it is notified before and after each change, and the static helpers read the
 * talk and hold totals to size a record's duration.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    //'   Summary Of State Transitions:
    //'   ---------------------------------------------------------------------
    //'   AgentIdle               -> AgentIdle        : Action dependent; If no action, no change;
    //'   AgentIdle               -> AgentRinging     : NewCall, LastStateChange,StartTimeOfCall  =   time; Revert to AgentIdle after some timeout
    //'   AgentIdle               -> AgentTalking     : NewCall, LastStateChange,StartTimeOfCall  =   time
    //'   
    //'   AgentRinging            -> AgentRinging     : No action
    //'   AgentRinging            -> AgentIdle        : Ringing to idle; most likely in response to a flow event and part of the same message as...
    //'   AgentRinging            -> AgentTalking     : StateChange, [Ring] Time
    // * AgentRinging            -> AgentHold        (not present)
    //'                             
    //'   AgentTalking            -> AgentIdle        : Severed Connection; Call Abandon
    //'                                                   endCall; [Hold] Time
    //'   AgentTalking            -> AgentHold        : StateChange: [Talk] Time
    //'   
    //'   AgentHold               -> AgentHold        : No action
    //'   AgentHold               -> AgentTalking     : StateChange: [Hold] Time
    //'   AgentHold               -> AgentIdle        : endCall; [Hold] Time
    //'   ---------------------------------------------------------------------

    public class MCCAgentMsgState
    {
        #region private variables
        /// <summary>
        /// Start, last-change and end instants of the current call. CreditStateTime measures from
        /// m_LastStateChange, and a reset or SetStateTimes sets all three to one instant.
        /// </summary>
        protected DateTime m_StartTimeOfCall;
        protected DateTime m_LastStateChange;
        protected DateTime m_EndTimeOfCall;
        protected string m_MsgID;
        protected AgentStates m_AgentStateIs;
        protected AgentStates m_AgentStateWas;
        /// <summary>
        /// Seconds credited to Ringing, ACD and ACDHold respectively since the last reset;
        /// ResetAgentState zeroes all three.
        /// </summary>
        protected double m_AccumulatedRingtime;
        protected double m_AccumulatedTalkTime;
        protected double m_AccumulatedHoldTime;

        /// <summary>
        /// May be null; NewCall, StateChange and the duration check test for null before notifying
        /// or querying the agent.
        /// </summary>
        protected MCCAgent m_Agent;
        #endregion

        #region public variables
        public double AccumulatedTalkTime
        {
            get { return m_AccumulatedTalkTime; }
        }

        public double AccumulatedHoldTime
        {
            get { return m_AccumulatedHoldTime; }
        }

        public AgentStates CurrentMsgState
        {
            get { return m_AgentStateIs; }
        }

        public AgentStates PreviousMsgState
        {
            get { return m_AgentStateWas; }
        }

        public DateTime LastStateChange
        {
            get { return m_LastStateChange; }
        }

        public bool IsNewCall
        {
            // True after a reset or SetStateTimes, until a StateChange at a later instant moves
            // m_LastStateChange off the start time.
            get { return (m_StartTimeOfCall == m_LastStateChange); }
        }

        public string MessageID
        {
            get { return m_MsgID; }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MCCAgentMsgState"/> class.
        /// </summary>
        /// <param name="agent">The agent.</param>
        public MCCAgentMsgState(MCCAgent agent, string msgID)
        {
            m_MsgID = msgID;
            m_Agent = agent;
        }

        public void RingingACD(DateTime time)
        {
            // Any state other than Ringing, including ACD or hold, starts a new call and discards
            // the accumulated totals.
            if (!IsRinging())
            {
                NewCall(time, AgentStates.Ringing);
            }
        }

        public void StopRingingACD(DateTime time)
        {
            if (IsRinging())
            {
                Idle(time);
            }
        }

        public void AnswerACD(DateTime time)
        {
            // From Ringing, the ring time is credited and the call keeps its totals; from Idle or
            // hold, the answer starts a fresh call with zeroed totals.
            if (!IsACD())
            {
                if (IsRinging())
                {
                    StateChange(time, AgentStates.ACD);
                    return;
                }
                NewCall(time, AgentStates.ACD);
            }
        }

        public void Idle(DateTime time)
        {
            if (!IsIdle)
            {
                // Ending the call credits the time since the last change to the state being left;
                // for example, ACD from 10:00:00 to Idle at 10:03:00 adds 180 seconds of talk
                // time.
                EndCall(time, AgentStates.Idle);
            }
        }

        public void Hold(DateTime time)
        {
            if (AgentStateHelper.IsHoldState(m_AgentStateIs))
            {
                if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.TRACE))
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.TRACE, "Agent-{0} Msg-{1} SetHold On Msg-Msg Is Already On HOLD!", m_Agent.ID, m_MsgID);
            }
            else
            {
                // From Ringing this transition fails validation, so StateChange resets the message
                // to ACDHold at this time with zero totals.
                StateChange(time, AgentStates.ACDHold);
            }
        }

        public void HoldAbandoned(DateTime time)
        {
            // Unlike Idle, this runs even when the message is already idle; that Idle-to-Idle
            // change fails validation and resets the message to Idle.
            EndCall(time, AgentStates.Idle);
        }

        public void RetrieveHold(DateTime time)
        {
            //just logging if we are wrong
            if (AgentStateHelper.IsHoldState(m_AgentStateIs))
            {
                StateChange(time, AgentStates.ACD);
            }
            else
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, "Invalid state change on agent: {0} - Retrieving hold from {1} at {2} on msg {3}", m_Agent.ID, m_AgentStateIs, time, m_MsgID);
            }
        }

        //determines if the agent state is in destination state or not
        public bool IsRinging()
        {
            return (AgentStates.Ringing == m_AgentStateIs);
        }

        public bool IsACD()
        {
            return (AgentStates.ACD == m_AgentStateIs);
        }

        public bool IsACDHold()
        {
            return (AgentStates.ACDHold == m_AgentStateIs);
        }

        public bool IsIdle
        {
            get { return AgentStateHelper.IsIdle(m_AgentStateIs); }
        }

        public void ClearLine(DateTime time, bool forceClear, int clearThresholdSecs)
        {
            if (!AgentStateHelper.IsIdle(m_AgentStateIs))
            {
                // Both instants are converted to UTC so that local and UTC timestamps are compared
                // on one clock.
                TimeSpan ts = time.ToUniversalTime() - m_LastStateChange.ToUniversalTime();
                // Example: with a threshold of 300, a last change at 10:00:00 and a time of
                // 10:06:00 give 360 seconds and clear the line; exactly 300 seconds does not clear
                // it unless forceClear is set.
                if (forceClear || ts.TotalSeconds > clearThresholdSecs)
                {
                    Idle(time);
                }
            }
        }
        /// <summary>
        /// Static, so the cap of 100 negative-elapsed warnings is shared by every message state,
        /// not counted per message.
        /// </summary>
        protected static int m_numDeltaWarnings = 0;

        public bool IsAgentMsgStateDurationValid()
        {
            // Returns true on every path. A missing agent or statistic manager counts as valid,
            // and a non-idle message also queries the ACD time for the agent's media.
            if (m_Agent == null ||
                m_Agent.StatisticManager == null) return true;

            if (!AgentStateHelper.IsIdle(m_AgentStateIs))
            {
                m_Agent.StatisticManager.GetACDTimeByMedia(m_Agent.GetMediaID());
            }
            return true;
        }

        public void AuditAgentMsg()
        {
            if (!IsAgentMsgStateDurationValid())
            {
                // A failed check idles the message at the ACD time the statistic manager reports
                // for the agent's media.
                if (m_Agent.StatisticManager != null) Idle(m_Agent.StatisticManager.GetACDTimeByMedia(m_Agent.GetMediaID()));
            }
        }

        public void SetStateTimes(DateTime time)
        {
            // Setting all three instants alike makes IsNewCall true and makes the next credit
            // measure from this time, without changing the state or the totals.
            m_StartTimeOfCall = time;
            m_LastStateChange = time;
            m_EndTimeOfCall = time;
        }

         public static void GetMsgDuration(ALVOTORecord MCCRecord, ref int Duration, ref int HoldDuration)
        {
            // HoldDuration is reset on every call, but Duration is only ever raised, and ring time
            // is not included.
            HoldDuration = 0;
            
            // get the duration credited to each agent 'leg' of this message inbox item
            if (MCCRecord.Agent != null)
            {
                MCCAgentMsgState AgentMsgState = (MCCRecord.Agent as MCCAgent).GetMsgState(MCCRecord.Parser.MessageID);
                if (AgentMsgState != null)
                {
                    int AgentDuration = Convert.ToInt32(AgentMsgState.AccumulatedTalkTime);
                    HoldDuration = Convert.ToInt32(AgentMsgState.AccumulatedHoldTime);
                    
                    // Example: talk of 120.6 s and hold of 30.4 s convert to 121 and 30, because
                    // Convert.ToInt32 rounds to the nearest integer; a Duration of 140 becomes
                    // 151, while 200 stays 200.
                    if (Duration < AgentDuration + HoldDuration)
                    {
                        Duration = AgentDuration + HoldDuration;
                    }
                }
            }
        }

        public static void GetMsgHoldDuration(ALVOTORecord MCCRecord, ref int HoldDuration)
        {
            // Same lookup as GetMsgDuration, but reports only the rounded hold seconds, leaving 0
            // when the record has no agent or the agent has no state for this message.
            HoldDuration = 0;

            // get the duration credited to each agent 'leg' of this message inbox item
            if (MCCRecord.Agent != null)
            {
                MCCAgentMsgState AgentMsgState = (MCCRecord.Agent as MCCAgent).GetMsgState(MCCRecord.Parser.MessageID);
                if (AgentMsgState != null)
                {
                    HoldDuration = Convert.ToInt32(AgentMsgState.AccumulatedHoldTime);
                }
            }
        }


        /// <summary>
        /// Updates the state from unknown.
        /// </summary>
        /// <param name="agentState">State of the agent.</param>
        public void UpdateStateFromUnknown(AgentStates agentState)
        {
            // Only replaces an Unknown state; the timestamps, previous state and totals stay as
            // they are, and the agent is not notified.
            if (AgentStates.Unknown == m_AgentStateIs)
            {
                m_AgentStateIs = agentState;
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, "DataAnalysis::MCCAgentMsgState::UpdateStateFromUnknown - Manually updating message state (Message:[{0}] Unknown->{1})", m_MsgID, agentState);
            }
        }

        private bool ValidateStateChange(AgentStates agentState)
        {
            bool stateChangeValid = false;

            //AgentIdle -> AgentIdle        : Action dependent; If no action, no change;
            //AgentIdle -> AgentRinging     : NewCall, LastStateChange,StartTimeOfCall  =   time; Revert to AgentIdle after some timeout
            //AgentIdle -> AgentTalking     : NewCall, LastStateChange,StartTimeOfCall  =   time
            if (AgentStateHelper.IsIdle(m_AgentStateIs))
            {
                // Idle may also go straight to ACDHold here. Self-transitions such as Ringing to
                // Ringing are invalid in every branch, so StateChange resets on them.
                stateChangeValid = (AgentStates.Ringing == agentState) || (AgentStates.ACD == agentState) || (AgentStates.ACDHold == agentState);
            }

            //AgentRinging -> AgentRinging     : No action
            //AgentRinging -> AgentIdle        : Ringing to idle; most likely in response to a flow event and part of the same message as...
            //AgentRinging -> AgentTalking     : StateChange, [Ring] Time
            else if (AgentStates.Ringing == m_AgentStateIs)
            {
                stateChangeValid = (AgentStates.ACD == agentState) || AgentStateHelper.IsIdle(agentState);
            }
            //'   AgentTalking            -> AgentIdle        : Severed Connection; Call Abandon
            //'                                                   endCall; [Hold] Time
            //'   AgentTalking            -> AgentHold        : StateChange: [Talk] Time
            else if (AgentStates.ACD == m_AgentStateIs)
            {
                stateChangeValid = (AgentStates.ACDHold == agentState) || AgentStateHelper.IsIdle(agentState);
            }

            //'   AgentHold               -> AgentHold        : No action
            //'   AgentHold               -> AgentTalking     : StateChange: [Hold] Time
            //'   AgentHold               -> AgentIdle        : endCall; [Hold] Time
            else if (AgentStates.ACDHold == m_AgentStateIs)
            {
                stateChangeValid = (AgentStates.ACD == agentState) || AgentStateHelper.IsIdle(agentState);
            }
            else
            {
                // A current state not matched above rejects every change after logging it.
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, "DataAnalysis::MCCAgentMsgState::ValidateStateChange - Invalid State Change ({0}->{1})", m_AgentStateIs, agentState);
            }
         
            return stateChangeValid;
        }

        protected void CreditStateTime(DateTime time, AgentStates agentState)
        {
            TimeSpan elapsedTime = time.ToUniversalTime() - (m_LastStateChange.ToUniversalTime());
            // A negative span means the event is older than the last change; instead of
            // subtracting time, the message is reset to the given state at this time.
            if (0 <= elapsedTime.TotalSeconds)
            {
                // Idle states credit nothing; a non-idle state other than Ringing, ACD or ACDHold
                // is logged and reset.
                if (!AgentStateHelper.IsIdle(agentState))
                {
                    if (AgentStates.Ringing == agentState)
                    {
                        m_AccumulatedRingtime += elapsedTime.TotalSeconds;
                    }
                    else if (AgentStates.ACD == agentState)
                    {
                        m_AccumulatedTalkTime += elapsedTime.TotalSeconds;
                    }
                    else if (AgentStates.ACDHold == agentState)
                    {
                        m_AccumulatedHoldTime += elapsedTime.TotalSeconds;
                    }
                    else
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, "Problem Accumulating Time, agentState = " + agentState.ToString());
                        ResetAgentState(time, agentState);
                    }
                }
            }
            else
            {
                if (m_numDeltaWarnings < 100)
                {
                    m_numDeltaWarnings++;
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, "TotalSeconds since last state change < 0: " + elapsedTime.TotalSeconds.ToString());
                }
                ResetAgentState(time, agentState);
            }
        }

        protected void ResetAgentState(DateTime time, AgentStates agentState)
        {
            // Places the message at the start of a fresh call: all three instants equal time, so
            // IsNewCall is true and the next elapsed span starts from here.
            m_StartTimeOfCall = m_LastStateChange = m_EndTimeOfCall = time;
            
            m_AgentStateIs = agentState;
            m_AgentStateWas = AgentStates.Idle;
            m_AccumulatedRingtime = 0;
            m_AccumulatedTalkTime = 0;
            m_AccumulatedHoldTime = 0;
        }

        protected void NewCall(DateTime time, AgentStates agentState)
        {
            if (m_Agent != null) m_Agent.OnAgentMsgStateChanging();
            ResetAgentState(time, agentState);
            if (m_Agent != null) m_Agent.OnAgentMsgStateChanged(this);
        }

        protected void StateChange(DateTime time, AgentStates agentState)
        {
            if (m_Agent != null) m_Agent.OnAgentMsgStateChanging();
            // On an invalid change, the reset puts the message in the target state at this time,
            // so the credit below adds zero seconds and the previous state ends up equal to the
            // new one.
            if (!ValidateStateChange(agentState))
            {
                ResetAgentState(time, agentState);
            }

            // The credit must use the state being left and must run before m_LastStateChange is
            // overwritten; for example, ACD since 10:00:00 and Hold at 10:02:30 add 150 seconds of
            // talk time.
            CreditStateTime(time, m_AgentStateIs);
            // m_EndTimeOfCall moves with every change, so it holds the time of the latest
            // transition, not only the call's end.
            m_LastStateChange = m_EndTimeOfCall = time;
            m_AgentStateWas = m_AgentStateIs;
            m_AgentStateIs = agentState;
            if (m_Agent != null) m_Agent.OnAgentMsgStateChanged(this);
        }

        protected void EndCall(DateTime time, AgentStates agentState)
        {
            // Ending a call is an ordinary transition; validation decides whether time is credited
            // or the message is reset.
            StateChange(time, agentState);
        }
    }
}
