/*
 * Keeps one calendar day of totals for an employee: first login, last logout and ACD counts per
 * media. Values belong to the day of the last change. When that day has passed, the getters report
 * zeros, and the next Dirty set clears the stored values before the new one is written. Load
 * points every agent's shift day totals at this object across all six media, and UnLoad clears
 * them. CreditState records login and logout from an agent's overriding state.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;
using Employee = jaltaRen.BAL.DataAnalysis.Devices.Employee;

namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee
{
    public class StatisticsEmployeeShiftDayTotals : IData
    {
        private bool mIsDirty;
        /// <summary>
        /// MinValue means no change yet, which turns off both the day rollover and the earlier-day
        /// check.
        /// </summary>
        private DateTime mLastDirtyTime;

        private DateTime mLogin;
        private DateTime mLogout;
        private int mACDCountVoice;
        private int mACDCountEmail;
        private int mACDCountChat;
        private int mACDCountOpenMedia;
        private int mACDCountSMS;
        private long mRtDirtyCount = -1;

        #region IData Members

        public DataTypes Type
        {
            get { return DataTypes.EmployeeShiftDayTotals; }
        }

        public DateTime Login
        {
            get { return this.IsFromEarlierDay ? DateTime.MinValue : mLogin; }
            // Dirty is set before the field is stored, so a day rollover reset inside Dirty runs
            // first and the new value survives. For example, if the last change was yesterday,
            // setting Login to 09:00 clears everything, then stores 09:00.
            private set { this.Dirty = true; this.mLogin = value; }
        }

        public DateTime Logout
        {
            get { return this.IsFromEarlierDay ? DateTime.MinValue : mLogout; }
            private set { this.Dirty = true; this.mLogout = value; }
        }

        public int ACDCountVoice
        {
            get { return this.IsFromEarlierDay ? 0 : mACDCountVoice; }
            // On the first change of a new day, an increment reads 0 through the getter; the
            // setter then triggers the reset and stores 1.
            set
            {
                this.Dirty = true;
                this.mACDCountVoice = value;
            }
        }

        public int ACDCountEmail
        {
            get { return this.IsFromEarlierDay ? 0 : mACDCountEmail; }
            set
            {
                this.Dirty = true;
                this.mACDCountEmail = value;
            }
        }

        public int ACDCountChat
        {
            get { return this.IsFromEarlierDay ? 0 : mACDCountChat; }
            set
            {
                this.Dirty = true;
                this.mACDCountChat = value;

            }
        }

        public int ACDCountOpenMedia
        {
            get { return this.IsFromEarlierDay ? 0 : mACDCountOpenMedia; }
            set
            {
                this.Dirty = true;
                this.mACDCountOpenMedia = value;

            }
        }

        public int ACDCountSMS
        {
            get { return this.IsFromEarlierDay ? 0 : mACDCountSMS; }
            set
            {
                this.Dirty = true;
                this.mACDCountSMS = value;
            }
        }

        /// <summary>
        /// True when the values were last changed on an earlier calendar day. They then read as
        /// cleared, since the next change resets them before the new value is stored.
        /// </summary>
        private bool IsFromEarlierDay
        {
            // Uses local DateTime.Now, so the day boundary is local midnight.
            get { return this.mLastDirtyTime != DateTime.MinValue && DateTime.Now.Date != this.mLastDirtyTime.Date; }
        }

        /// <summary>
        /// Dirty flag set and reset smartly
        /// </summary>
        public bool Dirty
        {
            get
            {
                return this.mIsDirty;
            }
            set
            {
                this.mIsDirty = value;
                if (value == true)
                {

                    // At long.MaxValue the counter goes back to -1, so the increment gives 0
                    // instead of wrapping.
                    if (long.MaxValue == this.rtDirtyCount)
                    {
                        this.mRtDirtyCount = -1; //since Interlocked.Increment expects parameter byRef, this need to be a field
                    }
                    System.Threading.Interlocked.Increment(ref this.mRtDirtyCount);

                    // A change on a later day than the previous change clears all totals first.
                    if (this.mLastDirtyTime != DateTime.MinValue)
                    {
                        if (DateTime.Now.Date != this.mLastDirtyTime.Date)
                        {
                            //Reset all!;
                            this.ResetStats();
                        }
                    }
                    // Every change moves the last-change time to now.
                    this.mLastDirtyTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// The ongoing dirty count of the EmployeeShiftDay totals
        /// Once the dirty method is true this value startes counting for every corosponding dirty method incresing variable by 1
        /// </summary>
        public long rtDirtyCount
        {
            get
            {
                return this.mRtDirtyCount;
            }
        }

        

        public bool Flush()
        {
            return true;
        }

        public void Load(Employee employeeStats)
        {
            this.bindToAgents(employeeStats, true);
        }

        public void UnLoad(Employee employeeStats)
        {
            this.bindToAgents(employeeStats, false);
        }

        /// <summary>
        /// Fields are cleared directly, not through the setters. The last-change time is set to now
        /// before Dirty, so the Dirty setter sees today and does not call ResetStats again.
        /// </summary>
        public void ResetStats()
        {
            lock (this)
            {
                this.mLogin = DateTime.MinValue;
                this.mLogout = DateTime.MinValue;
                this.mACDCountChat = 0;
                this.mACDCountEmail = 0;
                this.mACDCountOpenMedia = 0;
                this.mACDCountSMS = 0;
                this.mACDCountVoice = 0;
            }

            this.mLastDirtyTime = DateTime.Now;
            this.Dirty = true;
        }

        #endregion

        /// <summary>
        /// Login is recorded only while it reads MinValue, which includes a login from an earlier
        /// day, so the first login of the day is kept. Each LoggedOut overwrites Logout, so the
        /// last logout wins. Other states are ignored.
        /// </summary>
        internal void CreditState(Agent agent, DateTime time)
        {
            AgentStates newState = agent.GetOverridingState();

            if ((newState == AgentStates.LoggedIn) && (this.Login == DateTime.MinValue))
            {
                this.Login = time;
            }
            else if (newState == AgentStates.LoggedOut)
            {
                this.Logout = time;
            }
        }

        /// <summary>
        /// Attaches this object to the agent's shift day totals, or detaches it by setting null.
        /// </summary>
        private void bindstat(Agent a, bool set)
        {
            if (set)
            {
                a.shifts.ShiftDayTotals.EmployeeShiftDay = this;
            }
            else
            {
                a.shifts.ShiftDayTotals.EmployeeShiftDay = null;
            }
        }

        /// <summary>
        /// Covers all six media collections; Load and UnLoad differ only in the set flag.
        /// </summary>
        private void bindToAgents(Employee employeeStats, bool set)
        {
            foreach (Agent myAgent in employeeStats.VoiceAgents.Values)
            {
                this.bindstat(myAgent, set);
            }

            foreach (Agent myAgent in employeeStats.EmailAgents.Values)
            {
                this.bindstat(myAgent, set);
            }

            foreach (Agent myAgent in employeeStats.ChatAgents.Values)
            {
                this.bindstat(myAgent, set);
            }

            foreach (Agent myAgent in employeeStats.OpenMediaAgents.Values)
            {
                this.bindstat(myAgent, set);
            }

            foreach (Agent myAgent in employeeStats.SMSAgents.Values)
            {
                this.bindstat(myAgent, set);
            }

            foreach (Agent myAgent in employeeStats.SIPAgents.Values)
            {
                this.bindstat(myAgent, set);
            }
        }
    }
}
