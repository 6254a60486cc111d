/*
 * Compares the version of the assembly that holds Utility with the product version from
 * SettingsCommonWrapper to decide whether an install or upgrade may go ahead. GetCurrentVersion
 * parses the stored product version, or returns null when none is set. The two private extensions
 * cut versions down to major.minor or major.minor.build, so later parts are ignored when
 * comparing.
 */
using jaltaRen.BAL.Settings;
using System;

namespace DraleLio.Installer.Core.Utilities
{
    /// <summary>
    /// Provides methods for version rules.
    /// </summary>
    public static class VersionUtility
    {
        private static readonly Version v5_9 = new Version(5, 9);
        private static readonly Version v5_10 = new Version(5, 10);
        private static readonly Version v9_1_3 = new Version(9, 1, 3);
        private static readonly Version v9_2 = new Version(9, 2, 0, 0);
        /// <summary>
        /// Read once, when the class is first used, and parsed again by each method that needs it.
        /// </summary>
        public static readonly string AssemblyVersion = System.Reflection.Assembly.GetAssembly(typeof(Utility)).GetName().Version.ToString();

        /// <summary>
        /// Checks if the current version of installer/upgrader is less the current version of MiContact Center. 
        /// </summary>
        public static bool CheckIsVersionOfInstallerLessThanVersionOfSystem()
        {
            // ProductVersion must parse here, because there is no empty check like the one in
            // GetCurrentVersion.
            var iv = new Version(AssemblyVersion);
            var sv = new Version(SettingsCommonWrapper.ProductVersion);
            return iv < sv;
        }

        /// <summary>
        /// Checks if the current version of installer/upgrader is more the current version of MiContact Center. 
        /// </summary>
        public static bool CheckIsVersionOfInstallerHigherThanVersionOfSystem()
        {
            var iv = new Version(AssemblyVersion);
            var sv = new Version(SettingsCommonWrapper.ProductVersion);
            return iv > sv;
        }

        public static bool CheckDoesVersionOfInstallerMatchVersionOf(string version = null)
        {
            var iv = new Version(AssemblyVersion);
            var sv = new Version(version ?? SettingsCommonWrapper.ProductVersion);
            return iv == sv;
        }

        public static bool IsValidUpgradeableVersion()
        {
            var currentVersion = GetCurrentVersion();
            if (currentVersion == null)
            {
                // When no product version is recorded, nothing blocks the upgrade.
                return true;
            }
            currentVersion = currentVersion.MajorMinor();
            return currentVersion != v5_9 && currentVersion != v5_10;
        }

        public static bool IsValidUpgradePath()
        {
            string unused;
            return IsValidUpgradePath(out unused);
        }

        public static bool IsValidUpgradePath(out string acceptedUpgradePath)
        {
            var currentVersion = GetCurrentVersion();
            if (currentVersion != null)
            {
                currentVersion = currentVersion.MajorMinorFixPack();
                var installerVersion = new Version(AssemblyVersion);

                if (currentVersion == v9_1_3 && installerVersion.MajorMinorFixPack() == v9_2.MajorMinorFixPack())
                {
                    acceptedUpgradePath = "9.2.1.0 or greater";
                    return false;
                }
            }

            // On success, the reported path is the installer's own version string.
            acceptedUpgradePath = AssemblyVersion;
            return true;
        }

        private static Version GetCurrentVersion()
        {
            if (!string.IsNullOrEmpty(SettingsCommonWrapper.ProductVersion))
            {
                return new Version(SettingsCommonWrapper.ProductVersion);
            }
            return null;
        }

        private static Version MajorMinor(this Version version)
        {
            return new Version(version.Major, version.Minor);
        }

        private static Version MajorMinorFixPack(this Version version)
        {
            return new Version(version.Major, version.Minor, version.Build);
        }
    }
}
