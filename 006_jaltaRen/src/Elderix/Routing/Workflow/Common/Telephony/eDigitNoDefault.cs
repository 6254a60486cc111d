/*
 * The same digits and texts as eDigit but without NOT_SET or Wildcard, so default(eDigitNoDefault)
 * is ZERO. Digits keep their own value, STAR and POUND take 10 and 11, and None is 12.
 */
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Common.Telephony
{
    public enum eDigitNoDefault
    {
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
        // no terminating digit: recording ends on its timeout or hang-up alone
        [StringValue("")]
        None = 12,
    }
}
