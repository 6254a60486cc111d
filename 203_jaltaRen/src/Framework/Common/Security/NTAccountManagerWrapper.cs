using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using jaltaRen.Security;

namespace jaltaRen.Framework.Common.Security
{
    /// <summary>
    /// INTAccountManager over the static NTAccountManager, with the write check on a shared
    /// folder: the folder's access rules for the user, Everyone and Authenticated Users must allow
    /// writing and none of them deny it.
    /// </summary>
    public class NTAccountManagerWrapper : INTAccountManager
    {
        public bool SetServiceLogonRight(string userName)
        {
            return NTAccountManager.SetServiceLogonRight(userName);
        }

        public bool DoesUserHaveWriteAccessToSharedFolder(string username, string pathToFolder)
        {
            var sids = new[]
            {
                NTAccountManager.GetSid(username),
                new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null)
            };
            var rules = Directory.GetAccessControl(pathToFolder).GetAccessRules(true, true, typeof(SecurityIdentifier))
                .OfType<FileSystemAccessRule>()
                .Where(rule => sids.Contains(rule.IdentityReference) && (rule.FileSystemRights & FileSystemRights.WriteData) != 0)
                .ToList();
            return rules.Any(rule => rule.AccessControlType == AccessControlType.Allow)
                && rules.All(rule => rule.AccessControlType == AccessControlType.Allow);
        }

        public string GetLocalSystemAccountName()
        {
            return NTAccountManager.GetLocalSystemAccountName();
        }
    }
}
