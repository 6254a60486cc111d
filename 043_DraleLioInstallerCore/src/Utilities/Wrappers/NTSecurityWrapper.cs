using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Windows account lookup and folder permissions behind INTSecurityWrapper (the class went
    /// missing; SetFolderPermissionsTask and ExecuteSqlCreateScriptsTask use it): full control,
    /// inherited by subfolders and files.
    /// </summary>
    public class NTSecurityWrapper : INTSecurityWrapper
    {
        public bool DoesUsernameExist(string aUsername)
        {
            try
            {
                new NTAccount(aUsername).Translate(typeof(SecurityIdentifier));
                return true;
            }
            catch (IdentityNotMappedException)
            {
                return false;
            }
        }

        public void SetPermissionsForFolder(string aDirectory, string aUsername)
        {
            SetPermissionsForFolder(aDirectory, new NTAccount(aUsername));
        }

        public void SetPermissionsForFolder(string aDirectory, WellKnownSidType aSidType)
        {
            SetPermissionsForFolder(aDirectory, new SecurityIdentifier(aSidType, null));
        }

        private static void SetPermissionsForFolder(string aDirectory, IdentityReference aIdentity)
        {
            var directory = new DirectoryInfo(aDirectory);
            DirectorySecurity security = directory.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(aIdentity, FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
            directory.SetAccessControl(security);
        }
    }
}
