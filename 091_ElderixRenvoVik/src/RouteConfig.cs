using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Elderix.RenvoVik
{
	public class RouteConfig
	{
		public static void RegisterRoutes(RouteCollection routes)
		{
			// the library holds every site's controllers: this site's are found first
			ControllerBuilder.Current.DefaultNamespaces.Add("Elderix.RenvoVik.Controllers");
			routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

			//this stuff needed for .net mvc view support
			routes.MapRoute(
				name: "Default",
				url: "{controller}/{action}/{id}",
				defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
			);
		}
	}
}
