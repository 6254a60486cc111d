using jaltaRen.Framework.Common.Logging;
using System;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using System.Security.Principal;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using System.Threading.Tasks;
using Ninject;

namespace Ccmwa
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801

    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            // Applies process-wide to outgoing connections; TLS 1.3 needs OS support for the enum
            // value to be usable.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls
                                                        | System.Net.SecurityProtocolType.Tls11
                                                        | System.Net.SecurityProtocolType.Tls12
                                                        | System.Net.SecurityProtocolType.Tls13;

            // Stops the MVC version header from being added to responses.
            System.Web.Mvc.MvcHandler.DisableMvcResponseHeader = true;

            GlobalConfiguration.Configure(WebApiConfig.Register);
            ControllerBuilder.Current.SetControllerFactory(new SiteControllerFactory());
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            DependencyResolver.SetResolver(type => WebApiConfig.Kernel.TryGet(type), type => WebApiConfig.Kernel.GetAll(type));
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            // 1. Log the exception first so we are guaranteed to always record it.
            Logger.Log(Level.ERROR, "Unhandled Application Exception!");

            // Everything after the first log is best-effort; any failure falls to the outer catch
            // so this handler never throws.
            try
            {
                var lastException = Server.GetLastError();

                // 2. Attempt to log the URL that caused the error to help with isolation, best-effort basis.
                string failedPageUrl = "**URL unavailable because context was null**";
                // Current can be null when the error is raised outside a request.
                var context = System.Web.HttpContext.Current;
                if (context != null)
                {
                    var request = context.Request;
                    if (request != null)
                    {
                        failedPageUrl = request.Url.ToString();
                    }
                }

                if (lastException != null)
                {
                    // Wrapper exceptions such as those from view rendering hide the real cause, so
                    // the inner one is logged and reported.
                    lastException = lastException.InnerException ?? lastException;

                    Logger.Log(Level.ERROR, "*** The exception before error reporting kicks in is: {0} {1}", lastException.ToString(), failedPageUrl);

                    // Perform routing 
                    var errorRoute = new RouteData();
                    errorRoute.Values["controller"] = "Errors";
                    errorRoute.Values["action"] = "General";
                    errorRoute.Values["exception"] = lastException;
                    try
                    {
                        // Defaults to 500; only HttpExceptions override it with their own code.
                        Response.StatusCode = 500;
                        var httpException = lastException as HttpException;
                        if (httpException != null)
                        {
                            Response.StatusCode = httpException.GetHttpCode();

                            // Only 403 and 404 get their own pages; other codes keep the General
                            // action.
                            switch (Response.StatusCode)
                            {
                                case 403:
                                    errorRoute.Values["action"] = "Http403";
                                    break;
                                case 404:
                                    errorRoute.Values["action"] = "Http404";
                                    break;
                            }
                            // The error page is rendered only for HttpExceptions; other exceptions
                            // leave the 500 status with no page written here.
                            Response.ClearContent();
                            Server.ClearError();
                            IController errorsController = new Controllers.ErrorController();
                            var wrapper = new System.Web.HttpContextWrapper(Context);

                            var rc = new RequestContext(wrapper, errorRoute);
                            errorsController.Execute(rc);
                        }
                    }
                    catch (HttpException) 
                    {                        
                        // Cannot handle the HttpException any more as all headers already sent. 
                        // This typically happens when the layout cannot even be loaded, so do not do anything else
                        // about this exception and just report the error.
                    }
                    
                    // Runs even when rendering the error page failed, because that HttpException
                    // is swallowed above.
                    SendErrorReport(lastException);                    
                }
                else
                {
                    // GetLastError can be null, e.g. when the error was already cleared.
                    Logger.Log(Level.ERROR, "The Exception Wrapper is null. No error information available in Application_Error handler.");
                }
            }
            catch (Exception ex)
            {
                // If we get here then something above has thrown another exception upon which we can't do
                // anything else, so at least log that fact then exit.
                Logger.Log(Level.ERROR, "Another exception caught while attempting to handle unhandled exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// The one library holds every site's controllers (several Home, Error, Chat …) and types that Mono
        /// can't load (MVC's scan of them all throws TypeLoadException): the site's MVC controllers are
        /// looked up by name in Ccmwa.Controllers alone, as WebApiConfig does for Web API.
        /// </summary>
        private class SiteControllerFactory : DefaultControllerFactory
        {
            protected override Type GetControllerType(RequestContext requestContext, string controllerName)
            {
                Type type = typeof(MvcApplication).Assembly.GetType("Ccmwa.Controllers." + controllerName + "Controller", false, true);
                return type != null && typeof(IController).IsAssignableFrom(type) ? type : null;
            }
        }

        /// <summary>
        /// Never throws; send failures are logged and dropped.
        /// </summary>
        private static void SendErrorReport(Exception ex)
        {
            // Send error report (if enabled) for an unhandled exception in the controller
            if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
            {
                Logger.Log(Level.DEBUG, "Sending error report is enabled, attempting to send error report.");
                try
                {
                    // An empty string is passed as the report's second argument.
                    Task task = ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "");
                    // Waits at most 8 seconds so a slow report cannot hold the request; on timeout
                    // the success message is still logged.
                    task?.Wait(8000);
                    Logger.Log(Level.DEBUG, "Successfully sent error report.");
                }
                catch (Exception ex2)
                {
                    Logger.Log(Level.ERROR, "Unable to send error report due to exception: {0}", ex2);
                }
            }
            else
            {
                Logger.Log(Level.WARN, "Not sending error report");
            }
        }
    }
}
