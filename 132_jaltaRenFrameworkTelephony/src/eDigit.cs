/*
 * Maps keypad keys to numbers: each digit equals its own value, STAR is 10, POUND is 11 and
 * NOT_SET is -1.
 */
namespace jaltaRen.Framework.Telephony
{
    public enum eDigit
    {
        NOT_SET = -1,
        ZERO = 0,
        ONE = 1,
        TWO = 2,
        THREE = 3,
        FOUR = 4,
        FIVE = 5,
        SIX = 6,
        SEVEN = 7,
        EIGHT = 8,
        NINE = 9,
        STAR = 10,
        POUND = 11
    }
}
