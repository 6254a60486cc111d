using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;

namespace jaltaRen.MCCWA.App_Start
{
    /// <summary>
    /// Web API routes are also matched in order, so fixed attachment routes must be registered
    /// before the generic api patterns.
    /// </summary>
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // the library holds every site's controllers: this site maps its own
            config.Services.Replace(typeof(IHttpControllerTypeResolver), new DefaultHttpControllerTypeResolver(t => t != null && t.Namespace != null && t.Namespace.StartsWith("jaltaRen.MCCWA.Controllers")
                && t.IsClass && t.IsVisible && !t.IsAbstract && typeof(IHttpController).IsAssignableFrom(t)));

            // ---- EmailAttachment Specific ----
            // Must come before DefaultApi
            // EmbedDataUri use case
            config.Routes.MapHttpRoute(
                "EmbedDataUri",
                "api/emailattachment/EmbedDataUri/",
                new { controller = "EmailAttachment", action="EmbedDataUri" }
                );

            // CopyImageUrl use case
            config.Routes.MapHttpRoute(
                "CopyImageUrl",
                "api/emailattachment/CopyImageUrl/",
                new { controller = "EmailAttachment", action = "CopyImageUrl" }
                );

            // Both template routes use the same prefix; this shorter form is tried first and a URL
            // with an extra uncpath segment falls through to the next route.
            config.Routes.MapHttpRoute(
                "ReplyTemplate", //random name of the route
                "api/replytemplate/{action}/{employeeId}",
                new { controller = "FAQTemplates", action = "get", employeeId = RouteParameter.Optional }
                );

            // The uncpath value comes from one URL segment, so it cannot contain unencoded
            // slashes.
            config.Routes.MapHttpRoute(
                "ReplyTemplatePath", //random name of the route
                "api/replytemplate/{action}/{employeeId}/{uncpath}",
                new { controller = "FAQTemplates", action = "get", employeeId = RouteParameter.Optional, uncpath = RouteParameter.Optional }
                );

            // New Action use case
            config.Routes.MapHttpRoute(
                "ValidateEmails", //random name of the route
                "api/utility/{action}/",
                new { controller = "Utility"}
                );

            // ----- Default Specific -----

            // New Action with ConversationID
            config.Routes.MapHttpRoute(
                "ActionApi", //random name of the route
                "api/{controller}/{action}/{conversationId}"
                );

            // Advanced search use case
            config.Routes.MapHttpRoute(
                "AdvSearchApi", //random name of the route
                "api/{controller}",
                new {  controller = "AdvSearch" }
                );

            // Default route
            // no "Default" to avoid odata route error
            config.Routes.MapHttpRoute(
                "DefaultApi", //random name of the route
                "api/{controller}/{query}",
                new { action = "Get", query = RouteParameter.Optional }
                );
        }
    }
}
