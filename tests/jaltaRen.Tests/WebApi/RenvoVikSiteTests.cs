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

        /// <summary>
        /// A case route that the connection middleware lets through (its path ends in "/status") reaches CasesController; the
        /// site's configuration service can't load here (its Entity Framework context stops on the library's WPF and
        /// workflow types under Mono, and no SQL Server answers), so the site's own error handler answers.
        /// </summary>
        [Fact]
        public void A_case_route_reaches_its_controller_and_ends_in_the_sites_error_answer()
        {
            var answer = mSite.Send("GET", "api/v1/cases/status");
            Assert.Equal(500, answer.Status);
            Assert.Contains("An error occurred, please retry", answer.Body);
        }

        /// <summary>
        /// An employee route (EmployeeController, its pieces and ChangeCase built) that the connection middleware lets
        /// through: "status" is taken as the employee's id, the controller is reached, and the site's own error handler
        /// answers as it does for the case route (no route would answer 404).
        /// </summary>
        [Fact]
        public void An_employee_route_reaches_its_controller_and_ends_in_the_sites_error_answer()
        {
            var answer = mSite.Send("GET", "api/v1/employees/status");
            Assert.Equal(500, answer.Status);
            Assert.Contains("An error occurred, please retry", answer.Body);
        }

        /// <summary>
        /// A workflow route (WorkflowController, its ToModel mapping in): the site starts with its help page area registered
        /// (HelpPageConfig reads bin/Elderix.RenvoVik.XML, or every request fails), the connection middleware lets the
        /// "/status" path by, and WorkflowController, on BaseConfigApiController, ends in the site's own error answer.
        /// </summary>
        [Fact]
        public void A_workflow_route_reaches_its_controller_and_ends_in_the_sites_error_answer()
        {
            var answer = mSite.Send("GET", "api/v1/routing/workflows/status");
            Assert.Equal(500, answer.Status);
            Assert.Contains("An error occurred, please retry", answer.Body);
        }

        /// <summary>
        /// A conversation route (ConversationsController, built with ConversationControlService and OpenMediaService, both
        /// bound in the site's kernel) that the connection middleware lets through: "status" is taken as the conversation's
        /// id, and the site's own error handler answers, as it does for the case route.
        /// </summary>
        [Fact]
        public void A_conversation_route_reaches_its_controller_and_ends_in_the_sites_error_answer()
        {
            var answer = mSite.Send("GET", "api/v1/conversations/status");
            Assert.Equal(500, answer.Status);
            Assert.Contains("An error occurred, please retry", answer.Body);
        }
    }
}
