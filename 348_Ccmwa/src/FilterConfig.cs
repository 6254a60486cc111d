/*
 * Adds two global MVC filters to the supplied collection: first the standard error-handling
 * attribute, then the localization filter.
 */
namespace Ccmwa
{
    using System.Web;
    using System.Web.Mvc;
    using Ccmwa.Filters;

    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
            filters.Add(new LocalizationFilter());
        }
    }
}
