using System;

namespace jaltaRen.RTStream
{
    /// <summary>
    /// Server message that reports the progress of a replay
    /// </summary>
    public class SrvrReplayStatusMsg : SrvrMsg
    {
        protected DateTime m_day;
        protected ReplayStatusTypes m_statusType;
        /// <summary>
        /// Completion of the replay for Day; the constructor does not check the range.
        /// </summary>
        protected int m_percentage;

        public DateTime Day
        {
            get { return m_day; }
        }


        public ReplayStatusTypes StatusType
        {
            get { return m_statusType; }
        }


        public int Percentage
        {
            get { return m_percentage; }
        }


        /// <summary>
        /// Constructor that takes a sequence number 
        /// </summary>
        public SrvrReplayStatusMsg(Int16 seqNumber, DateTime day, ReplayStatusTypes statusType, int percentage)
            : base(seqNumber)
        {
            // Fixed message type code for replay progress messages.
            m_type = 10;
            m_day = day;
            m_statusType = statusType;
            m_percentage = percentage;
        }

        /// <summary>
        /// Constructor that does not take a sequence number
        /// </summary>
        public SrvrReplayStatusMsg(
            DateTime day,
            ReplayStatusTypes statusType,
            int percentage)
            : this(-1, day, statusType, percentage)
        {
        }
    }
}
