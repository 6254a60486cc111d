/*
 * Declares eDigitNoDefault, the keypad keys ZERO to NINE as 0 to 9 plus STAR 10 and POUND 11, with
 * no NOT_SET member.
 */
using System;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Shared names carry the same numbers as in eDigit, so casting between the two keeps the key;
    /// eDigit.NOT_SET, value 12, has no name here.
    /// </summary>
    public enum eDigitNoDefault : int
    {

        /// <summary>
        /// An unassigned value reads ZERO, since ZERO is 0.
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
        [LocalizedName(EnumName = "SEVEN", ValueType = typeof(Resource))]
        SEVEN,
        [LocalizedName(EnumName = "EIGHT", ValueType = typeof(Resource))]
        EIGHT,
        [LocalizedName(EnumName = "NINE", ValueType = typeof(Resource))]
        NINE,
        [LocalizedName(EnumName = "STAR", ValueType = typeof(Resource))]
        STAR,
        [LocalizedName(EnumName = "POUND", ValueType = typeof(Resource))]
        POUND
    }
}
