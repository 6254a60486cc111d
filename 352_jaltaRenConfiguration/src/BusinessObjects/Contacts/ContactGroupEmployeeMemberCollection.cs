/*
 * A collection of contact-group employee members that reads from the employee member's table. It
 * splits employees for one contact group into those that belong to it and those that do not.
 * Employees without an email address are dropped, and results are sorted by last name. Membership
 * is judged on each row's EmployeeRefId.
 */
using System;
using System.Data;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects.Contacts
{
    [Serializable()]
    public class ContactGroupEmployeeMemberCollection: EntityCollection<ContactGroupEmployeeMemberCollection, ContactGroupEmployeeMember>
    {
        #region Constructor

        public ContactGroupEmployeeMemberCollection()
        {
        }

        private ContactGroupEmployeeMemberCollection(IDataReader aDataReader) : base(aDataReader)
        {
        }

        /// <summary>
        /// This is the internal factory over the private constructor, which fills the collection
        /// from an open data reader.
        /// </summary>
        internal static ContactGroupEmployeeMemberCollection Get(IDataReader aDataReader)
        {
            return new ContactGroupEmployeeMemberCollection(aDataReader);
        }
        #endregion
        #region Functions

        public ContactGroupEmployeeMemberCollection WhereIsAssignedToContactGroup(Guid aId)
        {
            return WhereEmployeeContactMembership(aId, false);
        }

        public ContactGroupEmployeeMemberCollection WhereIsNotAssignedToContactGroup(Guid aId)
        {
            return WhereEmployeeContactMembership(aId, true);
        }
        #endregion
        #region Properties

        /// <summary>
        /// Reuses the member entity's table name, which its static constructor sets to the employee
        /// table.
        /// </summary>
        protected override string TableName => Entity<ContactGroupEmployeeMember>.TableName;

        /// <summary>
        /// With aReturnNonMembers false it returns the group's employees; with true it returns the
        /// employees outside it. Membership is matched on EmployeeRefId. Only rows with a non-null,
        /// non-empty email address are kept. The email filter and the sort both use the Employee
        /// type's registered metadata rather than the member's.
        /// </summary>
        public ContactGroupEmployeeMemberCollection WhereEmployeeContactMembership(Guid aContactGroupId, bool aReturnNonMembers)
        {
            return WhereMembership<ContactGroupEmployeeMemberCollection, ContactGroupEmployeeMember>(ContactGroupEmployeeMember.Properties.ContactGroupRefId, aContactGroupId, aReturnNonMembers, aMember => aMember.EmployeeRefId)
                .WhereIsNotNullOrEmpty(Employee.Properties.EmailAddress)
                .OrderBy (Employee.Properties.LastName);
        }
        #endregion
    }
}
