using System.Net.Http;
using System.Net;
using System.Web.Http;
using Ccmwa.Filters;
using Ccmwa.Models;
using Ccmwa.Services;
using jaltaRen.Server.Messaging;
using System.Web;
using System.Security.Principal;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using System;

namespace Ccmwa.Controllers.Api
{
    /// <summary>
    /// API responsible for Chat. Consumed by the chat javascript
    /// </summary>
    [RoutePrefix("api/v1/chat")]
    public class ChatController : ApiController
    {
        private readonly INotificationService _chatHubNotification;
        private readonly Chat _chatHub;

        /// <summary>
        /// Chat serves as both the hub and the notification service, so one instance fills both
        /// fields.
        /// </summary>
        public ChatController(Chat chat)
        {
            _chatHub = chat;
            _chatHubNotification = _chatHub;
        }

        #region API Methods

        [SSLRequired(false)]
        [HttpPost]
        [Route("chataccept/{conversationId}/{agentId}")]
        public HttpResponseMessage PostChatAccept(string conversationId, string agentId)
        {
            // Format arguments: {0} is the agent id in the
            // employee slot and {1} the conversation id in the conversation slot. The host is the
            // caller's own request authority.
            var url = string.Format("{2}/renvovik/api/v1/employees/{0}/conversations/{1}", agentId, conversationId ,Request.RequestUri.GetLeftPart(System.UriPartial.Authority));
            // The URL is returned in the body with 301 status and no Location header is set.
            return Request.CreateResponse(HttpStatusCode.MovedPermanently, url);
        }

        #endregion
    }
}
