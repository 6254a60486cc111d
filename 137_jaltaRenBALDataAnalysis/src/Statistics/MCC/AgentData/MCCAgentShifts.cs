/*
 * Tracks one multimedia agent's shifts and peg-count flags. It routes each incoming record to the
 * current shift and to the matching time interval. Login, logout, do-not-disturb, make-busy and
 * work-timer changes first credit elapsed time to the day totals and then to the current shift
 * through UpdateShift. Per-message dictionaries keyed by message ID hold answer, ringing and hold
 * peg flags and running ACD durations, which persist across shifts until cleared. Completed shifts
 * collect in Shifts until Flush writes them and drops the ones from before the current ACD date.
 * ACDDateChanged splits or ends a shift at a day boundary.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.MCC.AgentData;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    public class MCCAgentShifts : AgentShifts
    {
        /// <summary>
        /// Set when make-busy is pegged and cleared by RemoveMKB and by a logout that is not a
        /// midnight split.
        /// </summary>
        bool m_MKBPegCount = false;
        bool m_DNDPegCount = false;
        bool m_WorkTimerPegCount = false;

        // Key is the Message ID
        readonly Dictionary<string, bool> m_RingingPegCounts = null;
        /// <summary>
        /// Answer peg flags, also cleared on logout when the agent's inbox is empty.
        /// </summary>
        readonly Dictionary<string, bool> m_ACDPegCounts = null;
        readonly Dictionary<string, bool> m_HoldPegCounts = null;
        /// <summary>
        /// Running ACD seconds per message ID, summed by AddACDDuration.
        /// </summary>
        readonly Dictionary<string, int> m_ACDDurations = null;

        readonly MCCAgent m_Agent = null;

        private MCCAgentMsgState m_OverridingMsg;

        public MCCAgent Agent
        {
            get { return m_Agent; }
        }

        public bool MKBPegCount
        {
            get { return m_MKBPegCount; }
            set { m_MKBPegCount = value; }
        }

        public bool DNDPegCount
        {
            get { return m_DNDPegCount; }
            set { m_DNDPegCount = value; }
        }
        
        public bool WorkTimerPegCount
        {
            get { return m_WorkTimerPegCount; }
            set { m_WorkTimerPegCount = value; }
        }

        public MCCAgentMsgState OverridingMsg
        {
            get { return m_OverridingMsg; }
            set { m_OverridingMsg = value; }
        }

        public MCCAgentByPeriodIntervalDataMgr MCCShiftIntervalData
        {
            // Null if the agent's interval manager is not the multimedia type.
            get { return this.Agent.IntervalData as MCCAgentByPeriodIntervalDataMgr; }
        }

        public MCCAgentShiftDayTotals MCCShiftDayTotals
        {
            get { return this.ShiftDayTotals as MCCAgentShiftDayTotals; }
        }

        public MCCAgentShift MCCCurrentShift
        {
            get { return this.CurrentShift as MCCAgentShift; }
        }

        public MCCAgentShifts(Agent agent)
            : base(agent)
        {
            // A direct cast, so a non-MCCAgent argument throws InvalidCastException here.
            m_Agent = (MCCAgent)agent;
            this.Shifts = new List<AgentShift>();

            // When the agent is already logged in, day totals start at the current ACD time.
            // Otherwise they start at MinValue, and Login replaces that with the first login time.
            if (this.m_Agent.IsLoggedIn(this.m_Agent.ACDTimeByMediaUsingAssocExtn))
                this.ShiftDayTotals = new MCCAgentShiftDayTotals(this.m_Agent.ACDTimeByMediaUsingAssocExtn, this);
            else
                this.ShiftDayTotals = new MCCAgentShiftDayTotals(DateTime.MinValue, this);
            
            m_RingingPegCounts = new Dictionary<string, bool>();
            m_ACDPegCounts = new Dictionary<string, bool>();
            m_HoldPegCounts = new Dictionary<string, bool>();
            m_ACDDurations = new Dictionary<string, int>();
        }

        public override bool Credit(IRecord record)
        {
            // Records that are not ALVOTORecord are rejected with false. Any other record returns
            // true even if nothing is credited.
            ALVOTORecord mccRecord = record as ALVOTORecord;
            if (mccRecord == null)
                return false;

            // Any answere event for the same message for same agent is peg count 0
            if (mccRecord.Parser.IsAgentAnswerEvent)
            {
                // The answer, ringing and hold/park branches are exclusive, so a record sets at
                // most one flag for its message ID.
                this.SetAnswerPegCount(mccRecord.Parser.MessageID, true);
            
            }
            else if (mccRecord.Parser.IsAgentRingingEvent)
            {
                this.SetRingingPegCount(mccRecord.Parser.MessageID, true);
            
            }
            else if (mccRecord.Parser.IsAgentHoldEvent || mccRecord.Parser.IsAgentEmailParkEvent)
            {
                this.SetHoldPegCount(mccRecord.Parser.MessageID, true);
            }

            // The shift is credited before the interval, and the interval step runs even when no
            // shift is open.
            if (this.MCCCurrentShift != null)
                this.MCCCurrentShift.CreditRecord(record);

            IntervalData interval = null;
            // Queue-answered events go to the interval of their answer time. All other events go
            // to the interval of their record time.
            if (mccRecord.Parser.IsQueueAnsweredEvent)
            {
                interval = this.MCCShiftIntervalData.GetCreateInterval(mccRecord.Parser.AnsweredTime, false);
            }
            else
            {
                interval = this.MCCShiftIntervalData.GetCreateInterval(mccRecord.Parser.RecordTime, false);
            }
            if (interval != null)
                interval.CreditInterval(record);
 
            return true;
        }

        public void SetAnswerPegCount(string msgID, bool pegCount)
        {
            this.SetPegCount(m_ACDPegCounts, msgID, pegCount);
        }

        public bool GetAnswerPegCount(string msgID)
        {
            return this.GetPegCount(m_ACDPegCounts, msgID);
        }

        public bool GetRingingPegCount(string msgID)
        {
            return this.GetPegCount(m_RingingPegCounts, msgID);
        }

        public void SetRingingPegCount(string msgID, bool pegCount)
        {
            this.SetPegCount(m_RingingPegCounts, msgID, pegCount);
        }

        public bool GetHoldPegCount(string msgID)
        {
            return this.GetPegCount(m_HoldPegCounts, msgID);
        }

        public void SetHoldPegCount(string msgID, bool pegCount)
        {
            this.SetPegCount(m_HoldPegCounts, msgID, pegCount);
        }

        public int GetACDDuration(string msgID)
        {
            // Unknown message IDs read as 0 seconds.
            if (m_ACDDurations.ContainsKey(msgID))
            {
                return m_ACDDurations[msgID];
            }
            else
            {
                return 0;
            }
        }

        public void AddACDDuration(string msgID, int duration)
        {
            // Durations accumulate. Adding 30 and then 45 for one ID stores 75.
            if (m_ACDDurations.ContainsKey(msgID))
                m_ACDDurations[msgID] += duration;
            else
                m_ACDDurations.Add(msgID, duration);
        }

        public void RemoveACDDuration(string msgID)
        {
            // Removing an absent ID does nothing.
            if (this.m_ACDDurations.ContainsKey(msgID))
                this.m_ACDDurations.Remove(msgID);
        }

        public override void SetMKB(bool pegMKB)
        {
            // A false argument leaves an existing make-busy peg as it is. Time is still credited,
            // without forcing.
            if (pegMKB)
                this.MKBPegCount = true;

            if (Agent.StatisticManager != null)
            {
                UpdateShift(Agent.StatisticManager.GetACDTimeByMedia(Agent.GetMediaID()), false);
            }
        }

        public override void RemoveMKB()
        {
            // Time is credited while the flag is still set, and the flag is cleared afterwards.
            // The same order is used by RemoveDND and RemoveWorkTimer.
            if (Agent.StatisticManager != null)
            {
                UpdateShift(Agent.StatisticManager.GetACDTimeByMedia(Agent.GetMediaID()));
            }
            this.MKBPegCount = false;
        }

        public void SetDND(bool changingCode)
        {
            // A code change during do-not-disturb credits time but does not peg again.
            if (!changingCode)
                this.DNDPegCount = true;

            if (Agent.StatisticManager != null)
            {
                UpdateShift(Agent.StatisticManager.GetACDTimeByMedia(Agent.GetMediaID()));
            }
        }

        public override void RemoveDND()
        {
            if (Agent.StatisticManager != null)
            {
                UpdateShift(Agent.StatisticManager.GetACDTimeByMedia(Agent.GetMediaID()));
            }
            this.DNDPegCount = false;
        }

        internal void SetWorkTimer()
        {
            // The flag is set before crediting, the reverse of RemoveWorkTimer.
            WorkTimerPegCount = true;
            if (Agent.StatisticManager != null)
            {
                UpdateShift(Agent.StatisticManager.GetACDTimeByMedia(Agent.GetMediaID()));
            }
        }
        internal void RemoveWorkTimer()
        {
            if (Agent.StatisticManager != null)
            {
                UpdateShift(Agent.StatisticManager.GetACDTimeByMedia(Agent.GetMediaID()));
            }
            WorkTimerPegCount = false;
        }

        public override void Login(DateTime loginTime)
        {
            // If there is already a shift in progress, log it out at loginTime.
            if (null != CurrentShift)
            {
                // The open shift is closed at the new login time with a full logout, which also
                // clears the make-busy and DND flags.
                this.Logout(loginTime, false);
                
            }

            IMedia media = null;
            if (this.Agent != null)
                media = this.Agent.MediaServer;

            // Without a media server the shift type cannot be chosen, so login fails.
            if (media == null)
                throw new NullReferenceException("Device media server cast failed");

            switch (media.NodeType)
            {
                case NodeTypes.MCCEmail:
                    this.CurrentShift = new MCCEmailAgentShift(loginTime, this);
                    if (Logger.ShouldLog(Level.detail))
                        Logger.Log(Level.detail, "MCCAgentShifts.Login(), creating shift for Email Agent: {0}, login time: {1}", this.Agent.Name, loginTime.ToString());
                    break;
                case NodeTypes.MCCOpenMedia:
                    this.CurrentShift = new MCCOpenMediaAgentshift(loginTime, this);
                    if (Logger.ShouldLog(Level.detail))
                        Logger.Log(Level.detail, "MCCAgentShifts.Login(), creating shift for OpenMedia Agent {0}: , login time: {1}", this.Agent.Name, loginTime.ToString());
                    break;
                case NodeTypes.MCCWebChat:
                    if (Logger.ShouldLog(Level.detail))
                        Logger.Log(Level.detail, "MCCAgentShifts.Login(), creating shift for Chat Agent {0}: , login time: {1}", this.Agent.Name, loginTime.ToString());
                    this.CurrentShift = new MCCChatAgentShift(loginTime, this);
                    break;
                case NodeTypes.MCCSms:
                    this.CurrentShift = new MCCSMSAgentShift(loginTime, this);
                    if (Logger.ShouldLog(Level.detail))
                        Logger.Log(Level.detail, "MCCAgentShifts.Login(), creating shift for SMS Agent {0}: , login time: {1}", this.Agent.Name, loginTime.ToString());
                    break;
                default:
                    // Any non-MCC media type aborts the login after the previous shift was already
                    // closed.
                    throw new ArgumentOutOfRangeException("media.NodeType", media.NodeType, "Unknown MCC Media Type");
            }

            // The login is counted in both the new shift and the interval that contains loginTime.
            this.MCCCurrentShift.LogInsThisInterval++;

            MCCAgentByPeriodData data = this.MCCShiftIntervalData.GetCreateShiftInterval(loginTime);
            if (data != null)
            {
                data.LogInsThisInterval++;
            }

            // Only the first login of the day is recorded in the day totals.
            if (this.ShiftDayTotals.Login == DateTime.MinValue)
            {
                this.ShiftDayTotals.Login = loginTime;
            }

            // Forced crediting so the shift and day totals start at the login instant.
            UpdateShift(loginTime, true);
        }

        /// <summary>Processes a LOGOUT event.
        /// </summary>
        public void Logout(DateTime logoutTime, bool beforeMidnightLogout)
        {
            // The logout is counted in the interval even when no shift is open.
            MCCAgentByPeriodData data = this.MCCShiftIntervalData.GetCreateShiftInterval(logoutTime);
            if (data != null)
            {
                data.LogOutsThisInterval++;
            }

            if (null != this.MCCCurrentShift)
            {
                this.MCCCurrentShift.LogOutsThisInterval++;

                UpdateShift(logoutTime, true);                

                // The closed shift stays in Shifts until Flush removes it after its date has
                // passed.
                this.Shifts.Add(this.CurrentShift);
            }

            // A midnight split keeps the make-busy, DND and answer flags so they carry into the
            // new day's shift.
            if (!beforeMidnightLogout)
            {
                this.MKBPegCount = false;
                this.DNDPegCount = false;

                // Answer peg flags are cleared only when no messages remain in the inbox, so
                // messages still being handled keep their flags.
                if (this.Agent.Inbox.Items.Count == 0)
                {
                    this.m_ACDPegCounts.Clear();
                }
            }

            // Set current shift to null
            CurrentShift = null;
        }

        public void AgentMsgChanged(MCCAgentMsgState msg)
        {
            // The three-argument UpdateShift forces crediting and passes the message ID along.
            if (this.Agent.StatisticManager != null)
                UpdateShift(this.Agent.StatisticManager.GetACDTimeByMedia(this.Agent.GetMediaID()), msg.MessageID);

            // Only the answer and hold flags are reset. Ringing flags stay.
            if (msg.IsIdle)
            {
                // The AgentMsg is now idle, so reset the peg counts
                this.SetAnswerPegCount(msg.MessageID, false);
                this.SetHoldPegCount(msg.MessageID, false);
            }
        }

        public override void Flush()
        {
            if (MCCCurrentShift != null)
                MCCCurrentShift.Flush();

            // Without a statistic manager the time is MinValue, so no shift date is earlier and
            // nothing is removed below.
            DateTime currentTime = this.Agent.StatisticManager != null ? this.Agent.StatisticManager.GetACDTimeByMedia(m_Agent.MediaServer.ID) : DateTime.MinValue;

            List<AgentShift> tmpShifts = new List<AgentShift>();
            foreach (AgentShift shift in this.Shifts)
            {
                if (null != shift)
                {
                    shift.Flush();


                    // Do not flush any shifts that are greater than or = to the current date
                    if ((shift.LastCreditedTime.Date < currentTime.Date) && (shift.Login.Date < currentTime.Date) && (shift.Logout.Date < currentTime.Date))
                    {
                        // A shift is dropped only when its login, logout and last credit all fall
                        // before the current ACD date. A shift that ended yesterday goes, and one
                        // touching today stays.
                        tmpShifts.Add(shift);
                    }
                }
                else
                {
                    // Null entries are only logged and stay in the list.
                    if (Logger.ShouldLog(Level.error))
                    {
                        LogShiftDetails("MCCAgentShifts::Flush()");
                    }
                }
            }

            // Removal happens in a second loop because changing Shifts inside the first foreach
            // would throw.
            foreach (AgentShift shift in tmpShifts)
            {
                this.Shifts.Remove(shift);
            }

            if (MCCShiftIntervalData != null)
            {
                // Intervals are flushed up to the current ACD time, which needs the statistic
                // manager.
                if (this.Agent.StatisticManager != null)
                    MCCShiftIntervalData.Flush(currentTime);
            }
        }

        public override void ResetStats()
        {
            if (this.Agent.StatisticManager != null)
            {
                // Interval data is reset only when a statistic manager gives the current ACD time.
                // The shifts, day totals and flag dictionaries are reset regardless.
                this.MCCShiftIntervalData.ResetStats(this.Agent.StatisticManager.GetACDTimeByMedia(Agent.GetMediaID()));
            }

            this.ShiftDayTotals.ResetStats();
            this.Shifts.Clear();

            OverridingState = 0;
            this.CurrentShift = null;

            this.m_ACDPegCounts.Clear();
            this.m_HoldPegCounts.Clear();
            this.m_RingingPegCounts.Clear();
            this.m_ACDDurations.Clear();
        }

        public override void ACDDateChanged()
        {
            if ( this.CurrentShift != null)
            {
                bool is24HourEnabled = false;

                MediaServer ms = this.Agent.MediaServer;
                if (ms != null) is24HourEnabled = ms.Is24HourEnabled; 

                if (is24HourEnabled)
                {
                    // A shift that has never been credited is left open.
                    if (DateTime.MinValue != this.CurrentShift.LastCreditedTime)
                    {
                        // Splits at 23:59:59 of the last credited day. Last credit at 22:10 on day
                        // N and ACD time 00:00:05 on day N+1 give a logout at N 23:59:59 and a
                        // login at N+1 00:00:00.
                        DateTime logoutTime = new DateTime(this.CurrentShift.LastCreditedTime.Year, this.CurrentShift.LastCreditedTime.Month, this.CurrentShift.LastCreditedTime.Day, 23, 59, 59);
                        this.Logout(logoutTime, true);

                        DateTime acdTime = this.Agent.StatisticManager.GetACDTimeByMedia( m_Agent.MediaServer.ID );
                        // Only the day-of-month is compared. When it is equal, the shift is closed
                        // and no new one is opened.
                        if (acdTime.Day != logoutTime.Day)
                        {
                            DateTime loginTime = new DateTime(acdTime.Year, acdTime.Month, acdTime.Day, 0, 0, 0);
                            // Logout has already nulled CurrentShift, so Login does not close
                            // anything a second time.
                            this.Login(loginTime);
                        }
                    }
                }
                else
                {
                    // Without 24-hour mode the shift simply ends at its last credit, and flags are
                    // cleared as in a normal logout.
                    if (DateTime.MinValue != this.CurrentShift.LastCreditedTime)
                        this.Logout(this.CurrentShift.LastCreditedTime, false);
                }
            }

            // Day totals are reset on every date change, whether or not a shift was open.
            ShiftDayTotals.ResetStats();
        }

        public override void UpdateShift(DateTime time)
        {
            // Not forced, like the one-argument calls in the make-busy, DND and work-timer
            // handlers.
            this.UpdateShift(time, false);
        }

        public override void UpdateShift(DateTime time, bool forceUpdate)
        {
            // No message ID is attached.
            this.UpdateShift(time, string.Empty, forceUpdate);
        }

        protected void UpdateShift(DateTime time, string msgID)
        {
            // Always forces crediting.
            this.UpdateShift(time, msgID, true);
        }

        protected void UpdateShift(DateTime time, string msgID, bool forceUpdate)
        {
            // Day totals are credited first, then the current shift if one is open.
            MCCShiftDayTotals.CreditShift(time, msgID, forceUpdate);

            if (MCCCurrentShift != null)
                MCCCurrentShift.CreditShift(time, msgID, forceUpdate);
        }

        private bool GetPegCount(Dictionary<string, bool> dic, string msgID)
        {
            // A missing entry reads as true for a non-empty ID and false for an empty one.
            if (dic.ContainsKey(msgID))
            {
                return dic[msgID];
            }
            else
            {
                // The value doesn't exist in the dictionary.  In this case
                // we would want to do the action.
                return !string.IsNullOrEmpty(msgID);
            }
        }

        private void SetPegCount(Dictionary<string, bool> dic, string msgID, bool pegCount)
        {
            // Adds the entry or overwrites it, so a duplicate ID never throws.
            if (dic.ContainsKey(msgID))
            {
                dic[msgID] = pegCount;
            }
            else
            {
                dic.Add(msgID, pegCount);
            }
        }
    }
}
