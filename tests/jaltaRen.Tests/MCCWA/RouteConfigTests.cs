using System.Web;
using System.Web.Routing;
using jaltaRen.MCCWA.App_Start;
using Xunit;

namespace jaltaRen.Tests.MCCWA
{
    /// <summary>
    /// The site's MVC routes in RouteConfig's order: the literal fullmode and queued segments of an
    /// email preview are taken by the specific routes, never as the conversation id, and a preview
    /// with any other tail is ignored.
    /// </summary>
    public class RouteConfigTests
    {
        private class Request : HttpRequestBase
        {
            private readonly string mPath;
            public Request(string path) { mPath = path; }
            public override string AppRelativeCurrentExecutionFilePath => mPath;
            public override string PathInfo => string.Empty;
        }

        private class Context : HttpContextBase
        {
            private readonly HttpRequestBase mRequest;
            public Context(string path) { mRequest = new Request(path); }
            public override HttpRequestBase Request => mRequest;
        }

        [Fact]
        public void PreviewRoutesTakeTheirLiteralSegmentsAndIgnoreAnyOtherTail()
        {
            var routes = new RouteCollection();
            RouteConfig.RegisterRoutes(routes);

            var fullQueued = routes.GetRouteData(new Context("~/email/preview/fullmode/c1/e1/052024/queued"));
            Assert.Equal("Email", fullQueued.Values["controller"]);
            Assert.Equal("Preview", fullQueued.Values["action"]);
            Assert.Equal("c1", fullQueued.Values["conversationId"]);
            Assert.Equal("fullmode", fullQueued.Values["fullmode"]);
            Assert.Equal("queued", fullQueued.Values["queued"]);

            var full = routes.GetRouteData(new Context("~/email/preview/fullmode/c1/e1/052024"));
            Assert.Equal("c1", full.Values["conversationId"]);
            Assert.False(full.Values.ContainsKey("queued"));

            Assert.IsType<StopRoutingHandler>(routes.GetRouteData(new Context("~/email/preview/c1/e1/052024/other")).RouteHandler);
        }
    }
}
