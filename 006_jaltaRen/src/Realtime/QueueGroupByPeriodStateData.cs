/*
 * Holds per-interval statistics for a queue group as a state-data object of kind
 * QueueGroupByPeriod: answer, abandon, interflow, requeue and service counts, answer-by buckets,
 * and average and total times. Values are only stored and returned; nothing here computes one from
 * another, and ToString derives an offered figure for logging.
 */
using System;

namespace jaltaRen.Realtime
{
    public class QueueGroupByPeriodStateData : BaseStateData
    {
        /// <summary>
        /// These three totals are auto-properties and default to TimeSpan.Zero, the same starting
        /// value as the explicit backing fields below.
        /// </summary>
        public TimeSpan TotalWorktimer { get; set; }

        public TimeSpan TotalMakeBusy { get; set;  }

        public TimeSpan TotalOccupancy { get; set;  }

        /// <summary>
        /// Counts are short, so they hold -32768 to 32767; the percentage and interval are sbyte,
        /// so they hold -128 to 127, and a caller must cast a wider value down to fit.
        /// </summary>
        protected sbyte m_ansPerc = 0;
        protected short m_ansCount = 0;
        protected short m_abdCount = 0;
        protected TimeSpan m_avgTTAbd = TimeSpan.Zero;
        protected TimeSpan m_avgTTAns = TimeSpan.Zero;
        protected TimeSpan m_avgTTInt = TimeSpan.Zero;
        protected sbyte m_dayOfWeek = 0;
        protected short m_ansBy1Count = 0;
        protected short m_ansBy2Count = 0;
        protected short m_ansBy3Count = 0;
        protected short m_ansBy4Count = 0;
        protected short m_interflowCount = 0;
        protected sbyte m_interval = 0;
        protected short m_requeueCount = 0;
        protected short m_serviceCount = 0;
        protected short m_shortAbandonCount = 0;
        protected TimeSpan m_totalTalk = TimeSpan.Zero;
        protected TimeSpan m_avgTalk = TimeSpan.Zero;

        /// <summary>
        /// Chains to the three-argument constructor with DateTime.MinValue for both interval
        /// bounds.
        /// </summary>
        public QueueGroupByPeriodStateData(Guid pKey)
            : this(pKey, DateTime.MinValue, DateTime.MinValue)
        {}

        public QueueGroupByPeriodStateData(Guid pKey, DateTime intStart, DateTime intEnd)
            : base(pKey, StateDataType.QueueGroupByPeriod)
        {
        }

        /// <summary>
        /// Stored as sbyte, so any whole percentage from 0 to 100 fits.
        /// </summary>
        public sbyte AnswerPercentage
        {
            get { return m_ansPerc; }
            set { m_ansPerc = value; }
        }

        public short AnswerCount
        {
            get { return m_ansCount; }
            set { m_ansCount = value; }
        }

        public TimeSpan AvgTTAbandon
        {
            get { return m_avgTTAbd; }
            set { m_avgTTAbd = value; }
        }

        public TimeSpan AvgTTAnswer
        {
            get { return m_avgTTAns; }
            set { m_avgTTAns = value; }
        }

        public TimeSpan AvgTTInterflow
        {
            get { return m_avgTTInt; }
            set { m_avgTTInt = value; }
        }

        public short InterflowCount
        {
            get { return m_interflowCount; }
            set { m_interflowCount = value; }
        }

        public sbyte Interval
        {
            get { return m_interval; }
            set { m_interval = value; }
        }

        public short RequeueCount
        {
            get { return m_requeueCount; }
            set { m_requeueCount = value; }
        }

        public short ServiceCount
        {
            get { return m_serviceCount; }
            set { m_serviceCount = value; }
        }

        public short ShortAbandonCount
        {
            get { return m_shortAbandonCount; }
            set { m_shortAbandonCount = value; }
        }

        public short AbandonCount
        {
            get { return m_abdCount; }
            set { m_abdCount = value; }
        }

        public TimeSpan TotalTalk
        {
            get { return m_totalTalk; }
            set { m_totalTalk = value; }
        }

        public short AnswerBy1Count
        {
            get { return m_ansBy1Count; }
            set { m_ansBy1Count = value; }
        }

        public short AnswerBy2Count
        {
            get { return m_ansBy2Count; }
            set { m_ansBy2Count = value; }
        }

        public short AnswerBy3Count
        {
            get { return m_ansBy3Count; }
            set { m_ansBy3Count = value; }
        }

        public short AnswerBy4Count
        {
            get { return m_ansBy4Count; }
            set { m_ansBy4Count = value; }
        }

        public TimeSpan AverageTalkTime
        {
            get { return m_avgTalk; }
            set { m_avgTalk = value; }
        }

        public override string ToString()
        {
            // Offered is the sum of the answered, abandoned and interflowed counts. The shorts are
            // promoted to int before adding, so 30000 + 3000 + 0 prints 33000 without wrapping,
            // and 10 answered, 2 abandoned and 1 interflowed print 13.
            return string.Format("QueueGroupByPeriodStateData - QueueGrp [{0}], Interval [{1}], Offered[{2}]", 
                m_pKey, m_interval, (m_ansCount+m_abdCount+m_interflowCount));
        }

    } // End of Class QueueGroupByPeriodStateData

} // End of namespace.
