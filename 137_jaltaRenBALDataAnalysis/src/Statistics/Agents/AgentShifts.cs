/*
 * Tracks an agent's login shifts and presence shifts, and keeps the per-line peg-count flags that
 * go with them. Login, Logout, the DND and MKB handlers and line changes credit elapsed time
 * through UpdateShift. The DND, MKB and line handlers do so only when the agent has a statistic
 * manager. UpdateShift feeds the day totals, the open presence shift and the open login shift,
 * then refreshes the overriding state and line from the agent. Closed login shifts collect in
 * Shifts until FlushOldShifts drops those lying wholly before the current ACD date. Peg flags are
 * written to both PegTracker instances through paired helpers, and creating shifts is left to
 * derived types, since the base creators throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using System.Linq;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    /// <summary>
    /// One instance per Agent: the agent is set in the constructor and only there.
    /// </summary>
    public class AgentShifts
    {
        /// <summary>
        /// Backing field for LastActualLoginTime; DateTime.MinValue means no login is recorded, and
        /// Logout puts it back to that value.
        /// </summary>
        DateTime m_lastActualLoginTime = DateTime.MinValue;
        public bool LastStateChangeCausedPegCount { get; set; }
        public Agent Agent { get; private set; }
        /// <summary>
        /// Refreshed from the agent at the end of every UpdateShift after its old value is copied
        /// to LastOverridingState; both start as Idle.
        /// </summary>
        public AgentStates OverridingState { get; set; }
        public AgentStates LastOverridingState { get; set; }
        /// <summary>
        /// Refreshed alongside OverridingState; IsACDCallEnded reads it to decide whether an ACD
        /// call has just finished.
        /// </summary>
        public LineInfo OverridingLine { get; set; }
        public DateTime LastActualLoginTime
        {
            get { return m_lastActualLoginTime; }
            set { m_lastActualLoginTime = value; }
        }
        /// <summary>
        /// Closed login shifts. Logout appends CurrentShift here, GetShiftByTime searches it and
        /// FlushOldShifts prunes it. This class never assigns it, and Login reads Shifts.Count, so
        /// it has to be set before the first login.
        /// </summary>
        public List<AgentShift> Shifts { get; protected set; }
        /// <summary>
        /// Presence shifts; CheckForEmptyShift removes the open one from here when it has no
        /// duration, and FlushOldShifts prunes it.
        /// </summary>
        public List<AgentShift> PresenceShifts { get; protected set; }
        /// <summary>
        /// Day-wide accumulator credited on every UpdateShift and reset by ACDDateChanged and
        /// ResetStats.
        /// </summary>
        public AgentShiftDayTotals ShiftDayTotals { get; protected set; }
        public AgentShiftIntervalDataMgr ShiftIntervalData { get; protected set; }
        /// <summary>
        /// Null while no login shift is open; Logout and ResetStats set it back to null.
        /// </summary>
        public AgentShift CurrentShift { get; protected set; }
        public AgentShift CurrentPresenceShift { get; protected set; }
        /// <summary>
        /// Holds the presence shift that just closed, so ManagePresenceShift can resume it if
        /// presence returns within one second; Logout clears it.
        /// </summary>
        public AgentShift LastPresenceShift { get; protected set; }
        public AgentShiftIntervalDataMgr PresenceShiftIntervalData { get; protected set; }
        /// <summary>
        /// Two trackers kept side by side, one for the login shift and one for the presence shift;
        /// the protected Set*PegCount helpers write the same flag to both.
        /// </summary>
        public PegTracker ShiftPegCountTracker { get; protected set; }
        public PegTracker PresenceShiftPegCountTracker { get; protected set; }
        public DateTime LastVerifiedIntervalTime = DateTime.MinValue;

        /// <summary>
        /// Set after an ACD date rollover logs the agent back in, so the next Login overwrites
        /// ShiftDayTotals.Login; that Login clears it again.
        /// </summary>
        bool m_shouldUpdateShiftDayTotalsLogin = false;
        /// <summary>
        /// Queue ID to recall flag. Only true is ever stored, and clearing a queue removes its
        /// entry, so an absent key reads as false.
        /// </summary>
        Dictionary<string, bool> mAgentRecallReceived;

        /// <summary>
        /// Creates both peg trackers and starts both overriding states at Idle; the shift lists,
        /// day totals and interval managers are not created here.
        /// </summary>
        public AgentShifts(Agent agent)
        {
            Agent = agent;
            mAgentRecallReceived = new Dictionary<string, bool>();
            OverridingState = AgentStates.Idle;
            LastOverridingState = AgentStates.Idle;
            ShiftPegCountTracker = new PegTracker();
            PresenceShiftPegCountTracker = new PegTracker();
        }

        public AgentShift GetShiftByTime(DateTime eventTime)
        {
            // truncate seconds because we can sometimes get sub second hits.  Even the times
            // could have sub second elements and a perfect match could fail using exact comparison
            DateTime tm = new DateTime(eventTime.Year, eventTime.Month, eventTime.Day, eventTime.Hour, eventTime.Minute, eventTime.Second);
            // The open shift is checked first and matches any time at or after its LoginHHMM; no
            // logout bound is applied to it.
            if (CurrentShift != null)
            {
                if (CurrentShift.LoginHHMM.ToUniversalTime() <= tm.ToUniversalTime())
                {
                    return CurrentShift;
                }
            }

            // Closed shifts match when the truncated time lies between LoginHHMM and Logout
            // inclusive, and the first match in list order wins. A null entry is skipped, and the
            // whole list is dumped to the log at Critical level.
            foreach (AgentShift shift in Shifts)
            {
                if (shift != null)
                {
                    if (shift.LoginHHMM.ToUniversalTime() <= tm.ToUniversalTime() && shift.Logout.ToUniversalTime() >= tm.ToUniversalTime())
                    {
                        return shift;
                    }
                }
                else if (Logger.ShouldLog(Level.Critical))
                {
                    LogShiftDetails("AgentShift::GetShiftByTime(DateTime time)");
                }
            }

            // Fallback for a logged-in hotdesking agent on a 24-hour server. A time that fell in
            // no shift gets the last closed shift if that shift ended at 23:59:59 of the previous
            // day, the logout ACDDateChanged uses at rollover. For example, a time of 00:00:30
            // builds 23:59:59 of the day before and matches a shift closed at that instant.
            if (Agent.MediaServer != null && Agent.MediaServer.Is24HourEnabled && Agent.LoggedIn && Agent.IsHotdesking)
            {
                // Guards AddDays(-1), which throws ArgumentOutOfRangeException for a time on the
                // first representable day.
                if(tm != DateTime.MinValue)
                {
                    AgentShift shift = Shifts.LastOrDefault();
                    DateTime logout = new DateTime(tm.Year, tm.Month, tm.Day, 23, 59, 59).AddDays(-1);
                    if (shift != null)
                    {
                        if (shift.Logout.ToUniversalTime() == logout.ToUniversalTime())
                        {
                            return shift;
                        }
                    }
                }              
            }

            return null;
        }

        /// <summary>
        /// Logged in means GetShiftByTime finds a shift, so this shares that method's truncation to
        /// whole seconds and its 24-hour fallback.
        /// </summary>
        public bool IsLoggedIn(DateTime time)
        {
            return GetShiftByTime(time) != null;
        }


        public void SetLoggedInNotPresentTime(DateTime time, bool setStartingTime)
        {
            ShiftDayTotals.SetLoggedInNotPresentTime(time, setStartingTime);
        }

        /// <summary>
        /// A forced UpdateShift at the active media time, which also opens, resumes or closes the
        /// presence shift through ManagePresenceShift.
        /// </summary>
        public void UpdatePresence(DateTime activeMediaTime)
        {
            UpdateShift(activeMediaTime, true);
        }

        /// <summary>
        /// A later login while a shift is open first closes that shift at the new time, so shifts
        /// do not overlap; a repeated or earlier login is dropped.
        /// </summary>
        public virtual void Login(DateTime time)
        {
            if (CurrentShift != null)
            {
                // Ignore cases where the clock is the same or the current login time is already ahead of the new login time
                if (LastActualLoginTime.ToUniversalTime() == time.ToUniversalTime() || time <= CurrentShift.Login)
                {
                    return;
                }

                // Closing at the new login time also clears the MKB, ringing and ACD flags and the
                // presence shift before the new shift starts.
                Logout(time);
            }
            // The base version throws NotSupportedException, so this call works only where a
            // derived type overrides it.
            CreateNewCurrentShift(time);
            ManagePresenceShift(time);
            // The day totals keep the first login of the day. They are overwritten only when no
            // shift has closed yet, when no login is recorded, or once after an ACD date rollover.
            if (m_shouldUpdateShiftDayTotalsLogin || Shifts.Count == 0 || ShiftDayTotals.Login == DateTime.MinValue)
            {
                ShiftDayTotals.Login = time;
                m_shouldUpdateShiftDayTotalsLogin = false;
            }
            // Forced credit at the login instant, which also refreshes OverridingState and
            // OverridingLine for the new shift.
            UpdateShift(time, true);
        }

        /// <summary>
        /// Credits up to the logout time, moves the open shift into Shifts, then clears the MKB
        /// flag and the per-line ringing and ACD flags on both trackers. DND and the other per-line
        /// flags keep their values.
        /// </summary>
        public void Logout(DateTime time)
        {
            if (CurrentShift != null)
            {
                UpdateShift(time, true);
                Shifts.Add(CurrentShift);
            }

            if (CurrentPresenceShift != null)
            {
                // A second forced credit at the same time; CheckForEmptyShift then drops a
                // presence shift that built up no duration.
                UpdateShift(time, true);
                CheckForEmptyShift();
            }

            SetMKBPegCount(false);
            ClearRingingPegCount();
            ClearAcdPegCount();
            // Together with nulling CurrentShift this leaves no open shift, so the next Login
            // skips its repeat check.
            LastActualLoginTime = DateTime.MinValue;
            CurrentShift = null;
            // Nulled after the UpdateShift calls above, so a presence shift cannot be resumed
            // across a logout.
            LastPresenceShift = null;
            CurrentPresenceShift = null;
        }

        /// <summary>
        /// A ShiftDuration below 1 counts as empty; only the open presence shift is checked.
        /// </summary>
        private void CheckForEmptyShift()
        {
            //Due to file creation times and possible event sequencing these shifts could be empty.
            if ((CurrentPresenceShift != null) && (CurrentPresenceShift.ShiftDuration < 1) && (PresenceShifts.Contains(CurrentPresenceShift)))
            {
                PresenceShifts.Remove(CurrentPresenceShift);
            }
        }

        private void ClearAcdPegCount()
        {
            ShiftPegCountTracker.ClearAcdPegCount();
            PresenceShiftPegCountTracker.ClearAcdPegCount();
        }

        private void ClearRingingPegCount()
        {
            ShiftPegCountTracker.ClearRingingPegCount();
            PresenceShiftPegCountTracker.ClearRingingPegCount();
        }

        /// <summary>
        /// Raises the DND flag before crediting, whereas RemoveDND credits before lowering it, so
        /// in both cases the credit made here sees the flag set.
        /// </summary>
        public void SetDND()
        {
            SetDNDPegCount(true);
            if (Agent.StatisticManager != null)
            {
                UpdateShift(Agent.ACDTimeByMediaUsingAssocExtn);
            }
        }

        private void SetDNDPegCount(bool dndPegCount)
        {
            ShiftPegCountTracker.DNDPegCount = dndPegCount;
            PresenceShiftPegCountTracker.DNDPegCount = dndPegCount;
        }

        public virtual void RemoveDND()
        {
            if (Agent.StatisticManager != null)
            {
                UpdateShift(Agent.ACDTimeByMediaUsingAssocExtn);
            }
            SetDNDPegCount(false);
        }

        /// <summary>
        /// pegCount defaults to true. It follows the same order as SetDND: flag first, then credit.
        /// </summary>
        public virtual void SetMKB(bool pegCount = true)
        {
            SetMKBPegCount(pegCount);
            if (Agent.StatisticManager != null)
            {
                UpdateShift(Agent.ACDTimeByMediaUsingAssocExtn);
            }
        }

        protected void SetMKBPegCount(bool pegCount)
        {
            ShiftPegCountTracker.MKBPegCount = pegCount;
            PresenceShiftPegCountTracker.MKBPegCount = pegCount;
        }

        /// <summary>
        /// Mirrors RemoveDND: credit first with the flag still set, then lower it on both trackers.
        /// </summary>
        public virtual void RemoveMKB()
        {
            if (Agent.StatisticManager != null)
            {
                UpdateShift(Agent.ACDTimeByMediaUsingAssocExtn);
            }

            SetMKBPegCount(false);
        }

        /// <summary>
        /// True only for a Worktimer-to-Idle transition on a ConvAgent that has at least one line
        /// in a state other than Idle; for any other agent type it is false.
        /// </summary>
        bool PreservingOtherLinePegCounts(LineInfo line)
        {
            return line.PreviousLineState == LineStates.Worktimer && line.CurrentLineState == LineStates.Idle &&
                   this.Agent is ConvAgent covAgent &&
                   covAgent.LinesEnumerable != null &&
                   covAgent.LinesEnumerable.Any(x => x.CurrentLineState != line.CurrentLineState);
        }

        /// <summary>
        /// Credits time up to the change first, so the crediting happens before any of this line's
        /// flags change; after that, only flags for the changed line are touched.
        /// </summary>
        public void LineChanged(LineInfo line, DateTime time)
        {
            if (Agent.StatisticManager != null)
            {
                UpdateShift(time);
            }
            switch (line.CurrentLineState)
            {
                case LineStates.Idle:
                    // 882915: prevent peg count override when 
                    // window switching from idle off a channel the agent is present on...
                    //     e.g. having more than one channel idle is not an issue unless there is a
                    //          real LineStates.Idle to LineStates.Worktimer transition on that channel...
                    //          at which point the OverridingState
                    //          will switch to worktimer and start ticking for that line (bug 882915)!
                    //          As such, we need to preserve the
                    //          peg counts from the other channels by restoring the
                    //          specific outbound idle line state peg counts we blindly clear below...
                    //
                    // Bug 889927 (19-Jun-2013):
                    // In this case, window switch across multiple channels was causing something
                    // similar - for example, when agent switched between idle(line 1) and Wrap Up (line 3)
                    // back and forth multiple times.
                    //
                    // Try to protect for this with combined Transition + multiple lines check for line state
                    bool preservingOthers = PreservingOtherLinePegCounts(line);

                    // When preserving, each flag is read from the login-shift tracker and written
                    // back to both trackers, so the presence tracker takes the login-shift value
                    // for this line. Otherwise all five flags for the line are cleared. Ringing
                    // and outbound-duration flags are not touched.
                    bool pegCount = preservingOthers ? ShiftPegCountTracker.GetACDPegCount(line.LineNumber) : false;
                    SetACDPegCount(line.LineNumber, pegCount);

                    pegCount = preservingOthers ? ShiftPegCountTracker.GetHoldPegCount(line.LineNumber) : false;
                    SetHoldPegCount(line.LineNumber, pegCount);

                    pegCount = preservingOthers ? ShiftPegCountTracker.GetNonACDPegCount(line.LineNumber) : false;
                    SetNonACDPegCount(line.LineNumber, pegCount);

                    pegCount = preservingOthers ? ShiftPegCountTracker.GetOutPegCount(line.LineNumber) : false;
                    SetOutPegCount(line.LineNumber, pegCount);

                    pegCount = preservingOthers ? ShiftPegCountTracker.GetWorktimerPegCount(line.LineNumber) : false;
                    SetWorktimerPegCount(line.LineNumber, pegCount);
                    break;
                // Only the ACD and hold flags are cleared in this case; the non-ACD, outbound and
                // worktimer flags for the line keep their values.
                case LineStates.Worktimer:
                    // Agent should be in worktimer.  Turn off all peg counts.
                    SetACDPegCount(line.LineNumber, false);
                    SetHoldPegCount(line.LineNumber, false);
                    break;
            }
        }

        /// <summary>
        /// Handles the ACD day boundary. A change that is neither valid nor forced is refused,
        /// except on offboard media, where it is logged and processed anyway. The day totals are
        /// reset at the end whenever the method does not return early.
        /// </summary>
        public virtual void ACDDateChanged()
        {
            if (!IsValidDateChange && !IsForcedDateChange)
            {
                if (MediaTypeHelper.IsOffboardMedia(Agent.MediaServer.NodeType))
                {
                    Logger.Log(this, Level.Debug, "ACDDateChanged Start IsValidDateChange [{0}] IsForcedDateChange[{1}] CurrentShift.LastCreditedTime.Date [{2}] Agent.ACDTimeByMediaUsingAssocExtn.Date [{3}]",
                       IsValidDateChange, IsForcedDateChange, CurrentShift == null ? "NULL" : CurrentShift.LastCreditedTime.Date.ToString(), Agent.ACDTimeByMediaUsingAssocExtn.Date.ToString());
                }
                else
                {
                    Logger.Log(Level.Debug, "Refused rollover on agent {0} because it was not a valid date change", Agent.ID);
                    return;
                }

            }
            if (CurrentShift != null)
            {
                MediaServer ms = Agent.MediaServer;
                // On a 24-hour server the open shift can be split at midnight instead of just
                // ended. It is logged out at 23:59:59 of its last credited day, and a new one is
                // logged in at midnight of the current ACD date.
                if (ms != null && ms.Is24HourEnabled)
                {
                    if (DateTime.MinValue != CurrentShift.LastCreditedTime)
                    {
                        DateTime logout = new DateTime(CurrentShift.LastCreditedTime.Year, CurrentShift.LastCreditedTime.Month, CurrentShift.LastCreditedTime.Day, 23, 59, 59);
                        bool wasMKB = Agent.IsMKB;
                        // The MKB flag is raised on both trackers before the split if it is not
                        // already set; Logout lowers it again.
                        if (!ShiftPegCountTracker.MKBPegCount)
                        {
                            SetMKBPegCount(true);
                        }

                        // A shift that started on the current ACD date is kept open unless the
                        // change is forced.
                        if (CurrentShift.Login.Date != Agent.ACDTimeByMediaUsingAssocExtn.Date || IsForcedDateChange)
                        {
                            Logout(logout);
                        }

                        DateTime tm = Agent.ACDTimeByMediaUsingAssocExtn;
                        // Compares day of month only. For example, a last credit at 23:10 on the
                        // 31st gives a logout of 23:59:59 on the 31st. An ACD time of 00:05 on the
                        // 1st differs in day, so the agent is logged in at 00:00:00 of the 1st.
                        if (tm.Day != logout.Day)
                        {
                            Login(tm.Date);
                            // Set after this Login has already run, so it affects the next Login,
                            // not this one.
                            m_shouldUpdateShiftDayTotalsLogin = true;
                            // wasMKB was read from the agent before the flag was forced on.
                            // SetMKB(false) sets the MKB flag to false on both trackers and then
                            // credits.
                            if (wasMKB)
                            {
                                SetMKB(false); // bug 601289 - don't peg MKB during date rollover (maintain same mkb time)
                            }
                        }
                    }
                }
                else if (CurrentShift.LastAcdTime != DateTime.MinValue)
                {
                    DateTime time = CurrentShift.LastAcdTime;
                    Logout(time);
                    Agent.FireAgentStateChangeEvent(time);
                }
            }
            ShiftDayTotals.ResetStats();
        }

        /// <summary>
        /// The base implementation ignores the record and reports false.
        /// </summary>
        public virtual bool Credit(IRecord record) { return false; }



        /// <summary>
        /// Unforced credit, used by the DND, MKB and line-change handlers.
        /// </summary>
        public virtual void UpdateShift(DateTime time)
        {
            UpdateShift(time, false);
        }

        /// <summary>
        /// Bug 466976 - TSAPI & NACD: Bad data in shift table
        /// The forceUpdate tells the ShiftDayTotal to credit the currentModeAccumulatedTime when forceUpdate is not set.currentModeAccumulatedTime is what was showing bad data
        /// </summary>
        public virtual void UpdateShift(DateTime time, bool forceUpdate)
        {
            // A recall flagged on the associated voice extension is latched per queue here, and
            // the extension flag is cleared at the end. The recall therefore outlives this call
            // until a qualifying state clears it.
            VoiceExtn extn = Agent.AssocExtn as VoiceExtn;
            Queue queue = Agent.AssocQueue;
            if (extn != null && queue != null && extn.IsAgentShiftRecallReceived)
            {
                SetAgentRecallReceived(queue.ID, true);
            }

            // Crediting runs in the order day totals, presence shift, login shift. The presence
            // shift is always credited with forceUpdate true, whatever the argument.
            ShiftDayTotals.CreditShift(time, forceUpdate);
            if (CurrentPresenceShift != null)
            {
                CurrentPresenceShift.CreditShift(time, true);
            }

            if (CurrentShift != null)
            {
                CurrentShift.CreditShift(time, forceUpdate);
            }

            // Presence is re-evaluated only after crediting, so time up to now goes to the
            // presence shift that was already open.
            ManagePresenceShift(time);
            Agent.PresenceData.IsGroupPresenceRefreshFeatureEvent = false;

            // The recall is cleared once the state held during the interval just credited is ACD,
            // DND, MKB, MAKEBUSY or Worktimer. That state is OverridingState before its refresh
            // below, or LastOverridingState when it is GroupPresenceOff. Any other state keeps the
            // recall set.
            if (queue != null && GetAgentRecallReceived(queue.ID))
            {
                AgentStates state = OverridingState;
                if (OverridingState == AgentStates.GroupPresenceOff) state = LastOverridingState;
                switch (state)
                {
                    case AgentStates.ACD:
                    case AgentStates.DND:
                    case AgentStates.MKB:
                    case AgentStates.MAKEBUSY:
                    case AgentStates.Worktimer:
                        SetAgentRecallReceived(queue.ID, false);
                        break;
                    default:
                        break;
                }
            }
            // LastOverridingState always holds the state from the previous update, which the
            // GroupPresenceOff case above relies on.
            LastOverridingState = OverridingState;
            OverridingState = Agent.GetOverridingState();
            OverridingLine = Agent.GetOverridingLine();

            if (extn != null && extn.IsAgentShiftRecallReceived)
            {
                extn.IsAgentShiftRecallReceived = false;
            }
        }

        /// <summary>
        /// True stores the entry; false removes it if present, so stored values are never false.
        /// </summary>
        void SetAgentRecallReceived(String queueID, bool isRecallReceived)
        {
            if (isRecallReceived)
            {
                mAgentRecallReceived[queueID] = true;
            }
            else if (mAgentRecallReceived.ContainsKey(queueID))
            {
                mAgentRecallReceived.Remove(queueID);
            }

        }

        /// <summary>
        /// An unknown queue ID reads as false, since TryGetValue leaves the default.
        /// </summary>
        public bool GetAgentRecallReceived(string queueID)
        {
            bool recalled = false;
            mAgentRecallReceived.TryGetValue(queueID, out recalled);
            return recalled;
        }


        /// <summary>
        /// Each requeue is counted once in the day totals and once in each open shift.
        /// </summary>
        public void IncrementRequeue()
        {
            ShiftDayTotals.RequeueCount++;
            if (CurrentPresenceShift != null)
            {
                CurrentPresenceShift.RequeueCount++;
            }

            if (CurrentShift != null)
            {
                CurrentShift.RequeueCount++;
            }
        }

        /// <summary>
        /// Present in at least one group and logged in: if no presence shift is open, resume
        /// LastPresenceShift when its logout lies within one second of time on either side, else
        /// create a new one. Otherwise the open shift, possibly null, becomes LastPresenceShift.
        /// </summary>
        void ManagePresenceShift(DateTime time)
        {
            if (Agent.PresenceData.GroupListPresentIn.Count > 0 && Agent.IsLoggedIn(time))
            {
                if (CurrentPresenceShift == null)
                {
                    // check to see if we are logging back into the same shift. We only do this presence shift
                    // stuff for voice queues so it should be safe to do this, since no other agent shifts will
                    // be created this way.
                    if (LastPresenceShift != null)
                    {
                        // For example, a last logout at 10:00:00.400 and a time of 10:00:01.200
                        // differ by 0.8 s, so the old shift is resumed. At 10:00:01.500 the gap is
                        // 1.1 s and a new shift is created.
                        if (System.Math.Abs((LastPresenceShift.Logout - time).TotalSeconds) <= 1)
                        {
                            CurrentPresenceShift = LastPresenceShift;
                            LastPresenceShift = null;
                            return;
                        }
                    }
                    CreateNewPresenceShift(time);
                }
            }
            else
            {
                // Runs on every update while not present, so a null CurrentPresenceShift
                // overwrites any saved LastPresenceShift with null.
                LastPresenceShift = CurrentPresenceShift;
                CurrentPresenceShift = null;
            }
        }

        /// <summary>
        /// The base throws NotSupportedException; ManagePresenceShift reaches this whenever
        /// presence starts with nothing to resume.
        /// </summary>
        protected virtual void CreateNewPresenceShift(DateTime time)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The base throws NotSupportedException; every Login that gets past its repeat check calls
        /// this.
        /// </summary>
        protected virtual void CreateNewCurrentShift(DateTime time)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the open shifts with Flush(true), then flushes and prunes both closed lists, then
        /// flushes the interval data at the agent's current ACD time.
        /// </summary>
        public virtual void Flush()
        {

            if (CurrentShift != null)
            {
                CurrentShift.Flush(true);
            }
            if (CurrentPresenceShift != null)
            {
                CurrentPresenceShift.Flush(true);
            }

            FlushOldShifts(Shifts);
            FlushOldShifts(PresenceShifts);

            FlushIntervals(this.ShiftIntervalData);
            FlushIntervals(this.PresenceShiftIntervalData);
        }

        protected bool AgentIsOn24HourMediaServer()
        {
            MediaServer ms = Agent.MediaServer;
            if (ms != null)
            {
                return ms.Is24HourEnabled;
            }
            return false;
        }

        /// <summary>
        /// Ringing is included unless the server is a VoiceMediaServer with CalcRinging off;
        /// non-voice servers and a missing server both give true.
        /// </summary>
        protected bool IncludeRinging
        {
            get
            {
                VoiceMediaServer voiceServer = Agent.MediaServer as VoiceMediaServer;
                return ((voiceServer == null) || (voiceServer.CalcRinging));
            }
        }

        /// <summary>
        /// Moves every set flag from the merged line onto the master line, in both trackers.
        /// </summary>
        public void MergeLines(LineInfo masterLine, LineInfo lineToMerge)
        {
            ShiftPegCountTracker.MergeLines(masterLine, lineToMerge);
            PresenceShiftPegCountTracker.MergeLines(masterLine, lineToMerge);
        }

        protected void SetHoldPegCount(int line, bool pegCount)
        {
            ShiftPegCountTracker.SetHoldPegCount(line, pegCount);
            PresenceShiftPegCountTracker.SetHoldPegCount(line, pegCount);
        }

        protected void SetWorktimerPegCount(int line, bool pegCount)
        {
            ShiftPegCountTracker.SetWorktimerPegCount(line, pegCount);
            PresenceShiftPegCountTracker.SetWorktimerPegCount(line, pegCount);
        }
        protected void SetOutPegCount(int line, bool pegCount)
        {
            ShiftPegCountTracker.SetOutPegCount(line, pegCount);
            PresenceShiftPegCountTracker.SetOutPegCount(line, pegCount);
        }

        protected void SetOutPegDuration(int line, bool pegCount)
        {
            ShiftPegCountTracker.SetOutPegDuration(line, pegCount);
            PresenceShiftPegCountTracker.SetOutPegDuration(line, pegCount);
        }

        protected void SetNonACDPegCount(int line, bool pegCount)
        {
            ShiftPegCountTracker.SetNonACDPegCount(line, pegCount);
            PresenceShiftPegCountTracker.SetNonACDPegCount(line, pegCount);
        }

        protected void SetACDPegCount(int line, bool pegCount)
        {
            ShiftPegCountTracker.SetACDPegCount(line, pegCount);
            PresenceShiftPegCountTracker.SetACDPegCount(line, pegCount);
        }

        protected void SetRingingPegCount(int line, bool pegCount)
        {
            ShiftPegCountTracker.SetRingingPegCount(line, pegCount);
            PresenceShiftPegCountTracker.SetRingingPegCount(line, pegCount);
        }

        /// <summary>
        /// Skipped when the manager is null or the agent has no statistic manager.
        /// </summary>
        protected void FlushIntervals(AgentShiftIntervalDataMgr intervalDataManager)
        {
            DateTime current = Agent.ACDTimeByMediaUsingAssocExtn;
            if ((intervalDataManager != null) && (Agent.StatisticManager != null))
            {
                intervalDataManager.Flush(current);
            }
        }

        /// <summary>
        /// A shift is dropped only when its last credit, login and logout all fall on dates before
        /// the current ACD date; shifts touching today stay for a later flush.
        /// </summary>
        protected void FlushOldShifts(List<AgentShift> oldShifts)
        {
            DateTime today = Agent.ACDTimeByMediaUsingAssocExtn;

            List<AgentShift> removalList = new List<AgentShift>();

            // There can be more than one shift in the oldShifts collection if
            // they were still updating their records at the time of this flush.
            foreach (AgentShift shift in oldShifts)
            {
                if (null != shift)
                {
                    shift.Flush(); // ensure the final day's totals get written out
                    // if the shift is not on the same day as the current voice extension
                    if ((shift.LastCreditedTime.Date < today.Date) && (shift.Login.Date < today.Date) && (shift.Logout.Date < today.Date))
                    // there is no more data being collected for this shift
                    // remove the shift from the old shift collection
                    {
                        removalList.Add(shift);
                    }
                }
            }

            // remove old shifts
            foreach (AgentShift shift in removalList)
            {
                oldShifts.Remove(shift);
            }
        }
        /// <summary>
        /// Verify if the ACD call on the overriding line has just ended (the line went idle or into worktimer
        /// within 500 ms of the given time) while the overriding agent state is still DND or Hold
        /// </summary>
        public bool IsACDCallEnded(DateTime time)
        {
            LineInfo overridingLine = OverridingLine;
            if (overridingLine != null && overridingLine.AssociatedQueue != null)
            {
                // A transition straight out of ringing is excluded, however recent.
                if (!LineStateHelper.IsRinging(overridingLine.PreviousLineState))
                {
                    // The 500 ms window is strict: a gap of exactly 500 ms fails
                    // AreDateTimesWithinRange.
                    if ((LineStateHelper.IsIdle(overridingLine.CurrentLineState) &&
                       AreDateTimesWithinRange(overridingLine.IdleStartTime, time, 500)) ||
                       (LineStateHelper.IsWorktimer(overridingLine.CurrentLineState) &&
                        AreDateTimesWithinRange(overridingLine.WorktimerStartTime, time, 500)))
                    {
                        return (OverridingState == AgentStates.DND ||
                                 OverridingState == AgentStates.Hold);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Clears login-shift data: the interval data when a statistic manager exists, the closed
        /// shifts, the open shift, the day totals and the login-shift per-line flags. Presence
        /// shifts, the presence tracker, LastOverridingState and the MKB and DND flags keep their
        /// values.
        /// </summary>
        public virtual void ResetStats()
        {
            if (Agent.StatisticManager != null)
            {
                ShiftIntervalData.ResetStats(Agent.ACDTimeByMediaUsingAssocExtn);
            }

            Shifts.Clear();
            OverridingState = AgentStates.Idle;
            CurrentShift = null;
            ShiftDayTotals.ResetStats();
            ShiftPegCountTracker.Reset();
        }
        private bool AreDateTimesWithinRange(DateTime t1, DateTime t2, double range)
        {
            return (System.Math.Abs((t1 - t2).TotalMilliseconds) < range);
        }

        /// <summary>
        /// False when the CurrentShift was last credited later on the same day than Agent.ACDTimeByMediaUsingAssocExtn,
        /// true otherwise.
        /// </summary>
        bool IsValidDateChange
        {
            get
            {
                // For example, a last credit at 10:05 and an ACD time of 10:00 on the same day
                // give false; a null CurrentShift gives true.
                if (CurrentShift != null &&
                    CurrentShift.LastCreditedTime.Date == Agent.ACDTimeByMediaUsingAssocExtn.Date &&
                    CurrentShift.LastCreditedTime > Agent.ACDTimeByMediaUsingAssocExtn)
                    return false;

                return true;
            }
        }
        /// <summary>
        /// Bug 685658 - This adds a new DT called ForceACDDateChange on the VMediaServer to force a ACD Date Change 
        /// if it is true. 
        /// </summary>
        bool IsForcedDateChange
        {
            get
            {
                // A VoiceMediaServer with ForceACDDateChange set forces rollover; other server
                // types and a null agent never do.
                if (Agent != null && Agent.MediaServer is VoiceMediaServer && ((VoiceMediaServer)Agent.MediaServer).ForceACDDateChange)
                    return true;

                return false;
            }
        }


        /// <summary>
        /// Logs at Critical, between two separator lines, each shift's ID and login and logout
        /// times, marking null entries in place.
        /// </summary>
        protected void LogShiftDetails(string functionName)
        {
            Logger.Log(Level.Critical, "-----------------------------------------------------------------------------------------------------");
            Logger.Log(Level.Critical, "[{0}] -> Agent [{1}] found with a Null Shift, outputting details:", functionName, Agent.ID);
            foreach (AgentShift shift in Shifts)
            {
                if (shift != null)
                {
                    Logger.Log(Level.Critical, "Shift ID [{0}]: LoginHHMM [{1}] LogoutHHMM [{2}]", shift.AgentShiftId, shift.LoginHHMM, shift.LogoutHHMM);
                }
                else
                {
                    Logger.Log(Level.Critical, "Null Shift located here in Shifts collection");
                }
            }

            Logger.Log(Level.Critical, "-----------------------------------------------------------------------------------------------------");
        }
    }

    /// <summary>
    /// Per-line peg flags, one dictionary per kind keyed by line number, plus two agent-wide flags
    /// for MKB and DND. A line that was never set reads as false.
    /// </summary>
    public class PegTracker
    {
        Dictionary<int, bool> m_RingingPegCounts;
        Dictionary<int, bool> m_ACDPegCounts;
        Dictionary<int, bool> m_HoldPegCounts;
        Dictionary<int, bool> m_NonACDPegCounts;
        Dictionary<int, bool> m_OutPegCounts;
        Dictionary<int, bool> m_WorktimerPegCounts;
        Dictionary<int, bool> m_OutPegDurations;

        public bool MKBPegCount { get; set; }
        public bool DNDPegCount { get; set; }

        public PegTracker()
        {
            m_RingingPegCounts = new Dictionary<int, bool>();
            m_ACDPegCounts = new Dictionary<int, bool>();
            m_HoldPegCounts = new Dictionary<int, bool>();
            m_NonACDPegCounts = new Dictionary<int, bool>();
            m_OutPegCounts = new Dictionary<int, bool>();
            m_WorktimerPegCounts = new Dictionary<int, bool>();
            m_OutPegDurations = new Dictionary<int, bool>();
        }

        /// <summary>
        /// Clears the per-line maps only; MKBPegCount and DNDPegCount keep their values.
        /// </summary>
        public void Reset()
        {
            m_RingingPegCounts.Clear();
            m_ACDPegCounts.Clear();
            m_HoldPegCounts.Clear();
            m_NonACDPegCounts.Clear();
            m_OutPegCounts.Clear();
            m_OutPegDurations.Clear();
            m_WorktimerPegCounts.Clear();
        }

        public bool GetRingingPegCount(int line)
        {
            return GetPegCount(m_RingingPegCounts, line);
        }

        public void SetRingingPegCount(int line, bool pegCount = true)
        {
            SetPegCount(m_RingingPegCounts, line, pegCount);
        }

        public bool GetACDPegCount(int line)
        {
            return GetPegCount(m_ACDPegCounts, line);
        }

        public void SetACDPegCount(int line, bool pegCount)
        {
            SetPegCount(m_ACDPegCounts, line, pegCount);
        }

        public bool GetHoldPegCount(int line)
        {
            return GetPegCount(m_HoldPegCounts, line);
        }

        public void SetHoldPegCount(int line, bool pegCount = true)
        {
            SetPegCount(m_HoldPegCounts, line, pegCount);
        }

        public bool GetNonACDPegCount(int line)
        {
            return GetPegCount(m_NonACDPegCounts, line);
        }

        public void SetNonACDPegCount(int line, bool pegCount = true)
        {
            SetPegCount(m_NonACDPegCounts, line, pegCount);
        }

        public bool GetOutPegCount(int line)
        {
            return GetPegCount(m_OutPegCounts, line);
        }

        public void SetOutPegCount(int line, bool pegCount = true)
        {
            SetPegCount(m_OutPegCounts, line, pegCount);
        }

        public bool GetOutPegDuration(int line)
        {
            return GetPegCount(m_OutPegDurations, line);
        }

        public void SetOutPegDuration(int line, bool pegCount = true)
        {
            SetPegCount(m_OutPegDurations, line, pegCount);
        }

        public bool GetWorktimerPegCount(int line)
        {
            return GetPegCount(m_WorktimerPegCounts, line);
        }

        public void SetWorktimerPegCount(int line, bool pegCount)
        {
            SetPegCount(m_WorktimerPegCounts, line, pegCount);
        }

        /// <summary>
        /// A missing line and a stored false both give false.
        /// </summary>
        static bool GetPegCount(IDictionary<int, bool> ht, int line)
        {
            return ht.TryGetValue(line, out var v) && v;
        }

        /// <summary>
        /// Adds or overwrites, with the same result as ht[line] = pegCount.
        /// </summary>
        static void SetPegCount(IDictionary<int, bool> ht, int line, bool pegCount)
        {
            if (ht.ContainsKey(line))
            {
                ht[line] = pegCount;
            }
            else
            {
                ht.Add(line, pegCount);
            }
        }

        /// <summary>
        /// Drops ringing flags for every line at once; only ringing and ACD have such bulk clears.
        /// </summary>
        public void ClearRingingPegCount()
        {
            m_RingingPegCounts.Clear();
        }

        public void ClearAcdPegCount()
        {
            m_ACDPegCounts.Clear();
        }

        /// <summary>
        /// Only true flags move: each set flag is removed from the merged line and set on the
        /// master line. A false entry on the merged line stays, and a true already on the master
        /// line is kept.
        /// </summary>
        public void MergeLines(LineInfo masterLine, LineInfo lineToMerge)
        {
            if (GetPegCount(m_RingingPegCounts, lineToMerge.LineNumber))
            {
                m_RingingPegCounts.Remove(lineToMerge.LineNumber);
                SetPegCount(m_RingingPegCounts, masterLine.LineNumber, true);
            }

            if (GetPegCount(m_ACDPegCounts, lineToMerge.LineNumber))
            {
                m_ACDPegCounts.Remove(lineToMerge.LineNumber);
                SetPegCount(m_ACDPegCounts, masterLine.LineNumber, true);
            }

            if (GetPegCount(m_HoldPegCounts, lineToMerge.LineNumber))
            {
                m_HoldPegCounts.Remove(lineToMerge.LineNumber);
                SetPegCount(m_HoldPegCounts, masterLine.LineNumber, true);
            }

            if (GetPegCount(m_NonACDPegCounts, lineToMerge.LineNumber))
            {
                m_NonACDPegCounts.Remove(lineToMerge.LineNumber);
                SetPegCount(m_NonACDPegCounts, masterLine.LineNumber, true);
            }

            if (GetPegCount(m_OutPegCounts, lineToMerge.LineNumber))
            {
                m_OutPegCounts.Remove(lineToMerge.LineNumber);
                SetPegCount(m_OutPegCounts, masterLine.LineNumber, true);
            }

            if (GetPegCount(m_WorktimerPegCounts, lineToMerge.LineNumber))
            {
                m_WorktimerPegCounts.Remove(lineToMerge.LineNumber);
                SetPegCount(m_WorktimerPegCounts, masterLine.LineNumber, true);
            }

            if (GetPegCount(m_OutPegDurations, lineToMerge.LineNumber))
            {
                m_OutPegDurations.Remove(lineToMerge.LineNumber);
                SetPegCount(m_OutPegDurations, masterLine.LineNumber, true);
            }
        }
    }
}
