/*
 * Two enums for keypad keys, and each value carries the character it stands for through
 * StringValue. Digits keep their own value, STAR is 10 and POUND is 11. eDigit adds NOT_SET at -1,
 * tagged Unknown. eDigitNoDefault has no negative value, so an unassigned field reads ZERO, and it
 * adds DigitNo at 12, which has no tag.
 */
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum eDigit
    {
        [StringValue("Unknown")]    NOT_SET = -1,
        [StringValue("0")]    ZERO = 0,
        [StringValue("1")]    ONE = 1,
        [StringValue("2")]    TWO = 2,
        [StringValue("3")]    THREE = 3,
        [StringValue("4")]    FOUR = 4,
        [StringValue("5")]    FIVE = 5,
        [StringValue("6")]    SIX = 6,
        [StringValue("7")]    SEVEN = 7,
        [StringValue("8")]    EIGHT = 8,
        [StringValue("9")]    NINE = 9,
        [StringValue("*")]    STAR = 10,
        [StringValue("#")]    POUND = 11,
    }

    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum eDigitNoDefault
    {
        [StringValue("0")]    ZERO = 0,
        [StringValue("1")]    ONE = 1,
        [StringValue("2")]    TWO = 2,
        [StringValue("3")]    THREE = 3,
        [StringValue("4")]    FOUR = 4,
        [StringValue("5")]    FIVE = 5,
        [StringValue("6")]    SIX = 6,
        [StringValue("7")]    SEVEN = 7,
        [StringValue("8")]    EIGHT = 8,
        [StringValue("9")]    NINE = 9,
        [StringValue("*")]    STAR = 10,
        [StringValue("#")]    POUND = 11,
        DigitNo = 12,
    }

}
