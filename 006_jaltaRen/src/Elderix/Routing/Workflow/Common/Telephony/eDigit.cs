/*
 * Keypad digits, each tagged through StringValue with the text it stands for. ZERO to NINE have
 * their own digit as value, and STAR and POUND take 10 and 11.
 */
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Common.Telephony
{
    public enum eDigit
    {
        /// <summary>
        /// NOT_SET is -1, so the default value 0 is ZERO, not this unset marker.
        /// </summary>
        [StringValue("Unknown")]
        NOT_SET = -1,
        [StringValue("0")]
        ZERO = 0,
        [StringValue("1")]
        ONE = 1,
        [StringValue("2")]
        TWO = 2,
        [StringValue("3")]
        THREE = 3,
        [StringValue("4")]
        FOUR = 4,
        [StringValue("5")]
        FIVE = 5,
        [StringValue("6")]
        SIX = 6,
        [StringValue("7")]
        SEVEN = 7,
        [StringValue("8")]
        EIGHT = 8,
        [StringValue("9")]
        NINE = 9,
        [StringValue("*")]
        STAR = 10,
        [StringValue("#")]
        POUND = 11,
        /// <summary>
        /// Wildcard is the only member without a StringValue attribute.
        /// </summary>
        Wildcard = 12,
    }
}
