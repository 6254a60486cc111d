/*
 * Sets the current thread's culture and UI culture from the request's Accept-Language header
 * before each action the filter is applied to. With no header values, the thread's cultures are
 * left as they are.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace Sms.Gateway.Filters
{
    public class LocalizationFilter : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            var acceptLanguage = actionContext.Request.Headers.AcceptLanguage;

            if (!CollectionUtil.IsNullOrEmpty(acceptLanguage))
            {
                Thread.CurrentThread.CurrentCulture.ClearCachedData();
                Thread.CurrentThread.CurrentUICulture.ClearCachedData();
                // The language with the highest quality weight (first listed on ties) is used as the
                // culture name; an unknown one leaves the thread its culture.
                var preferredLanguage = acceptLanguage.OrderByDescending(l => l.Quality ?? 1.0).First().Value;
                try
                {
                    // A header of "de;q=0.8, en" picks en, because a missing quality counts as
                    // 1.0; CreateSpecificCulture then turns a neutral tag such as en into a
                    // specific culture.
                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(preferredLanguage);
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(preferredLanguage);
                    Logger.Log(Level.Info, "CurrentCulture is set to {0}.", acceptLanguage);
                }
                catch (CultureNotFoundException)
                {
                }
            }
        }
    }
}
