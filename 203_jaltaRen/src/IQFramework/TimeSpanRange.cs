/*
 * Describes a daily time window by start and end times of day, where a start later than the end
 * means the window runs past midnight; it compares by value, measures its length and tests whether
 * a time of day falls inside.
 */
using System;

namespace jaltaRen.IQFramework
{
    [Serializable()]
    public class TimeSpanRange
    {
        private TimeSpan m_startTime;
        private TimeSpan m_endTime;

        public TimeSpan StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }

        public TimeSpan EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        /// <summary>
        /// Default Constructor: sets both ends of the range to the current time of day
        /// </summary>
        public TimeSpanRange()
        {
            m_startTime = DateTime.Now.TimeOfDay;
            m_endTime = DateTime.Now.TimeOfDay;
        }

        public TimeSpanRange(TimeSpan startTime, TimeSpan endTime)
        {
            m_startTime = startTime;
            m_endTime = endTime;
        }

        public override bool Equals(object obj)
        {
            bool retval = false;

            if (obj is TimeSpanRange)
            {
                TimeSpanRange tsp = (TimeSpanRange)obj;
                if (tsp.StartTime == this.StartTime &&
                    tsp.EndTime == this.EndTime)
                    retval = true;
            }

            return retval;
        }

        /// <summary>
        /// Equal ranges have equal start and end, so XOR of their hashes matches Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return m_startTime.GetHashCode() ^ m_endTime.GetHashCode();
        }

        public override string ToString()
        {
            // Prints only hours, minutes and seconds, so days and milliseconds in either TimeSpan
            // are not shown.
            return string.Format("{0:00}:{1:00}:{2:00} - {3:00}:{4:00}:{5:00}", m_startTime.Hours, m_startTime.Minutes, m_startTime.Seconds, m_endTime.Hours, m_endTime.Minutes, m_endTime.Seconds);
        }

        /// <summary>
        /// For a range past midnight, one day is added: 22:00 to 02:00 gives -20 h + 24 h = 4 h;
        /// equal ends give zero.
        /// </summary>
        public TimeSpan GetTimeSpanLength()
        {
            TimeSpan retval = TimeSpan.Zero;

            //get timespan for this range
            if (m_startTime > m_endTime)
                retval = m_endTime.Subtract(m_startTime).Add(TimeSpan.FromDays(1));
            else
                retval = m_endTime.Subtract(m_startTime);

            return retval;
        }
        /// <summary>
        /// Start is inclusive and end exclusive; for 22:00 to 02:00, 23:00 and 01:00 are inside and
        /// 02:00 is not, and equal start and end match no time.
        /// </summary>
        public bool Evaluate(TimeSpan timeOfDay)
        {
            bool retval = false;
            //     |-----------------------|
            // start                       End
            if (m_startTime < m_endTime)
            {
                if (m_startTime <= timeOfDay && m_endTime > timeOfDay)
                    retval = true;
            }
            // |-------                      |
            // End                         Start
            else if (m_startTime > m_endTime)
            {
                if (m_startTime <= timeOfDay || m_endTime > timeOfDay)
                    retval = true;
            }

            return retval;
        }
    }
}
