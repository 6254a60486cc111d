using System.Linq;
using System.Xml.Linq;
using Elderix.FreeSwitch_Provisioner.Configuration;
using Xunit;
using ProvisionerUtility = Elderix.FreeSwitch_Provisioner.Utility;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// 354's FreeSWITCH provisioner: the helpers that write a gateway's params and a directory
    /// user.
    /// </summary>
    public class FreeSwitchProvisionerTests
    {
        [Fact]
        public void AValueForAParamThatIsNotThereLeavesTheOtherParams()
        {
            var gateway = XElement.Parse("<gateway name=\"g1\"><param name=\"username\" value=\"bob\"/><param name=\"password\" value=\"pw\"/></gateway>");

            ProvisionerUtility.SetParamValue(gateway.Descendants(), "name", "register-transport", "value", "tcp");

            Assert.Equal(new[] { "bob", "pw" }, gateway.Descendants().Select(p => p.Attribute("value").Value));
        }

        [Fact]
        public void ANewDirectoryUserDoesNotGetItsIdAsPassword()
        {
            var user = new DirectoryEntry.UserEntry { Id = "1001" };

            Assert.DoesNotContain(user.Params, p => p.Value == "1001");
        }
    }
}
