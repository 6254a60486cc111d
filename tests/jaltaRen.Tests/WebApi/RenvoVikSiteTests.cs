using Xunit;

namespace jaltaRen.Tests.WebApi
{
    /// <summary>
    /// The Web SDK site folder (projects/RenvoVik/bin/site): its Global.asax (WebApiApplication: Startup.Register, the MVC
    /// routes) and Web.config (the OWIN start: NinjectWebCommon's kernel, the bearer tokens, the connection middleware).
    /// </summary>
    public sealed class RenvoVikSiteFixture : SiteFixture
    {
        public RenvoVikSiteFixture() : base("RenvoVik")
        {
        }
    }

    /// <summary>
    /// The site as a new caller meets it: ServerConnection's login to the enterprise server finds no server here, so the
    /// connection middleware refuses the API (503, retry later).
    /// </summary>
    public class RenvoVikSiteTests : IClassFixture<RenvoVikSiteFixture>
    {
        private readonly RenvoVikSiteFixture mSite;

        public RenvoVikSiteTests(RenvoVikSiteFixture site)
        {
            mSite = site;
        }

        [Fact]
        public void The_api_is_refused_until_the_sites_enterprise_login_succeeds()
        {
            var employee = mSite.Send("GET", "api/v1/employees/me");
            Assert.Equal(503, employee.Status);
        }
    }
}
