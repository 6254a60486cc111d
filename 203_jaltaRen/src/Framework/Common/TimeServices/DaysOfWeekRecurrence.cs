using System;
using System.Collections;

namespace jaltaRen.Framework.Common.TimeServices
{
    /// <summary>
    /// Datastructure that stores what days of the week something occurs on, 
    /// Works with what's a ForecastedEvent in Crossroads
    /// </summary>
    public class DaysOfWeekRecurrence : IRecurrence
    {
        /// <summary>
        /// Constructor for day of the week recurrence, Date ( ) -> returns bool of occursOn..
        /// </summary>
        /// <param name="aSunday"></param>
        /// <param name="aMonday"></param>
        /// <param name="aTuesday"></param>
        /// <param name="aWednesday"></param>
        /// <param name="aThursday"></param>
        /// <param name="aFriday"></param>
        /// <param name="aSaturday"></param>
        public DaysOfWeekRecurrence( bool aSunday, bool aMonday, bool aTuesday, bool aWednesday, bool aThursday,
                                     bool aFriday, bool aSaturday )
            : this( new BitArray( new[] { aSunday, aMonday, aTuesday, aWednesday, aThursday, aFriday, aSaturday } ) )
        { }

        /// <summary>
        /// Index 0 is Sunday, to match the DayOfWeek values. The array is stored as given, not
        /// copied, so outside changes to it change the recurrence.
        /// </summary>
        public DaysOfWeekRecurrence( BitArray aDaysOfWeek )
        {
            DaysOfWeek = aDaysOfWeek;
        }

        /// <summary>
        /// Converts the days of week enum index to a valid index [0 to NumDaysInWeek), and calls out to helper method
        /// that finds that day of the week.
        /// </summary>
        /// <param name="aDayOfWeek"></param>
        /// <returns></returns>
        public bool OccursOn( DayOfWeek aDayOfWeek )
        {
            // Relies on DayOfWeek values running 0 (Sunday) to 6 (Saturday).
            return OccursOn( ( int ) aDayOfWeek );
        }

        /// <summary>
        /// Finds out what day of the week aDay falls under and finds if it's contained in this days of the week
        /// Recurrence object
        /// </summary>
        /// <param name="aDay"></param>
        /// <returns></returns>
        public bool OccursOn( DateTime aDay )
        {
            return OccursOn( aDay.DayOfWeek );
        }

        /// <summary>
        /// Given two times that are within one day of each other, check if this recurence falls between
        /// the those times inclusive.
        /// </summary>
        /// <param name="aDateTime1"></param>
        /// <param name="aDateTime2"></param>
        /// <returns></returns>
        public bool OccursInRange( DateTime aDateTime1, DateTime aDateTime2 )
        {
            // Equal times are allowed and check one weekday.
            if ( aDateTime1 > aDateTime2 )
                throw new ArgumentException( string.Format( "aDateTime1 {0} cannot be larger than aDateTime2 {1}", aDateTime1, aDateTime2 ) );

            int index1 = ( int ) aDateTime1.DayOfWeek;
            int index2 = ( int ) aDateTime2.DayOfWeek;

            // Wraps across the week end. E.g. Friday (5) to Monday (1): index2 becomes 8, and days
            // 5, 6, 0 and 1 are checked. Only weekdays are compared, so the dates must be less
            // than a week apart, or whole days are skipped.
            if ( index1 > index2 )
            {
                index2 += TimeUtil.NumDaysInaWeek;
            }

            for ( int i = index1; i <= index2; i++ )
            {
                if ( OccursOn( i % TimeUtil.NumDaysInaWeek ) )
                    return true;
            }

            return false;
        }

        #region mutable variables
        private BitArray DaysOfWeek { get; set; }
        #endregion

        #region helper methods
        /// <summary>
        /// Finds out if the day of week given is in the object.
        /// </summary>
        /// <param name="aDayOfWeekIndex"></param>
        /// <returns></returns>
        private bool OccursOn( int aDayOfWeekIndex )
        {
            // An index past the array length throws ArgumentOutOfRangeException.
            return DaysOfWeek[ aDayOfWeekIndex ];
        }
        #endregion
    }
}
