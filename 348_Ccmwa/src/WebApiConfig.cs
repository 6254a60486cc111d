using System.Web.Http;

namespace Ccmwa
{
    /// <summary>
    /// The site's Web API routes: the controllers' own [Route]s, then api/{controller}/{action}
    /// for those that name their actions (LanguageController, SpellcheckController) and
    /// api/{controller}/{id} for the rest (TestController).
    /// </summary>
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();
            config.Routes.MapHttpRoute("ActionApi", "api/{controller}/{action}/{id}", new { id = RouteParameter.Optional });
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
        }
    }
}
