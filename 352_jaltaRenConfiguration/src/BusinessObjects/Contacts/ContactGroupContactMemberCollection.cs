/*
 * A collection of contact-group contact members that reads from the same table as the member
 * entity. Two filters split the contacts for one contact group: those that belong to it and those
 * that do not. The membership test matches each row's ContactRefId against the group's membership
 * rows, and results are sorted by last name.
 */
using System;
using System.Data;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects.Contacts
{
    [Serializable()]
    public class ContactGroupContactMemberCollection: EntityCollection<ContactGroupContactMemberCollection, ContactGroupContactMember>
    {
        #region Properties

        /// <summary>
        /// Reuses the member entity's table name, which its static constructor sets to the contact
        /// table, so the collection and its items stay on the same table.
        /// </summary>
        protected override string TableName => Entity<ContactGroupContactMember>.TableName;
        #endregion
        #region Constructor

        public ContactGroupContactMemberCollection()
        {
        }

        private ContactGroupContactMemberCollection(IDataReader aDataReader) : base(aDataReader)
        {
        }

        /// <summary>
        /// This is the internal factory over the private constructor, which builds the collection
        /// from an open data reader.
        /// </summary>
        internal static ContactGroupContactMemberCollection Get(IDataReader aDataReader)
        {
            return new ContactGroupContactMemberCollection(aDataReader);
        }
        #endregion
        #region Functions

        public ContactGroupContactMemberCollection WhereIsAssignedToContactGroup(Guid aId)
        {
            return WhereContactMembership(aId, false);
        }

        public ContactGroupContactMemberCollection WhereIsNotAssignedToContactGroup(Guid aId)
        {
            return WhereContactMembership(aId, true);
        }

        /// <summary>
        /// With aReturnNonMembers false the result is the group's members; with true it is every
        /// contact outside the group. The key selector picks ContactRefId, the value that
        /// membership is judged on for each row. Results are sorted by the registered LastName
        /// metadata.
        /// </summary>
        private ContactGroupContactMemberCollection WhereContactMembership(Guid aContactGroupId, bool aReturnNonMembers)
        {
            return WhereMembership<ContactGroupContactMemberCollection, ContactGroupContactMember>(ContactGroupContactMember.Properties.ContactGroupRefId, aContactGroupId, aReturnNonMembers, aMember => aMember.ContactRefId)
                .OrderBy (ContactGroupContactMember.Properties.LastName);
        }
        #endregion
    }
}
