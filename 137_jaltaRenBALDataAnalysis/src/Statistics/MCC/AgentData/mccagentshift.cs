/*
 * Keeps the running statistics for one MCC agent's shift and spreads the time spent in each agent
 * state across 15-minute report intervals. CreditRecord reads an ALVOTORecord and adds completion,
 * requeue, account-code and transfer counts. CreditShift measures the seconds since
 * LastCreditedTime and first calls CreditCurrentAgentState to count entry into the new state. It
 * then calls CreditPreviousAgentState, which credits that duration to the old state through one
 * helper per state; each helper fills the current interval and then walks back in 900-second
 * chunks, raising an event per interval. State is shared through m_AgentShifts (overriding state,
 * peg-count flags, interval data) and m_LastMsgID. Flush may force a CreditShift at the latest
 * quarter-hour boundary before flushing the collection.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.Framework.Common.Logging;
using System;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    public abstract class MCCAgentShift : AgentShift
    {
        #region Member Variables
        /// <summary>
        /// Overwritten, not accumulated, on every CreditShift with the current shift's
        /// login-to-logout span, or login-to-now in the 24-hour midnight case.
        /// </summary>
        int m_TotalShiftDurationSecs;
        int m_LogInsThisInterval;
        int m_LogOutsThisInterval;
        /// <summary>
        /// Incremented once per answered message in CreditCurrentAgentState, when the message's
        /// answer peg flag is still set.
        /// </summary>
        int m_Handled;
        /// <summary>
        /// Grows by the full ACD state duration in CreditAcdDuration, while each interval gets only
        /// its own slice.
        /// </summary>
        int m_HandledTotalDurationSecs;
        int m_TransferredToThisAgent;
        int m_TransferredToAnotherAgent;
        int m_TransferredToAnotherQueue;
        int m_ValidAccountCode;
        int m_ValidMkBusyCode;
        int m_MakeBusy;
        int m_MakeBusyDurationSecs;
        int m_IdleDurationSecs;
        int m_SystemMakeBusy;
        int m_SystemMakeBusyDurationSecs;
        /// <summary>
        /// Incremented in CreditRecord when a completed message's duration is below the queue's
        /// short-talk threshold.
        /// </summary>
        int m_ShortHandled;
        int m_Ringing;
        int m_RingingDuration;
        int m_MaxIdleDuration;
        int m_MaxMakebusyDuration;
        int m_MaxHoldDuration;
        int m_MaxHandledDuration;
        int m_MaxSystemMakeBusyDuration;
        int m_MaxRingingDuration;
        int m_Completed;
        /// <summary>
        /// Fed by both ACD and hold durations, so it covers talk plus hold time for the shift.
        /// </summary>
        int m_CompletedTotalDurationSecs;
        int m_NoReply;
        int m_HoldRecall;
        int m_HoldCount;
        int m_HoldTotalDuration;
        int m_Junk;
        int m_RepliedCount;
        /// <summary>
        /// The same object passed to the base constructor, kept with its MCC type so interval data,
        /// peg-count flags and the overriding state and message are reachable without a cast.
        /// </summary>
        protected MCCAgentShifts m_AgentShifts;
        /// <summary>
        /// The message whose answer, hold and ringing peg flags are read and cleared. CreditShift
        /// sets it before its early return, so even a skipped credit changes it.
        /// </summary>
        protected string m_LastMsgID;
        #endregion
        #region Properties
        /// <summary>
        /// Holds the total duration of the agents shift in seconds.
        /// </summary>
        public int TotalShiftDurationSecs
        {
            get { return m_TotalShiftDurationSecs; }
            // Every setter in this class sets Dirty before or after storing, so any write marks
            // the shift as changed, even when the value is the same.
            set
            {
                Dirty = true;
                m_TotalShiftDurationSecs = value;
            }
        }
        /// <summary>
        /// Records the number of times an agent logs into their phone.
        /// </summary>
        public int LogInsThisInterval
        {
            get { return m_LogInsThisInterval; }
            set
            {
                Dirty = true;
                m_LogInsThisInterval = value;
            }
        }
        /// <summary>
        /// Records the number of times an agent logs out from their phone.
        /// </summary>
        public int LogOutsThisInterval
        {
            get { return m_LogOutsThisInterval; }
            set
            {
                Dirty = true;
                m_LogOutsThisInterval = value;
            }
        }
        /// <summary>
        /// Updates the total number of handled calls.
        /// </summary>
        public int HandledCount
        {
            // Raised only through the answer-peg path in CreditCurrentAgentState, together with
            // the interval's HandledCount.
            get { return m_Handled; }
            set
            {
                Dirty = true;
                m_Handled = value;
            }
        }
        /// <summary>
        /// Updates the total duration of handled calls..
        /// </summary>
        public int HandledTotalDurationSecs
        {
            get { return m_HandledTotalDurationSecs; }
            set
            {
                Dirty = true;
                m_HandledTotalDurationSecs = value;
            }
        }
        /// <summary>
        /// Completed messages. Note: you may also see this as "Completed" elsewhere
        /// in reports.
        /// </summary>
        public int CompletedCount
        {
            // CreditRecord raises this only when CreditComplete reports a transfer in; a
            // completion without that flag leaves it unchanged.
            get { return m_Completed; }
            set
            {
                Dirty = true;
                m_Completed = value;
            }
        }
        /// <summary>
        /// Total duraiton of completed messages.
        /// </summary>
        public int CompletedTotalDurationSecs
        {
            get { return m_CompletedTotalDurationSecs; }
            set
            {
                Dirty = true;
                m_CompletedTotalDurationSecs = value;
            }
        }
        /// <summary>
        /// Call transferred to this agent from anywhere else.
        /// </summary>
        public int TransferredToThisAgentCount
        {
            // Incremented when CreditTransferredIn matches this agent; that test runs first, so a
            // record matching both transfer tests counts only here.
            get
            { return m_TransferredToThisAgent; }
            set
            {
                Dirty = true;
                m_TransferredToThisAgent = value;
            }
        }
        /// <summary>
        /// Call transferred from this agent to another agent.
        /// Note: agent to agent transfers are also
        /// included/counted in ACD's
        /// </summary>
        public int TransferredToAnotherAgentCount
        {
            // Counted only when the transfer's destination device type is Local.
            get
            { return m_TransferredToAnotherAgent; }
            set
            {
                Dirty = true;
                m_TransferredToAnotherAgent = value;
            }
        }
        /// <summary>
        /// Call transferred from this agent to a different queue
        /// </summary>
        public int TransferredToAnotherQueueCount
        {
            // Counted only when the transfer's destination device type is ACDGroup; other
            // destination types are counted nowhere.
            get
            { return m_TransferredToAnotherQueue; }
            set
            {
                Dirty = true;
                m_TransferredToAnotherQueue = value;
            }
        }
        /// <summary>
        /// Claims to have the correct account number
        /// Note: This currently will not pick up any transfer codes if there were none available
        /// </summary>
        public int ValidAccountCodeCount
        {
            // CreditRecord increments this for any record whose AccountCode is non-null,
            // independent of the completion and transfer checks.
            get
            { return m_ValidAccountCode; }
            set
            {
                Dirty = true;
                m_ValidAccountCode = value;
            }
        }
        /// <summary>
        /// This is only for makebusies that are on our makebusy list that has valid codes
        /// </summary>
        public int ValidMkBusytCodeCount
        {
            get
            { return m_ValidMkBusyCode; }
            set
            {
                Dirty = true;
                m_ValidMkBusyCode = value;
            }
        }
        /// <summary>
        /// Counts only non-system make-busy entries; a null MKB code also lands here because it
        /// cannot be a system code.
        /// </summary>
        public int MakeBusyCount
        {
            get { return m_MakeBusy; }
            set
            {
                Dirty = true;
                m_MakeBusy = value;
            }
        }
        public int MakeBusyDurationSecs
        {
            get { return m_MakeBusyDurationSecs; }
            set
            {
                Dirty = true;
                m_MakeBusyDurationSecs = value;
            }
        }
        public int IdleDurationSecs
        {
            get { return m_IdleDurationSecs; }
            set
            {
                Dirty = true;
                m_IdleDurationSecs = value;
            }
        }
        /// <summary>
        /// Counts make-busy entries whose MKBCode reports IsSystemMKBCode; they are excluded from
        /// MakeBusyCount.
        /// </summary>
        public int SystemMakeBusyCount
        {
            get { return m_SystemMakeBusy; }
            set
            {
                Dirty = true;
                m_SystemMakeBusy = value;
            }
        }
        public int SystemMakeBusyDurationSecs
        {
            get { return m_SystemMakeBusyDurationSecs; }
            set
            {
                Dirty = true;
                m_SystemMakeBusyDurationSecs = value;
            }
        }
        /// <summary>
        /// Strict comparison: with a 20-second threshold a 19-second message counts and a 20-second
        /// one does not.
        /// </summary>
        public int ShortHandledCount
        {
            get { return m_ShortHandled; }
            set
            {
                Dirty = true;
                m_ShortHandled = value;
            }
        }
        public int RingingCount
        {
            get { return m_Ringing; }
            set
            {
                Dirty = true;
                m_Ringing = value;
            }
        }
        /// <summary>
        /// Shift-level total of ringing seconds; CreditRingingDuration also adds the same amount to
        /// RingingACDDuration.
        /// </summary>
        public int RingingDuration
        {
            get { return m_RingingDuration; }
            set
            {
                Dirty = true;
                m_RingingDuration = value;
            }
        }

        public int RepliedCount
        {
            get { return m_RepliedCount; }
            set
            {
                Dirty = true;
                m_RepliedCount = value;
            }
        }
        /// <summary>
        /// Messages that did not receive an OBPOST response
        /// </summary>
        public int NoReply
        {
            get { return m_NoReply; }
            set
            {
                Dirty = true;
                m_NoReply = value;
            }
        }
        public int HoldRecall
        {
            get { return m_HoldRecall; }
            set
            {
                Dirty = true;
                m_HoldRecall = value;
            }
        }
        public int HoldCount
        {
            get { return m_HoldCount; }
            set
            {
                Dirty = true;
                m_HoldCount = value;
            }
        }
        /// <summary>
        /// Shift-level hold seconds; each interval's share goes to its own HoldTotalDuration.
        /// </summary>
        public int HoldTotalDuration
        {
            get { return m_HoldTotalDuration; }
            set
            {
                Dirty = true;
                m_HoldTotalDuration = value;
            }
        }
        /// <summary>
        /// Call was abandoned
        /// </summary>
        public int Junk
        {
            get { return m_Junk; }
            set
            {
                Dirty = true;
                m_Junk = value;
            }
        }
        /// <summary>
        /// What is the longest Handled time for this
        /// agents shift.
        /// </summary>
        public int MaxHandledDuration
        {
            get { return m_MaxHandledDuration; }
            set
            {
                m_MaxHandledDuration = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// What is the longest Hold time for this
        /// agents shift.
        /// </summary>
        public int MaxHoldDuration
        {
            get { return m_MaxHoldDuration; }
            set
            {
                Dirty = true;
                m_MaxHoldDuration = value;
            }
        }

        /// <summary>
        /// What is the longest MakeBusy time for this
        /// agents shift.
        /// </summary>
        public int MaxMakebusyDuration
        {
            get { return m_MaxMakebusyDuration; }
            set
            {
                m_MaxMakebusyDuration = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// What is the longest Idle time for this
        /// agents shift.
        /// </summary>
        public int MaxIdleDuration
        {
            get { return m_MaxIdleDuration; }
            set
            {
                m_MaxIdleDuration = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// What is the longest System MakeBusy time for this
        /// agents shift.
        /// </summary>
        public int MaxSystemMakeBusyDuration
        {
            get { return m_MaxSystemMakeBusyDuration; }
            set
            {
                m_MaxSystemMakeBusyDuration = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// What is the longest MxRingingDuration time for this
        /// agents shift.
        /// </summary>
        public int MaxRingingDuration
        {
            get { return m_MaxRingingDuration; }
            set
            {
                m_MaxRingingDuration = value;
                Dirty = true;
            }
        }
        #endregion
        /// <summary>
        /// Base construction runs first; the local copy exists only for the MCC-typed members used
        /// throughout the crediting code.
        /// </summary>
        public MCCAgentShift(DateTime time, MCCAgentShifts agentShifts)
            : base(time, agentShifts)
        {
            m_AgentShifts = agentShifts;
        }
        /// <summary>
        /// Takes an IRecord and determines what has been logged so that it can "credit" the appropriate values for this agents shift.
        // Checks completed messages
        // Checks Requeues
        // Checks if there are any Account Code dials.
        // Checks transfers to and from this agent
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public virtual bool CreditRecord(IRecord record)
        {
            // Non-MCC records, and MCC records that are not ALVOTORecord, are not credited, and
            // false means no interval needs creating.
            if (!record.IsMCC())
                return false;

            // An MCC record of any other type gives null here and is rejected below.
            ALVOTORecord pfr = record as ALVOTORecord;

            if (pfr == null)
        

            {

                return false;
            }

            // save for possible use in final transfer credit logic
            bool transferIn = false;
            // Both are filled through ref by CreditComplete; completedCount holds the message
            // duration compared with the short-talk threshold.
            int completedCount = 0;
            int durationSecs = 0;


            // Set by a requeue with transfer, an account code or a transfer; a plain completion
            // alone leaves it false.
            bool createInterval = false;

            // CreditComplete fills completedCount with the message duration and durationSecs with
            // the time to answer, so completedCount is compared with the short-talk threshold
            // below. The threshold defaults to 20 seconds when the agent has no MCC queue.
            if (pfr.CreditComplete(Agent, ref transferIn, ref completedCount, ref durationSecs))
            {
                if (transferIn)
                    ++CompletedCount;
                int shortTalkTimeSecs = 20;
                // The queue is read from m_AgentShifts.Agent, and a queue of another type keeps
                // the 20-second default.
                MCCQueue queue = m_AgentShifts.Agent.AssocQueue as MCCQueue;
                if (queue != null)
                {
                    shortTalkTimeSecs = queue.ShortACDTalk;
                }

                // Example: ShortACDTalk 30 and completedCount 25 gives 30 > 25, so the message
                // counts as short handled.
                if (shortTalkTimeSecs > completedCount)
                    ++ShortHandledCount;
            }
            else if (pfr.CreditRequeued(Agent, ref transferIn))
            {
                // A requeue without a transfer in leaves RequeueCount unchanged and does not ask
                // for an interval.
                if (transferIn)
                {
                    ++RequeueCount;
                    createInterval = true;

                }
            }
            // Checked after the completion and requeue branches, so a record can add to both an
            // account-code count and one of those.
            if (pfr.AccountCode != null)
            {
                ++ValidAccountCodeCount;
                createInterval = true;
            }

            // Transfer in and transfer out are exclusive; when CreditTransferredIn matches,
            // CreditTransferredFrom is not evaluated.
            if (pfr.CreditTransferredIn(Agent))
            {
                ++TransferredToThisAgentCount;
                createInterval = true;
            }
            else if (pfr.CreditTransferredFrom(Agent))
            {
                // Device types other than Local and ACDGroup fall through without a count and
                // without setting createInterval.
                switch (pfr.Parser.ToDeviceType)
                {
                    case DeviceTypes.Local:
                        ++TransferredToAnotherAgentCount;
                        createInterval = true;
                        break;
                    case DeviceTypes.ACDGroup:
                        ++TransferredToAnotherQueueCount;
                        createInterval = true;
                        break;
                }
            }


            return createInterval;
        }

        /// <summary>
        /// Adds the current interval's slice to that interval and the full duration to the shift
        /// totals, then walks backward one interval per 900 seconds. The hold peg flag is read here
        /// but not cleared; CreditCurrentAgentState clears it.
        /// </summary>
        protected virtual void CreditHoldDuration(MCCAgentByPeriodData shiftInterval, int currentIntervalStateDurationSecs, int stateDurationSecs)
        {
            bool pegCount = m_AgentShifts.GetHoldPegCount(m_LastMsgID);
            shiftInterval.Shift += currentIntervalStateDurationSecs;
            HoldTotalDuration += stateDurationSecs;
            shiftInterval.HoldTotalDuration += currentIntervalStateDurationSecs;
            CompletedTotalDurationSecs += stateDurationSecs;
            FireAgentShiftIntervalChanged(shiftInterval, AgentStates.ACDHold, pegCount, currentIntervalStateDurationSecs);

            // Example: 1,300 seconds with 400 in the current interval leaves 900, so exactly one
            // earlier interval receives 900 and the loop ends at 0.
            stateDurationSecs -= currentIntervalStateDurationSecs;

            for (; stateDurationSecs > 0; stateDurationSecs -= 900)
            {
                // Each pass steps one interval earlier from the interval just credited, creating
                // it if needed.
                shiftInterval = m_AgentShifts.MCCShiftIntervalData.GetCreatePreviousShiftInterval(shiftInterval.IntervalTime);
                int tempStateDurationSecs = System.Math.Min(900, stateDurationSecs);
                shiftInterval.Shift += tempStateDurationSecs;
                shiftInterval.HoldTotalDuration += tempStateDurationSecs;
                // Earlier intervals always report pegCount false, so the hold is counted only
                // once, in the current interval.
                FireAgentShiftIntervalChanged(shiftInterval, AgentStates.ACDHold, false, tempStateDurationSecs);
            }
        }

        /// <summary>
        /// Returns false without crediting anything; crediting runs through the overload that also
        /// takes a message ID.
        /// </summary>
        public override bool CreditShift(DateTime time, bool forceCredit)
        {
            return false;
        }
        #region Credit Shift

        /// <summary> Submits the Agent Shift's current state's duration to their shift and shift interval.
        /// </summary>
        public virtual void CreditShift(DateTime time, string msgID, bool forceCredit)
        {
            // Nothing is credited and no tracking field changes when the shift has no agent.
            if (Agent == null)
                return;
            bool pegCount = false;

            //store latest msgID
            m_LastMsgID = msgID;

            // When the state is unchanged and the call is not forced, nothing is credited and
            // LastCreditedTime stays put, so the elapsed time keeps growing until the next real
            // change.
            AgentStates overridingState = AssocAgent.GetOverridingState();
            if (overridingState == m_AgentShifts.OverridingState && !forceCredit)
                return;

            // 23:59:59 on the day of the last credit, used to detect an end-of-day credit call.
            DateTime justBeforeMidnight = new DateTime(LastCreditedTime.Year, LastCreditedTime.Month, LastCreditedTime.Day, 23, 59, 59);
            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift: just before midnight is: " + justBeforeMidnight.ToString());

            MCCAgent mccAgent = Agent as MCCAgent;
            if (mccAgent != null)
            {
                if (Logger.ShouldLog(Level.DEBUG))
                    Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift: mcc agent is not null: " + mccAgent.Name);

                var currTime = mccAgent.ACDTimeByMediaUsingAssocExtn;

                // Only when the caller passes exactly that end-of-day instant and the agent's ACD
                // time is earlier is time pulled back. Example: last credit at 14:00, time
                // 23:59:59 and ACD time 17:10 credit up to 17:10 instead of midnight.
                if (currTime.ToUniversalTime() < time.ToUniversalTime() && time == justBeforeMidnight)
                    time = currTime;

                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift: current time is: " + currTime.ToString());
                    Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift: time is: " + time.ToString());
                }

            }



            // Both sides are converted to UTC, so the span does not depend on which DateTime kind
            // each value carries.
            TimeSpan tsStateDurationSecs = time.ToUniversalTime() - LastCreditedTime.ToUniversalTime();

            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift: state duration is: " + tsStateDurationSecs.ToString());

            // The cast drops fractional seconds, so 59.9 seconds credits as 59.
            int stateDurationSecs = (int)tsStateDurationSecs.TotalSeconds;

            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift: state duration in secs is : " + stateDurationSecs.ToString());
            // A time earlier than the last credit gives a negative span, which is treated as no
            // elapsed time.
            if (0 > stateDurationSecs)
                stateDurationSecs = 0;
            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift: state duration in secs #2 is : " + stateDurationSecs.ToString());

            int currentIntervalStateDurationSecs = 0;

            if (0 < stateDurationSecs)
            {
                if (Logger.ShouldLog(Level.DEBUG))
                    Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift: calculating interval state duration");
                // Floors time to its quarter hour: 10:37:25 becomes 10:30:00, so the current
                // interval has held the state for 445 seconds.
                DateTime intervalStartTime = new DateTime(time.Year, time.Month, time.Day, time.Hour, (time.Minute - (time.Minute % 15)), 0);
                currentIntervalStateDurationSecs = (int)(time.TimeOfDay.TotalSeconds - intervalStartTime.TimeOfDay.TotalSeconds);
                // Caps the slice at the total: a state that began at 10:35:00 and ends at 10:37:25
                // gives 145, not 445. At an exact boundary such as 10:30:00 the slice is 0 and all
                // time goes to earlier intervals.
                if (currentIntervalStateDurationSecs > stateDurationSecs)
                    currentIntervalStateDurationSecs = stateDurationSecs;
                if (Logger.ShouldLog(Level.DEBUG))
                    Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift: done calculating interval stats duration: " + currentIntervalStateDurationSecs.ToString());

            }
            TimeSpan shift = TimeSpan.Zero;

            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  shift intialized: " + shift.ToString());
            if (m_AgentShifts.CurrentShift != null)
            {

                // A login equal to the logout at midnight of time's day, with 24-hour mode on, is
                // treated as an open shift and measured up to time. Example: both at 00:00 and
                // time 08:15 give 29,700 seconds.
                if (m_AgentShifts.CurrentShift.Login == m_AgentShifts.CurrentShift.Logout &&
                    m_AgentShifts.CurrentShift.Login == new DateTime(time.Year, time.Month, time.Day, 0, 0, 0) && Agent.MediaServer.Is24HourEnabled)
                {
                    shift = time.ToUniversalTime() - m_AgentShifts.CurrentShift.Login.ToUniversalTime();
                    if (Logger.ShouldLog(Level.DEBUG))
                        Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  shift: " + shift.ToString());

                }
                else
                {
                    // Otherwise the span is the recorded logout minus login, which is zero while
                    // the two are equal.
                    shift = m_AgentShifts.CurrentShift.Logout.ToUniversalTime() - m_AgentShifts.CurrentShift.Login.ToUniversalTime();
                    if (Logger.ShouldLog(Level.DEBUG))
                        Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  shift: " + shift.ToString());

                }
            }
            else if (Agent.IsLoggedIn(DateTime.UtcNow))
            {
                // With no current shift the span stays zero, so TotalShiftDurationSecs becomes 0;
                // the warning is only logged if the agent is logged in now.
                Logger.Log(Level.WARNING, "Warning: Agent " + Agent.ID + " is currently logged in, but their current shift is null");
            }

            int shiftDurationSecs = (int)shift.TotalSeconds;
            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  shift duration: " + shiftDurationSecs.ToString());

            // A negative span is clamped, so TotalShiftDurationSecs is never negative.
            if (0 > shiftDurationSecs)
                shiftDurationSecs = 0;
            TotalShiftDurationSecs = shiftDurationSecs;
            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  totalshiftdurationsecs: " + TotalShiftDurationSecs.ToString());
            // The interval containing time receives the current slice; the helpers walk back from
            // it for the rest.
            MCCAgentByPeriodData shiftInterval = m_AgentShifts.MCCShiftIntervalData.GetCreateShiftInterval(time);


            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  shiftinterval : " + shiftInterval.ToString());

            // Counts are pegged for the new state before durations are credited to the old one;
            // the returned flag belongs to the new state.
            pegCount = CreditCurrentAgentState(overridingState, shiftInterval);
            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  peg count: " + pegCount.ToString());

            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  calling CreditPreviousAgentState");

            // A copy is kept because the helpers overwrite stateDurationSecs through ref with
            // their leftover, which is zero or negative.
            int creditedDurationSecs = stateDurationSecs;
            CreditPreviousAgentState(time, shiftInterval, currentIntervalStateDurationSecs, ref stateDurationSecs);


            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  returned from CreditPreviousAgentState: ");

            // Logout and LastCreditedTime both advance to time, so the next call measures from
            // here.
            Logout = time;
            LastCreditedTime = time;
            LastCreditedDuration = creditedDurationSecs;
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  LastCreditedTime: " + LastCreditedTime.ToString());

                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  LastCreditedDuration: " + LastCreditedDuration.ToString());
            }

            LastCreditedPegCount = pegCount;
            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  LastCreditedPegCount: " + LastCreditedPegCount.ToString());

            // Still holds the previous state at this point, so LastCreditedState names the state
            // whose duration was just credited.
            LastCreditedState = m_AgentShifts.OverridingState;
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  LastCreditedState: " + LastCreditedState.ToString());

                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  checking if ACD ended: ");
            }

            //Short Talk Time Record when event state is about to turn to idle
            if (isACDEnded(time))
            {
                if (Logger.ShouldLog(Level.DEBUG))
                    Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  inside isACDEnded: ");
                if (Logger.ShouldLog(Level.DEBUG))
                    Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  checking for associated agents and associated queues: ");
                // Stays 0 when there is no associated agent or queue.
                int shortACDTalkTime = 0;
                if (AssocAgent != null && AssocAgent.AssocQueue != null)
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                        Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  AssociatedAgent and AssociatedQueue are not null: ");
                    shortACDTalkTime = AssocAgent.AssocQueue.ShortACDTalk;
                    if (Logger.ShouldLog(Level.DEBUG))
                        Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  setting shortacdtalktime to : " + shortACDTalkTime.ToString());

                }

                if (shortACDTalkTime > Int32.MaxValue)
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                        Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  shortacdtalktime greater than max val: ");

                    ++ShortACDCount;
                }
            }

            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  checking last msg id: ");

            // Set Last Message ID
            m_LastMsgID = msgID == String.Empty ? m_LastMsgID : msgID;

            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  last msg id is : " + m_LastMsgID.ToString());

            // Updated only after all crediting, so the next call credits its elapsed time to this
            // state.
            m_AgentShifts.OverridingState = overridingState;
            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift:  setting agent shift overriding state: ");
            // The overriding message is later read by CreditRingingDuration for its ringing peg
            // lookup.
            m_AgentShifts.OverridingMsg = AssocAgent.GetOverridingMsgState();
            if (Logger.ShouldLog(Level.DEBUG))
                Logger.Log(Level.DEBUG, "MccAgentShift.CreditShift: setting overriding msg state: ");
            Dirty = true;
        }
        /// <summary>
        /// Dispatches on the state held before this credit. Idle, ACD, MKB, DND, Worktimer, Ringing
        /// and ACDHold each have a branch; any other state gets no duration credit. The method
        /// returns false on every path.
        /// </summary>
        private bool CreditPreviousAgentState(DateTime time, MCCAgentByPeriodData ShiftIntervalByPeriod, int currentIntervalStateDurationSecs, ref int stateDurationSecs)
        {
            switch (m_AgentShifts.OverridingState)
            {
                case AgentStates.Idle:
                    stateDurationSecs = CreditIdleDuration(stateDurationSecs, ShiftIntervalByPeriod, currentIntervalStateDurationSecs);
                    break;

                case AgentStates.ACD:
                    stateDurationSecs = CreditAcdDuration(ShiftIntervalByPeriod, currentIntervalStateDurationSecs, stateDurationSecs);
                    break;

                case AgentStates.MKB:      //aka,SYSTEM Makebusy
                    stateDurationSecs = CreditMkbDuration(ShiftIntervalByPeriod, currentIntervalStateDurationSecs, stateDurationSecs);
                    break;

                case AgentStates.DND:
                    stateDurationSecs = CreditDndDuration(ShiftIntervalByPeriod, currentIntervalStateDurationSecs, stateDurationSecs);
                    break;

                case AgentStates.Worktimer:
                    stateDurationSecs = CreditWorkTimerDuration(ShiftIntervalByPeriod, currentIntervalStateDurationSecs, stateDurationSecs);
                    break;

                case AgentStates.Ringing:
                    stateDurationSecs = CreditRingingDuration(ShiftIntervalByPeriod, currentIntervalStateDurationSecs, stateDurationSecs);
                    break;

                case AgentStates.ACDHold:
                    // The full hold duration is added to HoldACDDuration here, and
                    // CreditHoldDuration returns nothing, so stateDurationSecs keeps its value in
                    // this branch.
                    HoldACDDuration = HoldACDDuration + stateDurationSecs;
                    CreditHoldDuration(ShiftIntervalByPeriod, currentIntervalStateDurationSecs, stateDurationSecs);
                    break;
            }
            return false;

        }

        /// <summary>
        /// The ringing peg is looked up by the overriding message's ID rather than m_LastMsgID, and
        /// it is false when there is no overriding message.
        /// </summary>
        private int CreditRingingDuration(MCCAgentByPeriodData shiftInterval, int currentIntervalStateDurationSecs, int stateDurationSecs)
        {
            bool pegCount = m_AgentShifts.OverridingMsg != null && m_AgentShifts.GetRingingPegCount(m_AgentShifts.OverridingMsg.MessageID);
            shiftInterval.Shift += currentIntervalStateDurationSecs;
            RingingDuration += stateDurationSecs;
            RingingACDDuration += stateDurationSecs;
            shiftInterval.RingingDuration += currentIntervalStateDurationSecs;
            FireAgentShiftIntervalChanged(shiftInterval, AgentStates.Ringing, pegCount, currentIntervalStateDurationSecs);

            stateDurationSecs -= currentIntervalStateDurationSecs;

            for (; 0 < stateDurationSecs; stateDurationSecs -= 900)
            {
                shiftInterval = m_AgentShifts.MCCShiftIntervalData.GetCreatePreviousShiftInterval(shiftInterval.IntervalTime);
                int tempStateDurationSecs = System.Math.Min(900, stateDurationSecs);
                shiftInterval.RingingDuration += tempStateDurationSecs;
                shiftInterval.Shift += tempStateDurationSecs;
                FireAgentShiftIntervalChanged(shiftInterval, AgentStates.Ringing, false, tempStateDurationSecs);
            }
            // The loop runs until the remainder reaches zero or below. The returned value is
            // therefore zero or negative, not the credited duration. For example, 2,000 seconds with 440 in the current interval
            // ends at 1,560 - 900 - 900 = -240.
            return stateDurationSecs;
        }

        /// <summary>
        /// Adds the full duration to WTDuration but, unlike the other helpers, has no per-interval
        /// work-timer field; intervals receive only Shift seconds and the event.
        /// </summary>
        private int CreditWorkTimerDuration(MCCAgentByPeriodData ShiftInterval, int currentIntervalStateDurationSecs, int stateDurationSecs)
        {
            bool pegCount = m_AgentShifts.WorkTimerPegCount;
            ShiftInterval.Shift += currentIntervalStateDurationSecs;
            // Caps the current interval's Shift at 900 seconds, one full interval; the earlier
            // intervals filled by the loop are not capped.
            ShiftInterval.Shift = System.Math.Min(900, ShiftInterval.Shift);
            WTDuration += stateDurationSecs;
            FireAgentShiftIntervalChanged(ShiftInterval, AgentStates.Worktimer, pegCount, currentIntervalStateDurationSecs);

            stateDurationSecs -= currentIntervalStateDurationSecs;

            for (; stateDurationSecs > 0; stateDurationSecs -= 900)
            {
                ShiftInterval = m_AgentShifts.MCCShiftIntervalData.GetCreatePreviousShiftInterval(ShiftInterval.IntervalTime);
                int tempStateDurationSecs = System.Math.Min(900, stateDurationSecs);
                ShiftInterval.Shift += tempStateDurationSecs;
                FireAgentShiftIntervalChanged(ShiftInterval, AgentStates.Worktimer, false, tempStateDurationSecs);
            }
            return stateDurationSecs;
        }

        /// <summary>
        /// The DND code is read once, and every interval's slice is credited to it with pegCount
        /// false, so the code records time only here; its count comes from CreditCurrentAgentState.
        /// </summary>
        private int CreditDndDuration(MCCAgentByPeriodData shiftInterval, int currentIntervalStateDurationSecs, int stateDurationSecs)
        {
            bool pegCount = m_AgentShifts.DNDPegCount;
            DNDCode dndCode = AssocAgent.DNDCode;
            shiftInterval.Shift += currentIntervalStateDurationSecs;
            DNDDuration += stateDurationSecs;
            shiftInterval.DNDDurationSecs += currentIntervalStateDurationSecs;
            if (dndCode != null)
            {
                shiftInterval.CreditDNDCode(dndCode, false, currentIntervalStateDurationSecs);
            }
            FireAgentShiftIntervalChanged(shiftInterval, AgentStates.DND, pegCount, currentIntervalStateDurationSecs);

            stateDurationSecs -= currentIntervalStateDurationSecs;

            for (; 0 < stateDurationSecs; stateDurationSecs -= 900)
            {
                shiftInterval = m_AgentShifts.MCCShiftIntervalData.GetCreatePreviousShiftInterval(shiftInterval.IntervalTime);
                int tempStateDurationSecs = System.Math.Min(900, stateDurationSecs);
                shiftInterval.DNDDurationSecs += tempStateDurationSecs;
                shiftInterval.Shift += tempStateDurationSecs;
                if (dndCode != null)
                {
                    shiftInterval.CreditDNDCode(dndCode, false, tempStateDurationSecs);
                }
                FireAgentShiftIntervalChanged(shiftInterval, AgentStates.DND, false, tempStateDurationSecs);
            }
            return stateDurationSecs;
        }

        /// <summary>
        /// System or regular make-busy is decided once from the current MKB code and applied to
        /// every interval, so all slices of one period land in the same bucket.
        /// </summary>
        private int CreditMkbDuration(MCCAgentByPeriodData shiftInterval, int currentIntervalStateDurationSecs, int stateDurationSecs)
        {
            bool pegCount = m_AgentShifts.MKBPegCount;
            bool isSystemMKB = false;
            MKBCode mkbCode = AssocAgent.MKBCode;
            if (mkbCode != null)
                isSystemMKB = mkbCode.IsSystemMKBCode;
            // MKBDuration always gets the full duration, and exactly one of the system or regular
            // totals gets the same amount.
            MKBDuration += stateDurationSecs;
            shiftInterval.Shift += currentIntervalStateDurationSecs;

            if (isSystemMKB)
            {
                SystemMakeBusyDurationSecs += stateDurationSecs;
                shiftInterval.SystemMakeBusyDurationSecs += currentIntervalStateDurationSecs;
            }
            else
            {
                MakeBusyDurationSecs += stateDurationSecs;
                shiftInterval.MakeBusyDurationSecs += currentIntervalStateDurationSecs;
            }
            if (mkbCode != null)
            {
                shiftInterval.CreditMakeBusyCode(mkbCode, false, currentIntervalStateDurationSecs);
            }
            FireAgentShiftIntervalChanged(shiftInterval, AgentStates.MKB, pegCount, currentIntervalStateDurationSecs);

            stateDurationSecs -= currentIntervalStateDurationSecs;

            for (; 0 < stateDurationSecs; stateDurationSecs -= 900)
            {
                shiftInterval = m_AgentShifts.MCCShiftIntervalData.GetCreatePreviousShiftInterval(shiftInterval.IntervalTime);
                int tempStateDurationSecs = System.Math.Min(900, stateDurationSecs);
                if (isSystemMKB)
                {
                    shiftInterval.SystemMakeBusyDurationSecs += tempStateDurationSecs;
                }
                else
                {
                    shiftInterval.MakeBusyDurationSecs += tempStateDurationSecs;
                }
                shiftInterval.Shift += tempStateDurationSecs;
                if (mkbCode != null)
                {
                    shiftInterval.CreditMakeBusyCode(mkbCode, false, tempStateDurationSecs);
                }
                FireAgentShiftIntervalChanged(shiftInterval, AgentStates.MKB, false, tempStateDurationSecs);
            }
            return stateDurationSecs;
        }
        /// <summary>
        /// The whole ACD duration goes to ACDDuration, HandledTotalDurationSecs and
        /// CompletedTotalDurationSecs; intervals track only handled time and Shift.
        /// </summary>
        private int CreditAcdDuration(MCCAgentByPeriodData shiftInterval, int currentIntervalStateDurationSecs, int stateDurationSecs)
        {
            bool pegCount = m_AgentShifts.GetAnswerPegCount(m_LastMsgID);
            shiftInterval.Shift += currentIntervalStateDurationSecs;
            ACDDuration += stateDurationSecs;
            HandledTotalDurationSecs += stateDurationSecs;
            CompletedTotalDurationSecs += stateDurationSecs;
            shiftInterval.HandledTotalDurationSecs += currentIntervalStateDurationSecs;

            FireAgentShiftIntervalChanged(shiftInterval, AgentStates.ACD, pegCount, currentIntervalStateDurationSecs);

            stateDurationSecs -= currentIntervalStateDurationSecs;

            for (; 0 < stateDurationSecs; stateDurationSecs -= 900)
            {
                shiftInterval = m_AgentShifts.MCCShiftIntervalData.GetCreatePreviousShiftInterval(shiftInterval.IntervalTime);
                int tempStateDurationSecs = System.Math.Min(900, stateDurationSecs);
                shiftInterval.HandledTotalDurationSecs += tempStateDurationSecs;
                shiftInterval.Shift += tempStateDurationSecs;
                FireAgentShiftIntervalChanged(shiftInterval, AgentStates.ACD, false, tempStateDurationSecs);
            }
            return stateDurationSecs;
        }

        /// <summary>
        /// Idle has no peg flag, so every event reports pegCount false. This helper takes the
        /// duration as its first argument, unlike the other helpers.
        /// </summary>
        private int CreditIdleDuration(int stateDurationSecs, MCCAgentByPeriodData shiftInterval, int currentIntervalStateDurationSecs)
        {
            IdleDurationSecs += stateDurationSecs;
            shiftInterval.Shift += currentIntervalStateDurationSecs;
            shiftInterval.IdleDurationSecs += currentIntervalStateDurationSecs;

            FireAgentShiftIntervalChanged(shiftInterval, AgentStates.Idle, false, currentIntervalStateDurationSecs);
            stateDurationSecs -= currentIntervalStateDurationSecs;


            for (; 0 < stateDurationSecs; stateDurationSecs -= 900)
            {
                shiftInterval = m_AgentShifts.MCCShiftIntervalData.GetCreatePreviousShiftInterval(shiftInterval.IntervalTime);
                int tempStateDurationSecs = System.Math.Min(900, stateDurationSecs);
                shiftInterval.Shift += tempStateDurationSecs;
                shiftInterval.IdleDurationSecs += tempStateDurationSecs;
                FireAgentShiftIntervalChanged(shiftInterval, AgentStates.Idle, false, tempStateDurationSecs);
            }
            return stateDurationSecs;
        }

        /// <summary>
        /// Works in two stages. The first pegs message-level states (ACD, hold, ringing) from flags
        /// keyed by m_LastMsgID; the second pegs agent-level states (MKB, DND, work timer) from
        /// flags on m_AgentShifts. Each flag is cleared after counting, so a message or state entry
        /// is counted once. When agentState is MKB, DND or Worktimer, its flag replaces the
        /// pegCount from the first stage.
        /// </summary>
        private bool CreditCurrentAgentState(AgentStates agentState, MCCAgentByPeriodData shiftInterval)
        {
            bool pegCount = false;

            MCCAgent mccAgent = Agent as MCCAgent;
            if (mccAgent != null && mccAgent.GetMsgState(m_LastMsgID) != null)
            {
                // The message's own current state decides the first stage, not the agentState
                // argument.
                AgentStates overridingState = mccAgent.GetMsgState(m_LastMsgID).CurrentMsgState;
                switch (overridingState)
                {
                    case AgentStates.ACD:
                        pegCount = m_AgentShifts.GetAnswerPegCount(m_LastMsgID);
                        if (pegCount)
                        {
                            ++ACDCount;
                            ++HandledCount;
                            shiftInterval.HandledCount += 1;     // acd here also implies a handled msg
                            // Clearing the flag stops later credits for the same message from
                            // counting the answer again.
                            m_AgentShifts.SetAnswerPegCount(m_LastMsgID, false);
                        }
                        break;

                    case AgentStates.ACDHold:
                        pegCount = m_AgentShifts.GetHoldPegCount(m_LastMsgID);
                        if (pegCount)
                        {
                            HoldCount++;
                            HoldACDCount++;
                            shiftInterval.HoldCount++;
                            m_AgentShifts.SetHoldPegCount(m_LastMsgID, false);
                        }
                        break;
                    case AgentStates.Ringing:
                        pegCount = m_AgentShifts.GetRingingPegCount(m_LastMsgID);
                        if (pegCount)
                        {
                            RingingACDCount++;
                            RingingCount++;
                            shiftInterval.RingingCount++;
                            m_AgentShifts.SetRingingPegCount(m_LastMsgID, false);
                        }
                        break;
                }
            }

            switch (agentState)
            {

                case AgentStates.MKB:
                    // Cleared below after counting, so staying in make-busy across several credits
                    // counts one entry.
                    pegCount = m_AgentShifts.MKBPegCount;
                    MKBCode mkbCode = AssocAgent.MKBCode;
                    bool isSystemMkb = mkbCode != null && mkbCode.IsSystemMKBCode;
                    if (pegCount)
                    {
                        ++MKBCount;
                        if (isSystemMkb)
                        {
                            SystemMakeBusyCount++;
                            shiftInterval.SystemMakeBusyCount += 1;
                        }
                        else
                        {
                            MakeBusyCount++;
                            shiftInterval.MakeBusyCount += 1;
                        }
                        m_AgentShifts.MKBPegCount = false;
                        // Called only when the entry is counted, with a zero duration, so it
                        // records the count alone; durations come from CreditMkbDuration.
                        shiftInterval.CreditMakeBusyCode(mkbCode, pegCount, 0);
                    }
                    break;

                case AgentStates.DND:
                    pegCount = m_AgentShifts.DNDPegCount;
                    if (pegCount)
                    {
                        ++DNDCount;
                        shiftInterval.DNDCount += 1;
                        m_AgentShifts.DNDPegCount = false;
                    }
                    DNDCode dndCode = AssocAgent.DNDCode;
                    // Called even when pegCount is false; with a zero duration it adds nothing
                    // except when the count is pegged.
                    shiftInterval.CreditDNDCode(dndCode, pegCount, 0);
                    break;

                case AgentStates.Worktimer:
                    pegCount = m_AgentShifts.WorkTimerPegCount;
                    if (pegCount)
                    {
                        // Work-timer entries are counted at shift level only; no interval count is
                        // touched.
                        ++WTCount;
                        m_AgentShifts.WorkTimerPegCount = false;
                    }
                    break;
            }
            return pegCount;
        }

        /// <summary>
        /// Compares EventStartedAt with time exactly, so a time pulled back to the ACD time or a
        /// forced boundary time matches only when the event started at that same instant.
        /// </summary>
        private bool isACDEnded(DateTime time)
        {
            //Short Talk Time Record
            AgentNowData agentNow = AssocAgent.AgentNow;
            // True only when the current event began at exactly this time and is not an ACD
            // response. The hold test adds nothing, since ACDHold already differs from
            // ACD.
            return agentNow.EventStartedAt == time
                && (agentNow.EventState != AgentStates.ACD || agentNow.EventState == AgentStates.ACDHold);
        }
        #endregion



        public override bool Flush()
        {
            // When the shift is not valid to flush, neither the interval finalization nor the
            // collection flush runs.
            if (!IsValidToFlush)
                return false;

            // Runs first so elapsed time up to the latest quarter-hour boundary is credited before
            // the figures are flushed.
            FinalizeMccAgentIntervalShiftStats();

            // A positive duration with a zero count is reported as one occurrence, so out time
            // never appears with no count.
            if (0 < OutDuration && 0 == OutCount)
                OutCount = 1;
            // Same rule for non-ACD time: some duration and no count gives a count of 1.
            if (0 < NonACDDuration && 0 == NonACDCount)
                NonACDCount = 1;

            // Flushes the whole MCCAgentShifts collection after this shift's own adjustments.
            m_AgentShifts.Flush();

            return true;
        }

        /// <summary>
        /// Each helper calls this once per interval it touches, passing that interval's seconds and
        /// the peg flag, so listeners see one event per interval slice.
        /// </summary>
        protected virtual void FireAgentShiftIntervalChanged(IntervalData interval, AgentStates state, bool pegCount, int duration)
        {
            if (Agent != null)
                AssocAgent.OnAgentShiftCredited(new AgentShiftIntervalChangedEventArgs(Agent, interval, state, pegCount, duration));
        }

        /// <summary>
        /// Use this method to check if we have rolled over an interval, since our last credit so that we can credit 
        /// this agent shift for the elapsed time.
        /// </summary>
        protected void FinalizeMccAgentIntervalShiftStats()
        {
            // Runs only in live realtime mode with the finalize setting enabled; otherwise
            // intervals are credited only by real state changes.
            if (Global.IsRunningInLiveRealtimeMode && StatisticGlobal.Settings.FinalizeAgentIntervalShiftStats)
            {
                DateTime now = DateTime.Now;
                // Floors the local clock to its quarter hour, for example 11:07 becomes 11:00.
                DateTime currentInterval = new DateTime(now.Year, now.Month, now.Day, now.Hour, (now.Minute - (now.Minute % 15)), 0);

                // Runs at most once per interval, tracked by LastVerifiedIntervalTime, and only
                // when the last credit predates the boundary.
                if ((Shifts.LastVerifiedIntervalTime != currentInterval) && (LastCreditedTime < currentInterval))
                {
                    // Forced so the unchanged-state check is bypassed. Example: last credit at
                    // 10:52 and now 11:03 credit 480 seconds; the boundary slice is 0, so all 480
                    // go to the 10:45 interval, and LastCreditedTime moves to 11:00.
                    CreditShift(currentInterval, string.Empty, true);
                    Shifts.LastVerifiedIntervalTime = currentInterval;
                }
            }
        }

    }

}
