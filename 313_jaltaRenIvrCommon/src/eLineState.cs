namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Main states sit on multiples of 16 and sub-states follow their group, so for example TALKING
    /// is 48 and TALKING_HELD is 49; errors are negative from -100.
    /// </summary>
    public enum eLineState
    {
        UNKNOWN = -1,

        // groupings of commands
        IDLE = 0,
        RINGING = 16,
        DIALING = 32,
        DIALING_TRANSFER = 33,
        TALKING = 48,

        // sub idle commands
        IDLE_DO_NOT_DISTURB = 1,
        IDLE_CLEARED = 2,
        IDLE_IN_SERVICE = 3,

        // sub talking commands
        TALKING_HELD = 49,
        TALKING_HOLDING = 50,
        TALKING_UPDATED_CALLER = 51,
        TALKING_CONFERENCED = 52,

        // error commands
        ERROR = -100,
        /// <summary>
        /// Specific errors count up from ERROR at -100.
        /// </summary>
        ERR_INVALID_DESTINATION = -99,
        ERR_BUSY_DESTINATION = -98,
        ERR_PRIVILEGE = -97,
        ERR_NETWORK = -96,
        ERR_OUTOFORDER = -95,
        // the transfer's destination rings back (a dialling state, next free after DIALING_TRANSFER)
        RingBackDetected = 34,
        // the port's call was handed on by a completed transfer or conference (an idle sub-state, next free after IDLE_IN_SERVICE)
        TransferCompleted = 4,
        // the outbound call is pending on the network (a dialling state, next free after RingBackDetected)
        PendingNet = 35
    }
}
