/*
 * Holds one agent group's running counts and durations per activity kind, plus an occupancy
 * figure, in plain integer fields. Every property setter stores the value and then sets Dirty to
 * true. Setting Dirty to true also advances rtDirtyCount, which lets a reader see whether anything
 * has changed since it last looked. ResetStats zeroes all figures at once and marks the object
 * dirty a single time. The constructor ties the totals to a non-null group, and AgentGroup can be
 * replaced later.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public class AgentGrpTotals : IData
    {
        /// <summary>
        /// Raw totals behind the public properties. The fields are written directly only by
        /// ResetStats; every other change goes through a setter so that it also marks the object
        /// dirty.
        /// </summary>
        private int m_DNDCount;
        private int m_MkBCount;
        private int m_ACDCount;
        private int m_ShortACDCount;
        private int m_HoldACDCount;
        private int m_NonACDCount;
        private int m_HoldNonACDCount;
        private int m_OutCount;
        private int m_OutHoldCount;
        private int m_ShiftDuration;
        private int m_DNDDuration;
        private int m_MkBDuration;
        private int m_WkTDuration;
        private int m_ACDDuration;
        private int m_HoldACDDuration;
        private int m_NonACDDuration;
        private int m_HoldNonACDDuration;
        private int m_OutDuration;
        private int m_HoldOutDuration;
        private int m_Occupancy;

        /// <summary>
        /// Set by the constructor and the AgentGroup setter. ResetStats leaves it as it is.
        /// </summary>
        protected AgentGrp m_AgentGroup;
        protected System.Collections.Hashtable m_VoiceAgentShifts;
        protected bool m_IsDirty;

        /// <summary>
        /// Assigning a group marks the totals dirty, just as a change to a statistic does.
        /// </summary>
        public AgentGrp AgentGroup
        {
            get => this.m_AgentGroup;
            set
            {
                this.m_AgentGroup = value;
                this.Dirty = true;
            }
        }

        public int WkTDuration
        {
            get => this.m_WkTDuration;
            set
            {
                this.m_WkTDuration = value;
                this.Dirty = true;
            }
        }

        public int DNDDuration
        {
            get => this.m_DNDDuration;
            set
            {
                this.m_DNDDuration = value;
                this.Dirty = true;
            }
        }

        public int NonACDCount
        {
            get => this.m_NonACDCount;
            set
            {
                this.m_NonACDCount = value;
                this.Dirty = true;
            }
        }

        public int HoldNonACDCount
        {
            get => this.m_HoldNonACDCount;
            set
            {
                this.m_HoldNonACDCount = value;
                this.Dirty = true;
            }
        }

        public int HoldACDDuration
        {
            get => this.m_HoldACDDuration;
            set
            {
                this.m_HoldACDDuration = value;
                this.Dirty = true;
            }
        }

        public int OutDuration
        {
            get => this.m_OutDuration;
            set
            {
                this.m_OutDuration = value;
                this.Dirty = true;
            }
        }

        public int HoldOutDuration
        {
            get => this.m_HoldOutDuration;
            set
            {
                this.m_HoldOutDuration = value;
                this.Dirty = true;
            }
        }

        public int DNDCount
        {
            get => this.m_DNDCount;
            set
            {
                this.m_DNDCount = value;
                this.Dirty = true;
            }
        }

        /// <summary>
        /// This property reads and writes m_OutHoldCount.
        /// </summary>
        public int HoldOutCount
        {
            get => this.m_OutHoldCount;
            set
            {
                this.m_OutHoldCount = value;
                this.Dirty = true;
            }
        }

        public int ShortACDCount
        {
            get => this.m_ShortACDCount;
            set
            {
                this.m_ShortACDCount = value;
                this.Dirty = true;
            }
        }

        public int MkBCount
        {
            get => this.m_MkBCount;
            set
            {
                this.m_MkBCount = value;
                this.Dirty = true;
            }
        }

        public int HoldNonACDDuration
        {
            get => this.m_HoldNonACDDuration;
            set
            {
                this.m_HoldNonACDDuration = value;
                this.Dirty = true;
            }
        }

        public int HoldACDCount
        {
            get => this.m_HoldACDCount;
            set
            {
                this.m_HoldACDCount = value;
                this.Dirty = true;
            }
        }

        public int NonACDDuration
        {
            get => this.m_NonACDDuration;
            set
            {
                this.m_NonACDDuration = value;
                this.Dirty = true;
            }
        }

        public int ACDDuration
        {
            get => this.m_ACDDuration;
            set
            {
                this.m_ACDDuration = value;
                this.Dirty = true;
            }
        }

        public int ShiftDuration
        {
            get => this.m_ShiftDuration;
            set
            {
                this.m_ShiftDuration = value;
                this.Dirty = true;
            }
        }

        public int OutCount
        {
            get => this.m_OutCount;
            set
            {
                this.m_OutCount = value;
                this.Dirty = true;
            }
        }

        public int ACDCount
        {
            get => this.m_ACDCount;
            set
            {
                this.m_ACDCount = value;
                this.Dirty = true;
            }
        }

        public int MkBDuration
        {
            get => this.m_MkBDuration;
            set
            {
                this.m_MkBDuration = value;
                this.Dirty = true;
            }
        }

        public int Occupancy
        {
            get => this.m_Occupancy;
            set
            {
                this.m_Occupancy = value;
                this.Dirty = true;
            }
        }

        /// <summary>
        /// Setting false only clears the flag. Setting true bumps rtDirtyCount every time, even
        /// when the flag was already true, so the counter counts change events rather than state
        /// flips.
        /// </summary>
        public bool Dirty
        {
            get => this.m_IsDirty;
            set
            {
                this.m_IsDirty = value;
                if (value)
                {
                    // When the counter has reached long.MaxValue it is set to -1, so the increment
                    // below gives 0 instead of overflowing to long.MinValue.
                    if (long.MaxValue == this.rtDirtyCount)
                        this.m_rtDirtyCount = -1L;
                    // The counter starts at -1, so the first time the object is dirtied it reads
                    // 0, the next time 1, and so on.
                    System.Threading.Interlocked.Increment(ref this.m_rtDirtyCount);
                }
            }
        }

        /// <summary>
        /// Stays at -1 until Dirty is first set to true. The constructor assigns the group field
        /// directly and never touches the counter.
        /// </summary>
        public long rtDirtyCount => this.m_rtDirtyCount;

        /// <summary>
        /// Always reports true, and assignments to it are ignored.
        /// </summary>
        public bool Valid
        {
            get => true;
            set
            {
            }
        }

        public DataTypes Type => DataTypes.AgentGroupTotals;

        /// <summary>
        /// A start value of -1 makes the first increment in the Dirty setter produce 0.
        /// </summary>
        protected long m_rtDirtyCount = -1L;

        /// <summary>
        /// A null group throws ArgumentNullException. The object starts with every total at 0 and
        /// with Dirty false.
        /// </summary>
        public AgentGrpTotals(AgentGrp agentGrp)
        {
            if (agentGrp == null)
                throw new ArgumentNullException("agentGrp");
            this.m_AgentGroup = agentGrp;
        }

        /// <summary>
        /// Returns true and leaves the Dirty flag and rtDirtyCount unchanged.
        /// </summary>
        public bool Flush() => true;
        /// <summary>
        /// Zeroes all twenty statistic fields directly, without going through their setters, and
        /// then raises Dirty once. A reset therefore advances rtDirtyCount by exactly 1 instead of
        /// 20.
        /// </summary>
        public void ResetStats()
        {
            this.m_DNDCount = 0;
            this.m_MkBCount = 0;
            this.m_ACDCount = 0;
            this.m_ShortACDCount = 0;
            this.m_HoldACDCount = 0;
            this.m_NonACDCount = 0;
            this.m_HoldNonACDCount = 0;
            this.m_OutCount = 0;
            this.m_OutHoldCount = 0;
            this.m_ShiftDuration = 0;
            this.m_DNDDuration = 0;
            this.m_MkBDuration = 0;
            this.m_WkTDuration = 0;
            this.m_ACDDuration = 0;
            this.m_HoldACDDuration = 0;
            this.m_NonACDDuration = 0;
            this.m_HoldNonACDDuration = 0;
            this.m_OutDuration = 0;
            this.m_HoldOutDuration = 0;
            this.m_Occupancy = 0;
            this.Dirty = true;
        }
    }
}
