using System.Collections.Generic;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Registry;
using Microsoft.Win32;
using Xunit;

namespace jaltaRen.Tests.Framework.Settings
{
    // On an upgrade the installer moves the hotfixes recorded under the installed version to the
    // previous version's hive and deletes the old hive, so the new version starts with none applied.
    public class HotfixTests
    {
        private const string cHotfix = "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\\\Hotfix\\";

        [Fact]
        public void AnUpgradeMovesTheInstalledVersionsHotfixesToThePreviousVersion()
        {
            bool hadHotfixKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, cHotfix) != null;
            SettingsCommonWrapper.SetOverride(new Dictionary<string, object> { { "ProductVersion", "9.9.1.0" }, { "PreviousVersion", "9.9.0.0" } });
            try
            {
                RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, cHotfix + "9.9.1.0").SetValue("HF991", "applied");

                Hotfix.MigrateHotfixEntriesToPreviousVersion();

                Assert.Null(RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, cHotfix + "9.9.1.0"));
                Assert.Equal("applied", RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, cHotfix + "9.9.0.0").GetValue("HF991"));
            }
            finally
            {
                SettingsCommonWrapper.SetOverride(null);
                RegistryKeyEx.DeleteSubKeyTree32Bit(Registry.LocalMachine, cHotfix + "9.9.1.0");
                RegistryKeyEx.DeleteSubKeyTree32Bit(Registry.LocalMachine, cHotfix + "9.9.0.0");
                if (!hadHotfixKey)
                    RegistryKeyEx.DeleteSubKeyTree32Bit(Registry.LocalMachine, cHotfix);
            }
        }
    }
}
