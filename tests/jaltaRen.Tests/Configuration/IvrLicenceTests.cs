using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// The IVR licence that the licence answer holds (LicenseInformation), which the VWM licence
    /// gates read: with no licence held each answers no; premium ports win over standard ones.
    /// </summary>
    public class IvrLicenceTests
    {
        [Fact]
        public void With_no_licence_held_no_ivr_licence_is_granted()
        {
            var info = new LicenseInformation();

            Assert.False(info.HasIvrLicense);
            Assert.False(info.HasPremiumIvrLicense);
            Assert.False(info.HasStandardIvrLicense);
            Assert.False(info.IsLicensedForIVR);
        }

        [Fact]
        public void Premium_ports_make_the_licence_premium_even_beside_standard_ports()
        {
            var info = new LicenseInformation { TotalIVRStandardPorts = 4, TotalIVRPremiumPorts = 2 };

            Assert.True(info.HasIvrLicense);
            Assert.True(info.HasPremiumIvrLicense);
            Assert.False(info.HasStandardIvrLicense);
        }
    }
}
