/*
 * Thin installer helpers over the product settings and the hotfix and location-tree classes,
 * chiefly resolving folders under the installation directory.
 */
using System.IO;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;


namespace DraleLio.Installer.Core.Utilities.Registry
{
    public class RegistryUtility : IRegistryUtility
    {
        public void MigrateHotfixEntriesToPreviousVersion()
        {
            Hotfix.MigrateHotfixEntriesToPreviousVersion(true);
        }

        public string GetLocationTreeCachePath()
        {
            return LocationTree.GetCachedFile();
        }

        public static string GetRegistryKeyDir()
        {
            string logFolder = string.Empty;
            // The configured logs folder wins; only when it is null or empty does the method fall
            // back to a Logs subfolder of the install directory, e.g. C:\Prog\App gives
            // C:\Prog\App\Logs.
            logFolder = SettingsCommonWrapper.LogsDir;
            if (string.IsNullOrEmpty(logFolder))
            {
                string installFolder = SettingsCommonWrapper.InstallDir;
                if (string.IsNullOrEmpty(installFolder) == false)
                {
                    logFolder = Path.Combine(installFolder, "Logs");
                }
            }
            return logFolder;
        }

        public string GetEnterpriseServicesWebLocation()
        {
            string fileLocation = string.Empty;
            string installFolder = SettingsCommonWrapper.InstallDir;
            if (string.IsNullOrEmpty(installFolder) == false)
            {
                // The result ends in a backslash, e.g. D:\Inst gives
                // D:\Inst\WebSites\EnterpriseServicesWeb\; with no install directory the empty
                // string is returned.
                fileLocation = Path.Combine(installFolder, "WebSites\\EnterpriseServicesWeb\\");
            }
            return fileLocation;
        }
    }
}
