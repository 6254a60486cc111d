using System.Collections.Generic;
using System.Reflection;
using DraleLio.Installer.Core.Utilities.Packaging;
using jaltaRen.BAL.Settings;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// DeployPackageTask skips a package whose build (the MMDDYY date and iteration in its version)
    /// is not newer than the server's deployed build. (HasDeployPackageAlreadyBeenApplied reads the
    /// installer's GlobalData first, whose WPF commands Mono can't load, so its date check is
    /// driven here.)
    /// </summary>
    public class DeployPackageTests
    {
        private static bool AlreadyDeployed(string deploying, string deployed)
        {
            SettingsCommonWrapper.SetOverride(new Dictionary<string, object> { { "ServerVersion", deployed } });
            var check = typeof(PackagingUtility).GetMethod("IsThisVersionNewerThanDeployedVersion", BindingFlags.NonPublic | BindingFlags.Static);
            return (bool)check.Invoke(null, new object[] { deploying });
        }

        [Fact]
        public void ABuildFromALaterMonthOfAnEarlierYearIsNotDeployedOverANewerBuild()
        {
            try
            {
                Assert.True(AlreadyDeployed("8.0.061519.3", "8.0.011520.1"));
                Assert.False(AlreadyDeployed("8.0.011520.1", "8.0.061519.3"));
            }
            finally
            {
                SettingsCommonWrapper.SetOverride(null);
            }
        }
    }
}
