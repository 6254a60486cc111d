using jaltaRen.Framework.ContactCenterManagement.Util;
using Xunit;

namespace jaltaRen.Tests.Framework
{
    // A softphone's MAC address can be seeded by its extension: the dial characters are written
    // into the seed's hex digits from the right, 0, * and # as A, B and C.
    public class NetworkInterfaceUtilityTests
    {
        [Fact]
        public void ExtensionSeedsTheMacAddressFromTheRight()
        {
            Assert.Equal("A1:21:00:00:12:34", NetworkInterfaceUtility.GenerateMacAddress(NetworkInterfaceUtility.Algorithm.SeededByDn, "1234"));
            Assert.Equal("A1:21:00:00:AB:C9", NetworkInterfaceUtility.GenerateMacAddress(NetworkInterfaceUtility.Algorithm.SeededByDn, "0*#9"));
        }

        [Theory]
        [InlineData("12a4")]
        [InlineData("1234567890123")]
        [InlineData("")]
        public void ExtensionThatCannotSeedAnAddressIsRefused(string extension)
        {
            Assert.Throws<NetworkInterfaceUtility.InvalidExtensionException>(
                () => NetworkInterfaceUtility.GenerateMacAddress(NetworkInterfaceUtility.Algorithm.SeededByDn, extension));
        }
    }
}
