/*
 * Line states with fixed values and no members at 3, 4 or 6; UNKNOWN is -1 and IDLE is 0.
 */
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ePrimeLineState
    {
        UNKNOWN = -1,
        IDLE = 0,
        TALKING = 1,
        DIALING = 2,
        RINGING = 5,
        HOLDING = 7
    }
}
