using Ccmwa.Infrastructure;
using Microsoft.AspNet.SignalR;
using Owin;

namespace Ccmwa
{
    /// <summary>
    /// The site's OWIN start (Web.config's owin:AppStartup): the SignalR hubs (Chat, QueueStatistics)
    /// under signalr/, each built by the site's kernel through NinjectSignalRDependencyResolver, which
    /// is also GlobalHost's (the hub contexts that the services and ApiControllerWithHub use). Every
    /// other request goes on to MvcApplication's routes.
    /// </summary>
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            var resolver = new NinjectSignalRDependencyResolver(WebApiConfig.Kernel);
            GlobalHost.DependencyResolver = resolver;
            app.MapSignalR(new HubConfiguration { Resolver = resolver });
        }
    }
}
