/*
 * Turns a route name and route values into a URL, using the calling API controller's current
 * request.
 */
using System.Web.Http;
using System.Net.Http;
using Elderix.RenvoVik;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// One implementation serves both route service interfaces.
    /// </summary>
    public class RouteService : IRouteService, Elderix.DralelioConfig.Services.IRouteService
    {
        public string GetRoute(ApiController apiController, string routeName, object routeValues)
        {
            return UrlRouteManager.GetUrl(apiController.Request, routeName, routeValues);
        }
    }
}
