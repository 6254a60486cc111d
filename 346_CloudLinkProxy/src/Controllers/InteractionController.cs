using JalreNo;
using JalreNo.Chat.Generated.Model;
using JalreNo.Notifications;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.ContactCenterServices;
using CloudLinkProxy.Services.ContactCenterServices.DralelioRouter;
using CloudLinkProxy.Services.ProxyServices;

using Newtonsoft.Json;

using Ninject;

using NSwag.Annotations;

using jaltaRen.Framework.Common.Logging;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reactive;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;

using Conversation = JalreNo.Chat.Generated.Model.Conversation;
using Participant = JalreNo.Chat.Generated.Model.Participant;
using Tag = JalreNo.Chat.Generated.Model.Tag;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;

namespace CloudLinkProxy.Controllers
{
    /// <summary>
    /// Services are resolved from the kernel per controller instance, so they carry whatever
    /// lifetime their Ninject bindings give them.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/interaction")]
    [OpenApiTag("Interaction", Description = "Provides access to interaction requests.")]
    public class InteractionController : ApiController
    {
        #region Attributes

        private readonly IConfigurationService mConfigurationService;
        private readonly IChatService mChatService;
        private readonly ICachedInteractionService mCachedInteractionService;
        private readonly IDeviceManagerService mDeviceManagerService;
        private readonly IDralelioRouterService mDralelioRouterService;

        #endregion

        #region Constructors

        public InteractionController(IKernel kernel)
        {
            mConfigurationService = kernel.Get<IConfigurationService>();
            mChatService = kernel.Get<IChatService>();
            mCachedInteractionService = kernel.Get<ICachedInteractionService>();
            mDeviceManagerService = kernel.Get<IDeviceManagerService>();
            mDralelioRouterService = kernel.Get<IDralelioRouterService>();
        }

        #endregion

        #region Actions

        /// <summary>
        /// Deletes a session, detaching all participants
        /// </summary>
        /// <param name="interactionId">The session ID to delete.</param>
        /// <param name="deviceId">The device ID of the terminating device.</param>
        /// <returns></returns>
        [Route("{interactionId}")]
        public async Task<IHttpActionResult> DeleteInteraction(Guid interactionId, Guid deviceId)
        {
            try
            {
                // Flags the interaction as pending deletion before any asynchronous work starts,
                // so other code checking this map sees it early; TryAdd leaves an existing entry
                // untouched on a repeated delete.
                mCachedInteractionService.InteractionsForDeletionPreProcess.TryAdd(interactionId, null);

                // The continuation first observes the purge result and the unwrapped task is
                // awaited, so the closing messages and termination finish before Ok is returned
                // and exceptions thrown inside reach this catch.
                await mCachedInteractionService.PurgeChatTranscript(interactionId)
                    .ContinueWith(async task =>
                    {
                        await task;

                        // The order matters: the completion message goes first so that the hidden
                        // "just left" message ends up last in the transcript.
                        await mChatService.AddSessionCompleteSystemMessage(interactionId);

                        // NOTE: The requirement is that this system message be the last
                        // message in the transcript.
                        await mChatService.AddHiddenParticipantMessage(interactionId, deviceId, " just left");

                        // The cache is checked first and the chat service is used only as a
                        // fallback when the cache has no participant for this device.
                        var toParticipant = mCachedInteractionService.GetCloudlinkParticipant(
                            interactionId, deviceId);

                        if (toParticipant == null)
                            toParticipant = mChatService.GetCloudlinkParticipant(
                                interactionId, deviceId);

                        // A missing participant or a DRALELIO agent closes the case; any other
                        // participant counts as the guest hanging up.
                        TerminationReason terminationReason = 
                            toParticipant == null || toParticipant.IsDralelioAgent() ? 
                                TerminationReason.EndedByAgent : 
                                TerminationReason.EndedByCustomer;

                        await mChatService.TerminateInteraction(interactionId, terminationReason);
                    }).Unwrap();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR,
                    "An error occurred while deleting interaction for interactionId {0}: {1}",
                    interactionId, e);

                return InternalServerError(e);
            }

            return Ok();
        }

        /// <summary>
        /// Deletes a failed interaction due to invalid destination. Initated from the DralelioRouter cloudlink connector.
        /// </summary>
        /// <param name="interactionId">The session ID to delete.</param>
        /// <param name="reason">The reason the interaction failed.</param>
        /// <returns></returns>
        [Route("{interactionId}/{reason}")]
        [HttpDelete]
        public async Task<IHttpActionResult> AbortFailedInteractionDueToInvalidDestination(Guid interactionId, string reason)
        {
            try
            {
                Logger.Log(this, Level.WARN, "InteractionId {0} was aborted in the router, reason: {1}",
                    interactionId, reason);

                // As in DeleteInteraction, the continuation is fully awaited, so failures
                // during or after purging are returned to the caller.
                await mCachedInteractionService.PurgeChatTranscript(interactionId)
                    .ContinueWith(async task =>
                    {
                        await task;

                        // NOTE: The requirement is that this system message be the last message in the transcript.
                        await mChatService.AddSystemUnavailableSystemMessage(interactionId);

                        // Termination runs after the unavailable message so that message stays the
                        // last one in the transcript.
                        await mChatService.TerminateInteraction(interactionId,
                            TerminationReason.InvalidDestination);
                    }).Unwrap();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR,
                    "An error occurred while deleting interaction for interactionId {0}: {1}", interactionId, e);
                return InternalServerError(e);
            }

            return Ok();
        }

        /// <summary>
        /// Determines whether the interaction exists
        /// </summary>
        /// <param name="interactionId">The interaction ID to query</param>
        /// <returns></returns>
        [Route("{interactionId}/peek", Name = "PeekInteraction")]
        [ResponseType(typeof(Boolean))]
        [HttpGet]
        public async Task<IHttpActionResult> PeekInteraction(Guid interactionId)
        {
            try
            {
                if (mCachedInteractionService.InteractionExists(interactionId))
                {
                    // A recent cache change is taken as proof that the interaction still exists,
                    // which saves a round trip to Cloudlink.
                    if (mCachedInteractionService.WasCachedInteractionRecentlyModified(interactionId))
                    {
                        Logger.Log(this, Level.DEBUG, $"Cached interaction Id {interactionId} was recently modified: " +
                            $"bypassing the check to see if it still exists in Cloudlink (perf reasons)...");
                        return Ok(true);
                    }

                    // if item does not exist return not found
                    // otherwise delay processing until conversation is deleted
                    Conversation conversation = await mChatService.GetInteraction(interactionId);
                    if (conversation != null)
                    {
                        // Refreshes the cache from Cloudlink, which also updates its modification
                        // state for later peeks.
                        mCachedInteractionService.UpsertInteraction(interactionId, conversation);

                        // A pending transcript distribution, including one submitted during
                        // startup, reports the interaction as gone even though Cloudlink still has
                        // it.
                        if (mCachedInteractionService.TranscriptDistributionRequests.ContainsKey(interactionId) ||
                            mCachedInteractionService.TranscriptDistributionRequestIdsSubmittedDuringStartup.ContainsKey(interactionId))
                        {
                            return NotFound();
                        }

                        // always return OK preview interaction can still be restored in the router
                        return Ok(true);
                    }

                    Logger.Log(this, Level.DEBUG, "Interaction {0} found in cache but not found in Cloudlink", interactionId);
                    // Drops the stale cache entry so the next peek goes straight to NotFound.
                    mCachedInteractionService.DeleteInteraction(interactionId);

                    return NotFound();
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR,
                    "An error occurred while peeking interaction Id {0}: {1}",
                    interactionId, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets a tag by id for the interaction
        /// </summary>
        /// <param name="interactionId">The interaction ID to query</param>
        /// <param name="tagId">The tag ID to query</param>
        /// <returns></returns>
        [Route("{interactionId}/tags/{tagId}", Name = "GetTag")]
        [ResponseType(typeof(Tag))]
        [HttpGet]
        public IHttpActionResult GetTag(Guid interactionId, string tagId)
        {
            try
            {
                // Answered from the cache only; tags not yet cached come back as NotFound.
                Tag foundTag = mCachedInteractionService.GetTagById(interactionId, tagId);

                if (foundTag != null)
                    return Ok(foundTag);

                Logger.Log(this, Level.DEBUG, "Tag {0} not found for an interaction {1}", tagId, interactionId);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR,
                    "An error occurred while getting tag {0} for an interaction Id {1}: {2}",
                    tagId, interactionId, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Accepts an interaction for previewing
        /// </summary>
        /// <param name="interactionId">The ID of the interaction</param>
        /// <param name="deviceId">The ID of the device to assign</param>
        /// <returns></returns>
        [Route("{interactionId}/preview", Name = "PreviewInteraction")]
        [HttpPut]
        public async Task<IHttpActionResult> PreviewInteraction(Guid interactionId, Guid deviceId)
        {
            try
            {                
                // An unknown device is loaded on demand; only a failed load stops the request, and
                // it is reported as 500, not 404.
                if (!mConfigurationService.DeviceExists(deviceId))
                {
                    if (!await mConfigurationService.LoadDeviceById(deviceId))
                    {
                        return InternalServerError(new Exception(string.Format("Participant could not be added. " +
                            "Device with id {0} could not be found.", deviceId)));
                    }
                }

                // The true flag marks the participant as previewing; AcceptInteraction passes
                // false for the same call.
                bool participantAdded = await mChatService.AddParticipant(interactionId, deviceId, true);

                if (!participantAdded)
                {
                    return InternalServerError(new Exception("Participant could not be added"));
                }

                return Ok();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR,
                    "An error occurred while previewing interaction for interactionId {0}: {1}", interactionId, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Accepts an interaction
        /// </summary>
        /// <param name="interactionId">The ID of the interaction</param>
        /// <param name="deviceId">The ID of the device to assign</param>
        /// <returns></returns>
        [Route("{interactionId}/accept", Name = "AcceptInteraction")]
        [HttpPut]
        public async Task<IHttpActionResult> AcceptInteraction(Guid interactionId, Guid deviceId)
        {
            try
            {
                if (!mConfigurationService.DeviceExists(deviceId))
                {
                    if (!await mConfigurationService.LoadDeviceById(deviceId))
                    {
                        return InternalServerError(new Exception(string.Format("Participant could not be added. " +
                            "Device with id {0} could not be found.", deviceId)));
                    }
                }

                bool participantAdded = await mChatService.AddParticipant(interactionId, deviceId, false);

                if (!participantAdded)
                {
                    return InternalServerError(new Exception("Participant could not be added"));
                }

                // The customer-message relay set up by a transfer is dropped here, so replies stop
                // going to the router once an agent accepts.
                mCachedInteractionService.DeleteCustomerMessagesObservableSubscription(interactionId);
                // Other agents are removed before the join messages are added, and the
                // continuation is fully awaited, so the messages are in place before Ok is
                // returned.
                await mChatService.RemoveOtherParticipatingAgents(interactionId, deviceId)
                    .ContinueWith(async task =>
                    {
                        await task;

                        await mChatService.AddParticipantSystemMessage(interactionId, deviceId, true);

                        // NOTE: The requirement is that this system message is the last message when observed
                        // by _subsequent participants_.
                        await mChatService.AddHiddenParticipantMessage(interactionId, deviceId, " just joined");
                    }).Unwrap();

                return Ok();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR,
                    "An error occurred while accepting interaction for interactionId {0}: {1}", interactionId, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Transfers an interaction
        /// </summary>
        /// <param name="interactionId">The ID of the interaction</param>
        /// <param name="deviceId">The ID of the device were transferring from</param>
        /// <returns></returns>
        [Route("{interactionId}/transfer", Name = "TransferInteraction")]
        [HttpPut]
        public async Task<IHttpActionResult> TransferInteraction(Guid interactionId, Guid deviceId)
        {
            try
            {                               
                // The subscription stays alive until AcceptInteraction disposes it; until then
                // every customer message is forwarded to the router as a new customer message.
                var customerMessagesObservable = mChatService.CustomerMessagesObservable(interactionId);

                // Remember the customer messages observable for later disposal when
                // accepting the interaction.

                var customerMessagesObservableSubscription = customerMessagesObservable.Subscribe(
                    customerMessagesPublication =>
                    {
                        try
                        {
                            // Payloads that fail to parse are logged and dropped without ending
                            // the subscription, because the exception is caught inside the
                            // handler.
                            var customerMessage =
                                JsonConvert.DeserializeObject<Message>(customerMessagesPublication.Content.ToString());

                            if (customerMessage != null)
                            {

                                mDralelioRouterService.RoutePutRequest(
                                    new RouteNewCustomerMessageRequest
                                    {
                                        InteractionId = interactionId,
                                        MediaType = "chat",
                                        NewCustomerMessage = customerMessage.Body
                                    });
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.Log(this, Level.ERROR, 
                                "An error occurred handling observed customer message: {0}", e);
                        }
                    });

                mCachedInteractionService.AddCustomerMessagesObservableSubscription(interactionId,
                    customerMessagesObservableSubscription);

                // Records the modification time of every message so GetLastMessageTime can report
                // activity while the transfer is pending; it is disposed through
                // DeleteMessageSubscriptionForInteraction.
                var allMessagesObservable = mChatService.AllMessagesObservable(interactionId);

                // Remember the customer responses observable for later processing when
                // transferring the interaction.

                var allMessagesObservableSubscription = allMessagesObservable.Subscribe(
                    allMessagesPublication =>
                    {
                        try
                        {
                            var message = JsonConvert.DeserializeObject<Message>(allMessagesPublication.Content.ToString());

                            if (message != null)
                            {
                                mCachedInteractionService.AddLastMessage(interactionId, message.ModifiedOn);
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.Log(this, Level.ERROR,
                                "An error occurred handling observed all messages: {0}", e);
                        }
                    });

                mCachedInteractionService.AddAllMessagesObservableSubscription(interactionId,
                    allMessagesObservableSubscription);

                // Both subscriptions are in place before the agent leaves, so no customer message
                // sent during the handover is missed.
                await mCachedInteractionService.PurgeChatTranscript(interactionId)
                    .ContinueWith(async task =>
                    {
                        await task;

                        await mChatService.AddParticipantSystemMessage(interactionId, deviceId, false);

                        // NOTE: The requirement is that this system message is the last message when observed
                        // by _subsequent participants_.
                        await mChatService.AddHiddenParticipantMessage(interactionId, deviceId, " just left");

                        // The agent is removed only after both messages are posted, then the
                        // transcript is processed for the next agent.
                        await mChatService.RemoveParticipant(interactionId, deviceId);
                        await mChatService.ProcessTranscript(interactionId);
                    }).Unwrap();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR,
                    "An error occurred while transferring interaction for interactionId {0}: {1}", interactionId, e);

                return InternalServerError(e);
            }

            return Ok();
        }

        /// <summary>
        /// Peeks at an interaction's transcript to determine whether it is ready
        /// </summary>
        /// <param name="interactionId">The ID of the interaction</param>
        /// <returns></returns>
        [Route("{interactionId}/peektranscript", Name = "PeekInteractionTranscript")]
        [ResponseType(typeof(Boolean))]
        [HttpGet]
        public IHttpActionResult PeekInteractionTranscript(Guid interactionId)
        {
            try
            {
                // A transcript that is not ready yet gives 404, so callers poll this until it
                // returns true.
                bool transcriptReady = mCachedInteractionService.IsChatTranscriptReady(interactionId);

                if (transcriptReady)
                    return Ok(true);

                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR,
                    "An error occurred while peeking transcript for interactionId {0}: {1}", interactionId, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets a customer/agent login transcript for the interaction
        /// </summary>
        /// <param name="interactionId">The ID of the interaction</param>
        /// <param name="deviceId">The ID of the device getting the transcript</param>
        /// <returns></returns>
        [Route("{interactionId}/transcript")]
        [ResponseType(typeof(DralelioFriendlyChatTranscript))]
        public IHttpActionResult GetTranscript(Guid interactionId, Guid deviceId)
        {
            try
            {
                // The transcript is built for the requesting device; null means none is available
                // yet.
                DralelioFriendlyChatTranscript dralelioFriendlyChatTranscript = mCachedInteractionService
                    .GetDralelioFriendlyChatTranscript(interactionId, deviceId);

                if (dralelioFriendlyChatTranscript != null)
                {
                    Logger.Log(this, Level.DEBUG, 
                        "Found chat transcript for interactionId {0}, sending it now", interactionId);

                    return Ok(dralelioFriendlyChatTranscript);
                }

                Logger.Log(this, Level.INFO,
                    "Didn't find any transcript for interactionId {0}", interactionId);

                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR,
                    "An error occurred while trying to get the transcript for interactionId {0}: {1}", interactionId, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Returns the time recorded by the all-messages subscription that TransferInteraction
        /// creates.
        /// </summary>
        [Route("{interactionId}/getlastmessagetime", Name = "GetLastMessageTime")]
        [ResponseType(typeof(DateTime))]
        [HttpGet]
        public IHttpActionResult GetLastMessageTime(Guid interactionId)
        {
            try
            {
                DateTime lastMessage = mCachedInteractionService.getLastMessage(interactionId);
                return Ok(lastMessage);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR, "An error occurred while getting last message date/time for interactionId {0}: {1}", interactionId, e);
                return InternalServerError(e);
            }
        }

        [Route("{interactionId}/deletemessagesubscription", Name = "DeleteMessageSubscription")]
        [HttpDelete]
        public async Task<IHttpActionResult> DeleteMessageSubscriptionForInteraction(Guid interactionId)
        {
            try
            {
                // Disposal runs on a pool thread so this request thread is not blocked while it
                // runs.
                await Task.Factory.StartNew(() =>
                {
                    mCachedInteractionService.DeleteAllMessagesObservableSubscription(interactionId);
                });
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR, "An error occurred while deleting all messages subscription for interactionId {0}: {1}", interactionId, e);
                return InternalServerError(e);
            }

            return Ok();
        }

        #endregion
    }
}
