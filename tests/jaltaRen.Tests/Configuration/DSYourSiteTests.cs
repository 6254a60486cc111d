using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// DSYourSite's own builders: the default YourSite (enterprise, site, lookups) and the media servers
    /// and agents added to it.
    /// </summary>
    public class DSYourSiteTests
    {
        [Fact]
        public void A_3300_media_server_joins_the_default_site_with_its_attributes_row_and_agents_find_it()
        {
            var ds = DSYourSite.CreateDralelioYourSite();
            Assert.NotNull(ds.Enterprise);

            var node = ds.Create3300MediaServer("ms1");
            Assert.Equal(jaltaRen.Lookup.NodeTypes.ThreeThreeHundredICPWithMiTAI, node.NodeType);
            Assert.Same(node, ds.tblEnterpriseConfig_Node.FindByPkey(node.Pkey));
            Assert.Equal(ds.tblEnterpriseConfig_Site.AsEnumerable().First().Pkey, node.FKSite);
            Assert.Equal(node.Pkey, ds.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Single().Pkey);

            var agent = ds.CreateAgent("a1", "100", node.Pkey);
            Assert.Same(node, agent.tblEnterpriseConfig_NodeRow);
        }

        [Fact]
        public void An_employees_new_login_takes_the_reporting_number_as_its_name_but_not_as_its_password()
        {
            var ds = DSYourSite.CreateDralelioYourSite();
            var user = ds.CreateEmployee("Doe, Jane", "100").CreateUserRow();

            Assert.Equal("100", user.LoginUserName);
            Assert.NotEqual("100", user.Password);
        }
    }
}
