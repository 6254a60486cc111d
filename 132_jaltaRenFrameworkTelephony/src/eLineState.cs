/*
 * Groups line states by value range: idle from 0 to 0x03, ringing 0x10, dialing 0x20, talking
 * 0x30, and errors as negatives from -100 to -95.
 */
namespace jaltaRen.Framework.Telephony
{
    public enum eLineState
    {
        UNKNOWN = -1,
        IDLE = 0,
        IDLE_DO_NOT_DISTURB = 0x01,
        IDLE_CLEARED = 0x02,
        IDLE_IN_SERVICE = 0x03,
        RINGING = 0x10,
        DIALING = 0x20,
        /// <summary>
        /// Takes the implicit value 0x21.
        /// </summary>
        DIALING_TRANSFER,
        TALKING = 0x30,
        /// <summary>
        /// This member and the next three take the implicit values 0x31 through 0x34.
        /// </summary>
        TALKING_HELD,
        TALKING_HOLDING,
        TALKING_UPDATED_CALLER,
        TALKING_CONFERENCED,
        ERROR = -100,
        ERR_INVALID_DESTINATION = -99,
        ERR_BUSY_DESTINATION = -98,
        ERR_PRIVILEGE = -97,
        ERR_NETWORK = -96,
        ERR_OUTOFORDER = -95
    }
}
