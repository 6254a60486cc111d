/*
 * Holds a start and end time for a time-of-day window, as two DateTime values. Equality and
 * hashing use the full DateTime values, while ToString shows only the time-of-day parts.
 */
using System;


namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions
{
    [Serializable()]
    public class TimeRange
    {
        public DateTime StartTime
        {
            get;
            set;
        }
        public DateTime EndTime
        {
            get;
            set;
        }
        #region Constructors
        /// <summary>
        /// Both ends start at default(DateTime), which is midnight on DateTime.MinValue.
        /// </summary>
        public TimeRange()
        {
            this.StartTime = new DateTime();
            this.EndTime = new DateTime();
        }
        /// <summary>
        /// Places both times on today's date and keeps only hours, minutes and seconds, so the days
        /// and milliseconds of the TimeSpan are dropped. For example, 1.02:30:00.500 becomes
        /// 02:30:00 today.
        /// </summary>
        public TimeRange(TimeSpan startTime, TimeSpan endTime)
        {
            this.StartTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, startTime.Hours, startTime.Minutes, startTime.Seconds);
            this.EndTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, endTime.Hours, endTime.Minutes, endTime.Seconds);
        }
        #endregion

        
        /// <summary>
        /// Compares the whole DateTime, including the date part, so two ranges built on different
        /// days with the same times are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is TimeRange)
            {
                TimeRange other = (TimeRange)obj;
                if (this.StartTime.Equals(other.StartTime))
                {
                    return this.EndTime.Equals(other.EndTime);
                }   
                return false;
            }
            return false;
        }
        public override int GetHashCode()
        {
            
            // Adding the two hashes wraps around on int overflow, because C# arithmetic is
            // unchecked by default.
            return this.StartTime.GetHashCode() + this.EndTime.GetHashCode();
        }
        public override string ToString()
        {
            return this.StartTime.TimeOfDay.ToString() + "-" + this.EndTime.TimeOfDay.ToString();
        }
    }
}
