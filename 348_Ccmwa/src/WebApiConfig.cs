using System;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using Ccmwa.Infrastructure;
using Ccmwa.Services;
using jaltaRen.Application.Data;
using Ninject;

namespace Ccmwa
{
    /// <summary>
    /// The site's Web API routes: the controllers' own [Route]s, then api/{controller}/{action}
    /// for those that name their actions (LanguageController, SpellcheckController) and
    /// api/{controller}/{id} for the rest (TestController). The site's controllers are those of its
    /// own namespace: the library beside it holds the other sites' (091, 282, 320 ...) and the WPF
    /// clients' classes too, which Mono cannot load. Controllers are built by the site's Ninject
    /// kernel, which hands their constructors the site's services.
    /// </summary>
    public static class WebApiConfig
    {
        /// <summary>
        /// The site's one kernel: Web API's and MVC's controllers (MvcApplication) and the SignalR
        /// hubs (Startup) are built by it.
        /// </summary>
        public static readonly IKernel Kernel = CreateKernel();

        public static void Register(HttpConfiguration config)
        {
            config.DependencyResolver = new NinjectWebApiDependencyResolver(Kernel);
            config.Services.Replace(typeof(IHttpControllerTypeResolver), new DefaultHttpControllerTypeResolver(IsControllerType));
            config.MapHttpAttributeRoutes();
            config.Routes.MapHttpRoute("ActionApi", "api/{controller}/{action}/{id}", new { id = RouteParameter.Optional });
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
        }

        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel();
            kernel.Bind<IEmailService>().To<EmailService>();
            // the live configuration lists and the queue statistics are built once for the site
            kernel.Bind<IDeviceConfiguration>().To<DeviceConfigurationService>().InSingletonScope();
            kernel.Bind<IProviderManager>().To<ProviderManager>().InSingletonScope();
            kernel.Bind<IStatisticsService>().To<StatisticsService>().InSingletonScope();
            kernel.Bind<IAuthenticationService>().To<AuthenticationService>();
            kernel.Bind<IWindowsAuthenticator>().To<WindowsAuthenticator>();
            kernel.Bind<IClientConfigurationManager>().To<ClientConfigurationManager>();
            kernel.Bind<ITagFormater>().To<TagFormater>();
            return kernel;
        }

        private static bool IsControllerType(Type type)
        {
            return type.Namespace != null && type.Namespace.StartsWith(typeof(WebApiConfig).Namespace + ".", StringComparison.Ordinal)
                && type.IsClass && type.IsVisible && !type.IsAbstract && typeof(IHttpController).IsAssignableFrom(type)
                && type.Name.EndsWith(DefaultHttpControllerSelector.ControllerSuffix, StringComparison.OrdinalIgnoreCase);
        }
    }
}
