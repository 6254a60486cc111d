/*
 * Registers HandleErrorAttribute as a global MVC filter for all controllers.
 */
using System.Web;
using System.Web.Mvc;

namespace Elderix.RenvoVik
{
	public class FilterConfig
	{
		public static void RegisterGlobalFilters(GlobalFilterCollection filters)
		{
			filters.Add(new HandleErrorAttribute());
		}
	}
}
