/*
 * Accepts a chat message posted by a device for an interaction and adds it to the conversation.
 * When the poster is not a DRALELIO agent, it also waits for the next qualifying customer reply
 * and forwards it to the DRALELIO router as the answer to an ask. The action first makes sure the
 * device is known, loading it on demand, and joins it as a participant before writing the message.
 * A private predicate decides which reply qualifies by comparing creation times and checking the
 * author against the cached guest participants.
 */
using Newtonsoft.Json;
using Ninject;
using NSwag.Annotations;
using System.Web.Http.Description;

using JalreNo.Notifications;
using JalreNo;

using System;
using JalreNo.Chat.Generated.Model;

using System.Linq;
using CloudLinkProxy.Services.ProxyServices;
using CloudLinkProxy.Services.ContactCenterServices.DralelioRouter;
using CloudLinkProxy.Services.ContactCenterServices;
using CloudLinkProxy.Models;
using System.Reactive;
using System.Net.Http;
using jaltaRen.Framework.Common.Logging;
using System.Threading.Tasks;
using System.Web.Http;

namespace CloudLinkProxy.Controllers
{
    /// <summary>
    /// Every route here requires an authorized caller.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/message")]
    [OpenApiTag("Message", Description = "Provides methods to send messages to CloudLink when queues or media servers enabled for CloudLink have SAY/ASK activities.")]
    public class MessageController : ApiController
    {
        #region Attributes

        private readonly IConfigurationService mConfigurationService;
        private readonly IChatService mChatService;
        private readonly IDralelioRouterService mDralelioRouterService;
        private readonly ICachedInteractionService mCachedInteractionService;

        #endregion

        #region Constructors

        /// <summary>
        /// All four services are resolved from the Ninject kernel each time a controller instance
        /// is built.
        /// </summary>
        public MessageController(IKernel kernel)
        {
            mConfigurationService = kernel.Get<IConfigurationService>();
            mChatService = kernel.Get<IChatService>();
            mDralelioRouterService = kernel.Get<IDralelioRouterService>();
            mCachedInteractionService = kernel.Get<ICachedInteractionService>();
        }

        #endregion

        #region Actions

        [Route("{interactionId}/{deviceId}")]
        public async Task<IHttpActionResult> PostMessage(Guid interactionId, Guid deviceId, [FromBody] ChatMessageModel chatMessageModel)
        {
            // A null body, or a message that is empty or only whitespace, is rejected with 400
            // before any service is touched.
            if(chatMessageModel == null || string.IsNullOrWhiteSpace(chatMessageModel.Message))
            {
                return BadRequest("ChatMessageModel Message is null or empty.");
            }

            try
            {
                // The load is attempted only for devices not already known; if it fails, the
                // request ends with 500 and no participant is added.
                if (!mConfigurationService.DeviceExists(deviceId))
                {
                    if (!await mConfigurationService.LoadDeviceById(deviceId))
                    {
                        return InternalServerError(new Exception(string.Format("Participant could not be added. " +
                        "Device with id {0} could not be found.", deviceId)));
                    }
                }

                // Joins the device to the conversation before the message is written; false is the
                // same flag value the accept action passes, while preview passes true.
                bool participantAdded = await mChatService.AddParticipant(interactionId, deviceId, false);

                if (!participantAdded)
                {
                    return InternalServerError(new Exception("Participant could not be added"));
                }

                // The participant is looked up before the message is added; a null result skips
                // the reply subscription below.
                var participant = mChatService.GetCloudlinkParticipant(interactionId, deviceId);

                Message message = await mChatService.AddMessage(interactionId, deviceId, chatMessageModel);

                // A null message means nothing was added to the stream, and this is reported as
                // 500.
                if (message == null)
                {
                    return InternalServerError(new Exception("Message could not be added to the stream."));
                }

                // An ask is tracked only when the stored message got an id and the poster is a
                // known participant who is not a DRALELIO agent.
                if (!String.IsNullOrEmpty(message.MessageId) && participant != null && !participant.IsDralelioAgent())
                {
                    // Customer has posted a message! Subscribe for the next message and pass it to the DRALELIO Router as a response to its ask.
                    mChatService.NextMessageObservable(interactionId, publication => IsCustomerMessage(publication, message))
                        .Subscribe(publication =>
                        {
                            try
                            {
                                // The body of the qualifying reply becomes the Response of a
                                // RouteAskRequest; errors here are only logged, because the HTTP
                                // request has already returned Ok.
                                var response = JsonConvert.DeserializeObject<Message>(publication.Content.ToString());

                                if(response != null)
                                {
                                    mDralelioRouterService.RoutePutRequest(new RouteAskRequest
                                    {
                                        InteractionId = interactionId,
                                        MediaType = "chat",
                                        Response = response.Body
                                    });
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.Log(this, Level.ERROR, "An error occurred handling next observed message: {0}", e);
                            }
                        });
                }

                return Ok();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR, "An error occurred while posting message for interactionId {0} and deviceId {1}: {2}", interactionId, deviceId, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Returns true only when the publication parses as a message created strictly later than
        /// the asked message and written by a guest among the interaction's cached participants. A
        /// missing timestamp on either message, no cached participants, or any exception gives
        /// false. For example, an ask created at 10:00:05 and a guest reply at 10:00:05 gives
        /// false; a reply at 10:00:06 gives true.
        /// </summary>
        private bool IsCustomerMessage(Publication publication, Message askedMessage)
        {
            bool isCustomerMessage = false;

            try
            {
                var response = JsonConvert.DeserializeObject<Message>(publication.Content.ToString());

                if (response != null)
                {
                    if(response.CreatedOn != null)
                    {
                        if(askedMessage.CreatedOn != null)
                        {
                            if(response.CreatedOn.Value > askedMessage.CreatedOn.Value)
                            {
                                // ConversationId must parse as a GUID; a malformed value throws,
                                // the exception is caught and logged, and the result is false.
                                Guid interactionId = new Guid(response.ConversationId);

                                var participants = mCachedInteractionService.GetCurrentCloudlinkParticipants(interactionId);

                                if (participants != null)
                                {
                                    var customer = participants.FirstOrDefault(cp => cp.ParticipantType == CloudlinkParticipantType.Guest && response.CreatedBy == cp.Participant.UserId);
                                    
                                    if(customer != null)
                                    {
                                        isCustomerMessage = true;
                                    }
                                }
                            }
                        }

                    }

                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR, "An error occurred handling next observed message: {0}", e);
            }

            return isCustomerMessage;
        }
        #endregion
    }
}
