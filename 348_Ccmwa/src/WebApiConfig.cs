using System;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;

namespace Ccmwa
{
    /// <summary>
    /// The site's Web API routes: the controllers' own [Route]s, then api/{controller}/{action}
    /// for those that name their actions (LanguageController, SpellcheckController) and
    /// api/{controller}/{id} for the rest (TestController). The site's controllers are those of its
    /// own namespace: the library beside it holds the other sites' (091, 282, 320 ...) and the WPF
    /// clients' classes too, which Mono cannot load.
    /// </summary>
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.Services.Replace(typeof(IHttpControllerTypeResolver), new DefaultHttpControllerTypeResolver(IsControllerType));
            config.MapHttpAttributeRoutes();
            config.Routes.MapHttpRoute("ActionApi", "api/{controller}/{action}/{id}", new { id = RouteParameter.Optional });
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
        }

        private static bool IsControllerType(Type type)
        {
            return type.Namespace != null && type.Namespace.StartsWith(typeof(WebApiConfig).Namespace + ".", StringComparison.Ordinal)
                && type.IsClass && type.IsVisible && !type.IsAbstract && typeof(IHttpController).IsAssignableFrom(type)
                && type.Name.EndsWith(DefaultHttpControllerSelector.ControllerSuffix, StringComparison.OrdinalIgnoreCase);
        }
    }
}
