using System;

namespace jaltaRen.Framework.Common.TimeServices
{
    /// <summary>
    /// Represents a time range from 
    /// [12:00:00 AM, 23:59:59) that will definitely not overlap a DST transition (Daylight Savings Time transitions will not be taken into account.)
    ///
    /// This is used to represent time ranges defined on a schedule, such as ForecastedEvents.
    ///
    /// Time spans are from [StartTime, EndTime) "[" means inclusive, ")" means exclusive.
    /// 
    /// Examples of valid time ranges:
    /// [09:30:00, 12:00:00) 
    /// [23:15:00, 23:15:30) 
    /// [23:59:00, 23:59:59) 
    /// [00:00:00, 12:00:01) 
    /// [00:00:00, 00:00:01) 
    /// [00:00:00, 00:00:00) // One of the only times we have an empty time span
    /// </summary>
    [Serializable]
    public class TimeRange : IComparable<TimeRange>
    {
        /// <summary>
        /// Hours convert directly, so FromHours(9.5, 12) gives [09:30:00, 12:00:00). Throws
        /// ArgumentException when the start hour is after the end hour.
        /// </summary>
        public static TimeRange FromHours( double aStartHour, double aEndHour )
        {
            return new TimeRange( TimeSpan.FromHours( aStartHour ), TimeSpan.FromHours( aEndHour ) );
        }

        /// <summary>
        /// Only the time of day of aStartTime is kept. The end is that time plus aDuration and can
        /// pass 24:00, e.g. 23:00 + 2h gives an end of 1.01:00:00. A negative duration throws.
        /// </summary>
        public TimeRange( DateTime aStartTime, TimeSpan aDuration )
            : this( aStartTime.TimeOfDay, aStartTime.TimeOfDay + aDuration )
        { }

        /// <summary>
        /// Dates are dropped. An end on a later day whose time of day is earlier than the start,
        /// such as 22:00 to 01:00 the next day, throws.
        /// </summary>
        public TimeRange( DateTime aStartTime, DateTime aEndTime )
            : this( aStartTime.TimeOfDay, aEndTime.TimeOfDay )
        { }

        public TimeRange( TimeSpan aStartTime, TimeSpan aEndTime )
        {
            // Validation runs before any field is set, so a failed constructor assigns nothing. An
            // equal start and end is accepted as an empty range.
            Validate( aStartTime, aEndTime );

            mStartTime = aStartTime;
            mEndTime = aEndTime;

        }

        public TimeRange()
            : this( TimeSpan.Zero, TimeSpan.Zero )
        { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="aTimeRange"></param>
        public TimeRange( TimeRange aTimeRange )
            : this( aTimeRange.StartTime, aTimeRange.EndTime )
        { }

        /// <summary>
        /// Orders by start, then by end. FindGaps depends on this order when it sorts.
        /// </summary>
        public int CompareTo( TimeRange aTimeRange )
        {
            if ( this.StartTime == aTimeRange.StartTime )
                return this.EndTime.CompareTo( aTimeRange.EndTime );

            return this.StartTime.CompareTo( aTimeRange.StartTime );
        }

        #region properties
        public TimeSpan StartTime
        {
            get
            {
                return mStartTime;
            }
            
            set
            {
                // Validated against the current EndTime. To move [09:00, 10:00) to [11:00, 12:00),
                // set EndTime first, or this throws.
                Validate(value, EndTime);
                mStartTime = value;
            }
        }

        public TimeSpan EndTime
        {
            get
            {
                return mEndTime;
            }
            
            set
            {
                Validate( StartTime, value );
                mEndTime = value;
            }
        }

        public TimeSpan Duration
        {
            get
            {
                return EndTime - StartTime;
            }
        }
        #endregion

        #region methods

        public bool Contains( DateTime aDateTime )
        {
            return Contains( aDateTime.TimeOfDay );
        }

        /// <summary>
        /// From [StartTime, EndTime)
        /// </summary>
        /// <param name="aTimeSpan">TimeSpan to search for</param>
        /// <returns>True if the time range contains the timespan</returns>
        public bool Contains( TimeSpan aTimeSpan )
        {
            return Contains( aTimeSpan, true );
        }

        /// <summary>
        /// True if range ( aTimeRange ) overlaps this time range
        /// Ex: (0, 10) overlaps (0, 5)
        /// Ex2: (0, 4) does not overlap (5,10)
        /// Ex3: Range is [0, 24)
        /// </summary>
        /// <param name="aRange"></param>
        /// <returns></returns>
        public bool Overlaps( TimeRange aRange )
        {
            // The start is excluded in these checks, so ranges that only touch, like [0, 5) and
            // [5, 10), do not overlap. Equals is needed for identical ranges, such as [0, 10)
            // against itself, which no Contains check catches.
            return Contains(aRange.StartTime, false)
                   || Contains(aRange.EndTime, false)
                   || aRange.Contains(StartTime, false)
                   || aRange.Contains(EndTime, false)
                   || Equals(aRange);
        }

        public override bool Equals(object aObject)
        {
            if (ReferenceEquals(null, aObject)) return false;
            if (ReferenceEquals(this, aObject)) return true;
            // An exact type match is required, so an instance of a derived type never equals a
            // TimeRange.
            if ( aObject.GetType() != typeof( TimeRange ) ) return false;
            return Equals( ( TimeRange ) aObject );
        }

        public override int GetHashCode()
        {
            // The hash changes when StartTime or EndTime is set. Do not mutate a range while it is
            // a key in a hash-based collection.
            return (mStartTime.GetHashCode()*397) ^ mEndTime.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format( "{0}, {1}", StartTime, EndTime );
        }
        #endregion

        private static void Validate( TimeSpan aStartTime, TimeSpan aEndTime )
        {
            if ( aStartTime > aEndTime )
                throw new ArgumentException( "Endtime must be greater than start time" );
        }

        public bool Equals(TimeRange aTimeRange)
        {
            if (ReferenceEquals(null, aTimeRange)) return false;
            if (ReferenceEquals(this, aTimeRange)) return true;
            return aTimeRange.mStartTime.Equals(mStartTime) && aTimeRange.mEndTime.Equals(mEndTime);
        }
        
        /// <summary>
        /// This function allows us to handle case [10, 10) = 10
        /// </summary>
        /// <returns></returns>
        bool Contains( TimeSpan aTimeSpan, bool aIncludeStartTime )
        {
            return aTimeSpan > StartTime && aTimeSpan < EndTime || (aIncludeStartTime && aTimeSpan == StartTime); // If both are equal, [09:00:00, 09:00:00) = 09:00:00, this works as it contains time 00:00:00 because end time is exclusive, start is inclusive
        }

        #region mutable variables
        TimeSpan mStartTime;
        TimeSpan mEndTime;
        #endregion
    }
}
