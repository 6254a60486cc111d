/*
 * Holds the latest employee adherence snapshot: the in-adherence flag, ACD state, reason code,
 * time event id and type, and actual start. Each Credit overwrites all of it and Reset clears it.
 * Every change advances a running dirty counter that readers can compare between reads. Valid
 * always reads true and ignores sets.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Adherence;

namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee
{
    public class StatisticsEmployeeAdherenceData : IData
    {
        protected bool m_IsDirty;
        /// <summary>
        /// Starts at -1, so the first change brings it to 0.
        /// </summary>
        protected long m_rtDirtyCount = -1;
        protected bool m_isInAdherence = false;
        protected int m_acdState = 0;
        protected Guid m_reasonCode = Guid.Empty;
        protected Guid m_timeEventID = Guid.Empty;
        protected int m_timeEventType = 0; 
        protected DateTime m_actualStart = DateTime.MinValue;

        #region IData Members

        public bool Dirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                m_IsDirty = value;
                if (value == true)
                {
                    // At long.MaxValue the counter goes back to -1, so the increment gives 0
                    // instead of wrapping to long.MinValue.
                    if (long.MaxValue == this.rtDirtyCount)
                    {
                        m_rtDirtyCount = -1;
                    }
                    System.Threading.Interlocked.Increment(ref m_rtDirtyCount);
                }
            }
        }

        /// <summary>
        /// Chnages will take place in Credit, save instantly.
        /// </summary>
        /// <returns></returns>
        public bool Flush()
        {
            return true;
        }

        public DataTypes Type
        {
            get { return DataTypes.EmployeeAdherence; }
        }

        public bool Valid
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Returns the ongoing dirty count of the employeeAdherence
        /// See IData.rtDirtyCount
        /// </summary>
        public long rtDirtyCount
        {
            get { return this.m_rtDirtyCount; }
        }

        #endregion
        #region Public

        public bool IsInAdherence
        {
            get { return this.m_isInAdherence; }
        }

        public int ACDState
        {
            get { return this.m_acdState; }
        }

        public Guid ReasonCode
        {
            get { return this.m_reasonCode; }
        }

        public Guid TimeEventID
        {
            get { return this.m_timeEventID; }
        }

        public int TimeEventType
        {
            get { return this.m_timeEventType; }
        }

        public DateTime ActualStart
        {
            get { return this.m_actualStart; }
        }

        public void Reset()
        {
            this.m_isInAdherence = false;
            this.m_acdState = 0;
            this.m_reasonCode = Guid.Empty;
            this.m_timeEventID = Guid.Empty;
            this.m_timeEventType = 0;
            this.m_actualStart = DateTime.MinValue;
            // Set after every field is cleared, so the counter advances once per reset.
            this.Dirty = true;
        }

        public void Credit(EmployeeAdherenceChangedEventArg e)
        {
            this.m_isInAdherence = e.InAdherence;
            this.m_acdState = (int)e.ACDState;
            // The reason code is taken from the event's make-busy code.
            this.m_reasonCode = e.MakeBusyCode;
            this.m_timeEventID = e.TimeEventID;
            // The byte cast keeps only the low eight bits, so a type value of 256 would be stored
            // as 0.
            this.m_timeEventType = (byte)e.TimeEventType;
            this.m_actualStart = e.TimeEventActualStart;
            this.Dirty = true;
        }

        #endregion
    }
}
