namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// The availability of an Agent
    /// </summary>
    public enum PresenceAvailability
    {
        /// <summary>
        /// The availability is unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// Agent is available
        /// </summary>
        Available,

        /// <summary>
        /// Agent is busy
        /// </summary>
        Busy,

        /// <summary>
        /// Agent has 'do not disturb' enabled.
        /// </summary>
        DoNotDisturb,

        /// <summary>
        /// Agent is away.
        /// </summary>
        Away,

        /// <summary>
        /// Agent is offline
        /// </summary>
        Offline,
        Unavailable = 6,
        Custom,
        AvailableOrGone,
        LeaveAll = 9,
    }
}
