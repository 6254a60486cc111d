/*
 * Serves the public chat page and forwards posted chat actions to the API. Index first requires a
 * chat media server that is not set up for CloudLink. With no id it offers a list of chat queues.
 * With an id it checks the queue, matching either a GUID or a fuzzy name, and then fills a
 * PublicModel with the ChatPublic client configuration and tag templates. The two other actions
 * answer with a 307 redirect to the chat API routes, which keeps the request method and body.
 */
using Ccmwa.Infrastructure;
using Ccmwa.Models;
using Ccmwa.Properties;
using Ccmwa.Services;
using jaltaRen;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ccmwa.Controllers
{
    public class ChatController : Controller
    {
        private readonly IDeviceConfiguration mConfig;
        private readonly IClientConfigurationManager mClientConfigManager;
        private readonly ITagFormater mTagFormater;

        public ChatController(IDeviceConfiguration config, IClientConfigurationManager clientConfigManager, ITagFormater tagFormater)
        {            
            mConfig = config;
            mClientConfigManager = clientConfigManager;
            mTagFormater = tagFormater;                        
        }

        // GET: /Chat/
        public ActionResult Index( string id )
        {
            // Only the first media server of type ChatServer is used; any others are ignored.
            var chatMediaServer = mConfig.GetChatAndSmsMediaServers()
                .Query( ms => ms.Where( m => m.MediaServerType == jaltaRen.Lookup.NodeTypes.ChatServer ) )
                .FirstOrDefault();

            if( chatMediaServer == null )
            {
                Logger.Log( this, Level.Error, "There is no Chat Media Server configured. Please verify the configuration in YSE." );
                return RedirectToAction( "Index", "Home" );
            }

            if( chatMediaServer.CloudlinkEnabled )
            {
                Logger.Log( this, Level.Notification, "The Chat Media Server is configured For CloudLink. It's not meant to be used with ZenvafenWa..." );
                return RedirectToAction( "Index", "Home" );
            }

            // With no id, the user either picks from a queue list or, under site-based security,
            // is sent home instead.
            if( string.IsNullOrEmpty( id ) )
            {
                // The flag is read from the first enterprise entry only.
                ViewBag.UseSiteBasedSecurity = mConfig.GetEnterprise()
                                                      .ToSafeList()
                                                      .FirstOrDefault().UseSiteBasedSecurity;

                if( ViewBag.UseSiteBasedSecurity )
                {
                    return RedirectToAction( "Index", "Home" );
                }

                var chatQueues = mConfig.GetChatAndSmsQueues()
                    .Query( queues => queues.Where( q => q.MediaServerType == jaltaRen.Lookup.NodeTypes.ChatServer ).ToList() );

                // Each queue's ID becomes the option value and its Name the option text.
                ViewBag.Queues = new SelectList( chatQueues, "ID", "Name" );
            }
            else
            {
                Guid queueId;
                // An id that is not a GUID is looked up by fuzzy ID, name or reporting match. If
                // nothing matches, queueId stays Guid.Empty from TryParse, and the Any check below
                // fails unless some queue has that ID.
                if( !Guid.TryParse( id, out queueId ) )
                {
                    var foundQueue = mConfig.GetChatAndSmsQueues()
                                            .Query( queues => queues.FirstOrDefault( q => q.IsFuzzyIdNameOrReportingMatch( id ) ) );

                    if( foundQueue != null )
                    {
                        queueId = foundQueue.ID;
                    }
                }

                var anyQueues = mConfig.GetChatAndSmsQueues()
                                       .Query( queues => queues.Any( q => q.ID.Equals( queueId ) ) );

                if( !anyQueues )
                {
                    // An unknown queue throws rather than redirecting home as the earlier checks
                    // do.
                    throw new ArgumentException( Properties.Resources.InvalidQueueId );
                }

                // The id is stored as it was given, not as the resolved GUID, so a queue named by
                // text keeps its text in the view.
                ViewBag.Queue = id;
            }
            
            // Both branches reach this point and share the same model.
            var model = new PublicModel {
                JsConfigPath = mClientConfigManager.GetAvailableConfig( Common.Enums.ClientConfigurationType.ChatPublic ),
                LinkTagTemplate = mTagFormater.getCssLink(),
                ScriptTagTemplate = mTagFormater.getJsScript(),
                LinkTagNoCacheTemplate = mTagFormater.getCssLink( true ),
                ScriptTagNoCacheTemplate = mTagFormater.getJsScript( true ),
                BasePath = mTagFormater.getBasePath(),
                UseInternalClientConfig = mClientConfigManager.UseInternalClientConfig(Common.Enums.ClientConfigurationType.ChatPublic)
            };

            return View( model );
        }

        [HttpPost]
        [ActionName("LeaveAllRooms")]
        public ActionResult LeaveAllRooms( string agentId )
        {
            // An app-rooted redirect that keeps the request method.
            Response.RedirectLocation = Url.Content("~/api/v1/chat/leaveallrooms/"+agentId);
            // 307 rather than 302 makes the client repeat the POST at the new location.
            return new HttpStatusCodeResult(307);
        }
        [ActionName("ChatAccept")]
        public ActionResult PostChatAccept(string conversationId, string employeeId, string agentId)
        {
            // The two ids become path segments: conversation c1 and agent a7 give
            // ~/api/v1/chat/chataccept/c1/a7, resolved against the application root.
            Response.RedirectLocation = Url.Content("~/api/v1/chat/chataccept/" + conversationId + "/" + agentId);
            return new HttpStatusCodeResult(307);
        }
    }
}
