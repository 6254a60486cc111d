/*
 * Holds the running totals for one call type within an interval: call count, talk seconds, billed
 * seconds, cost, marked-up cost and marked-up seconds. Setting Count, DurationSecs, BilledSecs,
 * Cost or MarkedUpCost raises Dirty. IntervalData.CostInterval updates these with +=, so each
 * increment marks the entry as changed. Nothing here clears Dirty; it stays true until a caller
 * sets it false.
 */
using jaltaRen.BAL.DataAnalysis.CallAccounting;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public class CostedData
    {
        private int m_Count;
        private int m_DurationSecs;
        private int m_BilledSecs;
        private double m_CostData;
        private double m_MarkedUpCost;
        private int m_MarkedUpSeconds;
        private CostingCallType m_CostedType;
        private bool m_Dirty;

        public int Count
        {
            get
            {
                return m_Count;
            }
            set
            {
                m_Count = value;
                Dirty = true;
            }
        }

        public int DurationSecs
        {
            get
            {
                return m_DurationSecs;
            }
            set
            {
                m_DurationSecs = value;
                Dirty = true;
            }
        }

        public int BilledSecs
        {
            get
            {
                return m_BilledSecs;
            }
            set
            {
                m_BilledSecs = value;
                Dirty = true;
            }
        }

        public double Cost
        {
            get
            {
                return m_CostData;
            }
            set
            {
                m_CostData = value;
                Dirty = true;
            }
        }

        public double MarkedUpCost
        {
            get
            {
                return m_MarkedUpCost;
            }
            set
            {
                m_MarkedUpCost = value;
                Dirty = true;
            }
        }

        public int MarkedUpSeconds
        {
            get
            {
                return m_MarkedUpSeconds;
            }
            // Unlike the totals above, assigning this leaves Dirty unchanged.
            set
            {
                m_MarkedUpSeconds = value;
            }
        }

        public CostingCallType CostedType
        {
            get
            {
                return m_CostedType;
            }
            // Changing the type leaves Dirty unchanged and does not re-key a dictionary entry that
            // already holds this object under its old type.
            set
            {
                m_CostedType = value;
            }
        }

        public bool Dirty
        {
            get
            {
                return m_Dirty;
            }
            set
            {
                m_Dirty = value;
            }
        }

        /// <summary>
        /// Totals start at zero and Dirty starts false; only the call type is supplied.
        /// </summary>
        public CostedData(CostingCallType costedType)
        {
            m_CostedType = costedType;
        }
    }
}
