using System;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using Ninject;

namespace CloudLinkProxy.App_Start
{
    /// <summary>
    /// The proxy's Web API (Startup hands it to the OWIN pipeline): the attribute routes of its
    /// controllers, each controller built by the Ninject kernel.
    /// </summary>
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config, IKernel kernel)
        {
            config.DependencyResolver = new NinjectDependencyResolver(kernel);
            // the library holds every site's controllers: this site maps its own
            config.Services.Replace(typeof(IHttpControllerTypeResolver), new DefaultHttpControllerTypeResolver(IsProxyController));
            config.MapHttpAttributeRoutes();
        }

        /// <summary>
        /// A controller of the proxy's Controllers namespace (asked first, so that types of other parts
        /// are not loaded: some need WPF, which Mono lacks).
        /// </summary>
        private static bool IsProxyController(Type type)
        {
            return type != null && type.Namespace == typeof(Controllers.StatusController).Namespace &&
                   type.IsClass && type.IsVisible && !type.IsAbstract && typeof(IHttpController).IsAssignableFrom(type);
        }
    }
}
