namespace jaltaRen.Framework.ContactCenterManagement.RecurrenceServices {
    /// <summary>
    /// Indicates the type of recurrance choice a schedule has been set to,
    /// where each element of the recurance choice combined with related fields forms
    /// the complete instruction for the device to schedule by.
    /// </summary>
    /// <remarks>
    /// Mirrors the interal enum of a <see cref="RecurrancePattern"/> objects
    /// <seealso cref="RecurrencePattern"/>
    /// 
    /// These are only hints to how the IHS will interpret the data into sparx.
    /// </remarks>
    /// <remarks>
    /// .NET internal classes and enums have been aliased for readability.
    /// </remarks>
    public enum RecurrenceChoice {
        /// <summary>
        /// Unknown is -1, so Daily is 0 and the default; a value that has not been set reads as
        /// Daily, not Unknown.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// <seealso cref="Daily"/>
        /// </summary>
        Daily,

        /// <summary>
        /// <seealso cref="Weekly"/>
        /// </summary>
        Weekly,

        /// <summary>
        /// <seealso cref="Monthly"/>
        /// </summary>
        Monthly,

        /// <summary>
        /// <seealso cref="Yearly"/>
        /// </summary>
        Yearly
    }
}
