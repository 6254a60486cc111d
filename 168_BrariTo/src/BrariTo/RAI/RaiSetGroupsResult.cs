namespace BrariTo.RAI
{
    using System;

    /// <summary>
    /// Flags can combine. 0x40 is not defined. CommsError is 0x100 and does not fit in a byte.
    /// </summary>
    [Flags]
    public enum RaiSetGroupsResult
    {
        /// <summary>
        /// The group names were successfully set.
        /// </summary>
        Ok = 0x00,

        /// <summary>
        /// The group name supplied is already in use for a previously saved group.
        /// </summary>
        Duplication = 0x01,

        /// <summary>
        /// An operation was attempted to either delete or modify a group ID which did not exist.
        /// </summary>
        DoesNotExisit = 0x02,

        /// <summary>
        /// Any other error.
        /// </summary>
        Unknown = 0x04,

        /// <summary>
        /// A Reserved Character was entered by the User. (Will be returned after first failure)
        /// </summary>
        CharacterReserved = 0x08,

        /// <summary>
        /// The group name supplied is Blank.
        /// </summary>
        Blank = 0x10,

        /// <summary>
        /// The maximum number of groups has been exceeded.
        /// </summary>
        MaxGroups = 0x20,

        /// <summary>
        /// An updated group name entry is incomplete (group name does not start in group ID position zero).
        /// </summary>
        ChannelLinkBroken = 0x80,

        /// <summary>
        /// There was no response from the recorder
        /// </summary>
        CommsError = 0x100
    }
}
