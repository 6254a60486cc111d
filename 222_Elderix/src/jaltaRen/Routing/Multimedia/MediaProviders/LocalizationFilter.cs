using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Routing.Multimedia.MediaProviders {
    /// <summary>
    /// Interface to allow Provider intercept the incoming http message to check for client language and override the locale.
    /// </summary>
    public class LocalizationFilter : ActionFilterAttribute {
      /// <summary>
      /// Method <see cref="OnActionExecuting"/> overrides thread culture, if client language parameter is specified.
      /// </summary>
      /// <param name="actionContext">The <see cref="HttpActionContext"/> value .</param>
      public override void OnActionExecuting(HttpActionContext actionContext) {
         // Without an Accept-Language header, the thread keeps its existing culture.
         System.Net.Http.Headers.HttpHeaderValueCollection<System.Net.Http.Headers.StringWithQualityHeaderValue> acceptLanguage = actionContext.Request.Headers.AcceptLanguage;

         if (!CollectionUtil.IsNullOrEmpty(acceptLanguage)) {
            // The entry with the highest quality wins, and a missing q counts as 1.0. For example,
            // "fr;q=0.5, de" selects de.
            string language = acceptLanguage.OrderByDescending(l => l.Quality ?? 1.0).First().Value;
            // Cached culture data is cleared before switching, so locale information is read
            // fresh.
            Thread.CurrentThread.CurrentCulture.ClearCachedData();
            Thread.CurrentThread.CurrentUICulture.ClearCachedData();
            // CreateSpecificCulture maps a neutral tag such as "de" to a specific culture. An
            // unknown tag throws CultureNotFoundException.
            try {
               Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(language);
               Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(language);

               // This logs the whole header collection, not only the chosen language.
               Logger.Log(Level.INFO, "CurrentCulture is set to {0}.", acceptLanguage);
            } catch (CultureNotFoundException) {
               // The thread keeps its existing culture when the tag is not a known culture.
            }
         }
      }
   }
}
