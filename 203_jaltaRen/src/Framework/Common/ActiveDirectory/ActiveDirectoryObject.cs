namespace jaltaRen.Framework.Common.ActiveDirectory
{
    /// <summary>
    /// What ActiveDirectoryUtil reads of any directory entry it finds.
    /// </summary>
    public abstract class ActiveDirectoryObject
    {
        public string SecurityIdentifier { get; set; }
        public string DistinguishedName { get; set; }
        public string CommonName { get; set; }
        /// <summary>The entry's LDAP path, normalized.</summary>
        public string SyncPath { get; set; }
    }

    public class ActiveDirectoryUser : ActiveDirectoryObject
    {
        public string UserName { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string SipAddress { get; set; }
        public string LineUri { get; set; }
        public bool UserSipEnabled { get; set; }
        public string ParentDomain { get; set; }
    }

    public class ActiveDirectoryGroup : ActiveDirectoryObject
    {
        /// <summary>The distinguished names of the members, each followed by '|'.</summary>
        public string MemberData { get; set; }
    }
}
