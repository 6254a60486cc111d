using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BrariTo.Interop;

namespace BrariTo.RAI
{
    /// <summary>
    /// Reperesentation of a group member item in the RAI
    /// </summary>
    public sealed class RaiGroupMember
    {
        /// <summary>
        /// Group id 0 means no group and is removed from the member's list.
        /// </summary>
        private const uint InvalidGroupId = 0;
        private List<uint> groupIds;

        /// <summary>
        /// The identifier assosiated with the group member
        /// </summary>
        public uint MemberId { get; private set; }

        /// <summary>
        /// The name assosiated with the group member
        /// </summary>
        public string MemeberName { get; private set; }

        /// <summary>
        /// All the groups the member is a part of
        /// </summary>
        public ReadOnlyCollection<uint> GroupIds { get { return this.groupIds.AsReadOnly(); } }

        internal RaiGroupMember(uint memberId, string memberName, IEnumerable<uint> groupIds)
        {
            MemberId = memberId;
            MemeberName = memberName;
            // Copies the ids and drops any zero, e.g. 0, 3, 0, 7 gives 3, 7; a null sequence
            // throws.
            this.groupIds = new List<uint>(groupIds.Where(id =>  id != InvalidGroupId));
        }
    }
}
