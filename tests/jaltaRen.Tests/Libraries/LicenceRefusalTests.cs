using System.IO;
using Desaware.MachineLicense35;
using Xunit;

namespace jaltaRen.Tests.Libraries
{
    // The licence client stand-in answers as a client with no licence server: a licence file
    // does not verify, and no install code or demo is accepted.
    public class LicenceRefusalTests
    {
        [Fact]
        public void LicenceFileCodesAndDemoAreRefused()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "CCMv5.dlsc"), "<license/>");
                var license = new ClientLicense("CCMv5") { LicenseFilePath = dir };

                Assert.Equal(ValidationStatus.InvalidLicenseSignature, license.VerifyLicense(true));
                Assert.False(license.VerifyInstallationCode("AAAA-BBBB-CCCC-DDDD"));
                Assert.NotEqual(InstallErrorResults.NoError, license.InstallLicense("AAAA-BBBB-CCCC-DDDD", InstallationModes.OnlineMode));
                Assert.NotEqual(InstallErrorResults.NoError, license.InstallDemo(InstallationModes.OfflineMode));
                Assert.False(license.Licensed || license.DemoVersion || license.DeferredLicense);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
