namespace BrariTo.RAI
{
    /// <summary>
    /// Representation of a group member update in the RAI
    /// </summary>
    public sealed class RaiUpdatedGroupMember
    {
        /// <summary>
        /// Describes one change to a member for a single group; callers should request all groups
        /// again after receiving an update.
        /// </summary>
        public RaiUpdatedGroupMember(uint memberID, string memberName, RaiGroupMemberAction actionToTake, uint groupForAction)
        {
            MemberID = memberID;
            MemberName = memberName;
            ActionToTake = actionToTake;
            GroupForAction = groupForAction;
        }

        /// <summary>
        /// The updated members identifier
        /// </summary>
        public uint MemberID { get; private set; }

        /// <summary>
        /// The update members name
        /// </summary>
        public string MemberName { get; private set; }

        /// <summary>
        /// The updated member action to perform on the member
        /// </summary>
        public RaiGroupMemberAction ActionToTake { get; private set; }

        /// <summary>
        /// The updated groups identifier
        /// </summary>
        /// <remarks>No updated group information is provided, it is need recommendation that all groups are reqested after an update is recieved</remarks>
        public uint GroupForAction { get; private set; }
    }
}
