/*
 * Builds the MVC route table. Requests for .axd resources and static assets are skipped by
 * routing. Each site section (agent, supervisor, chat, contact, culture scripts) gets a plain
 * route and a culture-prefixed twin. After those come a generic culture route, a conversation
 * route, the root route and a proxy handler. MVC takes the first route that matches, so this order
 * decides which route wins.
 */
using Ccmwa.Auth;
using RouteMagic;
using System.Web.Mvc;
using System.Web.Routing;

namespace Ccmwa
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Lets .axd handler requests bypass MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            // Skips any path ending in a listed extension, optionally followed by more segments,
            // such as content/site.css. MVC anchors constraint patterns and matches them
            // case-insensitively.
            routes.IgnoreRoute("{*staticfile}", new { staticfile = @".*\.(css|js|gif|jpg|png|svg)(/.*)?" });

            routes.MapRoute(
                name: "Agent",
                url: "agent",
                defaults: new { controller = "Agent", action = "Index" }
            );

            // The culture constraint's lookahead rejects a first segment that begins with a
            // section name. So /en-US/agent routes here with culture en-US, while /agent/agent
            // does not.
            routes.MapRoute(
                name: "AgentCulture",
                url: "{culture}/agent",
                defaults: new { controller = "Agent", action = "Index" },
                constraints: new { culture = @"(^(?!(Agent|agent|Supervisor|supervisor|Chat|chat|Sms|sms)).*){1,8}(-([A-Za-z]{1,8}))?(\s*;\s*q\s*=\s*(1\.0{0,3}|0\.\d{0,3}))?\s*(,|$)" }
            );

            routes.MapRoute(
                name: "Supervisor",
                url: "supervisor",
                defaults: new { controller = "Supervisor", action = "Index" }
            );

            routes.MapRoute(
                name: "SupervisorCulture",
                url: "{culture}/supervisor",
                defaults: new { controller = "Supervisor", action = "Index" },
                constraints: new { culture = @"(^(?!(Supervisor|supervisor|Agent|agent|Chat|chat|Sms|sms)).*){1,8}(-([A-Za-z]{1,8}))?(\s*;\s*q\s*=\s*(1\.0{0,3}|0\.\d{0,3}))?\s*(,|$)" }
            );

            // id is optional, so both /chat and /chat/42 reach Chat.Index.
            routes.MapRoute(
                name: "ChatPublic",
                url: "chat/{id}",
                defaults: new { controller = "Chat", action = "Index", id = UrlParameter.Optional }
            );

            routes.MapRoute(
                name: "ChatPublicCulture",
                url: "{culture}/chat/{id}",
                defaults: new { controller = "Chat", action = "Index", id = UrlParameter.Optional },
                constraints: new { culture = @"(^(?!(Chat|chat)).*){1,8}(-([A-Za-z]{1,8}))?(\s*;\s*q\s*=\s*(1\.0{0,3}|0\.\d{0,3}))?\s*(,|$)" }
            );

            routes.MapRoute(
                name: "ContactUs",
                url: "contact",
                defaults: new { controller = "Contact", action = "Index" }
            );

            routes.MapRoute(
                name: "ContactCulture",
                url: "{culture}/contact",
                defaults: new { controller = "Contact", action = "Index" },
                constraints: new { culture = @"(^(?!(Contact|contact)).*){1,8}(-([A-Za-z]{1,8}))?(\s*;\s*q\s*=\s*(1\.0{0,3}|0\.\d{0,3}))?\s*(,|$)" }
            );

            routes.MapRoute(
                name: "CultureJs",
                url: "culture/{action}",
                defaults: new { controller = "Culture", action = "JScriptUpdate" }
            );

            routes.MapRoute(
                name: "CultureJsCulture",
                url: "{culture}/culture/{action}",
                defaults: new { controller = "Culture", action = "JScriptUpdate" },
                constraints: new { culture = @"(^(?!(Culture|culture)).*){1,8}(-([A-Za-z]{1,8}))?(\s*;\s*q\s*=\s*(1\.0{0,3}|0\.\d{0,3}))?\s*(,|$)" }
            );

            // Catch-all for culture-prefixed pages, so /fr-FR/Home/About gives culture fr-FR,
            // controller Home and action About. It refuses controller names that have their own
            // routes or are reserved, and culture values that name a section.
            routes.MapRoute(
                name: "DefaultCulture",
                url: "{culture}/{controller}/{action}/{id}",
                defaults: new
                {
                    controller = "Home",
                    action = "Index",
                    id = UrlParameter.Optional
                },
                constraints: new
                {
                    controller = @"(^(?!(Agent|agent|Supervisor|supervisor|Chat|chat|Contact|contact|Samples|Account|account|Culture|culture|Error|error|SMS|sms|Content|content)).*){1,8}(-([A-Za-z]{1,8}))?(\s*;\s*q\s*=\s*(1\.0{0,3}|0\.\d{0,3}))?\s*(,|$)",
                    culture = "(^(?!(Chat|chat|Agent|agent|Supervisor|supervisor|Contact|contact)).*)"
                }
            );

            // Has no defaults, so all four segments are required. A path like /chat/x/12/34 fails
            // DefaultCulture's culture test and lands here, binding conversationId 12 and
            // employeeId 34.
            routes.MapRoute(
                name: "DefaultConversationEmployeeIds",
                url: "{controller}/{action}/{conversationId}/{employeeId}/"
            );

            // Matches only the empty path, sending the site root to Home.Index.
            routes.MapRoute(
                name: "Default",
                url: "",
                defaults: new
                {
                    controller = "Home",
                    action = "Index"
                }
            );

            // Adds to RouteTable.Routes directly rather than to the routes argument, which is the
            // same collection Application_Start passes in. Everything after proxy/ is captured in
            // path for ProxyHandler.
            RouteTable.Routes.MapHttpHandler<ProxyHandler>("proxy", "proxy/{*path}");
        }
    }
}
