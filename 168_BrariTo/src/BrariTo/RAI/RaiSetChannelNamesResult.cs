namespace BrariTo.RAI
{
    /// <summary>
    /// Per-error codes start at 2; Error covers every other failure.
    /// </summary>
    public enum RaiSetChannelNamesResult
    {
        /// <summary>
        /// The channes names were successfully set.
        /// </summary>
        NoError = 0,

        /// <summary>
        /// All other defined errors that are listed below.
        /// </summary>
        Error = 1,

        /// <summary>
        /// An updated channel name entry is incomplete (channel name does not start in channel name position zero).
        /// </summary>
        ChannelLinkBroken = 2,

        /// <summary>
        /// The current user does not have permission to perform this operation.
        /// </summary>
        NoPermission = 3,

        /// <summary>
        /// One of the device ID's provided to the setup function was invalid.
        /// </summary>
        InvalidDeviceID = 4
    }
}
