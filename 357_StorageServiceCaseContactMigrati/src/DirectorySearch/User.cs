/*
 * Maps directory user entries under OU=InternalUsers and derives from UserEntryObject rather than
 * EntryObject. Like Contact, each mapped string property is bound to one LDAP attribute and
 * notifies only when its value changes. User adds homePhone and the two msRTCSIP attributes for a
 * line URI and a primary SIP address. Id and LastModifiedDate are queryable, and Groups resolves
 * membership through the member attribute. LdapContext exposes these objects through its Users
 * set.
 */
using System;
using System.DirectoryServices.Linq;
using System.DirectoryServices.Linq.Attributes;
using System.DirectoryServices.Linq.EntryObjects;

namespace StorageService.CaseContactMigration.DirectorySearch
{
    /// <summary>
    /// The type is named "User" and limited to OU=InternalUsers, so users outside that container
    /// are not matched by this mapping.
    /// </summary>
    [DirectoryType("User", "OU=InternalUsers")]
    public class User : UserEntryObject
    {
        private Guid mId;
        private string mEmail;
        private string mUsername;
        private string mFirstName;
        private string mLastName;
        private string mMobileNumber;
        private string mHomePhone;
        private string mTelephoneNumber;
        private string mLineUri;
        private string mSip;
        private string mFullName;

        /// <summary>
        /// Queryable GUID taken from objectguid, which makes it usable in filters.
        /// </summary>
        [DirectoryProperty("objectguid", isQueryable: true)]
        public Guid Id
        {
            get => mId;
            set
            {
                // Equal values are skipped, so no redundant notification is raised.
                if (mId != value)
                {
                    mId = value;
                    NotifyPropertyChanged(nameof(Id));
                }
            }
        }

        /// <summary>
        /// An auto-property without change notification, unlike the backing-field properties around
        /// it.
        /// </summary>
        [DirectoryProperty("whenchanged", isQueryable: true)]
        public DateTime? LastModifiedDate { get; set; }

        [DirectoryProperty("samaccountname")]
        public string UserName
        {
            get => mUsername;
            set
            {
                // String comparison is ordinal, so a change only in case still notifies.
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
        /// Contact has no homePhone mapping; only users carry this attribute.
        /// </summary>
        [DirectoryProperty("homePhone")]
        public string HomePhone
        {
            get => mHomePhone;
            set
            {
                if (mHomePhone != value)
                {
                    mHomePhone = value;
                    NotifyPropertyChanged(nameof(HomePhone));
                }
            }
        }

        /// <summary>
        /// The change notification uses the property name LyncLineUri, so listeners bound to the
        /// property name see this change.
        /// </summary>
        [DirectoryProperty("msRTCSIP-Line")]
        public string LyncLineUri
        {
            get => mLineUri;
            set
            {
                // Same guard as the other setters: a notification is raised only when the stored
                // value really changes.
                if (mLineUri != value)
                {
                    mLineUri = value;
                    NotifyPropertyChanged(nameof(LyncLineUri));
                }
            }
        }

        /// <summary>
        /// Bound to msRTCSIP-PrimaryUserAddress; the notification uses the name LyncSipAddress.
        /// </summary>
        [DirectoryProperty("msRTCSIP-PrimaryUserAddress")]
        public string LyncSipAddress
        {
            get => mSip;
            set
            {
                if (mSip != value)
                {
                    mSip = value;
                    NotifyPropertyChanged(nameof(LyncSipAddress));
                }
            }
        }

        /// <summary>
        /// Resolved through the RelationshipManager under the nameof(Groups) key on each read; the
        /// member attribute links the user to its groups.
        /// </summary>
        [EntryCollectionProperty("member")]
        public EntryCollection<Group> Groups => RelationshipManager.GetEntryCollection<Group>(nameof(Groups));

        /// <summary>
        /// Bound to displayName rather than built from FirstName and LastName.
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
