using System;
using System.Collections.Generic;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.BAL.Settings;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// The installer refuses to upgrade a 5.9 or 5.10 system, by the product version in the settings.
    /// </summary>
    public class VersionUtilityTests
    {
        private static bool UpgradeableFrom(string productVersion)
        {
            SettingsCommonWrapper.SetOverride(new Dictionary<string, object> { { "ProductVersion", productVersion } });
            return VersionUtility.IsValidUpgradeableVersion();
        }

        [Fact]
        public void UpgradeIsRefusedFromFiveNineAndFiveTenOnly()
        {
            try
            {
                Assert.False(UpgradeableFrom("5.9.1.4"));
                Assert.False(UpgradeableFrom("5.10.0.0"));
                Assert.True(UpgradeableFrom("5.8.0.0"));
                Assert.True(UpgradeableFrom(""));
                Assert.Throws<ArgumentException>(() => UpgradeableFrom("five"));
            }
            finally
            {
                SettingsCommonWrapper.SetOverride(null);
            }
        }
    }
}
