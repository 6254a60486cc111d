using System;

namespace jaltaRen.Framework.Common.TimeServices
{
    /// <summary>
    /// Interface defining the behavior for a Timeslot.
    /// </summary>
    public interface ITimeSlot
    {
        /// <summary>
        /// Defines if the timeslot contains the date time.
        /// </summary>
        bool Contains(DateTime aDateTime);

        /// <summary>
        /// Defines if a the TimeSlot overlaps on a given date.
        /// </summary>
        /// <param name="aTimeSlot">Timeslot to calculate overlap with.</param>
        /// <param name="aDateTime">Last DateTime of the range you want to test.</param>
        bool OverlapsOn(ITimeSlot aTimeSlot, DateTime aDateTime);

        /// <summary>
        /// Gets the range of the Timeslot.
        /// </summary>
        /// <returns>TimeRange object indicating the range of the timeslot.</returns>
        TimeRange GetRange();

        /// <summary>
        /// Defines if the timeslot occurs on a given day.
        /// </summary>
        /// <param name="aDay">Date to check if time slot occurs on</param>
        bool OccursOn(DateTime aDay);

        /// <summary>
        /// Defines if the timeslot occurs on a given day.
        /// </summary>
        /// <param name="aDay">Date to check if time slot occurs on</param>
        bool OccursOn(DayOfWeek aDay);

    }
}
