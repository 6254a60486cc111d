/*
 * Holds Contact entities read from Contact's table, either starting empty or filled from a data
 * reader through the internal Get factory. The membership filters pass the contact group id, the
 * group-reference property of ContactGroupContactMember and a selector for each member's
 * ContactRefId to the base WhereMembership, with a flag choosing members or non-members.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.Contacts;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable()]
    public class ContactCollection : EntityCollection<ContactCollection, Contact>
    {
        internal static ContactCollection Get(System.Data.IDataReader aDataReader)
        {
            return new ContactCollection(aDataReader);
        }

        public ContactCollection() : base() { }

        /// <summary>
        /// Private, so a data reader reaches this constructor only through Get.
        /// </summary>
        private ContactCollection(System.Data.IDataReader aDataReader) : base(aDataReader) { }

        #region EntityCollection<ContactCollection, Contact> Members

        protected override string TableName
        {
            get { return Contact.TableName; }
        }

        #endregion

        #region Custom filters
        public ContactCollection WhereIsAssignedToContactGroup(Guid aId)
        {
            return WhereContactMembership(aId, false);
        }

        public ContactCollection WhereIsNotAssignedToContactGroup(Guid aId)
        {
            return WhereContactMembership(aId, true);
        }

        /// <summary>
        /// The flag is the reverse of the public names: false selects contacts assigned to the
        /// group, and true selects those not assigned.
        /// </summary>
        private ContactCollection WhereContactMembership(Guid aContactGroupId, bool aReturnNonMembers)
        {
            return WhereMembership<ContactGroupContactMemberCollection, ContactGroupContactMember>(ContactGroupContactMember.Properties.ContactGroupRefId, aContactGroupId, aReturnNonMembers,
                aMember => aMember.ContactRefId);
        }

        #endregion

    }
}
