/*
 * Accumulates one agent's daily MCC shift totals. Each CreditShift call charges the whole seconds
 * since the last credit to the bucket of the state recorded in Shifts.OverridingState. It then
 * pegs a count for the message's current state when the matching peg query on the shared
 * MCCAgentShifts returns true. MCCAgentShifts keeps per-message ACD durations across calls, so one
 * message's talk time can build up over several credits until a LoggedIn credit drops it.
 * ResetStats clears login, logout and extension only for an agent that is no longer logged in,
 * then runs the base reset.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc
{
    public class MCCAgentShiftDayTotals : AgentShiftDayTotals
    {
        /// <summary>
        /// Shared per-agent shift object; it supplies Agent and holds the per-message ACD durations
        /// and peg answers read during each credit.
        /// </summary>
        private readonly MCCAgentShifts m_AgentShifts;

        #region Properties
        public override Agent Agent
        {
            get { return m_AgentShifts.Agent; }
        }

        #endregion

#pragma warning disable 169, 414
		/// <summary>
		/// Set at the start of CreditShift so the message-state lookup and peg queries below use
		/// this credit's message, and set again at the end.
		/// </summary>
		protected string m_LastMsgID;
#pragma warning restore 169, 414

        /// <summary>
        /// Set on every ACD credit, true only when that credit counted as a short ACD; credits of
        /// other states leave it unchanged.
        /// </summary>
        public bool LastCreditedShortACD
        {
            get;
            protected set;
        }
        #region Constructors
        public MCCAgentShiftDayTotals(DateTime time, MCCAgentShifts agentShifts)
            : base(time, agentShifts)
        {
            m_AgentShifts = agentShifts;
            m_Extn = AssocAgent.AssocExtn;

            // Chosen once per instance from the global setting; when the setting is off a null
            // implementation is used, so callers never need to test for null.
            transConfExtendedCalculations = GlobalStats.StatisticGlobal.Settings.IsTransConfExtendedCalculations ? (ITransConfExtendedCalculations)new TransConfExtendedCalculations(AssocAgent) : new NullTransConfExtendedCalculations(); 
        }

        #endregion

        #region Methods
        /// <summary>
        /// forceCredit lets a credit through even when the agent's overriding state matches the one
        /// last credited; with no Agent nothing is credited.
        /// </summary>
        public void CreditShift(DateTime time, string msgID, bool forceCredit)
        {
            if (Agent == null)
                return;

            bool reasonPeg = false;
            m_LastMsgID = msgID;
            AgentStates prevState = AssocAgent.GetOverridingState();
            // Same state as last credited and no force means nothing is charged, pegged or moved
            // forward.
            if ((prevState == Shifts.OverridingState) && !forceCredit)
                return;

            // truncate the milliseconds
            if (time.Millisecond != 0)
                time = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second, 0);
            // Example: last credit 10:00:05, time 10:00:12.750 becomes 10:00:12, giving 7 seconds;
            // both sides go to UTC so they are compared on one clock.
            TimeSpan t = time.ToUniversalTime() - LastCreditedTime.ToUniversalTime();

            int stateDuration = (int)t.TotalSeconds;

            // A time earlier than the last credit would give a negative span; clamping to zero
            // keeps every bucket from shrinking.
            if (stateDuration < 0)
                stateDuration = 0;

            // The bucket charged is the state being left, as recorded in Shifts, not the agent's
            // new state held in prevState.
            switch (Shifts.OverridingState)
            {
                case AgentStates.LoggedIn:
                    {
                        SetLoggedInNotPresentTime(time, false);
                    }
                    break;
                case AgentStates.ACD:
                    m_ACDDuration += stateDuration;
                    // The per-message total lets one message's talk time span several ACD
                    // stretches, for example before and after a hold.
                    m_AgentShifts.AddACDDuration(msgID, stateDuration);

                    // Example: ShortACDTalk 10, message ACD stretches of 4 and 3 seconds give 7,
                    // so it counts as short unless the agent is now on ACDHold or Ringing, which
                    // means the talk has not ended.
                    if (AssocAgent != null && AssocAgent.AssocQueue != null
                        && m_AgentShifts.GetACDDuration(msgID) < AssocAgent.AssocQueue.ShortACDTalk
                        && prevState != AgentStates.ACDHold
                        && prevState != AgentStates.Ringing)
                    {
                        // Capped so the short ACD count can never exceed the answered ACD count.
                        if (m_ShortACDCount < m_ACDCount)
                            m_ShortACDCount++;

                        LastCreditedShortACD = true;
                    }
                    else
                    {
                        LastCreditedShortACD = false;
                    }
                    break;
                case AgentStates.MKB:
                    {
                        // Time spent under an overloaded MKB code is left out of MKB duration.
                        if (AssocAgent.MKBCode == null || !AssocAgent.MKBCode.IsOverloadedCode)
                            m_MKBDuration += stateDuration;

                        break;
                    }
                case AgentStates.ACDHold:
                    m_HoldACDDuration += stateDuration;
                    break;
                case AgentStates.DND:
                    {
                        // DND time counts only if the agent was logged in at the start of the
                        // span.
                        if (AssocAgent.IsLoggedIn(LastCreditedTime))
                            m_DNDDuration += stateDuration;
                        break;
                    }
                case AgentStates.Worktimer:
                    m_WTDuration += stateDuration;
                    break;

                case AgentStates.Ringing:
                    m_RingingACDDuration += stateDuration;
                    break;
            }

            var mccAgentState = Agent as MCCAgent;

            // Counts are pegged from the message state tracked by the MCCAgent for this message,
            // which can differ from the state charged above.
            if (mccAgentState.GetMsgState(m_LastMsgID) != null)
            {
                switch (mccAgentState.GetMsgState(m_LastMsgID).CurrentMsgState)
                {
                    case AgentStates.Ringing:
                        reasonPeg = m_AgentShifts.GetRingingPegCount(m_LastMsgID);
                        if (reasonPeg)
                        {
                            m_RingingACDCount++;
                        }
                        break;

                    case AgentStates.ACD:
                        reasonPeg = m_AgentShifts.GetAnswerPegCount(m_LastMsgID);

                        if (reasonPeg)
                        {
                            ++m_ACDCount;

                            if (EmployeeShiftDay != null)
                            {
                                // Answered ACDs are also split by media type on the employee shift
                                // day; other node types add only to the agent's ACD count.
                                var nodeType = AssocAgent.MediaServer.NodeType;
                                switch (nodeType)
                                {
                                    case NodeTypes.Email:
                                        EmployeeShiftDay.ACDCountEmail++;
                                        break;

                                    case NodeTypes.OpenMedia:
                                        EmployeeShiftDay.ACDCountOpenMedia++;
                                        break;

                                    case NodeTypes.MessageCenterChatSMS:
                                        EmployeeShiftDay.ACDCountSMS++;
                                        break;

                                    case NodeTypes.MessageCenterChat:
                                        EmployeeShiftDay.ACDCountChat++;
                                        break;
                                }
                            }
                        }
                        break;

                    case AgentStates.DND:
                        if (AssocAgent.IsLoggedIn(LastCreditedTime))
                        {
                            reasonPeg = m_AgentShifts.DNDPegCount;

                            if (reasonPeg)
                                m_DNDCount++;
                        }
                        break;

                    case AgentStates.MKB:
                        reasonPeg = m_AgentShifts.MKBPegCount;

                        if (reasonPeg)
                        {
                            if (AssocAgent.MKBCode == null || !AssocAgent.MKBCode.IsOverloadedCode)
                                m_MKBCount++;
                        }

                        break;

                    case AgentStates.Worktimer:
                        reasonPeg = m_AgentShifts.WorkTimerPegCount;
                        if (reasonPeg)
                            m_WTCount++;
                        break;

                    case AgentStates.ACDHold:
                        reasonPeg = m_AgentShifts.GetHoldPegCount(m_LastMsgID);
                        if (reasonPeg)
                            m_HoldACDCount++;
                        break;

                    case AgentStates.LoggedIn:
                        // remove ACD Duration from map
                        m_AgentShifts.RemoveACDDuration(msgID);
                        break;
                }
            }

            // Shift time grows only if the agent's previous overriding state was neither LoggedOut
            // nor Unknown and the agent was logged in at the last credit.
            if ((AssocAgent.PreviousOveridingState != AgentStates.LoggedOut &&
                AssocAgent.PreviousOveridingState != AgentStates.Unknown)
                    && AssocAgent.IsLoggedIn(LastCreditedTime))
            {
                m_ShiftDuration += stateDuration;
            }

            // Every credit moves logout time and the last-credited marker to this time, so the
            // next credit measures from here.
            m_Logout = time;
            LastCreditedTime = time;
            m_LastCreditedDuration = stateDuration;
            m_LastCreditedPegCount = reasonPeg;
            m_LastMsgID = msgID;
            m_LastCreditedState = Shifts.OverridingState;
            m_Extn = AssocAgent.AssocExtn;

            if (prevState == AgentStates.LoggedIn)
            {
                // DateTime.MinValue means not-present time has not started; it is stamped once, in
                // UTC, when a LoggedIn agent belongs to no group.
                if (m_AgentShifts.Agent.PresenceData.GroupListPresentIn.Count == 0 && m_LastLoggedInNotPresentTime == DateTime.MinValue)
                    m_LastLoggedInNotPresentTime = time.ToUniversalTime();
            }
            Dirty = true;
        }
        /// <summary>
        /// Runs under a lock on this instance and always returns true; an agent still logged in at
        /// its media's ACD time keeps login, logout and extension across the reset.
        /// </summary>
        public override bool ResetStats()
        {
            lock (this)
            {
                if (Agent is MCCAgent)
                {
                    if (!m_AgentShifts.IsLoggedIn((Agent as MCCAgent).ACDTimeByMediaUsingAssocExtn))
                    {
                        m_Login = DateTime.MinValue;
                        m_Logout = DateTime.MinValue;
                        m_Extn = null;
                    }
                }
                base.ResetStats();
            }
            return true;
        }
        #endregion
    }
}
