/*
 * Maps directory entries of class "group" under OU=Groups. Id and Email raise change notifications
 * only on real changes, while Name is a plain auto-property. Users resolves members through
 * memberOf with the IN_CHAIN matching rule, so members of nested groups are included as well as
 * direct ones.
 */
using System;
using System.DirectoryServices.Linq;
using System.DirectoryServices.Linq.Attributes;
using System.DirectoryServices.Linq.EntryObjects;

namespace StorageService.CaseContactMigration.DirectorySearch
{
    [DirectoryType("group", "OU=Groups")]
    public class Group : EntryObject
    {
        private Guid mId;
        private string mEmail;

        [DirectoryProperty("objectguid", isQueryable: true)]
        public Guid Id
        {
            get => mId;
            set
            {
                if (mId != value)
                {
                    mId = value;
                    NotifyPropertyChanged(nameof(Id));
                }
            }
        }

        /// <summary>
        /// Has no change notification, unlike Id and Email.
        /// </summary>
        [DirectoryProperty("samaccountname")]
        public string Name { get; set; }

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

        /// <summary>
        /// IN_CHAIN makes the membership match transitive: a user in a group nested inside this one
        /// is also returned.
        /// </summary>
        [EntryCollectionProperty("memberOf", MatchingRule = MatchingRuleType.IN_CHAIN)]
        public EntryCollection<User> Users => RelationshipManager.GetEntryCollection<User>(nameof(Users));
    }
}
