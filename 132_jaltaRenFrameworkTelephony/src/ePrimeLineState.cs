/*
 * Line states with fixed values that are not consecutive; UNKNOWN is -1.
 */
namespace jaltaRen.Framework.Telephony
{
    public enum ePrimeLineState
    {
        UNKNOWN = -1,
        IDLE = 0,
        TALKING = 1,
        RINGING = 5,
        HOLDING = 7
    }
}
