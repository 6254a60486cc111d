using System.Globalization;
using System.Threading;
using System.Web.Mvc;
using jaltaRen.Framework.Common.Logging;

namespace Ccmwa.Filters
{
    /// <summary>
    /// MVC action filter (FilterConfig registers it for every action): the request thread takes the
    /// culture of the route's {culture} segment (RouteConfig's *Culture routes), else of the
    /// browser's first Accept-Language; an unknown name keeps the thread's culture.
    /// </summary>
    public class LocalizationFilter : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            string language = filterContext.RouteData.Values["culture"] as string;
            if (string.IsNullOrEmpty(language))
            {
                string[] languages = filterContext.HttpContext.Request.UserLanguages;
                language = languages != null && languages.Length > 0 ? languages[0].Split(';')[0].Trim() : null;
            }
            if (string.IsNullOrEmpty(language))
            {
                return;
            }

            try
            {
                CultureInfo culture = CultureInfo.CreateSpecificCulture(language);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                Logger.Log(Level.Info, "CurrentCulture is set to {0}.", culture.Name);
            }
            catch (CultureNotFoundException)
            {
                Logger.Log(Level.Warning, "Unknown culture [{0}]; the culture stays {1}.", language, Thread.CurrentThread.CurrentCulture.Name);
            }
        }
    }
}
