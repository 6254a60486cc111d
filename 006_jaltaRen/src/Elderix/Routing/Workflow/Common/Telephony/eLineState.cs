namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: User defined enumeration for the state of a line
    public enum eLineState
    {
        /// <summary>
        /// Values are grouped by sixteen: 0–3 idle, 16 ringing, 32–33 dialing, 48–52 talking. For
        /// example, 49 is 48 + 1, TALKING_HELD.
        /// </summary>
        UNKNOWN = -1,
        IDLE = 0,
        IDLE_DO_NOT_DISTURB = 1,
        IDLE_CLEARED = 2,
        IDLE_IN_SERVICE = 3,
        // Line device states TelephonyHelper.IsIdle counts as not in a call.
        CLOSED = 4,
        OPEN = 5,
        OPENING = 6,
        RESETING = 7,
        RINGING = 16,
        DIALING = 32,
        DIALING_TRANSFER = 33,
        ORIG_DIALING = 34,
        TALKING = 48,
        TALKING_HELD = 49,
        TALKING_HOLDING = 50,
        TALKING_UPDATED_CALLER = 51,
        TALKING_CONFERENCED = 52,
        TALKING_CONF = 53,
        TALKING_DATA = 54,
        TALKING_DATA_FAX = 55,
        TALKING_MONITOR = 56,

        /// <summary>
        /// Error states are negative, from -100 up to -95, so they stay clear of UNKNOWN (-1) and
        /// the grouped states.
        /// </summary>
        ERROR = -100,
        ERR_INVALID_DESTINATION = -99,
        ERR_BUSY_DESTINATION = -98,
        ERR_PRIVILEGE = -97,
        ERR_NETWORK = -96,
        ERR_OUTOFORDER = -95,
        // Hardware and line faults; every error lies below ERR_LASTERROR, as TelephonyHelper.IsError reads it.
        ERR_BACKPLANE = -94,
        ERR_HARDWARE = -93,
        ERR_HARDWARE_CABLE = -92,
        ERR_HARDWARE_CABLE_CHANNEL = -91,
        ERR_LINE = -90,
        ERR_LASTERROR = -89,
        CLEARED = 57,
        CONFERENCE = 58,
        HOLD = 59,
        IN_DIALING = 60,
        IN_TALK = 61,
        NETWORK_NORMAL_CLEARING = 62,
        NETWORK_OUT_OF_ORDER = 63,
        NOT_INITIALIZED = 64,
        OUT_OF_SERVICE = 65,
        UNKNOW = 66,
        eLSIDLE = 67,
        eLSLOCALBUSY = 68,
    }
}
