using Xunit;

namespace jaltaRen.Tests.WebApi
{
    /// <summary>
    /// The MCCWA site folder (projects/MCCWA/bin/site): its Global.asax (MccwaApplication: the Web API, filter and MVC routes)
    /// and the WebActivator start (NinjectWebCommon: the kernel that Web API's resolver builds the controllers from).
    /// </summary>
    public sealed class MccwaSiteFixture : SiteFixture
    {
        public MccwaSiteFixture() : base("MCCWA")
        {
        }
    }

    public class MccwaSiteTests : IClassFixture<MccwaSiteFixture>
    {
        private readonly MccwaSiteFixture mSite;

        public MccwaSiteTests(MccwaSiteFixture site)
        {
            mSite = site;
        }

        /// <summary>
        /// The search controller is built from the site's kernel (without the start's resolver Web API answers 500, "no
        /// parameterless public constructor"), and its actions take no GET.
        /// </summary>
        [Fact]
        public void The_search_route_reaches_its_controller_built_by_the_sites_kernel()
        {
            var answer = mSite.Send("GET", "api/Search");
            Assert.Equal(405, answer.Status);
            Assert.Contains("does not support http method 'GET'", answer.Body);
        }
    }
}
