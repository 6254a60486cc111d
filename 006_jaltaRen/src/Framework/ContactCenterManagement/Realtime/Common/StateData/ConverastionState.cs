namespace jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData {

    /// <remarks>
    /// Lifted these states from SIP
    /// </remarks>
    public enum ConverastionState : byte {
        /// <summary>
        /// The enum is stored as a byte, and UNKNOWN is 0 and the default.
        /// </summary>
        UNKNOWN = 0,

        DOWN,

        DIALING,

        RINGING,

        EARLY,

        ACTIVE,

        HELD,

        RING_WAIT,

        /// <summary>
        /// UNHELD and HANGING_UP come after HANGUP, so their numbers do not follow the life of a
        /// call; do not compare states by order.
        /// </summary>
        HANGUP,

        /// <summary>
        /// For toggle of hold/unhold on IVR conversations where the conversation is denoted as held.
        /// </summary>
        UNHELD,

        /// <summary>
        ///  original media server has indicated hangup.
        /// </summary>
        HANGING_UP
    }
}
