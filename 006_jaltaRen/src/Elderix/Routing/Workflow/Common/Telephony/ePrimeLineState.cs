using System.ComponentModel;

namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: User defined enumeration that tells us what the current prime line state is for our prime line to run on
    [TypeConverter(typeof(jaltaRen.Framework.ContactCenterManagement.Util.LocalizedEnumConverter))]
    public enum ePrimeLineState
    {
        /// <summary>
        /// Values are explicit and not contiguous (0, 1, 2, 5, 7); display text comes from the
        /// localized converter.
        /// </summary>
        UNKNOWN = -1,
        IDLE = 0,
        TALKING = 1,
        DIALING = 2,
        RINGING = 5,
        HOLDING = 7,
        NOT_INITIALIZED = 8,
        PRIME_LINE_BUSY = 9,
        PRIME_LINE_IDLE = 10,
        PRIME_LINE_WAVE_OUT_IN_PROGRESS = 11,
        Out_Of_Service = 12,
        NotAlive = 13,
        Multiline = 14,
        Normal = 15,
    }
}
