/*
 * Declares a route lookup that takes a Web API controller, a route name and route values, and
 * returns a string.
 */
using System.Web.Http;

namespace Elderix.DralelioConfig.Services {
    public interface IRouteService {
        string GetRoute(ApiController apiController, string routeName, object routeValues);
    }
}
