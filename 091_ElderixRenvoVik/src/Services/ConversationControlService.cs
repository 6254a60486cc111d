/*
 * Carries out an agent's conversation actions by turning each request into a call on the injected
 * email, SMS or open-media service, a service-bus message, or an HTTP call to CloudLink, chosen
 * mostly by the conversation's MediaServerType. One-way actions wrap a bus Publish in
 * Task.Factory.StartNew. Accept, Invite, Pick and the originate helpers instead wait for a reply
 * matched to the request, or for a timeout, and map it onto an OriginateResponseReason. DTMF
 * digits take their own path: callers enqueue them on the queue returned by DtmfQueue(), and a
 * loop started in the constructor drains it one digit per pause through Dtmf.
 */
using ConversationResponseModel = Elderix.DralelioConfig.Models.ConversationResponseModel;
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using System;
using System.Text;
using System.Threading.Tasks;
using Elderix.RenvoVik.Infrastructure;
using static jaltaRen.Application.Data.Strings;

namespace Elderix.RenvoVik.Services
{
    using jaltaRen.Configuration.BusinessObjects.MediaSync;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
    using jaltaRen.Framework.ContactCenterManagement.Interfaces;
    using Models;
    using Properties;
    using Routing.Workflow.Common;
    using Routing.Workflow.Common.Telephony;
    using jaltaRen.RTStream.Softphone;
    using MassTransit;
    using MassTransit.Exceptions;
    using Newtonsoft.Json;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.MediaServers;
    using jaltaRen.Lookup;
    using jaltaRen.Realtime;
    using jaltaRen.Server.Messaging;
    using jaltaRen.Storage.Common.Models;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using Magnum.Extensions;
    using CurrentState = jaltaRen.Application.Data.RealTime.Statistics.CurrentState;
    using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
    using TransferDestinationType = jaltaRen.Framework.ContactCenterManagement.Interfaces.TransferDestinationType;
    using ConversationState = jaltaRen.Application.Data.RealTime.Statistics.ConversationState;
    using ActionType = jaltaRen.Storage.Common.Models.ActionType;

    /// <summary>
    /// Implements IConversationControl over the service bus, the entity cache, live statistics and
    /// the per-media services, all of which are passed to the constructor and kept in readonly
    /// fields.
    /// </summary>
    public class ConversationControlService : IConversationControl
    {
        /// <summary>
        /// Stores the collaborators, then creates the DTMF queue and reads the pump delay. The loop
        /// started below has no exit condition, so each constructed instance keeps its own pump
        /// running for the rest of the process.
        /// </summary>
        public ConversationControlService(IStatistics statistics, IServiceBus bus, IHttpClientService httpClient, IEmailService emailService, ISmsService smsService, IObservableEntityCache entityCache, IOpenMediaService openMediaService)
        {
            mStatistics = statistics;
            mServiceBus = bus;
            mHttpClient = httpClient;
            mEmailService = emailService;
            mSmsService = smsService;
            mEntityCache = entityCache;
            mOpenMediaService = openMediaService;
            
            mDtmfQueue = new ConcurrentQueue<DtmfHandler>();
            mProcessDtmfQueueDelay = Settings.Default.ProcessDtmfQueueEveryXMilliseconds;
            Logger.Log(this, Level.Verbose, "Starting ProcessDtmfQueue() task on single thread with {0}ms delay between pulse", mProcessDtmfQueueDelay);
            // Starts the DTMF pump while the object is still being constructed. It runs for the
            // lifetime of the service, and it reads the queue and the delay that were set just above.
            Task.Factory.StartNew(ProcessDtmfQueue);
        }

        /// <summary>
        /// Bus used both for one-way Publish and for request/response exchanges; every
        /// message-based control in this class goes through it.
        /// </summary>
        private readonly IServiceBus mServiceBus;
        private readonly IHttpClientService mHttpClient;
        /// <summary>
        /// Live statistics source for agent, queue, extension and conversation state, read when
        /// checking destinations and by the DTMF pump.
        /// </summary>
        private readonly IStatistics mStatistics;
        private readonly IEmailService mEmailService;
        private readonly ISmsService mSmsService;
        /// <summary>
        /// Entity cache for agents, queues, media servers and employee-extension links, used to
        /// resolve transfer and help destinations.
        /// </summary>
        private readonly IObservableEntityCache mEntityCache;
        private readonly IOpenMediaService mOpenMediaService;

        /// <summary>
        /// Relative path for outbound SMS posts, passed with mSmsServiceHost to the HTTP client
        /// service in OriginateSms.
        /// </summary>
        private const string mSmsMessageUri = @"api/messages";
        /// <summary>
        /// Read from settings once, when the type is first used; a malformed URL there makes the
        /// Uri constructor throw during type initialisation.
        /// </summary>
        private static readonly Uri mSmsServiceHost = new Uri(Settings.Default.SmsServiceHostUrl);

        #region IConversationControl Implementation
        /// <summary>
        /// Returns the live queue, not a copy, so digits a caller enqueues are picked up by
        /// ProcessDtmfQueue in first-in, first-out order.
        /// </summary>
        public ConcurrentQueue<DtmfHandler> DtmfQueue()
        {
            return mDtmfQueue;
        }

        /// <summary>
        /// Asks CloudLink to let the employee preview the interaction. It returns true only on HTTP
        /// 200; a conversation that is not CloudLink, or whose id is not a Guid, returns false
        /// without any request. Exceptions from the proxy are not caught here and reach the
        /// caller's task.
        /// </summary>
        public async Task<bool> Preview(Conversation conversation, System.Guid callingEmployeeId)
        {
            // CloudLink interaction ids are Guids; the parse check keeps other id formats away
            // from the CloudLink endpoint.
            if (conversation.MediaServerType == NodeTypes.CloudLink && Guid.TryParse(conversation.ConversationId, out _))
            {
                var cloudLinkProxy = new CloudlinkProxy();
                using (var response = await cloudLinkProxy.PutAsync(String.Format("interaction/{0}/preview?deviceId={1}", conversation.ConversationId, callingEmployeeId.ToString()), new { }))
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }

                    Logger.Log(this, Level.Error, "{0} - EmployeeId: [{1}] - InteractionId: [{2}] - HTTP status code {3} was returned when trying to preview the chat interaction in CloudLink", this, callingEmployeeId, conversation.ConversationId, response.StatusCode);
                }
            }
            
            return false;
        }

        /// <summary>
        /// Marks a CloudLink conversation processed for the employee, as Preview asks CloudLink:
        /// true when the PUT returns 200; every other media type returns false with no call made.
        /// </summary>
        public async Task<bool> MarkConversationProcessed(Conversation conversation, System.Guid callingEmployeeId)
        {
            if (conversation.MediaServerType == NodeTypes.CloudLink && Guid.TryParse(conversation.ConversationId, out _))
            {
                var cloudLinkProxy = new CloudlinkProxy();
                var response = await cloudLinkProxy.PutAsync(String.Format("interaction/{0}/processed?deviceId={1}", conversation.ConversationId, callingEmployeeId.ToString()), new { });

                // Any status other than 200, such as 404, falls through to the error log and a
                // false result.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }

                Logger.Log(this, Level.Error, "{0} - EmployeeId: [{1}] - InteractionId: [{2}] - HTTP status code {3} was returned when trying to mark the interaction processed in CloudLink", this, callingEmployeeId, conversation.ConversationId, response.StatusCode);
            }

            return false;
        }

        /// <summary>
        /// Accepts an offered conversation for the agent. Email returns the new conversation id
        /// made by PrepareEmail; other multimedia types publish the accepted event themselves and
        /// report success at once; all remaining types publish AgentAcceptRequest and wait up to
        /// AgentAcceptTimeout for the matching AgentAcceptedWorkItem.
        /// </summary>
        public ConversationResponseModel Accept(AcdConversation conversation, System.Guid callingEmployeeId, string mediaSpecificInfo, string emailAcceptType = "")
        {
            if (MediaSyncUtil.IsMultiMedia(conversation.MediaServerType))
            {
                string newConversationid;
                // Email accepts are handled entirely by the email service: no bus message is
                // published on this branch, and emailAcceptType is passed through unchanged.
                if (conversation.MediaServerType == NodeTypes.EmailServer)
                {
                    newConversationid = mEmailService.PrepareEmail(conversation.ConversationId, callingEmployeeId.ToString(), conversation.QueueId.ToString(), conversation.QueueReporting, conversation.QueueName, emailAcceptType);
                    ConversationResponseModel model = Success();
                    model.NewConversationId = newConversationid;
                    return model;
                }

                // The accepted event is published here with Success = true instead of being waited
                // for, so the caller gets Success before the rest of the system reacts.
                mServiceBus.Publish(new AgentAcceptedWorkItem(Guid.NewGuid(), conversation.ConversationId, conversation.AgentId, DateTimeOffset.Now) { NodeType = conversation.MediaServerType, MediaSpecificInfo = mediaSpecificInfo, Success = true });
                // For CloudLink the accept is also sent to CloudLink, blocking until the PUT
                // completes; its failures are only logged, so they do not change the Success
                // returned below.
                if (conversation.MediaServerType == NodeTypes.CloudLink && Guid.TryParse(conversation.ConversationId, out _))
                {
                    AcceptInteractionInCloudlink(conversation.ConversationId, callingEmployeeId);
                }

                return Success();
            }

            // Waits on the bus for the reply with the same CorrelationId. Example: with a 5-second
            // timeout, no reply within 5 s gives Timeout, a reply with Success = false gives
            // Unknown, and Success = true gives Success.
            return PublishMessage<AgentAcceptRequest, AgentAcceptedWorkItem>(new AgentAcceptRequest(conversation.ConversationId, DateTimeOffset.Now) { AgentID = conversation.AgentId, MediaSpecificInfo = mediaSpecificInfo, NodeType = conversation.MediaServerType }, Settings.Default.AgentAcceptTimeout, "Accept");
        }

        /// <summary>
        /// Creates a forward draft through the email service and returns the string it gives back;
        /// queue id, reporting and name are passed as empty strings.
        /// </summary>
        public string Forward(string conversationId, System.Guid callingEmployeeId, string emailForwardType = "Forward")
        {
            return mEmailService.PrepareEmail(conversationId, callingEmployeeId.ToString(), "", "", "", ActionType.Forward.ToString(), emailForwardType);
        }

        /// <summary>
        /// Same email call as Forward but with ActionType.Retry and no forward type; the returned
        /// string is discarded.
        /// </summary>
        public void Retry(string conversationId, System.Guid callingEmployeeId)
        {
            mEmailService.PrepareEmail(conversationId, callingEmployeeId.ToString(), "", "", "", ActionType.Retry.ToString());
        }

        /// <summary>
        /// This and the following email actions up to UnlinkTemplate go straight to the email
        /// service with the conversation id and the optional approximate creation date; nothing is
        /// validated or published here.
        /// </summary>
        public void Like(string conversationId, DateTime? approximateDateCreated)
        {
            mEmailService.Like(conversationId, approximateDateCreated);
        }

        public void UndoLike(string conversationId, DateTime? approximateDateCreated)
        {
            mEmailService.UndoLike(conversationId, approximateDateCreated);
        }

        public void Reuse(string conversationId, DateTime? approximateDateCreated)
        {
            mEmailService.Reuse(conversationId, approximateDateCreated);
        }

        public void Dislike(string conversationId, DateTime? approximateDateCreated)
        {
            mEmailService.Dislike(conversationId, approximateDateCreated);
        }

        public void Warn(string conversationId, Guid callingEmployeeId, string warningReason, DateTime? approximateDateCreated)
        {
            mEmailService.Warn(conversationId, callingEmployeeId, warningReason, approximateDateCreated);
        }

        public void RemoveWarning(string conversationId, DateTime? approximateDateCreated)
        {
            mEmailService.RemoveWarning(conversationId, approximateDateCreated);
        }

        public void LinkToTemplate(string conversationId, string templateId, DateTime? approximateDateCreated)
        {
            mEmailService.LinkToTemplate(conversationId, templateId, approximateDateCreated);
        }

        public void UnlinkTemplate(string conversationId, DateTime? approximateDateCreated)
        {
            mEmailService.UnlinkTemplate(conversationId, approximateDateCreated);
        }

        /// <summary>
        /// Publishes a decline with reason Declined and the conversation's queue id. The returned
        /// task completes once Publish returns; it does not wait for any reply.
        /// </summary>
        public Task Decline(AcdConversation conversation, System.Guid callingEmployeeId)
        {
            return Task.Factory.StartNew(() =>
            {
                mServiceBus.Publish(new AgentDeclineRequest(conversation.ConversationId, DateTimeOffset.Now) { AgentID = conversation.AgentId, QueueId = conversation.QueueId, NodeType = conversation.MediaServerType, Reason = AgentDeclinedReason.Declined });
            });
        }

        /// <summary>
        /// Runs the Publish on a task so the caller gets a Task that ends once the message is
        /// handed to the bus; no reply is awaited.
        /// </summary>
        public Task Hold(AcdConversation conversation, System.Guid callingEmployeeId, string mediaSpecificInfo)
        {
            return Task.Factory.StartNew(() =>
            {
                mServiceBus.Publish(new AgentHoldWorkItem(conversation.ConversationId, conversation.AgentId, DateTimeOffset.Now, mediaSpecificInfo));
            });
        }

        /// <summary>
        /// Takes the conversation off hold, unless its supplemental details ask for a hang-up
        /// instead.
        /// </summary>
        public Task RemoveHold(AcdConversation conversation, System.Guid callingEmployeeId, string mediaSpecificInfo)
        {
            var retrieveCallerOnRemoveHold = false;
            // The flag is read from the Second element of the HangupOnRemoveHold entry.
            // bool.TryParse accepts true or false in any letter case; any other text, such as yes,
            // leaves the flag false and the hold is removed normally.
            if (conversation.SupplementalDetails.ContainsKey("HangupOnRemoveHold"))
            {
                bool.TryParse(conversation.SupplementalDetails["HangupOnRemoveHold"].Second, out retrieveCallerOnRemoveHold);
            }

            if (retrieveCallerOnRemoveHold)
            {
                Logger.Log(this, Level.Warning, "Hold - Executing a hang up instead - RetrieveCaller is TRUE - Agt: [{0}] - ConversationID: [{1}]", conversation.AgentReporting, conversation.ConversationId);

                // Ends the call with reason CallCleared and an empty employee id instead of
                // publishing a remove-hold message; the task returned is End's own task.
                return End(conversation, Guid.Empty, mediaSpecificInfo, WorkItemCompletedReason.CallCleared);
            }

            return Task.Factory.StartNew(() =>
            {
                mServiceBus.Publish(new AgentRemoveHoldOnWorkItem(conversation.ConversationId, conversation.AgentId, DateTimeOffset.Now, mediaSpecificInfo));
            });
        }

        /// <summary>
        /// Publishes the tags as given; an empty sequence still produces a message.
        /// </summary>
        public Task TagConversation(AcdConversation conversation, Guid callingEmployeeId, IEnumerable<KeyValuePair<string, string>> tags)
        {
            return Task.Factory.StartNew(() =>
            {
                mServiceBus.Publish(new TagConversation(conversation.ConversationId, DateTimeOffset.Now, tags));
            });
        }

        /// <summary>
        /// Files the failed email in the FailedRoute folder; the route list the email service
        /// returns is ignored here, unlike in RerouteEmail.
        /// </summary>
        public void JunkFailedEmail(string conversationId, Guid callingEmployeeId)
        {
            mEmailService.TagFailedRouteFolder(conversationId, callingEmployeeId.ToString(), FolderNames.FailedRoute.ToString());
        }

        /// <summary>
        /// Files the email in the Reroute folder and turns the returned route strings into a
        /// dictionary of key and value.
        /// </summary>
        public Dictionary<string, string> RerouteEmail(string conversationId, Guid callingEmployeeId)
        {
            var routes = mEmailService.TagFailedRouteFolder(conversationId, callingEmployeeId.ToString(), FolderNames.Reroute.ToString());

            var resultDictionary = new Dictionary<string, string>();
            foreach (var route in routes)
            {
                // Splits each entry at its first colon only. Example: queue:Sales:East becomes key
                // queue with value Sales:East; an entry with no colon is skipped.
                var idx = route.IndexOf(':');

                if (idx != -1)
                {
                    // Dictionary.Add throws ArgumentException when two entries share a key, so the
                    // route keys returned must be unique.
                    resultDictionary.Add(route.Substring(0, idx), route.Substring(idx + 1));
                }
            }

            return resultDictionary;
        }

        /// <summary>
        /// Hands the reroute to the open-media service with the employee id as a string; no bus
        /// message is published here.
        /// </summary>
        public void RerouteOpenMedia(string conversationId, Guid callingEmployeeId)
        {
            mOpenMediaService.Reroute(conversationId, callingEmployeeId.ToString());
        }
        
        /// <summary>
        /// Asks the media server to add the dialables to the conference, or to join it when join is
        /// true, and returns the reason carried by the reply.
        /// </summary>
        public Task<OriginateResponseReason> Invite(AcdConversation conversation, System.Guid callingEmployeeId, List<string> dialablesToInvite, bool join = false)
        {
            // A fresh CorrelationId lets the bus match the OriginateConversationResponse back to
            // this request.
            var request = new AddDeviceToConference(conversation.ConversationId, DateTimeOffset.Now, callingEmployeeId, dialablesToInvite)
            {
                MediaSpecificInfo = conversation.MediaSpecificInfo,
                CorrelationId = Guid.NewGuid(),
                JoinConference = join
            };

            return Task.Factory.StartNew<OriginateResponseReason>(() =>
            {
                // Stays Unknown unless the response handler below sets it.
                var reason = OriginateResponseReason.Unknown;

                mServiceBus.PublishRequest(request, context =>
                {
                    context.Handle<OriginateConversationResponse>(response =>
                    {

                        // An exception raised while handling the reply is logged and swallowed,
                        // leaving reason at whatever value it held.
                        try
                        {
                            if (response.Reason != OriginateResponseReason.Success)
                            {
                                Logger.Log(this, Level.Error, "Invite Request Failed - Reaseon: [{0}] - AgtActionPerformerID: [{1}] - Invitee(s): [{2}]",
                                    response.Reason.ToString(), callingEmployeeId, dialablesToInvite.ToString());
                                reason = response.Reason;
                            }
                            else
                            {
                                Logger.Log(this, Level.Debug, "Invite Request successful - AgtActionPerformerID: [{0}] - Invitee(s): [{1}]", callingEmployeeId, dialablesToInvite.ToString());
                                reason = OriginateResponseReason.Success;
                            }
                        }
                        catch (Exception ex)
                        {
                            jaltaRen.Framework.Common.Logging.Logger.Log(this, ex);
                        }
                    });
                    // Waits up to 61 seconds for the reply; a RequestTimeoutException is not
                    // caught in this method, so it ends the returned task with that exception.
                    context.SetTimeout(61.Seconds());
                });

                return reason;
            });
        }

        /// <summary>
        ///     Mark the conversation as junk. In Multimedia case, we need not wait for ACD Enterprise
        /// to send workitem complete. 
        /// </summary>
        public async Task Junk(Conversation conversation, Guid callingEmployeeId)
        {
            // Email and open-media items are completed by their own services and return without a
            // bus message; any other media type publishes WorkItemCompleteRequest with reason
            // Junk.
            if (conversation.MediaServerType == NodeTypes.EmailServer)
            {
                mEmailService.Junk(conversation.ConversationId, callingEmployeeId.ToString());
                return;
            }

            if (conversation.MediaServerType == NodeTypes.OpenMedia)
            {
                mOpenMediaService.Junk(conversation.ConversationId, callingEmployeeId.ToString());
                return;
            }

            await Task.Factory.StartNew(() => mServiceBus.Publish(new WorkItemCompleteRequest(conversation.ConversationId, WorkItemCompletedReason.Junk, conversation.MediaServerType, DateTimeOffset.Now)));
        }

        /// <summary>
        ///     Mark the conversation as completed with no response needed. In Multimedia case, we need not wait for ACD Enterprise
        /// to send workitem complete. 
        /// </summary>
        public async Task NoReplyNeeded(Conversation conversation, Guid callingEmployeeId)
        {
            // Same split as Junk: email and open media go to their services, everything else
            // publishes WorkItemCompleteRequest with reason NoReply.
            if (conversation.MediaServerType == NodeTypes.EmailServer)
            {
                mEmailService.NoReply(conversation.ConversationId, callingEmployeeId.ToString());
                return;
            }

            if (conversation.MediaServerType == NodeTypes.OpenMedia)
            {
                mOpenMediaService.NoReply(conversation.ConversationId, callingEmployeeId.ToString());
                return;
            }

            await Task.Factory.StartNew(() => mServiceBus.Publish(new WorkItemCompleteRequest(conversation.ConversationId, WorkItemCompletedReason.NoReply, conversation.MediaServerType, DateTimeOffset.Now)));
        }

        /// <summary>
        ///     End the Conversation. In Multimedia case, we need not wait for ACD Enterprise
        /// to send workitem complete. 
        /// </summary>
        public Task End(Conversation conversation, Guid callingEmployeeId, string mediaSpecificInfo, WorkItemCompletedReason workItemCompletedReason = WorkItemCompletedReason.CallCleared)
        {
            // Publishes the completion from a task. callingEmployeeId is not part of the message,
            // so RemoveHold passing Guid.Empty changes nothing in what is sent.
            return Task.Factory.StartNew(() =>
            {
                var isConference = false;
                if (conversation.SupplementalDetails.ContainsKey("IsConference"))
                {
                    // Convert.ToBoolean accepts only True or False text in any case; other text
                    // throws FormatException inside the task, and no completion is published for
                    // that call.
                    isConference = Convert.ToBoolean(conversation.SupplementalDetails["IsConference"].Second);
                }

                var workItemCompleteMessage = new WorkItemCompleteRequest(conversation.ConversationId, workItemCompletedReason, conversation.MediaServerType, DateTimeOffset.Now)
                {
                    MediaSpecificInfo = mediaSpecificInfo,
                    IsConference = isConference
                };

                // Only ACD conversations carry an agent and a hold state; for other conversation
                // types AgentID and IsOnHold keep the message's defaults.
                if (conversation is AcdConversation acdConversation)
                {
                    workItemCompleteMessage.AgentID = acdConversation.AgentId;
                    workItemCompleteMessage.IsOnHold = acdConversation.ConversationState == ConversationState.Held;
                }

                mServiceBus.Publish(workItemCompleteMessage);
            });
        }

        /// <summary>
        /// Closes a CloudLink chat: asks CloudLink to delete the interaction when the agent's
        /// conversation is active, then publishes the completion in every case.
        /// </summary>
        public async Task EndCloudLinkChatSession(Conversation conversation, Guid callingEmployeeId, string mediaSpecificInfo, WorkItemCompletedReason workItemCompletedReason = WorkItemCompletedReason.CallCleared)
        {
            var workItemCompletedMessage = new WorkItemCompleteRequest(conversation.ConversationId, workItemCompletedReason, conversation.MediaServerType, DateTimeOffset.Now);
            var acdConversation = conversation as AcdConversation;
            if (acdConversation != null)
            {
                workItemCompletedMessage.AgentID = acdConversation.AgentId;
                workItemCompletedMessage.IsOnHold = acdConversation.ConversationState == ConversationState.Held;
            }

            // Held or otherwise inactive conversations skip the DELETE; a held one still sends
            // IsOnHold = true in the completion.
            if (acdConversation != null && acdConversation.ConversationState == ConversationState.Active)
            {
                try
                {
                    var cloudLinkProxy = new CloudlinkProxy();

                    using (var httpResponseMessage = await cloudLinkProxy.DeleteAsync(String.Format("interaction/{0}?deviceId={1}", conversation.ConversationId, callingEmployeeId.ToString())))
                    {
                        if (httpResponseMessage.StatusCode != HttpStatusCode.OK)
                        {
                            Logger.Log(this, Level.Error, "{0} - AgentId: [{1}] - InteractionId: [{2}] - HTTP status code {3} was returned when trying to end the chat interaction in CloudLink", this, acdConversation.AgentId, conversation.ConversationId, httpResponseMessage.StatusCode);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, and the method goes on to publish the
                    // completion.
                    Logger.Log(this, Level.Error, ex.Message);
                }
            }

            mServiceBus.Publish(workItemCompletedMessage);
        }

        /// <summary>
        /// Chooses between discarding a forward draft and a normal draft; both calls take the
        /// employee id as a string.
        /// </summary>
        public void DiscardDraft(string draftId, Guid callingEmployeeId, bool isForwardDiscard = false)
        {
            if (isForwardDiscard)
            {
                mEmailService.DiscardForwardDraft(draftId, callingEmployeeId.ToString());
                return;
            }
            mEmailService.DiscardDraft(draftId, callingEmployeeId.ToString());
        }

        /// <summary>
        /// Sends the account code's ID as a string together with the calling employee and media
        /// info.
        /// </summary>
        public Task EnterAccountCode(AcdConversation conversation, AccountCode accountCode, Guid callingEmployeeId, string mediaSpecificInfo)
        {
            return Task.Factory.StartNew(() =>
            {
                mServiceBus.Publish(new SetAccountCode(conversation.ConversationId, DateTimeOffset.Now, mediaSpecificInfo, accountCode.ID.ToString(), callingEmployeeId));
            });
        }

        /// <summary>
        /// Publishes the same SetAccountCode message as EnterAccountCode but takes a bare
        /// conversation id, so no ACD conversation object is needed.
        /// </summary>
        public Task EnterClassificationCode(string conversationId, AccountCode classificationCode, Guid callingEmployeeId, string mediaSpecificInfo)
        {
            return Task.Factory.StartNew(() =>
            {
                mServiceBus.Publish(new SetAccountCode(conversationId, DateTimeOffset.Now, mediaSpecificInfo, classificationCode.ID.ToString(), callingEmployeeId));
            });
        }

        /// <summary>
        /// Transfers a conversation in up to three steps: check an agent or voicemail destination,
        /// let the current agent leave an active or held chat, then publish the transfer message
        /// for the destination type.
        /// </summary>
        public async Task Transfer(Conversation conversation, Guid from, string to, TransferDestinationType transferType, string mediaSpecificInfo, ConversationActionType conversationActionType = ConversationActionType.Unknown, string baseUrl = "", string userName = "", string userIpAddress = "localhost")
        {
            if (transferType == TransferDestinationType.Agent || transferType == TransferDestinationType.VoiceMail)
            {
                // Throws before anything else happens if the destination agent is missing, has no
                // state, is in DND or is offline.
                CheckNotDndOrOffline(to);
            }

            // The leave-chat step runs only for ACD conversations when a baseUrl is given;
            // otherwise the method goes straight to the publish below.
            if (conversation != null && conversation is AcdConversation && !String.IsNullOrEmpty(baseUrl))
            {
                if (conversation.MediaServerType == NodeTypes.CloudLink || conversation.MediaServerType == NodeTypes.ChatServer)
                {
                    if ((conversation as AcdConversation).ConversationState == ConversationState.Active || (conversation as AcdConversation).ConversationState == ConversationState.Held)
                    {
                        if (conversation.MediaServerType == NodeTypes.CloudLink && Guid.TryParse(conversation.ConversationId, out _))
                        {
                            // The CloudLink deviceId is the employee id linked to the
                            // conversation's current agent; with no agent device in the cache this
                            // step is skipped.
                            var device = mEntityCache.GetDevice<Agent>((conversation as AcdConversation).AgentId);
                            if (device != null)
                            {
                                var employeeId = device.EmployeeRefId;
                                var cloudLinkProxy = new CloudlinkProxy();

                                using (var httpResponseMessage = await cloudLinkProxy.PutAsync(String.Format("interaction/{0}/transfer?deviceId={1}", conversation.ConversationId, employeeId), new { }))
                                {
                                    if (httpResponseMessage.StatusCode != HttpStatusCode.OK)
                                    {
                                        Logger.Log(this, Level.Error, "{0} - EmployeeId: [{1}] - InteractionId: [{2}] - HTTP status code {3} was returned when trying to transfer the chat interaction in CloudLink", this, employeeId, conversation.ConversationId, httpResponseMessage.StatusCode);
                                    }
                                }
                            }
                        }
                        else {
                            // Chat-server rooms are left through the web API at baseUrl, sending
                            // the agent id and room id both in the path and as form fields.
                            using (HttpClient client = new HttpClient())
                            {
                                var agentId = (conversation as AcdConversation).AgentId.ToString();

                                client.BaseAddress = new Uri(baseUrl);
                                var values = new List<KeyValuePair<string, string>>{
                                    new KeyValuePair<string, string>("chatUserId", agentId),
                                    new KeyValuePair<string, string>("chatRoomId", conversation.ConversationId)
                                };

                                var apiUrl = $"ccmwa/api/v1/chat/leaveroom/{agentId}/{conversation.ConversationId}";
                                // The transfer message below is published whatever status this
                                // POST returns; only an exception stops the method here.
                                await client.PostAsync(apiUrl, new FormUrlEncodedContent(values));
                            }
                        }
                    }
                }
            }
            // The transfer source kind is HuntGroup for a queued conversation and VoiceExtension
            // for every other conversation type.
            DeviceTypes fromKind = DeviceTypes.VoiceExtension;
            if (conversation is QueuedConversation)
            {
                fromKind = DeviceTypes.HuntGroup;
            }
            // A destination type with no case here leaves the method without publishing anything.
            switch (transferType)
            {
                case TransferDestinationType.Agent:
                    // The destination must parse as a Guid; a dialable such as 2001 throws
                    // ArgumentException here, after the destination check above has already run.
                    if (!Guid.TryParse(to, out Guid deviceId))
                    {
                        throw new ArgumentException("It must be a Guid of an agent when transfering a conversation to an agent.");
                    }

                    var toDevice = mEntityCache.GetDevice<Agent>(deviceId);
                    // For MCD voice, a destination agent that is not hot-desking is reached
                    // through the employee's base extension instead of the agent device.
                    if (toDevice != null && conversation.MediaServerType == NodeTypes.MCD && !Controllers.MediaServerController.isHotDeskingMediaServer(toDevice, mEntityCache))
                    {
                        var agentEmpRef = toDevice.EmployeeRefId;
                        Logger.Log(this, Level.Verbose, "{0} - Emp: [{1}] - Agt: [{2}] association - ConversationId: [{3}]", this, agentEmpRef, toDevice.Dialable, conversation.ConversationId);

                        if (agentEmpRef != Guid.Empty)
                        {
                            // Looks up extension memberships for that employee; with more than
                            // one, a warning is logged and the first is used.
                            var extensions = mEntityCache.GetDevices<EmployeeExtensionMember>(e => e.EmployeeRefId == agentEmpRef);
                            if (extensions != null)
                            {
                                if (extensions.Count() > 1)
                                {
                                    Logger.Log(this, Level.Warning, "{0} - Emp: [{1}] has [{2}] Extensions association - ConversationId [{3}]", this, agentEmpRef, extensions.Count(), conversation.ConversationId);
                                }

                                var memberExtension = extensions.FirstOrDefault();
                                // Example: agent device A belongs to employee E whose membership
                                // points at extension X; deviceId becomes X, so the message below
                                // targets X. Without a usable membership the agent id is kept.
                                if (memberExtension != null && memberExtension.ExtensionRefId != Guid.Empty)
                                {
                                    deviceId = memberExtension.ExtensionRefId;
                                    Logger.Log(this, Level.Verbose, "{0} - Destination is a Traditional Agt: [{1}] - Transferring to base Ext: [{2}] with ID: [{3}] - ConversationId [{3}]", this, toDevice.Dialable, memberExtension, deviceId, conversation.ConversationId);
                                }
                                else
                                {
                                    Logger.Log(this, Level.Warning, "{0} - Emp: [{1}] - Agt: [{2}] association - NO base extension associated - ConversationId: [{3}]", this, agentEmpRef, toDevice.Dialable, conversation.ConversationId);
                                }
                            }
                        }
                    }

                    // Published as NonConsultative with the conversation's node type and the user
                    // name and IP address passed in.
                    mServiceBus.Publish(new WorkItemTransferred(conversation.ConversationId, from, deviceId, TransferDestination.Agent, TransferReason.NonConsultative, DateTimeOffset.Now, mediaSpecificInfo, fromKind, userName, userIpAddress) { NodeType = conversation.MediaServerType });
                    break;

                case TransferDestinationType.VoiceMail:
                    // Voicemail also targets an agent's Guid, but publishes without the
                    // base-extension substitution done for agents.
                    if (!Guid.TryParse(to, out Guid vmDeviceId))
                    {
                        throw new ArgumentException("To must be a Guid of an agent when transfering a conversation to voicemail of an agent.");
                    }
                    mServiceBus.Publish(new WorkItemTransferred(conversation.ConversationId, from, vmDeviceId, TransferDestination.VoiceMail, TransferReason.NonConsultative, DateTimeOffset.Now, mediaSpecificInfo, fromKind, userName, userIpAddress) { NodeType = conversation.MediaServerType });
                    break;

                case TransferDestinationType.Queue:
                    // Queue destinations must be Guids; dialables are not resolved to queues here.
                    if (!Guid.TryParse(to, out Guid queueDeviceId))
                    {
                        throw new ArgumentException("To must be a Guid of a queue destination when transfering a conversation to a queue.");
                    }
                    mServiceBus.Publish(new WorkItemTransferred(conversation.ConversationId, from, queueDeviceId, TransferDestination.Queue, TransferReason.NonConsultative, DateTimeOffset.Now, mediaSpecificInfo, fromKind, userName, userIpAddress) { NodeType = conversation.MediaServerType });
                    break;

                case TransferDestinationType.ExternalService:
                    // External transfers of email go through the email service with the
                    // destination string as given; other media publish
                    // WorkItemTransferredExternally.
                    if (conversation.MediaServerType == NodeTypes.EmailServer)
                    {
                        mEmailService.TransferExternally(conversation.ConversationId, to, from.ToString());
                    }
                    else
                    {
                        mServiceBus.Publish(new WorkItemTransferredExternally(conversation.ConversationId, from, to, DateTimeOffset.Now, mediaSpecificInfo, fromKind, userName, userIpAddress) { NodeType = conversation.MediaServerType });
                    }
                    break;

                case TransferDestinationType.QueueExternal:
                    // Not supported.  Done in EnterpriseQueueRouteingAdapter
                    throw new ArgumentException(Resources.InvalidDestination);
            }
        }

        /// <summary>
        /// Lets targetAgentId pick the conversation. MCD publishes one-way; other media wait for
        /// the Enterprise's answer.
        /// </summary>
        public Task Pick(Conversation conversation, Guid targetAgentId, Guid callingEmployeeId, string mediaSpecificInfo = "")
        {
            var conversationId = conversation.ConversationId;
            // A new Guid becomes the request's correlation id, which the Info log below prints so
            // the request can be traced.
            var pickRequest = new AgentPickRequest(Guid.NewGuid(), targetAgentId, conversationId, DateTimeOffset.Now, mediaSpecificInfo);

            if (conversation.MediaServerType == NodeTypes.MCD)
            {
                // Publish only since a Miccs client for voice will not wait for the response from ACD enterprise
                return Task.Factory.StartNew(() => mServiceBus.Publish(pickRequest));
            }
            else
            {
                // We must wait for the response
                Logger.Log(this, Level.Info, "Publishing AgentPickRequest through MassTransit for conversationId {0}, CorrelationId {1}", conversationId, pickRequest.CorrelationId);

                // The returned Task comes from the async request. An ack only logs; a nack, a
                // Fault message, or no answer within 10 seconds throw from their handlers.
                return mServiceBus.PublishRequestAsync(pickRequest, contextCallback =>
                {
                    contextCallback.Handle<OfferToAgentAck>((OfferToAgentAck response) =>
                    {
                        // OfferToAgentAck message successfully received from Enterprise
                        Logger.Log(this, Level.Info, "Received OfferToAgentAck through MassTransit");
                    });

                    contextCallback.Handle<OfferToAgentNack>((OfferToAgentNack response) =>
                    {
                        Logger.Log(this, Level.Warning, "Received OfferToAgentNack through MassTransit");
                        throw new ApplicationException(string.Format("Item {0} could not be offered to employee {1}. It was rejected by the Enterprise.", conversationId, callingEmployeeId));
                    });

                    contextCallback.HandleFault((Fault<AgentPickRequest> fault) =>
                    {
                        Logger.Log(this, Level.Error, "Exception encountered in Pick: " + fault.ToString());
                        throw new ApplicationException(string.Format("Item {0} could not be offered to employee {1}. The request to pick resulted in a fault...", conversationId, callingEmployeeId));
                    });

                    contextCallback.HandleTimeout(10.Seconds(), (AgentPickRequest t) =>
                    {
                        Logger.Log(this, Level.Error, "Timeout encountered in Pick");
                        throw new TimeoutException();
                    });
                }).Task;
            }
        }

        public Task PerformConferenceAction(AcdConversation conversation, Guid callingEmployeeId, ConferenceActionType action, string conferenceMember)
        {
            return Task.Factory.StartNew(() =>
            {
                mServiceBus.Publish(new PerformConferenceAction(conversation.ConversationId, callingEmployeeId, conferenceMember, action));
            });

        }

        /// <summary>
        /// Publishes one digit at once, with the conversation's own MediaSpecificInfo and the time
        /// the digit was pressed; the DTMF pump calls this for each queued digit.
        /// </summary>
        public void Dtmf(AcdConversation conversation, System.Guid callingEmployeeId, string dtmfDigit, DateTime lastTimeDigitPressed)
        {
            mServiceBus.Publish(new Dtmf(conversation.ConversationId, conversation.AgentId, callingEmployeeId, conversation.MediaSpecificInfo, dtmfDigit, lastTimeDigitPressed));
        }

        /// <summary>
        /// Cancels a transfer state for the conversation and tells the receiver about any held call
        /// of the same employee.
        /// </summary>
        public Task Cancel(AcdConversation conversation, System.Guid callingEmployeeId, TransferringState transferringState)
        {
            //Cant believe this is so crisp in C# - conversation on hold?
            var heldConversation = mStatistics.GetEmployeeAcdConversations(callingEmployeeId).FirstOrDefault(e => e.ConversationState == ConversationState.Held);
            // The statistics lookup runs on the caller's thread before the task starts; with
            // several held conversations the first returned is used, and with none the id is an
            // empty string.
            var secondaryConversationIdOnHold = "";
            if (heldConversation != null)
            {
                secondaryConversationIdOnHold = heldConversation.ConversationId;
            }

            return Task.Factory.StartNew(() =>
            {
                // The fifth argument tells whether this conversation is itself held.
                mServiceBus.Publish(new CancelMessage(conversation.ConversationId, callingEmployeeId, transferringState, conversation.MediaSpecificInfo, conversation.ConversationState == ConversationState.Held, secondaryConversationIdOnHold));
            });
        }

        public Task SwapHold(AcdConversation conversation, Guid callingEmployeeId)
        {
            return Task.Factory.StartNew(() =>
            {
                mServiceBus.Publish(new SwapHoldMessage(conversation.ConversationId, callingEmployeeId, conversation.MediaSpecificInfo));
            });
        }

        /// <summary>
        /// Asks for a consultation call from this conversation to targetAgentId; no answer is
        /// awaited.
        /// </summary>
        public Task ConsultationCall(AcdConversation conversation, Guid callingEmployeeId, Guid targetAgentId, string mediaSpecificInfo)
        {
            return Task.Factory.StartNew(() =>
            {
                mServiceBus.Publish(new PerformConsultationCall(conversation.ConversationId, callingEmployeeId, targetAgentId, DateTimeOffset.Now, mediaSpecificInfo));
            });

        }

        /// <summary>
        /// Dispatches an outbound voice request. The five monitoring types map to a
        /// SilentMonitorLevel, Voice starts a normal call, and any other type throws
        /// NotSupportedException.
        /// </summary>
        public Task<ConversationResponseModel> OriginateVoice(ConversationRequestType type, Guid agentId, string to, Guid toAgent, string from, string subject, string relatedConversationId, string mediaSpecificInfo,
            DirectoryEntryModel directoryEntryModel = null,
            ControlMessageType controlMessageType = ControlMessageType.Normal,
            string agentCallLegId = "")
        {
            ConversationResponseModel responseModel;

            switch (type)
            {
                case ConversationRequestType.VoiceSilent:
                    responseModel = OriginateSilentMonitor(SilentMonitorLevel.None, to, agentId, toAgent, relatedConversationId, mediaSpecificInfo);
                    break;
                case ConversationRequestType.VoiceWhisper:
                    responseModel = OriginateSilentMonitor(SilentMonitorLevel.Whisper, to, agentId, toAgent, relatedConversationId, mediaSpecificInfo);
                    break;
                case ConversationRequestType.VoiceBarge:
                    responseModel = OriginateSilentMonitor(SilentMonitorLevel.Barge, to, agentId, toAgent, relatedConversationId, mediaSpecificInfo);
                    break;
                case ConversationRequestType.RequestHelp:
                    responseModel = OriginateSilentMonitor(SilentMonitorLevel.RequestHelp, to, agentId, toAgent, relatedConversationId, mediaSpecificInfo);
                    break;
                case ConversationRequestType.Coach:
                    responseModel = OriginateSilentMonitor(SilentMonitorLevel.Coach, to, agentId, toAgent, relatedConversationId, mediaSpecificInfo);
                    break;
                case ConversationRequestType.Voice:
                    responseModel = OriginateVoiceCall(agentId, to, toAgent, from, subject, mediaSpecificInfo, relatedConversationId, directoryEntryModel, controlMessageType, agentCallLegId);
                    break;
                default:
                    throw new NotSupportedException(String.Format("{0} is not a supported media type for outbound interactions", type));
            }

            // The helpers block until the bus reply or a timeout, so this returns an already
            // completed task after up to about 61 seconds on the caller's thread.
            return Task.FromResult(responseModel);
        }

        /// <summary>
        /// Sends an outbound SMS. The conversation is saved first to get its id; the message is
        /// then posted as JSON to the SMS service, and the saved record is deleted again when the
        /// post does not return 200.
        /// </summary>
        public async Task<OriginateResponseReason> OriginateSms(Employee employee, Agent agent, ConversationRequestModel model)
        {
            var conversationId = mSmsService.Save(employee, agent, model);
            // Subject becomes the SMS text, and IsWebViewOpen is sent as true.
            var serializedMessage = JsonConvert.SerializeObject(new { phoneNumber = model.To, from = model.From, text = model.Subject, IsWebViewOpen = true });

            // Delete runs on a pool task that nothing awaits, so the return or rethrow below does
            // not wait for it and a delete failure does not reach this method.
            Action deleteConversationFromDatabase = () => Task.Run(() => mSmsService.Delete(conversationId, model.From)); 

            try
            {
                // The using covers the switch, so the response is disposed when a case returns.
                using (var response = await mHttpClient.SendAsync(new HttpRequestMessage(HttpMethod.Post, mSmsMessageUri)
                {
                    Content = new StringContent(serializedMessage, Encoding.UTF8, @"application/json")
                }, mSmsServiceHost))
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        return OriginateResponseReason.Success;
                    // Example: 408 deletes the record and returns Timeout; 500 deletes it and
                    // returns Unknown.
                    case HttpStatusCode.RequestTimeout:
                        deleteConversationFromDatabase();
                        return OriginateResponseReason.Timeout;
                    default:
                        deleteConversationFromDatabase();
                        return OriginateResponseReason.Unknown;
                }
            }
            catch
            {
                // A transport exception also removes the saved record before it is rethrown
                // unchanged.
                deleteConversationFromDatabase();
                throw;
            }
        }

        /// <summary>
        /// Creates a new email draft from the request and returns the draft's id.
        /// </summary>
        public string OriginateEmail(Guid employeeId, ConversationRequestModel conversationRequest)
        {
            // Each light directory entry is copied to a DirectoryEntryModel, but only the first is
            // passed on as the cc contact; with no list the cc argument is null.
            var cc = conversationRequest.LightDirectoryEntryModels?.Select(ldem => new DirectoryEntryModel
            {
                Id = ldem.Id,
                Name = ldem.Name,
                Email = ldem.Email,
                Phone = ldem.Phone,
                MobilePhone = ldem.MobilePhone
            }).ToList();
            var result = mEmailService.CreateEmailDraft(employeeId, ActionType.NewDraft, null, conversationRequest.From, conversationRequest.To, conversationRequest.Subject, conversationRequest.Case, cc?.FirstOrDefault());

            if (result != null)
            {
                return result.Id;
            }

            // A null draft from the email service becomes a plain Exception.
            throw new Exception("Email Model is null");
        }

        /// <summary>
        /// Tells whether a queue, given by Guid or by dialable, is in do-not-disturb. Any exception
        /// is logged and the answer is false.
        /// </summary>
        public bool IsQueueDND(string destination)
        {
            var isDND = false;
            try
            {
                Logger.Log(this, Level.Verbose, "IsQueueDND - Checking if Queue Destination: [{0}] is in DND.", destination);
                var queueId = Guid.Empty;

                // A non-Guid destination is resolved through the cache by dialable. Example: an
                // unknown dialable 5001 leaves queueId empty and the result false.
                if (!Guid.TryParse(destination, out queueId))
                {
                    var destinationQueue = mEntityCache.GetDevices<QueueBase>(item => item.Dialable == destination).FirstOrDefault();
                    if (destinationQueue != null)
                    {
                        queueId = destinationQueue.PKey;
                    }
                }

                if (queueId != Guid.Empty)
                {
                    var queueState = mStatistics.GetQueueState(queueId);
                    // DoNotDisturbShort comes from the static Strings import and is compared with
                    // the queue's QueueStatus.
                    if (queueState.QueueStatus == DoNotDisturbShort)
                    {
                        isDND = true;
                        Logger.Log(this, Level.Verbose, "IsQueueDND - Queue Destination: [{0}] is in DND.", destination);
                    }
                }
            }
            catch (Exception ex) { Logger.Log(ex); }

            return isDND;
        }

        /// <summary>Check if the agent is Dnd or offline</summary>
        /// <exception cref="Exception">The transfer destination agent not offline or in Dnd or </exception>
        public void CheckNotDndOrOffline(string destination, bool checkIfAgent = true)
        {
            // The agent is matched by IsFuzzyIdentifierMatch, so the destination need not be an
            // exact id.
            var specifiedAgent = mEntityCache.GetDevice<Agent>(a => a.IsFuzzyIdentifierMatch(destination));
            // With checkIfAgent false, a destination that is not an agent, or has no state, passes
            // without exception; example: a queue dialable returns normally.
            if (specifiedAgent == null && checkIfAgent)
            {
                throw new ValidationException("The transfer destination is not an agent");
            }

            AgentState agentState = null;
            if (specifiedAgent != null)
            {
                agentState = mStatistics.GetAgentState(specifiedAgent.ID);
            }

            if (agentState == null && checkIfAgent)
            {
                throw new ValidationException("No state found for the the transfer destination agent");
            }

            // DND and offline are raised as InvalidOperationException whose message is the
            // ErrorReason name, so callers can tell them apart from the ValidationException cases.
            if ((agentState != null) && agentState.CurrentState == CurrentState.DoNotDisturb)
            {
                throw new InvalidOperationException($"{ErrorReason.Dnd}");
            }

            // Logged-out and logged-in-not-present agents count as offline, unless their media
            // server is found in the cache with type AggregateContactCenter.
            if (agentState != null && (agentState.CurrentState == CurrentState.LoggedInNotPresent ||
                agentState.CurrentState == CurrentState.LoggedOut))
            {
                var destinationMediaserverInformation = mEntityCache.GetDevice<MediaServerBase>(specifiedAgent.MediaServerRefId);

                // Dont check DND state for Aggregate Contact Center agents
                if (destinationMediaserverInformation == null || destinationMediaserverInformation.MediaServerType != NodeTypes.AggregateContactCenter)
                {
                    throw new InvalidOperationException($"{ErrorReason.Offline}");
                }
            }
        }

        /// <summary>
        /// Publishes a WorkItemUpdated with the agent id, reporting value and reason, directly on
        /// the caller's thread.
        /// </summary>
        public void UpdateConversation(AcdConversation conversation, WorkItemUpdatedReason updateReason)
        {
            mServiceBus.Publish(new WorkItemUpdated(conversation.ConversationId, conversation.AgentId, conversation.AgentReporting, updateReason));
        }

        #endregion

        #region Conversation Controls

        #region Originate

        /// <summary>
        /// Starts a monitor or help call. RequestHelp runs destination checks and may return early
        /// with a reason; the other levels send TagSilentMonitor directly. ret starts as Success
        /// and is overwritten by the reply handler; a RequestTimeoutException turns it into
        /// Timeout, and other exceptions reach the caller.
        /// </summary>
        private ConversationResponseModel OriginateSilentMonitor(SilentMonitorLevel level, string supervisorDialable, System.Guid agentId, System.Guid toAgent, string relatedConversationId, string mediaSpecificInfo)
        {
            var isRequestHelp = level == SilentMonitorLevel.RequestHelp;
            var ret = new ConversationResponseModel { Reason = OriginateResponseReason.Success, NewConversationId = string.Empty };
            // Built once so every log line for this request carries the same arguments.
            var args = string.Format("[Agent ID: {0}, Supervisor Dialable: {1}, Level: {2}, Is Request Help: {3}, Media specific info: {4}, Related conv ID: {5}]", agentId, supervisorDialable, level, isRequestHelp, mediaSpecificInfo, relatedConversationId);
            AgentState tmpAgentState;
            try
            {
                if (isRequestHelp)
                {
                    // Is this an agent doing Voice in ACD Mode and Voice MediaServer as the InteractionsMediaProxy?
                    tmpAgentState = mStatistics.GetVoiceAgentState(supervisorDialable);
                    // An MCD agent that is logged in but not present is refused with Unexpected.
                    if (tmpAgentState != null && tmpAgentState.CurrentState == CurrentState.LoggedInNotPresent && tmpAgentState.AgentMediaServerType == NodeTypes.MCD)
                    {
                        return new ConversationResponseModel { Reason = OriginateResponseReason.Unexpected, NewConversationId = string.Empty };
                    }
                    else if (tmpAgentState != null)
                    {
                        // Example: a supervisor on a non-MCD server in DoNotDisturb gets
                        // DoNotDisturb; one in NotReady gets DestinationUnavailable. An MCD
                        // supervisor in DoNotDisturb passes this check and is left to the
                        // extension check below.
                        if (tmpAgentState.CurrentState == CurrentState.NotReady ||
                            tmpAgentState.CurrentState == CurrentState.OnHook ||
                            tmpAgentState.CurrentState == CurrentState.InUse ||
                            tmpAgentState.CurrentState == CurrentState.Unknown ||
                            (tmpAgentState.AgentMediaServerType != NodeTypes.MCD && tmpAgentState.CurrentState == CurrentState.DoNotDisturb))
                        {
                            if (tmpAgentState.CurrentState == CurrentState.DoNotDisturb)
                            {
                                return new ConversationResponseModel { Reason = OriginateResponseReason.DoNotDisturb, NewConversationId = string.Empty };
                            }
                            else
                            {
                                return new ConversationResponseModel { Reason = OriginateResponseReason.DestinationUnavailable, NewConversationId = string.Empty };
                            }
                        }
                    }

                    // Is the destination a queue?
                    var queueSearch = mEntityCache.GetDevices<QueueBase>(item => item.Dialable == supervisorDialable).FirstOrDefault();
                    // An active queue with that dialable cannot be asked for help and returns
                    // Unexpected.
                    if (queueSearch != null && queueSearch.Active)
                    {
                        return new ConversationResponseModel { Reason = OriginateResponseReason.Unexpected, NewConversationId = string.Empty };
                    }

                    // Check if the destination has a device in DND
                    int extensionId = -1;
                    // The extension checks run only when mediaSpecificInfo is non-empty; otherwise
                    // extensionId stays -1.
                    if (!string.IsNullOrEmpty(mediaSpecificInfo))
                    {
                        var toAgentFromCache = mEntityCache.GetDevice<Agent>(item => item.ID == toAgent);
                        if (toAgentFromCache != null)
                        {
                            var mediaServer = toAgentFromCache.GetMediaServer();
                            if (mediaServer != null)
                            {
                                // extensionId takes the NodeID of the target agent's media server.
                                extensionId = mediaServer.NodeID;
                            }
                        }

                        var tmpExtensionState = mStatistics.GetExtensionState(supervisorDialable);
                        // Any extension state other than idle stops the request: DND gives
                        // DoNotDisturb, STATE_AVAILABLE gives Unexpected, and every other state
                        // DestinationUnavailable.
                        if (tmpExtensionState != null && (tmpExtensionState.EventState != eAGENT_STATES.eAGENT_STATE_EXT_IDLE))
                        {
                            var originateResponseReason = OriginateResponseReason.DestinationUnavailable;
                            if (tmpExtensionState.EventState == eAGENT_STATES.eAGENT_STATE_EXT_DND)
                            {
                                originateResponseReason = OriginateResponseReason.DoNotDisturb;
                            }
                            else if (tmpExtensionState.EventState == eAGENT_STATES.STATE_AVAILABLE)
                            {
                                originateResponseReason = OriginateResponseReason.Unexpected;
                            }
                            return new ConversationResponseModel { Reason = originateResponseReason, NewConversationId = string.Empty };
                        }
                    }

                    // Originate the helper call
                    var message = new PerformRequestHelp(relatedConversationId, agentId, supervisorDialable, extensionId, relatedConversationId)
                    {
                        MediaSpecificInfo = mediaSpecificInfo,
                        CorrelationId = Guid.NewGuid()
                    };

                    // A fresh CorrelationId on the message ties the PerformSilentMonitorResponse
                    // handled here to this request.
                    mServiceBus.PublishRequest(message, context =>
                    {
                        context.Handle<PerformSilentMonitorResponse>(response =>
                        {
                            if (response.Reason != OriginateResponseReason.Success)
                            {
                                Logger.Log(this, Level.Warning, "Originating request help conversation failed with reason {0} - Exception from [{1}]: {2} - {3}", response.Reason, response.PublisherFQDN, response.Exception != null ? response.Exception.Message : string.Empty, args);
                                ret.Reason = response.Reason;
                                return;
                            }
                            Logger.Log(this, Level.Debug, "Originating request help conversation successful {0}", args);
                            ret.Reason = OriginateResponseReason.Success;
                            ret.NewConversationId = response.ConversationId;
                        });
                        // Waits up to 61 seconds; a timeout is caught below and reported as
                        // Timeout.
                        context.SetTimeout(61.Seconds());
                    });
                }
                else
                {
                    // Monitoring levels send an empty conversation id and extension -1; the
                    // supervisor dialable and the level identify the request.
                    var message = new TagSilentMonitor(string.Empty, agentId, supervisorDialable, -1, level)
                    {
                        MediaSpecificInfo = mediaSpecificInfo,
                        CorrelationId = Guid.NewGuid()
                    };

                    mServiceBus.PublishRequest(message, context =>
                    {
                        context.Handle<PerformSilentMonitorResponse>(response =>
                        {
                            if (response.Reason != OriginateResponseReason.Success)
                            {
                                Logger.Log(this, Level.Warning, "Originating silent monitor conversation failed with reason {0} - Exception from [{1}]: {2} - {3}", response.Reason.ToString(), response.PublisherFQDN, response.Exception != null ? response.Exception.Message : string.Empty, args);
                                ret.Reason = response.Reason;
                                return;
                            }
                            Logger.Log(this, Level.Debug, "Originating silent monitor conversation successful {0}", args);
                            ret.Reason = OriginateResponseReason.Success;
                            ret.NewConversationId = response.ConversationId;
                        });
                        context.SetTimeout(61.Seconds());
                    });
                }
            }
            catch (RequestTimeoutException ex)
            {
                Logger.Log(this, Level.Error, ex.Message);
                ret.Reason = OriginateResponseReason.Timeout;
            }
            return ret;
        }

        /// <summary>
        /// Originates a normal voice call and fills the response from the bus reply.
        /// </summary>
        private ConversationResponseModel OriginateVoiceCall(System.Guid agentId, string to, System.Guid toAgent, string from, string subject, string mediaSpecificInfo, string relatedConversationId,
            DirectoryEntryModel directoryEntryModel = null,
            ControlMessageType controlMessageType = ControlMessageType.Normal,
            string agentCallLegId = "")
        {
            var ret = new ConversationResponseModel { Reason = OriginateResponseReason.Success, NewConversationId = string.Empty };
            try
            {
                var args = string.Format("[Agent ID: {0}, To: {1}, From: {2}, Subject: {3}, Media specific info: {4}, Related conv ID: {5} messageType: {6} agentCallLegId: {7}]", agentId, to, from, subject, mediaSpecificInfo, relatedConversationId, controlMessageType, agentCallLegId);
                Logger.Log(this, Level.Info, "Originating voice conversation {0}", args);

                // A named target agent in DND throws InvalidOperationException; only
                // RequestTimeoutException is caught below, so this reaches the caller of
                // OriginateVoice.
                if (toAgent != Guid.Empty)
                {
                    var toAgentState = mStatistics.GetAgentState(toAgent);
                    if (toAgentState != null && toAgentState.CurrentState == CurrentState.DoNotDisturb)
                    {
                        throw new InvalidOperationException($"{ErrorReason.Dnd}");
                    }
                }

                // The agent id travels as a string, and the media type is fixed to Voice.
                var req = new OriginateConversation(relatedConversationId, agentId.ToString(), to, from, subject, jaltaRen.Storage.Common.Models.MediaType.Voice, mediaSpecificInfo, controlMessageType, agentCallLegId);

                mServiceBus.PublishRequest(req, context =>
                {
                    context.Handle<OriginateConversationResponse>(response =>
                    {
                        if (response.Reason != OriginateResponseReason.Success)
                        {
                            Logger.Log(this, Level.Warning, "Originating voice conversation failed with reason {0} - Exception from [{1}]: {2} - {3}", response.Reason, response.PublisherFQDN, response.Exception != null ? response.Exception.Message : string.Empty, args);
                            ret.Reason = response.Reason;
                            return;
                        }
                        Logger.Log(this, Level.Debug, "Originating voice conversation successful {0}", args);
                        ret.Reason = OriginateResponseReason.Success;
                        // On success the new conversation id comes from the reply; on failure it
                        // stays empty and only the reason changes.
                        ret.NewConversationId = response.NewConversationId;
                    });
                    context.SetTimeout(61.Seconds());
                });
            }
            catch (RequestTimeoutException ex)
            {
                Logger.Log(this, Level.Error, ex.Message);
                ret.Reason = OriginateResponseReason.Timeout;
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// These helpers create a new model on each call, so callers such as Accept can set
        /// NewConversationId without touching any other result.
        /// </summary>
        private static ConversationResponseModel Success()
        {
            return new ConversationResponseModel { Reason = OriginateResponseReason.Success, NewConversationId = string.Empty };
        }

        private static ConversationResponseModel Timeout()
        {
            return new ConversationResponseModel { Reason = OriginateResponseReason.Timeout, NewConversationId = string.Empty };
        }

        private static ConversationResponseModel Unknown()
        {
            return new ConversationResponseModel { Reason = OriginateResponseReason.Unknown, NewConversationId = string.Empty };
        }

        private static ConversationResponseModel CreateResponse(OriginateResponseReason reason)
        {
            return new ConversationResponseModel { Reason = reason, NewConversationId = string.Empty };
        }

        /// <summary>
        /// Default mapping of a reply: Success true gives Success, anything else Unknown.
        /// </summary>
        private ConversationResponseModel PublishMessage<T, R>(T request, TimeSpan timeout, string actionDescriptor)
            where T : ServiceBusMessageRequest
            where R : ServiceBusMessageResponse
        {
            return this.PublishMessage<T, R>(request, timeout, actionDescriptor, (R response) => response.Success ? Success() : Unknown());
        }

        /// <summary>
        /// Publishes the request and waits on a ManualResetEvent until a reply of type R with the
        /// same CorrelationId arrives or the timeout passes, then returns the mapped result,
        /// Timeout or Unknown.
        /// </summary>
        private ConversationResponseModel PublishMessage<T, R>(T request, TimeSpan timeout, string actionDescriptor, Func<R, ConversationResponseModel> constructReason)
            where T : ServiceBusMessageRequest
            where R : ServiceBusMessageResponse
        {
            R response = null;
            using (var waitHandle = new ManualResetEvent(false))
            {
                // The handler is subscribed before Publish, so a reply that arrives quickly is not
                // missed; disposing the subscription at the end of the block removes it.
                using (mServiceBus.SubscribeHandler<R>(receivedResponse =>
                {
                    // Replies to other requests of the same type share this subscription and are
                    // ignored here.
                    if (receivedResponse.CorrelationId == request.CorrelationId)
                    {
                        // Skips the write when the event's handle is already closed, as when a
                        // reply arrives while the method is leaving.
                        if (!waitHandle.SafeWaitHandle.IsClosed)
                        {
                            response = receivedResponse;
                            waitHandle.Set();
                        }
                    }
                }).Disposable())
                {
                    mServiceBus.Publish(request);

                    // WaitOne returns false when the timeout passes first; the subscription is
                    // still removed when the using block ends.
                    if (!waitHandle.WaitOne(timeout))
                    {
                        Logger.Log(this, Level.Warning, "{0} timed out", actionDescriptor);
                        return Timeout();
                    }
                    else if (response == null)
                    {

                        // A signal with no stored response is reported as Unknown.
                        Logger.Log(this, Level.Warning, "No response receieved for {0}", actionDescriptor);
                        return Unknown();
                    }
                    else
                    {
                        Logger.Log(this, response.Success ? Level.Info : Level.Warning, "{0} complete - Result: [{1}] - Publisher: [{2} {3}]", actionDescriptor, response.Success, response.Publisher, response.PublisherFQDN);
                        return constructReason(response);
                    }
                }
            }
        }

        /// <summary>
        /// Accepts the interaction in CloudLink by blocking on the PUT with .Result; a non-200
        /// status or an exception is logged and the method returns normally.
        /// </summary>
        private void AcceptInteractionInCloudlink(string interactionId, Guid callingEmployeeId)
        {
            try
            {
                var cloudLinkProxy = new CloudlinkProxy();
                using (var response = cloudLinkProxy.PutAsync(String.Format("interaction/{0}/accept?deviceId={1}", interactionId, callingEmployeeId.ToString()), new { }).Result)
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        Logger.Log(this, Level.Error, "{0} - EmployeeId: [{1}] - InteractionId: [{2}] - HTTP status code {3} was returned when trying to accept the chat interaction in CloudLink", this, callingEmployeeId, interactionId, response.StatusCode);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, ex.Message);
            }
        }

        /// <summary>
        /// Shared between callers of DtmfQueue(), who enqueue, and ProcessDtmfQueue, which
        /// dequeues.
        /// </summary>
        readonly ConcurrentQueue<DtmfHandler> mDtmfQueue;
        /// <summary>
        /// Pause in milliseconds after each pass of the pump, read from settings in the
        /// constructor.
        /// </summary>
        private int mProcessDtmfQueueDelay;
        /// <summary>
        /// Drains the DTMF queue one digit per pass. Example: with a 100 ms delay, five queued
        /// digits are sent over about half a second, in the order they were queued.
        /// </summary>
        private void ProcessDtmfQueue()
        {
            // An exception in a pass is logged and the loop carries on with the next pass.
            while (true)
            {
                try
                {
                    // Any() followed by TryDequeue can still find the queue empty if another
                    // consumer took the item first, which is logged as a failed dequeue.
                    if (mDtmfQueue.Any())
                    {
                        // The new instance is replaced by TryDequeue's out value.
                        var val = new DtmfHandler();
                        if (mDtmfQueue.TryDequeue(out val))
                        {
                            // The conversation is looked up when the digit is sent, not when it
                            // was queued; if it has ended by then, the digit is dropped with an
                            // error log.
                            var conversation = mStatistics.GetAcdConversation(val.ConversationId, val.EmployeeId);
                            if (conversation != null)
                            {
                                Logger.Log(this, Level.Verbose, "Employee [{0}] sending dtmf digit with lastTimeDigitPressed [{1}]", val.EmployeeId, val.LastTimeDigitPressed.ToString("HH:mm:ss.fff"));
                                Dtmf(conversation, val.EmployeeId, val.Digit, val.LastTimeDigitPressed);
                            }
                            else
                            {
                                Logger.Log(this, Level.Error, "ProcessDtmfQueue() - conversation is NULL.");
                            }
                        }
                        else
                        {
                            Logger.Log(this, Level.Error, "ProcessDtmfQueue() - Failed to dequeue from mDtmfQueue.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error in ProcessDtmfQueue(). {0}", ex);
                }

                // Sleeps after every pass, including empty ones, so an idle queue is polled once
                // per delay.
                Thread.Sleep(mProcessDtmfQueueDelay);
            }
        }
        #endregion
    }
}
