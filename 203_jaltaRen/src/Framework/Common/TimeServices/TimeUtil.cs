using System;
using System.Collections.Generic;
using System.Globalization;

using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Utils;
using System.Text.RegularExpressions;
using jaltaRen.Lookup;

namespace jaltaRen.Framework.Common.TimeServices
{
    public static class TimeUtil
    {
        /// <summary>
        /// Taken from the DayOfWeek enum, which gives 7.
        /// </summary>
        public static readonly int NumDaysInaWeek = Enum.GetValues( typeof( DayOfWeek ) ).Length;

        /// <summary>
        /// Base date for ToDateTime. Adding (int)DayOfWeek days (0 to 6) lands on that weekday.
        /// </summary>
        public static readonly DateTime FirstSunday = NextSunday( DateTime.MinValue );

        /// <summary>
        /// These bounds match the range of the SQL Server datetime type.
        /// </summary>
        public static readonly DateTime SqlMinDate = DateTime.Parse( "1/1/1753", CultureInfo.InvariantCulture );
        public static readonly DateTime SqlMaxDate = DateTime.Parse( "12/31/9999 23:59:59.997", CultureInfo.InvariantCulture );

        public static readonly DateTime SqlFirstSunday = NextSunday( SqlMinDate );

        private const string cOffset = "offset";
        /// <summary>
        /// Lazily captures the text between "(GMT" and ")", e.g. "(GMT+05:30) Name" gives "+05:30".
        /// </summary>
        private static readonly Regex cOffsetExtractor = new Regex( "[(]GMT(?<" + cOffset + ">.*?)[)]" );

        public static DateTime NextSunday( DateTime aDateTime )
        {
            return NextDayMatching( aDateTime, DayOfWeek.Sunday );
        }

        ///<summary>
        /// Gets the next date matching the day of the week.
        /// If the day of week is equal to the current day, it just uses the current day.
        ///</summary>
        ///<param name="aDateTime">Any date</param>
        ///<param name="aDayOfWeek">The day of the week to find</param>
        ///<returns>A DateTime that lies on the day of the week specified immediately after aDateTime</returns>
        public static DateTime NextDayMatching( DateTime aDateTime, DayOfWeek aDayOfWeek )
        {
            int delta = ( int ) aDayOfWeek - ( int ) aDateTime.DayOfWeek;
            // Adding 7 before the modulo keeps the result in 0 to 6. E.g. Wednesday (3) to Sunday
            // (0): delta -3, (-3 + 7) % 7 = 4 days. The same weekday gives 0, and the time of day
            // is kept.
            int numDays = ( delta + NumDaysInaWeek ) % NumDaysInaWeek;

            return aDateTime + TimeSpan.FromDays( numDays );
        }

        public static double Divide( TimeSpan aDividend, TimeSpan aDivisor )
        {
            // Double division, so a zero divisor gives Infinity or NaN instead of throwing.
            return ( double ) aDividend.Ticks / ( double ) aDivisor.Ticks;
        }

        public static TimeSpan Divide( TimeSpan aDividend, double aDivisor )
        {
            // Fractional ticks are truncated toward zero.
            return new TimeSpan( ( long ) ( aDividend.Ticks / aDivisor ) );
        }
        
        public static TimeSpan Multiply( TimeSpan aTimeSpan, double aMultiplier )
        {
            return new TimeSpan( ( long ) ( aTimeSpan.Ticks * aMultiplier ) );
        }

        ///<summary>
        /// Converts DayOfWeek and TimeOfDay to DateTime that falls on the Sunday immediately after DateTime.MinValue, the day of the week, to
        /// the time of day specified.
        ///
        /// Ex: ToDateTime(DayOfWeek.Tuesday, TimeSpan.FromHours(7)) returns Tuesday 7 AM of some date
        ///</summary>
        ///<param name="aDayOfWeek">Day of the week to use</param>
        ///<returns>Date at the first Sunday since DateTime.MinValue offset at the specified day of the week.</returns>
        public static DateTime ToDateTime( DayOfWeek aDayOfWeek )
        {
            return ToDateTime(aDayOfWeek, TimeSpan.Zero);
        }

        public static DateTime ToDateTime( DayOfWeek aDayOfWeek, TimeSpan aTimeOfDay )
        {
            // E.g. Tuesday at 7h is FirstSunday + 2 days + 7 hours.
            return FirstSunday + TimeSpan.FromDays( ( int ) aDayOfWeek ) + aTimeOfDay;
        }

        ///<summary>
        /// Finds gaps in a list of time ranges
        ///</summary>
        ///<param name="aTimeRanges">Any list of TimeRanges</param>
        ///<returns>A list of TimeRanges that are the gaps in the original list</returns>
        public static List<TimeRange> FindGaps( List<TimeRange> aTimeRanges )
        {
            // The bounds come from the first and last items once the list is sorted by start.
            aTimeRanges.Sort();
            return aTimeRanges.Count > 0 ? FindGaps( aTimeRanges, aTimeRanges.FirstItem().StartTime, aTimeRanges.LastItem().EndTime ) : new List<TimeRange>();
        }

        
        /// <summary>
        /// Looks at the space between StartTime and EndTime and finds spaces in TimeRanges list out of that interval, gaps are all spaces which are not given by TimeRanges
        /// </summary>
        /// <param name="aTimeRanges">A list of timeranges</param>
        /// <param name="aStartTime">The time to start looking for gaps</param>
        /// <param name="aEndTime">The time to stop looking for gaps</param>
        /// <returns>A new list of time ranges which are gaps, a new list is returned if there are no gaps, it's a new instance list that has no elements!</returns>
        public static List<TimeRange> FindGaps(List<TimeRange> aTimeRanges, TimeSpan aStartTime, TimeSpan aEndTime)
        {
            // Sorts the caller's list in place. Ordering by start lets one forward-moving anchor
            // find every gap.
            aTimeRanges.Sort();

            List<TimeRange> gaps = new List<TimeRange>();

            TimeSpan anchorTime = aStartTime;
            
            foreach ( TimeRange tr in aTimeRanges )
            {
                // E.g. [1, 3), [2, 5), [7, 8) within 0 to 10 gives gaps [0, 1), [5, 7), [8, 10).
                // The anchor only moves forward, so overlapping or nested ranges add no gap.
                if ( tr.StartTime > anchorTime )
                {
                    gaps.Add( new TimeRange( anchorTime, tr.StartTime ) );
                }

                if ( tr.EndTime > anchorTime )
                {
                    anchorTime = tr.EndTime;
                }
            }

            if ( anchorTime < aEndTime )
            {
                gaps.Add( new TimeRange( anchorTime, aEndTime ) );
            }

            return gaps;
        }

        ///<summary>
        /// Rounds a timespan to turn into another time specified, throws if aRoundTo is zero.
        ///</summary>
        ///<param name="aTimeToRound"></param>
        ///<param name="aRoundTo"></param>
        ///<returns></returns>
        public static TimeSpan Round( TimeSpan aTimeToRound, TimeSpan aRoundTo )
        {
            double div = aTimeToRound.TotalMilliseconds / aRoundTo.TotalMilliseconds;
            // Adding 0.49 makes this round up almost always. E.g. 7 min to 15 min: 0.467 + 0.49
            // gives 1, so the result is 15 min. Exact multiples stay put, but a fraction under
            // 0.01 rounds down. A zero aRoundTo makes FromMilliseconds throw.
            double round = System.Math.Round( div + 0.49 );

            return TimeSpan.FromMilliseconds( round * aRoundTo.TotalMilliseconds );
        }

        /// <summary>
        /// Filters '-05:00', '+00:00', and 'Z' out of the string passed in.
        /// </summary>
        /// <param name="aDateTimeString"></param>
        /// <returns></returns>
        public static DateTime ParseRemoveTimeZone( string aDateTimeString )
        {
            // Removing the offset or Z keeps the value from being shifted to local time. The rest
            // is parsed with the current culture.
            return DateTime.Parse( Regex.Replace( aDateTimeString, @"((-|\+)\d+:\d+)|Z", string.Empty ) );
        }

        /// <summary>
        /// Converts the timezoneregion enum to a timespan
        /// </summary>
        /// <param name="aTimeZoneRegion">the value to convert</param>
        /// <returns>the timespan value for the given TimeZoneRegion enum</returns>
        public static TimeSpan ToTimeSpan( this TimeZoneRegionFromDB aTimeZoneRegion )
        {
            TimeSpan timeSpan;
            // The plus sign is stripped before parsing, and a minus sign is kept. If there is no
            // match or the parse fails, TryParse leaves TimeSpan.Zero.
            TimeSpan.TryParse( cOffsetExtractor.Match( EnumUtil.TypeConverterToString( aTimeZoneRegion ) ).Groups[ cOffset ].Value.Replace( "+", "" ), out timeSpan );
            return timeSpan;
        }

        /// <summary>
        /// Formats the timespan using the given format (same way as datetime format)
        /// </summary>
        /// <param name="aTimeSpan"></param>
        /// <param name="aFormat"></param>
        /// <returns>string representation of timespan, formatted per the given specification. = datetime.ToString(aformat)</returns>
        public static string ToString( this TimeSpan aTimeSpan, string aFormat )
        {
            // Ticks count from DateTime.MinValue, so the format reads like a time of day. E.g. 1
            // day 2 hours with "HH:mm" gives "02:00". A negative span throws.
            return new DateTime(aTimeSpan.Ticks).ToString(aFormat);
        }
    }
}
