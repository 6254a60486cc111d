/*
 * Maps directory entries of class "contact" to an object that the LINQ directory library can query
 * and fill. Each string property is bound to one LDAP attribute. Its setter stores the value and
 * raises a change notification only when the new value differs, so assigning the same value again
 * raises nothing. Id and LastModifiedDate are marked queryable and so can appear in filters.
 * Groups is a relationship collection resolved through the RelationshipManager. LdapContext
 * exposes these objects through its Contacts set.
 */
using System;
using System.DirectoryServices.Linq;
using System.DirectoryServices.Linq.Attributes;
using System.DirectoryServices.Linq.EntryObjects;

namespace StorageService.CaseContactMigration.DirectorySearch
{
    /// <summary>
    /// No OU is given here, unlike Group and User, so contacts are not tied to a named container by
    /// this attribute.
    /// </summary>
    [DirectoryType("contact")]
    public class Contact : EntryObject
    {
        private Guid mId;
        private string mEmail;
        private string mUsername;
        private string mFirstName;
        private string mLastName;
        private string mMobileNumber;
        private string mTelephoneNumber;
        private string mFullName;

        /// <summary>
        /// Bound to objectguid and marked queryable, so the GUID can be used to filter contacts.
        /// </summary>
        [DirectoryProperty("objectguid", isQueryable: true)]
        public Guid Id
        {
            get => mId;
            set
            {
                // The comparison guard means re-setting an equal GUID raises no notification.
                if (mId != value)
                {
                    mId = value;
                    NotifyPropertyChanged(nameof(Id));
                }
            }
        }

        /// <summary>
        /// An auto-property: setting it raises no change notification, unlike the other mapped
        /// properties.
        /// </summary>
        [DirectoryProperty("whenchanged", isQueryable: true)]
        public DateTime? LastModifiedDate { get; set; }

        [DirectoryProperty("samaccountname")]
        public string UserName
        {
            get => mUsername;
            set
            {
                // String inequality here is ordinal, so a change only in case, such as "abc" to
                // "ABC", still counts as a change and notifies.
                if (mUsername != value)
                {
                    mUsername = value;
                    NotifyPropertyChanged(nameof(UserName));
                }
            }
        }

        [DirectoryProperty("givenName")]
        public string FirstName
        {
            get => mFirstName;
            set
            {
                if (mFirstName != value)
                {
                    mFirstName = value;
                    NotifyPropertyChanged(nameof(FirstName));
                }
            }
        }

        [DirectoryProperty("sn")]
        public string LastName
        {
            get => mLastName;
            set
            {
                if (mLastName != value)
                {
                    mLastName = value;
                    NotifyPropertyChanged(nameof(LastName));
                }
            }
        }

        [DirectoryProperty("mail")]
        public string Email
        {
            get => mEmail;
            set
            {
                if (mEmail != value)
                {
                    mEmail = value;
                    NotifyPropertyChanged(nameof(Email));
                }
            }
        }

        [DirectoryProperty("telephoneNumber")]
        public string TelephoneNumber
        {
            get => mTelephoneNumber;
            set
            {
                if (mTelephoneNumber != value)
                {
                    mTelephoneNumber = value;
                    NotifyPropertyChanged(nameof(TelephoneNumber));
                }
            }
        }

        [DirectoryProperty("mobile")]
        public string MobileNumber
        {
            get => mMobileNumber;
            set
            {
                if (mMobileNumber != value)
                {
                    mMobileNumber = value;
                    NotifyPropertyChanged(nameof(MobileNumber));
                }
            }
        }

        /// <summary>
        /// The collection is requested by the name passed through nameof(Groups), so renaming the
        /// property changes the key sent to the RelationshipManager.
        /// </summary>
        [EntryCollectionProperty("member")]
        public EntryCollection<Group> Groups => RelationshipManager.GetEntryCollection<Group>(nameof(Groups));

        /// <summary>
        /// Bound to displayName, separately from the givenName and sn parts.
        /// </summary>
        [DirectoryProperty("displayName")]
        public string FullName
        {
            get => mFullName;
            set
            {
                if (mFullName != value)
                {
                    mFullName = value;
                    NotifyPropertyChanged(nameof(FullName));
                }
            }
        }
    }
}
