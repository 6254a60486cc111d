using System;

namespace jaltaRen.Framework.ContactCenterManagement.RecurrenceServices {
    /// <summary>
    /// Indicates the type of monthly choice were on.
    /// </summary>
    /// <remarks>
    /// Mirrors a <seealso cref="RecurrencePattern.MonthlyRecurrancePattern"/> objects
    /// </remarks>
    public enum MonthlyChoice {
        /// <summary>
        /// None is -1, which makes Day 0 and the default rather than None.
        /// </summary>
        None = -1,
        NotApplicable = None,

        /// <summary>
        /// <seealso cref="MonthlyRecurrancePattern.Day"/>
        /// </summary>
        Day,

        /// <summary>
        /// <seealso cref="MonthlyRecurrancePattern.DayOfWeek"/>
        /// </summary>
        DayOfWeek,

        /// <summary>
        /// <seealso cref="MonthlyRecurrancePattern.WeekDay"/>
        /// </summary>
        WeekDay
    }
}
