/*
 * Registers HandleErrorAttribute globally, so every MVC action's unhandled exceptions get its
 * error-view handling.
 */
using System.Web;
using System.Web.Mvc;

namespace Elderix.DralelioConfig
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
