using System;

namespace jaltaRen.Framework.Common.TimeServices
{
    /// <summary>
    /// A ForecastedEvent that happens every Sunday isn't an IRange, or IEnumerable, or anything else sensible. 
    /// We need these little guys to make sense of complex types like that and convert them into ranges.
    /// </summary>
    public class RecurrenceTimeSlot : ITimeSlot
    {
        public RecurrenceTimeSlot( IRecurrence aRecurrence, TimeRange aTimeRange )
        {
            // Neither argument is checked for null. The range is kept by reference, so changes
            // made to it elsewhere show up in this slot.
            mRecurrence = aRecurrence;
            mTimeRange = aTimeRange;
        }

        /// <summary>
        /// Ex: Event Occurs on Saturday > [11:00 AM, 12:00 PM].Contains( Saturday + 11:30 AM ) == true
        /// Ex2: Event Occurs on Saturday > [11:00 AM, 12:00 PM].Contains( Sunday + 11:30 AM ) == false
        /// Ex3: Event Occurs on Saturday > [11:00 AM, 12:00 PM].Contains( Saturday + 12:00 PM ) == false
        /// </summary>
        /// <param name="aDateTime"></param>
        /// <returns>True if the specified time slot (timeOfDay) contains the date passed in</returns>
        public bool Contains( DateTime aDateTime )
        {
            return OccursOn( aDateTime ) && mTimeRange.Contains( aDateTime );
        }

        public bool OverlapsOn( ITimeSlot aTimeSlot, DateTime aDateTime )
        {
            // Both slots must occur on the given date before the times of day are compared. Ranges
            // on different weekdays never overlap here.
            return OccursOn( aDateTime ) && aTimeSlot.OccursOn( aDateTime ) && mTimeRange.Overlaps( aTimeSlot.GetRange() );
        }

        public TimeRange GetRange()
        {
            // Returns the stored instance, not a copy.
            return mTimeRange;
        }

        public bool OccursOn( DateTime aDay )
        {
            return mRecurrence.OccursOn( aDay );
        }

        public bool OccursOn( DayOfWeek aDay )
        {
            return mRecurrence.OccursOn( aDay );
        }


        #region mutable variables
        readonly IRecurrence mRecurrence;
        readonly TimeRange mTimeRange;
        #endregion
    }
}
