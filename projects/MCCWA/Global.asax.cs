using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using jaltaRen.MCCWA.App_Start;

namespace jaltaRen.MCCWA
{
    /// <summary>
    /// The site's application (Global.asax): 320 holds no HttpApplication of its own, so nothing called its
    /// WebApiConfig, FilterConfig or RouteConfig. The start registers them, Web API's routes before MVC's.
    /// NinjectWebCommon (WebActivator) has built the kernel and handed Web API its resolver before this runs.
    /// </summary>
    public class MccwaApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // the controllers live in jaltaRen, which ASP.NET's compilation list leaves out: Web API looks at the loaded assemblies
            GlobalConfiguration.Configuration.Services.Replace(typeof(System.Web.Http.Dispatcher.IAssembliesResolver), new System.Web.Http.Dispatcher.DefaultAssembliesResolver());
            GlobalConfiguration.Configure(WebApiConfig.Register);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
