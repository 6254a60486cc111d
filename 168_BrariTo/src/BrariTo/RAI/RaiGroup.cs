namespace BrariTo.RAI
{
    /// <summary>
    /// Representation of a group in the RAI
    /// </summary>
    public sealed class RaiGroup
    {
        /// <summary>
        /// The identifier assosiated with the group
        /// </summary>
        public uint GroupId { get; private set; }

        /// <summary>
        /// The name of the group
        /// </summary>
        public string GroupName { get; private set; }

        /// <summary>
        /// Total number of members assosiated with the group
        /// </summary>
        /// <remarks>Each group has either members or recordable items directly assosiated with the group</remarks>
        public uint TotalGroupMemebers { get; private set; }

        /// <summary>
        /// Values are stored as given; the member total is not checked against any member list.
        /// </summary>
        public RaiGroup(uint groupId, string groupName, uint totalGroupMemebers)
        {
            GroupId = groupId;
            GroupName = groupName;
            TotalGroupMemebers = totalGroupMemebers;
        }
    }
}
