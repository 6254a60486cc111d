using System;

namespace jaltaRen.Framework.ContactCenterManagement.RecurrenceServices {
    /// <summary>
    /// Indicates the type of yearly choice were on.
    /// </summary>
    /// <remarks>
    /// Mirrors a <seealso cref="RecurrencePattern.YearlyRecurrancePattern"/> objects
    /// </remarks>
    public enum YearlyChoice {
        /// <summary>
        /// None is -1, which makes Day 0 and the default rather than None.
        /// </summary>
        None = -1,
        NotApplicable = None,

        /// <summary>
        /// <seealso cref="YearlyRecurrancePattern.Day"/>
        /// </summary>
        Day,

        /// <summary>
        /// <seealso cref="YearlyRecurrancePattern.DayOfWeek"/>
        /// </summary>
        DayOfWeek,

        /// <summary>
        /// <seealso cref="YearlyRecurrancePattern.WeekDay"/>
        /// </summary>
        WeekDay
    }
}
