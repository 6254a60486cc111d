/*
 * Declares eDigit for keypad keys, along with ActivityType. eDigit numbers ZERO to NINE as 0 to 9,
 * then STAR 10, POUND 11 and NOT_SET 12, so a digit character converts by subtraction.
 * ActivityType takes the implicit values 0 to 2.
 */
using System;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;
using jaltaRen.Framework.Common.SettingsManager;


namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Keypad digits, with a value for no digit set.
    /// </summary>
    public enum eDigit : int
    {
        /// <summary>
        /// Because ZERO is 0, an unassigned eDigit reads ZERO rather than NOT_SET, so NOT_SET must
        /// be assigned explicitly to mean no key.
        /// </summary>
        [LocalizedName(EnumName = "ZERO", ValueType = typeof(Resource))]
        ZERO = 0,
        [LocalizedName(EnumName = "ONE", ValueType = typeof(Resource))]
        ONE,
        [LocalizedName(EnumName = "TWO", ValueType = typeof(Resource))]
        TWO,
        [LocalizedName(EnumName = "THREE", ValueType = typeof(Resource))]
        THREE,
        [LocalizedName(EnumName = "FOUR", ValueType = typeof(Resource))]
        FOUR,
        [LocalizedName(EnumName = "FIVE", ValueType = typeof(Resource))]
        FIVE,
        [LocalizedName(EnumName = "SIX", ValueType = typeof(Resource))]
        SIX,
        /// <summary>
        /// For example, (eDigit)('7' - '0') is SEVEN, value 7; STAR and POUND do not follow this
        /// rule.
        /// </summary>
        [LocalizedName(EnumName = "SEVEN", ValueType = typeof(Resource))]
        SEVEN,
        [LocalizedName(EnumName = "EIGHT", ValueType = typeof(Resource))]
        EIGHT,
        [LocalizedName(EnumName = "NINE", ValueType = typeof(Resource))]
        NINE,
        /// <summary>
        /// STAR and POUND get 10 and 11 only from their position, so inserting a member above them
        /// renumbers them.
        /// </summary>
        [LocalizedName(EnumName = "STAR", ValueType = typeof(Resource))]
        STAR,
        [LocalizedName(EnumName = "POUND", ValueType = typeof(Resource))]
        POUND,
        [LocalizedName(EnumName = "NOT_SET", ValueType = typeof(Resource))]
        NOT_SET
    }

    /// <summary>
    /// Activity types.
    /// </summary>
    public enum ActivityType : int
    {
        /// <summary>
        /// ActivityType ALL
        /// </summary>
        ALL,

        /// <summary>
        /// ActivityType DIR
        /// </summary>
        DIR,

        /// <summary>
        /// DEACTIVATE is 2 by position, and ALL is 0 and therefore the default ActivityType.
        /// </summary>
        DEACTIVATE
    }
}
