namespace BrariTo.RAI
{
    using System;

    /// <summary>
    /// Wire values for the criteria type.
    /// </summary>
    public enum RaiSearchCriteraType
    {
        /// <summary>
        /// Search not defined.
        /// </summary>
        Invalid = 0x00,

        /// <summary>
        /// Find all field values that match the specified search string.
        /// Search strings can contain the wildcards value defined in call_types.h.
        /// A range of search values can be specified using the wildcard specified in call_types.h (only applicable to numeric data).
        /// </summary>
        Specific = 0x01,

        /// <summary>
        /// Find field values that lie between two limits either less than, greater than or between the two supplied.
        /// Only applciable to numeric types of data.
        /// </summary>
        Range = 0x02
    }
}
