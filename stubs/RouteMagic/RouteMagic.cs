// Stand-in for RouteMagic's route extensions: MapHttpHandler adds a route whose requests are
// served by a new instance of the given IHttpHandler.
using System.Web;
using System.Web.Routing;

namespace RouteMagic
{
    public static class HttpHandlerExtensions
    {
        public static Route MapHttpHandler<THandler>(this RouteCollection routes, string name, string url)
            where THandler : IHttpHandler, new()
        {
            var route = new Route(url, new HttpHandlerRouteHandler<THandler>());
            routes.Add(name, route);
            return route;
        }
    }

    public class HttpHandlerRouteHandler<THandler> : IRouteHandler where THandler : IHttpHandler, new()
    {
        public IHttpHandler GetHttpHandler(RequestContext requestContext) => new THandler();
    }
}
