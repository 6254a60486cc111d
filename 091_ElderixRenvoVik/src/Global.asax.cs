using System;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Http;
using System.Web.Http.Batch;
using System.Web.Mvc;
using System.Web.Optimization;
using System.Web.Routing;
using Elderix.RenvoVik.Properties;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.RenvoVik
{
	public class WebApiApplication : System.Web.HttpApplication
	{
		protected void Application_Start()
		{
			// enable TLS 1.0 through TLS 1.3
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

			// Because this is a ASP.NET web site we can't implement ILoggingConfiguration due to lack of constructor support, so we do it manually instead here
			Logger.ReReadDetailedLoggerConfiguration();
			Logger.Detailed.SetupWebStandardLoggingToLogsDir("RenvoVik.log");

			AreaRegistration.RegisterAllAreas();
			GlobalConfiguration.Configure(Startup.Register);
			FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
			RouteConfig.RegisterRoutes(RouteTable.Routes);
			BundleConfig.RegisterBundles(BundleTable.Bundles);

			MvcHandler.DisableMvcResponseHeader = true;  // remove X-AspNetMvc-Version header from web responses per OWASP
		}
	}
}
