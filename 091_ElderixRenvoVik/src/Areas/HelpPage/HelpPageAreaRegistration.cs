/*
 * Maps the Help/{action}/{apiId} route to the Help controller with Index as the default action.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using System.Web.Mvc;

namespace Elderix.RenvoVik.Areas.HelpPage
{
    public class HelpPageAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get
            {
                return "HelpPage";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            context.MapRoute(
                "HelpPage_Default",
                "Help/{action}/{apiId}",
                new { controller = "Help", action = "Index", apiId = UrlParameter.Optional });

            // Registering the area also configures the global Web API help page settings.
            HelpPageConfig.Register(GlobalConfiguration.Configuration);
        }
    }
}
