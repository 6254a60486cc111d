using System;
using System.Text;

namespace jaltaRen.CCS.Common
{
    /// <summary>
    /// This class represents an open-ended time interval. The end time must be greater than the start time.
    /// </summary>
    public class TimeRange
    {
        // Private members to be wrapped by public properties
        private TimeSpan m_startTime;
        /// <summary>
        /// Nothing enforces EndTime &gt; StartTime here; IsEmpty reports ranges where that does not
        /// hold.
        /// </summary>
        private TimeSpan m_endTime;

        #region CTORS and DTORS

        /// <summary>
        /// The default range is zero to zero, which IsEmpty reports as empty.
        /// </summary>
        public TimeRange()
        {
            m_startTime = new TimeSpan(0, 0, 0);
            m_endTime = new TimeSpan(0, 0, 0);
        }

        public TimeRange(TimeSpan startTime, TimeSpan endTime)
        {
            m_startTime = startTime;
            m_endTime = endTime;
        }

        #endregion

        #region Public Properties

        public TimeSpan StartTime
        {
            get
            {
                return m_startTime;
            }
            set
            {
                m_startTime = value;
            }
        }

        public TimeSpan EndTime
        {
            get
            {
                return m_endTime;
            }
            set
            {
                m_endTime = value;
            }

        }
        #endregion

        #region Public Methods

        /// <summary>
        ///  A true value represents that there is an intersection between the supplied time range AND this time range
        ///  http://stackoverflow.com/questions/9090969/are-these-overlapping-c-sharp
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public bool Intersects(TimeRange range)
        {
            // Ranges that only touch do not intersect: 8-12 and 12-17 give false because 12 <= 12.
            return !(range.EndTime <= StartTime || EndTime <= range.StartTime);
        }

        /// <summary>
        ///  A true value represents that the supplied time is contained within this time range
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public bool Contains(TimeSpan range)
        {
            // Both ends are inclusive, so the end time itself counts as contained.
            return range >= StartTime && range <= EndTime;
        }

        /// <summary>
        /// A true value represents that the supplied time is contained within this time range, excluding the endtime
        /// Example: in the time range: 8am-5pm, the time 5pm will return false
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public bool ContainsExcludingEnd(TimeSpan range)
        {
            return range >= StartTime && range < EndTime;
        }

        /// <summary>
        ///  If the start time is the same as or later than the end time return true, otherwise return false
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // A range with start after end counts as empty too.
            if (TimeSpan.Compare(m_startTime, m_endTime) >= 0)      // greater than 0 would mean an invalid time range and equal to 0 means empty time range.
                return true;
            return false;
        }

        public static TimeRange operator+(TimeRange range, TimeSpan time)
        {
            // Shifts both ends by the same amount; values may go past 24 hours or below zero.
            return new TimeRange(range.StartTime + time, range.EndTime + time);
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append("TR: " + StartTime.ToString());
            buffer.Append(" - ");
            buffer.Append(EndTime.ToString());
            return buffer.ToString();
        }

        #endregion

        #region Override EQUALITY implementation
        public bool Equals(TimeRange other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return other.m_startTime.Equals(m_startTime) && other.m_endTime.Equals(m_endTime);
        }

        public override int GetHashCode()
        {
            // 397 mixes start into the hash so ranges with swapped start and end usually hash
            // differently.
            return (m_startTime.GetHashCode() * 397) ^ m_endTime.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Type and field checks match Equals(TimeRange), so equal ranges also give equal hash
            // codes.
            return obj is TimeRange && EqualsTimeRange(obj as TimeRange);   // need to override for inheritance
        }

        public bool EqualsTimeRange(TimeRange range)
        {
            // Throws NullReferenceException if range is null; Equals(object) filters out null
            // before calling here.
            return StartTime == range.StartTime && EndTime == range.EndTime;
        }
        #endregion
    }
}
