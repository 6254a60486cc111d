using System.Web.Http;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Builds route links for API controllers in a way that also works when the service is self
    /// hosted.
    /// </summary>
    public interface IRouteService
    {
        /// <summary>
        /// Gets the routing entry for the route name and values.
        /// </summary>
        /// <remarks>
        /// This is necessary for self hosting.
        /// </remarks>
        /// <param name="apiController">The calling api controller</param>
        /// <param name="routeName">The name of the route</param>
        /// <param name="routeValues">The set of route values</param>
        /// <returns>The generated url fragment to the route, if any.</returns>
        string GetRoute(ApiController apiController, string routeName, object routeValues);
    }
}
