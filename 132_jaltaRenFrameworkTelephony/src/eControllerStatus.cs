namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Represents the status of the telephony controller
    /// </summary>
    public enum eControllerStatus
    {
        /// <summary>
        /// This is the first member, so it is the default value of a new field.
        /// </summary>
        UNINITIALIZED,
        DISCONNECTED,
        CONNECTED,
        ERROR,
        DISABLED
    }
}
