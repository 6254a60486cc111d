using System;

namespace jaltaRen.Framework.Common.TimeServices
{
    /// <summary>
    /// Interface defining the behavior of a reccurence.
    /// </summary>
    public interface IRecurrence
    {
        /// <summary>
        /// Defines if the Recurrence occurs on a given day.
        /// </summary>
        /// <param name="aDayOfWeek">Day of Week in question.</param>
        bool OccursOn(DayOfWeek aDayOfWeek);

        /// <summary>
        /// Determines if the recurrence occurs on a given date.
        /// </summary>
        bool OccursOn(DateTime aDate);

        /// <summary>
        /// Determines if the recurrence occurs in a given range of datetimes
        /// </summary>
        /// <param name="aDateTime1">Range 1.</param>
        /// <param name="aDateTime2">Range 2.</param>
        /// <returns>Flag indicating if the DateTime is contained in a recurrence.</returns>
        bool OccursInRange(DateTime aDateTime1, DateTime aDateTime2);
    }
}
