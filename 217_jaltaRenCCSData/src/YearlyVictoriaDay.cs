using System;
using Aspose.Recurrence;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// Victoria Day recurrence
    /// </summary>
    /// The idea is that the annually recurring date is between May 18 and May 24 inclusive, on a Monday
    public class YearlyVictoriaDay : YearlyDay
    {
        public YearlyVictoriaDay()
        {
            EveryNthYear = 1;
        }

        /// <summary>
        /// Gets the occurrence in the period starting at the given date
        /// </summary>
        protected override DateTime NextOccurrenceInPeriod(DateTime periodStartDate)
        {
            // Starts at May 24 and steps back a day at a time, so the result is the last Monday on
            // or before May 24. For example, if May 24 is a Thursday, the loop stops at May 21.
            DateTime value = new DateTime(periodStartDate.Year, 5, 24);
            while(value.DayOfWeek != DayOfWeek.Monday)
            {
                // At most six steps are taken, so the day never goes below May 18.
                value = new DateTime(periodStartDate.Year, 5, value.Day - 1);
            }
            return value;
        }
    }
}
