using System.Globalization;
using System.Threading;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace Sms.Gateway.Filters
{
    /// <summary>
    /// Web API action filter that switches the request thread's formatting and UI culture to the
    /// caller's Accept-Language header before each action runs.
    /// </summary>
    public class LocalizationFilter : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            var acceptLanguage = actionContext.Request.Headers.AcceptLanguage;

            // With no Accept-Language header the thread keeps whatever culture it already had.
            if (!CollectionUtil.IsNullOrEmpty(acceptLanguage))
            {
                Thread.CurrentThread.CurrentCulture.ClearCachedData();
                Thread.CurrentThread.CurrentUICulture.ClearCachedData();
                // The whole header string is passed as one culture name, so a header listing
                // several languages or quality weights may not parse; the thread then keeps its
                // culture.
                try
                {
                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(acceptLanguage.ToString());
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(acceptLanguage.ToString());
                    Logger.Log(Level.Info, "CurrentCulture is set to {0}.", acceptLanguage);
                }
                catch (CultureNotFoundException)
                {
                }
            }
        }
    }
}
