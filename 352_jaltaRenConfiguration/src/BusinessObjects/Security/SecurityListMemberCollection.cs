using System;
using System.Collections.Generic;
using Csla;
using System.Linq;
using jaltaRen.Lookup;
namespace jaltaRen.Configuration.BusinessObjects.Security
{
	/// <summary>
	/// Collection of lookup key pairs that indicates what type of
	/// lookup key objects and ID's will be stored in.  E.g. a Monitor
	/// list will contain Agents/Supervisors
	/// </summary>
	[Serializable]
	public class SecurityListMemberCollection : EntityCollection<SecurityListMemberCollection, SecurityListMember>
	{
		protected override string TableName { get { return Entity<SecurityListMember>.TableName; } }

		/// <summary>
		/// Builds a selection query that only searches for the members
		/// of the given list, or for the unassigned members of its list type.
		/// </summary>
		/// <param name="aList">The list whose members are searched for.</param>
		/// <param name="aReturnNonMembers">True to search for the members that are not in the list.</param>
		/// <returns>This collection.</returns>
		public SecurityListMemberCollection Where(SecurityList aList, bool aReturnNonMembers)
		{
			// Members mode filters only on the list key; the list type is not checked.
			if (!aReturnNonMembers) {
				Where(SecurityListMember.Properties.ListRefId, aList.ID);
			}
			else {
				// Non-members are rows of the same list type that have no list key and whose
				// member key is not already in the list.
				WhereIsNull(SecurityListMember.Properties.ListRefId);
				Where(SecurityListMember.Properties.ListType, aList.ListType);
				// The NOT IN filter is added only when the list has members, so an empty list adds
				// no empty IN clause.
				if (aList.MemberIds.Any()) {
					WhereNotIn(SecurityListMember.Properties.ListMemberRefId, aList.MemberIds);
				}
			}
			return this;
		}

		public  SecurityListMemberCollection WhereIsNotSpecificTypes(List<DeviceTypes> types)
		{
			return WhereNotIn(SecurityListMember.Properties.MemberType, types);
		}

		public  SecurityListMemberCollection WhereIsSpecificTypes(List<DeviceTypes> types)
		{
			return WhereIn(SecurityListMember.Properties.MemberType, types);
		}
	} // SecurityListMemberCollection
} // jaltaRen.Configuration.BusinessObjects.Security
