using System.Web.Mvc;
using System.Web.Routing;

namespace jaltaRen.MCCWA.App_Start
{
    /// <summary>
    /// MVC picks the first route whose pattern fits, so specific routes must stay above broader
    /// ones with the same prefix.
    /// </summary>
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // the library holds every site's controllers: this site's are found first
            ControllerBuilder.Current.DefaultNamespaces.Add("jaltaRen.MCCWA.Controllers");
            // Resource handlers and static files are excluded before any controller route so they
            // are never routed to a controller.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.IgnoreRoute("{*staticfile}", new { staticfile = @".*\.(css|js|map|gif|jpg|jpeg|png|svg)(/.*)?" });

            // Login from MCCAgent
            routes.MapRoute(
                "Login", //random name of the route
                "Media/{action}/{employeeId}",
                new {controller = "Media"}
                );


            // ---- Email Specific ----

            // TagCategory use case
            routes.MapRoute(
                "TagCategory", //random name of the route
                "{controller}/TagCategory/{conversationId}/{employeeId}/{category}",
                new {controller = "Email", action = "TagCategory"}
                );

            // ChangeProperty use case
            routes.MapRoute(
                "ChangeProperty", //random name of the route
                "{controller}/ChangeProperty/{conversationId}/{employeeId}/{propertyName}/{propertyValue}/{actionType}",
                new { controller = "Email", action = "ChangeProperty" }
            );

            // ---- Voice Specific ----

            // SilentMonitor use case
            routes.MapRoute(
                "SilentMonitor",
                "{controller}/SilentMonitor/{supervisorId}/{agentId}/{silentMonitorLevel}",
                new { controller = "Voice", action = "SilentMonitor" }
                );
            // VoicePreview use case with loaded event
            routes.MapRoute(
                "VoicePreviewLoaded", //random name of the route
                "voice/preview/{conversationId}/{employeeId}/{agentId}/{queueId}/loaded",
                new { controller = "Voice", action = "Preview", loaded = "loaded", inreporting = UrlParameter.Optional, invnr=UrlParameter.Optional, inhtr=UrlParameter.Optional, queueId = UrlParameter.Optional }
                );

            // VoiceAccept use case with loaded event
            routes.MapRoute(
                "VoiceAcceptLoaded", //random name of the route
                "voice/accept/{conversationId}/{employeeId}/{agentId}/{mediaSpecificInfo}/loaded",
                new { controller = "Voice", action = "Accept", loaded = "loaded" }
                );
            
            // VoiceAccept use case with loaded event with no additional mediaSpecificInfo
            routes.MapRoute(
                "VoiceAcceptLoadedNoInfo", //random name of the route
                "voice/accept/{conversationId}/{employeeId}/{agentId}/loaded",
                new { controller = "Voice", action = "Accept", loaded = "loaded" }
                );
            
            // VoiceAccept use case
            routes.MapRoute(
                "VoiceAccept", //random name of the route
                "voice/accept/{conversationId}/{employeeId}/{agentId}/{mediaSpecificInfo}",
                new { controller = "Voice", action = "Accept", loaded = UrlParameter.Optional }
                );

            // ---- Email Specific ----

            // CreateDraft use case
            routes.MapRoute(
                "EmailCreateDraft", //random name of the route
                "email/createdraft/{employeeId}",
                new { controller = "Email", action = "CreateDraft"}
                );

            // The literal segments fullmode and queued distinguish these four preview routes; the
            // longest, most specific forms come first so that the shorter EmailPreview pattern
            // does not capture them.
            routes.MapRoute(
                "EmailFullQueuedPreview", //random name of the route
                "email/preview/fullmode/{conversationId}/{employeeId}/{monthDateReceived}/queued",
                new { controller = "Email", action = "Preview", queued = "queued", fullmode = "fullmode" }
                );

            // With queued in the URL, this route sets queued to queued, which the plain preview
            // routes leave unset.
            routes.MapRoute(
                "EmailQueuedPreview", //random name of the route
                "email/preview/{conversationId}/{employeeId}/{monthDateReceived}/queued",
                new { controller = "Email", action = "Preview", queued = "queued" }
                );

            // Placed above EmailPreview because fullmode would otherwise be taken as the
            // conversationId.
            routes.MapRoute(
                "EmailFullPreview", //random name of the route
                "email/preview/fullmode/{conversationId}/{employeeId}/{monthDateReceived}",
                new { controller = "Email", action = "Preview", fullmode = "fullmode" }
                );

            // Preview use case
            routes.MapRoute( 
                "EmailPreview", //random name of the route
                "email/preview/{conversationId}/{employeeId}/{monthDateReceived}",
                new {controller = "Email", action = "Preview"}
                );

            // PreviewOpenMedia use case
            routes.MapRoute(
                "PreviewOpenMedia", //random name of the route
                "openmedia/previewopenmedia/{conversationId}/{employeeId}/{monthDateReceived}/{previewUrl}",
                new { controller = "OpenMedia", action = "PreviewOpenMedia", previewUrl = UrlParameter.Optional }
                );

            // ReplyOpenMedia use case
            routes.MapRoute(
                "ReplyOpenMedia", //random name of the route
                "openmedia/replyopenmedia/{conversationId}/{employeeId}/{targetUri}/{targetUriEmbedded}",
                new { controller = "OpenMedia", action = "ReplyOpenMedia" }
                );

            // Preview URLs with a trailing segment other than queued are ignored, so they never
            // reach the generic email action routes below.
            routes.IgnoreRoute("email/preview/{conversationId}/{employeeId}/{monthDateReceived}/{anythingElse}");
            // Only URLs that reach this point are ignored; the queued and fullmode variants
            // already matched above.
            routes.IgnoreRoute("email/preview/fullmode/{conversationId}/{employeeId}/{monthDateReceived}/{anythingElse}");

            // WorkTimerPreview use case
            routes.MapRoute(
                "EmailWorkTimerPreview", //random name of the route
                "email/worktimerpreview/{conversationId}/{employeeId}/{monthDateReceived}",
                new {controller = "Email", action = "WorkTimerPreview"}
                );

            // New Action use case - queued fullmode
            routes.MapRoute(
                "EmailFullQueued", //random name of the route
                "email/{action}/fullmode/{conversationId}/{employeeId}/queued",
                new { controller = "Email", action = "Index", queued = "queued", fullmode = "fullmode" }
                );

            // New Action use case - fullmode
            routes.MapRoute(
                "EmailFull", //random name of the route
                "email/{action}/fullmode/{conversationId}/{employeeId}",
                new { controller = "Email", action = "Index", fullmode = "fullmode" }
                );

            // New Action use case - queued
            routes.MapRoute(
                "EmailQueued", //random name of the route
                "email/{action}/{conversationId}/{employeeId}/queued",
                new { controller = "Email", action = "Index", queued = "queued"}
                );

            // New Action use case - Update From
            routes.MapRoute(
                "UpdateFrom", //random name of the route
                "email/UpdateFrom/{conversationId}/{queueId}",
                new { controller = "Email", action = "UpdateFrom" }
                );

            // ServerTimeZone use case
            routes.MapRoute(
                "ServerTimeZoneId",
                "media/ServerTimeZoneId",
                new { controller = "Media", action = "ServerTimeZoneId" }
                );



            // ---- OpenMedia Specific ----
            //OpenMedia Junk use case
            routes.MapRoute(
                "OpenMediaJunk", 
                "openmedia/{action}/{conversationId}/{employeeId}",
                new { controller = "OpenMedia" , action = "Junk" }
            );

            //OpenMedia No Reply use case
            routes.MapRoute(
                "OpenMediaNoReply",
                "openmedia/{action}/{conversationId}/{employeeId}",
                new { controller = "OpenMedia", action = "NoReply" }
            );

            // ---- HomeController ----

            // Default Route
            routes.MapRoute( 
                "Default", //random name of the route
                "{controller}/{action}/{conversationId}/{employeeId}/{agentId}/{queueId}",
                new {controller = "Home", action = "Index", conversationId = UrlParameter.Optional, employeeId = UrlParameter.Optional, agentId = UrlParameter.Optional, queueId = UrlParameter.Optional }
                );
        }
    }
}
