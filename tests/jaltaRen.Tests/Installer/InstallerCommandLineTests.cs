using DraleLio.Installer.Core.Utilities;
using InstallerUtility = DraleLio.Installer.Core.Utilities.Utility;
using Desaware.MachineLicense35;
using ServiceResult = jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// The installer's silent command line: a switch is matched on the whole text before '=',
    /// without regard to case, and its value loses its quotes; and the licence registration's
    /// results, as the service gives them, become the messages the installer shows.
    /// </summary>
    public class InstallerCommandLineTests
    {
        [Fact]
        public void SwitchesAreMatchedWholeAndTheirValuesUnquoted()
        {
            var args = new[] { "/SILENT", "/w=\"Enterprise Server.deploy\"", "/sqlusername=sa", "/u" };

            Assert.True(InstallerUtility.GetValuePresenceFromArg(args, @"^(/silent|/s)"));
            Assert.Equal("Enterprise Server.deploy", InstallerUtility.GetValueFromArg(args, "^(/workflow|/w)"));
            Assert.Equal("sa", InstallerUtility.GetValueFromArg(args, "^(/sqlusername)"));
            Assert.Equal(string.Empty, InstallerUtility.GetValueFromArg(args, "^(/u)"));
            Assert.Null(InstallerUtility.GetValueFromArg(args, "^(/sqlpassword|/sqlpw)"));
            Assert.False(InstallerUtility.GetValuePresenceFromArg(new[] { "/sqlusername=sa" }, @"^(/silent|/s)"));
        }

        [Fact]
        public void RegistrationResultsMapToTheInstallersMessages()
        {
            var licenseUtility = new LicenseUtility();

            Assert.Equal(InstallErrorResults.IER_Success, licenseUtility.ToDesawareInstallErrorResult(ServiceResult.NoError));
            Assert.Equal(InstallErrorResults.IER_InvalidSerial, licenseUtility.ToDesawareInstallErrorResult(ServiceResult.InvalidCode));
            Assert.Equal(InstallErrorResults.IER_DemoExpired, licenseUtility.ToDesawareInstallErrorResult(ServiceResult.DemoExpired));
            Assert.Equal(InstallErrorResults.IER_Fatal, licenseUtility.ToDesawareInstallErrorResult(ServiceResult.PluginBlock));
        }
    }
}
