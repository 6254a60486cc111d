using System.Threading;
using Ccmwa.Infrastructure;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hosting;
using Microsoft.AspNet.SignalR.Infrastructure;
using Microsoft.AspNet.SignalR.Owin.Middleware;
using Microsoft.Owin;
using Microsoft.Owin.Mapping;
using Owin;
using AppFunc = System.Func<System.Collections.Generic.IDictionary<string, object>, System.Threading.Tasks.Task>;

namespace Ccmwa
{
    /// <summary>
    /// The site's OWIN start (Web.config's owin:AppStartup): the SignalR hubs (Chat, QueueStatistics)
    /// under signalr/, each built by the site's kernel through NinjectSignalRDependencyResolver, which
    /// is also GlobalHost's (the hub contexts that the services and ApiControllerWithHub use). Every
    /// other request goes on to MvcApplication's routes. MapSignalR takes the strong-named
    /// Owin.IAppBuilder, which the Owin stand-in cannot be, so its steps stand here.
    /// </summary>
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            var resolver = new NinjectSignalRDependencyResolver(WebApiConfig.Kernel);
            resolver.Register(typeof(IProtectedData), () => new DefaultProtectedData());
            resolver.InitializeHost((string)app.Properties["host.AppName"], (CancellationToken)app.Properties["host.OnAppDisposing"]);
            GlobalHost.DependencyResolver = resolver;

            var hubs = app.New();
            hubs.Use(typeof(HubDispatcherMiddleware), new HubConfiguration { Resolver = resolver });
            app.Use(typeof(MapMiddleware), new MapOptions { PathMatch = new PathString("/signalr"), Branch = (AppFunc)hubs.Build(typeof(AppFunc)) });
        }
    }
}
