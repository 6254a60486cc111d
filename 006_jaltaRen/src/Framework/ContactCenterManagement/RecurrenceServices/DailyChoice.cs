namespace jaltaRen.Framework.ContactCenterManagement.RecurrenceServices {
    /// <summary>
    /// Indicates the type of daily choice were on.
    /// </summary>
    /// <remarks>
    /// Mirrors a <seealso cref="RecurrancePattern.DailyRecurrancePattern"/> objects
    /// </remarks>
    public enum DailyChoice {
        /// <summary>
        /// None is -1, so EveryNthDay is 0 and the default.
        /// </summary>
        None = -1,
        NotApplicable = None,

        /// <summary>
        /// <seealso cref="DailyRecurrancePattern.EveryNthDay"/>
        /// </summary>
        EveryNthDay,

        /// <summary>
        /// <seealso cref="DailyRecurrancePattern.EveryWeekday"/>
        /// </summary>
        EveryWeekday
    }
}
