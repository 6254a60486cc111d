/*
 * A directory context that exposes user, group and contact entry sets. Each set is created on
 * first access and then reused. The constructors pass straight to the base class, and the
 * parameterless one uses an empty connection string.
 */
using System.DirectoryServices;
using System.DirectoryServices.Linq;
using System.DirectoryServices.Linq.EntryObjects;

namespace StorageService.CaseContactMigration.DirectorySearch
{
    public class LdapContext : DirectoryContext
    {
        private IEntrySet<User> mUsers;
        private IEntrySet<Group> mGroups;
        private IEntrySet<Contact> mContacts;

        public LdapContext()
            : base(string.Empty) { }

        public LdapContext(string connectionString)
            : base(connectionString) { }

        public LdapContext(DirectoryEntry directoryEntry)
            : base(directoryEntry) { }

        public LdapContext(string connectionString, string username, string password)
            : base(connectionString, username, password) { }

        /// <summary>
        /// The ??= style caching builds the set on first read and returns the same instance after
        /// that.
        /// </summary>
        public IEntrySet<User> Users => mUsers ?? (mUsers = CreateEntrySet<User>());

        public IEntrySet<Group> Groups => mGroups ?? (mGroups = CreateEntrySet<Group>());

        public IEntrySet<Contact> Contacts => mContacts ?? (mContacts = CreateEntrySet<Contact>());
    }
}
