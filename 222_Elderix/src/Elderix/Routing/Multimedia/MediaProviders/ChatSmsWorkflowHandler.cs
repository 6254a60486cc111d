/*
 * Drives chat and SMS interactions for routing workflows. It joins and leaves rooms, sends text,
 * checks that a conversation is still live, and routes a conversation into a queue by starting
 * that queue's inqueue workflow. Each public action reads the room, call id, workflow type and
 * media server from the media record's variables. It then picks one of two transports per record:
 * a CCMWA bot, or HTTP calls through a lazily created CloudLink proxy. Every blocking wait is
 * floored at a seven-second command timeout. Messages arriving from CCMWA are indexed, and those
 * from non-bot users are raised through the OnCollectedDataReceived event.
 */
namespace Elderix.Routing.Multimedia.MediaProviders
{
    using global::Elderix.Routing.Common;
    using Contact = global::Elderix.Routing.Common.Elasticsearch.Contact;
    using IConfigProvider = global::Elderix.Routing.Common.Configuration.IConfigProvider;
    using global::Elderix.Routing.Common.Ccmwa;
    using global::Elderix.Routing.Common.Configuration;
    using global::Elderix.Routing.Common.Elasticsearch;
    using global::Elderix.Routing.Common.Interfaces;
    using global::Elderix.Routing.Common.Logging;
    using global::Elderix.Routing.Common.OmniChannel;
    using global::Elderix.Routing.Common.Providers;
    using global::Elderix.Routing.Common.Sms;
    using global::Elderix.Routing.Workflow.Common;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.Realtime;
    using global::Elderix.Routing.Workflow.Common.Variable;

    using Newtonsoft.Json;

    using jaltaRen.Ccmwa.ViewModels;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement.MCC;
    using jaltaRen.Lookup;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Models;
    using jaltaRen.Server.Messaging;
    using jaltaRen.Storage.Common.Models;

    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// Workflow activities call the public members with an IMediaRecord. Abandonment and failure
    /// exceptions propagate to the workflow, while most other errors are logged and swallowed so
    /// the activity returns normally.
    /// </summary>
    public class ChatSmsWorkflowHandler : IInteractiveActions, IRoutingActions
    {
        private readonly ICcmwaConnector mCcmwaConnector;
        private readonly IConfigProvider mConfigProvider;
        private readonly IWorkflowProvider mWorkflowProvider;
        private readonly MassTransit.IServiceBus mServiceBus;
        private readonly IObservableEntityCache mEntityCache;

        /// <summary>
        /// Floor for every command wait. Answer and ValidateActiveConversation take a TimeSpan,
        /// while HangUp and SendData take milliseconds, and each uses the larger of its argument
        /// and this value. For example, 2000 ms waits 7 s and 10000 ms waits 10 s.
        /// </summary>
        private readonly TimeSpan mCommandTimeout = TimeSpan.FromSeconds(7);

        private readonly IMessageIndexController mMessageIndexController;
        private readonly IRealtimeProvider mRealtimeProvider;
        private readonly ICaseHelper mCaseHelper;
        private readonly IRenvoVikDiagnostics mRenvoVikDiagnostics;
        /// <summary>
        /// Backing field for the CloudlinkProxy property. It stays null until the first CloudLink
        /// request needs it.
        /// </summary>
        private CloudlinkProxy mCloudlinkProxy;

        /// <summary>
        /// Creates the proxy on first access and returns the same instance for every later
        /// CloudLink GET and POST made by this handler.
        /// </summary>
        private CloudlinkProxy CloudlinkProxy
        {
            get
            {
                if (mCloudlinkProxy == null)
                {
                    mCloudlinkProxy = new CloudlinkProxy();
                }

                return this.mCloudlinkProxy;
            }
        }

        /// <summary>
        /// Stores the collaborators and immediately subscribes to the connector's incoming message
        /// stream, so messages can arrive as soon as construction finishes.
        /// </summary>
        public ChatSmsWorkflowHandler(
            IConfigProvider configProvider, IWorkflowProvider workflowProvider, ICcmwaConnector ccmwaConnector, MassTransit.IServiceBus serviceBus,
            IObservableEntityCache entityCache, IMessageIndexController messageIndexController, IRealtimeProvider realtimeProvider, ICaseHelper caseHelper,
            IRenvoVikDiagnostics renvoVikDiagnostics)
        {
            this.mConfigProvider = configProvider;
            this.mWorkflowProvider = workflowProvider;
            this.mCcmwaConnector = ccmwaConnector;
            this.mServiceBus = serviceBus;
            this.mEntityCache = entityCache;
            this.mMessageIndexController = messageIndexController;
            this.mRealtimeProvider = realtimeProvider;
            this.mCaseHelper = caseHelper;
            this.mRenvoVikDiagnostics = renvoVikDiagnostics;

            // Observing on the thread pool keeps the connector's receive path from running the
            // event handlers and the indexing call inline.
            ccmwaConnector.OnMessageReceived
                .ObserveOn(ThreadPoolScheduler.Instance)
                .Subscribe(this.OnMessageHandler);
        }

        /// <summary>
        /// Raised with a room or interaction id and the message text. OnMessageHandler raises it
        /// for non-bot CCMWA messages, and SetResponse raises it for any caller.
        /// </summary>
        public event EventHandler<CollectedDataArg> OnCollectedDataReceived;

        /// <summary>
        /// Validates the conversation and then, for CCMWA records only, has the bot join the room.
        /// CloudLink records stop after validation. While the connector is recovering it logs a
        /// warning and returns without doing anything.
        /// </summary>
        public void Answer(IMediaRecord mediaRecord, TimeSpan actionTimeout)
        {
            try
            {
                if (this.mCcmwaConnector.Recovering)
                {
                    this.ConversationLog(Level.Warn, mediaRecord, "CcmwaConnector is recovering. Cannot Join.");
                    return;
                }

                var cmdTimeout = actionTimeout >= this.mCommandTimeout ? actionTimeout : this.mCommandTimeout;
                // In Inqueue and SMSInqueue workflows this resolves to the queue's id, otherwise
                // to the media server id.
                var botId = GetBotIdFromMediaRecord(mediaRecord);
                var room = mediaRecord.GetVariableData<string>(ChatVariableConstants.Room);
                // A missing room is a hard failure: the MediaProviderFailureException is rethrown
                // by the catch below rather than logged.
                if (string.IsNullOrEmpty(room))
                {
                    throw new MediaProviderFailureException("The room variable is not available or the room name is empty. Unable to Join the current chat session as the session is unknown");
                }

                // Runs before any join. An inactive conversation throws
                // MediaProviderCallAbandonedException, which escapes Answer untouched.
                this.ValidateActiveConversation(mediaRecord, cmdTimeout).Wait();

                if (!this.IsCloudLinkEnabled(mediaRecord))
                {
                    var bot = this.mCcmwaConnector.GetBot(botId);
                    var inviteCode = mediaRecord.GetVariableData<string>(ChatVariableConstants.InviteCode);
                    this.ConversationLog(Level.Info, mediaRecord, "Joining: room: {0} invite code: {1} botId: {2}", room, inviteCode, bot.Id);
                    var roomTask = bot.JoinRoom(room, inviteCode, bot.Id);

                    // A timeout only logs an error; the join task is not cancelled and may still
                    // complete later. A completed join that returns null room information is
                    // logged as a failure but not thrown.
                    if (!roomTask.Wait(cmdTimeout))
                    {
                        this.ConversationLog(Level.Error, mediaRecord, "Answer timed out after {0}", cmdTimeout);
                    }
                    else if (roomTask.Result == null)
                    {
                        this.ConversationLog(Level.Error, mediaRecord, "Failed to join the room {0}. No room information was returned from the server.", room);
                    }
                }
            }
            catch (MediaProviderCallAbandonedException)
            {
                throw;
            }
            catch (MediaProviderFailureException)
            {
                throw;
            }
            catch (Exception e)
            {
                this.ConversationLog(Level.Error, mediaRecord, "Error during answer : {0}", e);
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Mirrors Answer but leaves the room. It validates the conversation first and skips the
        /// leave request for CloudLink records.
        /// </summary>
        public void HangUp(IMediaRecord mediaRecord, int actionTimeout)
        {
            // Set before the try so the final catch can name the room even when the failure
            // happens before the variable is read.
            var room = string.Empty;
            try
            {
                if (this.mCcmwaConnector.Recovering)
                {
                    this.ConversationLog(Level.Warn, mediaRecord, "CcmwaConnector is recovering. Cannot Hangup.", new object[] { });
                }

                // actionTimeout is in milliseconds here, so 5000 becomes 7 s and 9000 stays 9 s.
                var cmdTimeout = TimeSpan.FromMilliseconds(actionTimeout) >= this.mCommandTimeout ? TimeSpan.FromMilliseconds(actionTimeout) : this.mCommandTimeout;
                var botId = GetBotIdFromMediaRecord(mediaRecord);
                room = mediaRecord.GetVariableData<string>(ChatVariableConstants.Room);
                // The bot is resolved before the room check. A lookup failure therefore lands in
                // the generic catch as a warning, while an empty room still throws.
                var bot = this.mCcmwaConnector.GetBot(botId);

                if (string.IsNullOrEmpty(room))
                {
                    throw new MediaProviderFailureException("The room variable is not available or the room name is empty. Unable to Join the current chat session as the session is unknown");
                }

                this.ValidateActiveConversation(mediaRecord, cmdTimeout).Wait();

                if (!this.IsCloudLinkEnabled(mediaRecord))
                {
                    var leaveTask = bot.LeaveRoom(room, bot.Id);

                    // A timeout logs an error, and a false result from LeaveRoom logs a warning.
                    // Neither one stops the hang-up.
                    if (!leaveTask.Wait(cmdTimeout))
                    {
                        this.ConversationLog(Level.Error, mediaRecord, "Leave timed out after {0}", cmdTimeout);
                    }
                    else if (!leaveTask.Result)
                    {
                        this.ConversationLog(Level.Warn, mediaRecord, "Failed to leave the room {0}.", room);
                    }
                }
            }
            catch (MediaProviderCallAbandonedException)
            {
                throw;
            }
            catch (MediaProviderFailureException)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Warn, "Failed to leave the room {0} gracefully. The error was {1}", room, e);
            }
        }

        /// <summary>
        /// Does nothing when queueId is null. Otherwise SMS inbound conversations may have their
        /// queue resolved from the dialled number, and all other workflow types use the given
        /// queueId as is. In both cases the contact is refreshed, a pending case is upserted, and
        /// the inqueue workflow is started, in that order.
        /// </summary>
        public void Route(IMediaRecord mediaRecord, Guid? queueId, TimeSpan timeout)
        {
            if (queueId.HasValue)
            {
                var conversationId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
                var workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
                try
                {
                    // For SMS this variable carries the dialable number used to look up the SMS
                    // queue.
                    var destination = mediaRecord.GetVariableData<string>(EmailVariableConstants.DestinationQueues);

                    if (workflowType == WorkflowType.SMSInbound)
                    {
                        var destQueueId = queueId.Value;
                        // An empty queue id means the queue must be found through the destination
                        // number, keeping only SMSQueue devices.
                        if (destQueueId == Guid.Empty) // Try to find the sms queue by dialable number (DestinationQueues)
                        {
                            var smsQueue = this.mEntityCache.GetDevicesByDialable<QueueBase>(destination)
                                .OfType<SMSQueue>().FirstOrDefault();

                            if (smsQueue == null)
                            {
                                // Retries with the leading plus toggled. For example, "+15550100"
                                // is retried as "15550100", and "15550100" as "+15550100". The
                                // test is Contains, and TrimStart strips only leading plus signs.
                                smsQueue = this.mEntityCache.GetDevicesByDialable<QueueBase>(destination.Contains("+") ? destination.TrimStart(new[] { '+' }) : "+" + destination)
                                    .OfType<SMSQueue>().FirstOrDefault();
                            }

                            if (smsQueue != null)
                            {
                                destQueueId = smsQueue.ID;
                            }
                        }

                        // Once the queue id is known, the contact and case are written before the
                        // workflow starts, so the workflow sees them. Both helpers swallow their
                        // own errors, so routing continues even if they fail.
                        if (destQueueId != Guid.Empty) // Found the destination queue
                        {
                            var contact = this.GetContactThenUpdateMultimediaConversationContact(conversationId, NodeTypes.SMSContact, mediaRecord);
                            this.UpsertCase(conversationId, mediaRecord, NodeTypes.SMSContact, destQueueId, contact);
                            this.RunInqueueWorkflow(mediaRecord, destQueueId);
                        }
                        else // Could not find the destination queue
                        {
                            var msg = $"Cannot find the queue based on the destination param of the Route activity. No Inqueue workflow will be run! Destination: {destination}";
                            // No queue was found. The room is deleted with reason
                            // NoInQueueWorkflow, the search record is moved to the FailedRoute
                            // folder with reason QueueNotFound, and an invalid-destination
                            // exception is thrown. The first catch below rethrows it, so the
                            // generic catch does not delete the room again.
                            SmsHelper.DeleteRoom(conversationId, this.mCcmwaConnector, this.mServiceBus, FailedRouteReason.NoInQueueWorkflow, this.mMessageIndexController, workflowType);
                            var binding = new SearchStorageSetFolder(conversationId, FolderNames.FailedRoute, FailedRouteReason.QueueNotFound);
                            this.mServiceBus.Publish(binding);
                            throw new MediaProviderInvalidDestinationException(msg);
                        }
                    }
                    else
                    {
                        // Chat routing trusts queueId.Value without lookup and passes the
                        // visitor's email into the case.
                        var contact = this.GetContactThenUpdateMultimediaConversationContact(conversationId, NodeTypes.ChatRoomContact, mediaRecord);
                        var email = mediaRecord.GetVariableData<string>(SystemVariableConstants.Email);
                        this.UpsertCase(conversationId, mediaRecord, NodeTypes.ChatRoomContact, queueId.Value, contact, email: email);
                        this.RunInqueueWorkflow(mediaRecord, queueId.Value);
                    }
                }
                catch (MediaProviderInvalidDestinationException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                    SmsHelper.DeleteRoom(conversationId, this.mCcmwaConnector, this.mServiceBus, FailedRouteReason.Unknown, this.mMessageIndexController, workflowType);
                    throw new MediaProviderFailureException(string.Empty, e);
                }
            }
        }

        /// <summary>
        /// Always returns null whatever the arguments. Inbound chat text reaches workflows through
        /// OnCollectedDataReceived instead.
        /// </summary>
        public string CollectData(IMediaRecord mediaRecord, string confirmationData, int minimumDigits, int maximumDigits, int interDigitTimeout, int actionTimeout)
        {
            return null;
        }

        /// <summary>
        /// Sends text into the conversation, either through CloudLink or through the CCMWA bot.
        /// While the connector is recovering it logs and returns without sending.
        /// </summary>
        public void SendData(IMediaRecord mediaRecord, string data, int actionTimeout)
        {
            // Starts as the raw data so the final catch can log something even if substitution
            // throws.
            var message = data;
            try
            {
                if (this.mCcmwaConnector.Recovering)
                {
                    Logger.Log(this, Level.Warn, "CcmwaConnector is recovering. Cannot SendData.", new object[] { });
                    return;
                }

                var cmdTimeout = TimeSpan.FromMilliseconds(actionTimeout) >= this.mCommandTimeout ? TimeSpan.FromMilliseconds(actionTimeout) : this.mCommandTimeout;
                var botId = GetBotIdFromMediaRecord(mediaRecord);
                var room = mediaRecord.GetVariableData<string>(ChatVariableConstants.Room);

                // Variables are substituted before the empty checks, and the check below tests the
                // substituted and trimmed message.
                message = mediaRecord.UpdateMessageWithVariableSubstitution(message).Trim();

                // The room check comes after substitution, so both variable substitution and a
                // missing room can end the call before any network traffic.
                if (string.IsNullOrEmpty(room))
                {
                    throw new MediaProviderFailureException(
                        "The room variable is not available or the room name is empty. Unable to Join the current chat session as the session is unknown");
                }

                // An empty result after substitution and trimming, such as "   " or a variable
                // that expands to nothing, is only logged. Nothing is sent.
                if (string.IsNullOrEmpty(message))
                {
                    Logger.Log(this, Level.Warn, "No data given on send activity.");
                    return;
                }

                // The room name, or the global call id when the room is empty or parses as the
                // empty GUID. The CloudLink path addresses the conversation with this id.
                var interactionId = this.GetInteractionId(mediaRecord);

                // Validation runs only after the cheap local checks pass. An inactive conversation
                // throws out of SendData through the rethrowing catch.
                this.ValidateActiveConversation(mediaRecord, cmdTimeout).Wait();

                Task<bool> sendTask;
                if (this.IsCloudLinkEnabled(mediaRecord))
                {
                    Logger.Log(this, Level.Debug, "[{0}] SendData: '{1}' ({2})", interactionId, data, botId);
                    // The bot id is sent as the device id in the CloudLink message path. This
                    // helper reports failure as false rather than throwing.
                    sendTask = this.SendMessageToCloudlink(mediaRecord, interactionId, botId, message);
                }
                else
                {
                    var bot = this.mCcmwaConnector.GetBot(botId);
                    Logger.Log(this, Level.Debug, "[{0}] SendData: '{1}' ({2})", bot.Username, data, bot.Id);
                    // The CCMWA path addresses the conversation by room, not by interaction id.
                    sendTask = bot.Send(message, room, bot.Id);
                }

                // A timeout logs an error and a false result logs a warning. Neither throws, so
                // the activity continues.
                if (!sendTask.Wait(cmdTimeout))
                {
                    Logger.Log(this, Level.Error, "[{0}] SendData timed out after {1}.", room, cmdTimeout);
                }
                else if (!sendTask.Result)
                {
                    Logger.Log(this, Level.Warn, "SendData failed {0}.", room);
                }
            }
            catch (MediaProviderCallAbandonedException)
            {
                throw;
            }
            catch (MediaProviderFailureException)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error during SendData : {0} Message {1}", e, message);
            }
        }

        /// <summary>
        /// Does all of its checking synchronously and returns an already completed task, so
        /// callers' Wait() returns at once. Only MediaProviderCallAbandonedException leaves this
        /// method. Other errors are logged and swallowed, including a missing media server reported
        /// by IsCloudLinkEnabled and failures of the CloudLink probe.
        /// </summary>
        public Task ValidateActiveConversation(IMediaRecord mediaRecord, TimeSpan actionTimeout)
        {
            try
            {
                var cmdTimeout = actionTimeout >= this.mCommandTimeout ? actionTimeout : this.mCommandTimeout;
                var interactionId = mediaRecord.GetVariableData<string>(ChatVariableConstants.Room);
                // Uses the same fallback as GetInteractionId: the room when it holds a real value,
                // otherwise the global call id.
                if (string.IsNullOrEmpty(interactionId) || (Guid.TryParse(interactionId, out var tmp) && tmp == Guid.Empty))
                {
                    interactionId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
                }

                if (this.IsCloudLinkEnabled(mediaRecord))
                {
                    var isInteractionActive = this.IsInteractionActiveInCloudlink(mediaRecord, interactionId);
                    // Only a definite "not active" answer within the timeout abandons the call. A
                    // timed-out probe counts as active, and a faulted probe throws an
                    // AggregateException into the generic catch.
                    if (isInteractionActive.Wait(cmdTimeout) && !isInteractionActive.Result)
                    {
                        // Keeps an existing FailedRoute reason. Only a conversation that is not
                        // yet in the FailedRoute folder is moved there with reason NotInCloudlink,
                        // and that update is not awaited; its exceptions are only logged. Either
                        // way the call is then abandoned.
                        var doc = this.mMessageIndexController.Read(interactionId, new List<PropertyName> { PropertyName.Folder, PropertyName.FailedRouteReason });
                        if (doc[PropertyName.Folder].Equals(FolderNames.FailedRoute.ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!doc[PropertyName.FailedRouteReason].Equals(FailedRouteReason.NotInCloudlink.ToString(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                Logger.Log(Level.Warn, "Interaction [{0}] was not found in cloudlink, however its Folder was already 'FailedRoute' and its FailedRouteReason was different than 'NotInCloudlink' ([{1}]), so the original FailedRouteReason was preserved...", interactionId, doc[PropertyName.FailedRouteReason]);
                            }
                        }
                        else
                        {
                            this.mMessageIndexController.UpdateAsync(
                                new MsgRecord(interactionId)
                                {
                                    Folder = FolderNames.FailedRoute.ToString(),
                                    FailedRouteReason = FailedRouteReason.NotInCloudlink.ToString()
                                }).LogExceptions();
                        }

                        throw new MediaProviderCallAbandonedException("inactive interaction in CloudLink");
                    }
                }
                else
                {
                    // Asks the first logged-in media server bot. An inactive answer within the
                    // timeout abandons the call only when the connector is not recovering, so
                    // rooms are not treated as dead while the connector's state is being rebuilt.
                    var activeConversationTask = this.mCcmwaConnector.GetFirstLoggedMediaServerBot().IsActiveConversation(interactionId);
                    if (activeConversationTask.Wait(cmdTimeout) && !activeConversationTask.Result && !this.mCcmwaConnector.Recovering)
                    {
                        throw new MediaProviderCallAbandonedException("inactive room");
                    }
                }
            }
            catch (MediaProviderCallAbandonedException)
            {
                throw;
            }
            catch (Exception e)
            {
                this.ConversationLog(Level.Error, mediaRecord, "Error during ValidateActiveConversation : {0}", e);
                this.ConversationLog(mediaRecord, e);
            }

            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Returns the room variable unless it is empty or parses as the empty GUID, in which case
        /// it returns the global call id.
        /// </summary>
        private string GetInteractionId(IMediaRecord mediaRecord)
        {
            var interactionId = mediaRecord.GetVariableData<string>(ChatVariableConstants.Room);
            if (string.IsNullOrEmpty(interactionId) || (Guid.TryParse(interactionId, out var tmp) && tmp == Guid.Empty))
            {
                interactionId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
            }

            return interactionId;
        }

        /// <summary>
        /// Probes the interaction with GET interaction/{id}/peek. A 200 returns true, a 404 is
        /// logged and returns false, and any other status throws MediaProviderFailureException. All
        /// exceptions are logged here and rethrown to the caller's Wait.
        /// </summary>
        private async Task<bool> IsInteractionActiveInCloudlink(IMediaRecord mediaRecord, string interactionId)
        {
            try
            {
                this.ConversationLog(Level.Verbose, mediaRecord, "Checking if interaction is still valid in CloudLink");

                var response = await this.CloudlinkProxy.GetAsync($@"interaction/{interactionId}/peek");
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        return true;
                    case HttpStatusCode.NotFound:
                        this.ConversationLog(Level.Error, mediaRecord, "HTTP status code {0} was returned from {1}", response.StatusCode, response.RequestMessage.RequestUri);
                        return false;
                    default:
                        throw new MediaProviderFailureException($"HTTP status code {response.StatusCode} was returned from {response.RequestMessage.RequestUri}");
                }
            }
            catch (Exception e)
            {
                this.ConversationLog(mediaRecord, e);
                throw;
            }
        }

        /// <summary>
        /// Posts the JSON body {"Message": text} to message/{interactionId}/{deviceId}. It returns
        /// true only on HTTP 200. Other statuses and any exception are logged and reported as
        /// false, so callers never see an exception from this method.
        /// </summary>
        private async Task<bool> SendMessageToCloudlink(IMediaRecord mediaRecord, string interactionId, Guid deviceId, string message)
        {
            try
            {
                this.ConversationLog(Level.Verbose, mediaRecord, "Sending message to CloudLink");

                var payload = new Dictionary<string, string>()
                {
                    {"Message", message}
                };

                // The using block disposes the content only after the awaited POST has finished,
                // and the factory lambda hands back this same instance.
                using (var httpContent = new StringContent(JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json"))
                {
                    var path = $"message/{interactionId}/{deviceId}";
                    var response = await this.CloudlinkProxy.PostAsync(path, () => httpContent);
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        this.ConversationLog(Level.Verbose, mediaRecord, "Message successfully sent to CloudLink");
                        return true;
                    }

                    this.ConversationLog(Level.Error, mediaRecord, "HTTP status code {0} was returned when trying to send message to CloudLink", response.StatusCode);
                }
            }
            catch (Exception e)
            {
                this.ConversationLog(mediaRecord, e);
            }

            return false;
        }

        /// <summary>
        /// Builds an OmniChannelHelper from the record's site, email, phone, mobile and name
        /// variables, then blocks on the contact update. On any error it logs and returns null, and
        /// Route passes that null contact on to UpsertCase.
        /// </summary>
        private Contact GetContactThenUpdateMultimediaConversationContact(string conversationId, NodeTypes nodeType, IMediaRecord mediaRecord)
        {
            try
            {
                var siteId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.SiteId);
                var email = mediaRecord.GetVariableData<string>(SystemVariableConstants.Email);
                var phoneNumber = mediaRecord.GetVariableData<string>(SystemVariableConstants.PhoneNumber);
                var mobileNumber = mediaRecord.GetVariableData<string>(SystemVariableConstants.MobilePhoneNumber);
                var name = mediaRecord.GetVariableData<string>(SystemVariableConstants.Name);
                var omniChannelConversation = new OmniChannelHelper(this.mRenvoVikDiagnostics, mediaRecord, conversationId, siteId, email, phoneNumber, mobileNumber, name);

                var contactTask =  omniChannelConversation.UpdateMultimediaConversationContact(nodeType, this.mConfigProvider);
                contactTask.Wait();
                return contactTask.Result;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Elasticsearch Conversation '{0}' could not be updated with the latest contact details", conversationId);
                this.ConversationLog(conversationId, e);
            }

            return null;
        }

        /// <summary>
        /// Upserts the Elasticsearch case in the Pending state for the given queue and blocks until
        /// the upsert finishes. Failures are logged and swallowed so routing continues.
        /// </summary>
        private void UpsertCase(string conversationId, IMediaRecord mediaRecord, NodeTypes nodeType, Guid queueId, Contact contact, string email = "")
        {
            try
            {
                this.mCaseHelper.UpsertElasticsearchCase(conversationId, CaseState.Pending, nodeType, queueId, Guid.Empty, mediaRecord, contact, email: email).Wait();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Elasticsearch Case for Conversation '{0}' could not be updated with the latest contact details", conversationId);
                this.ConversationLog(conversationId, e);
            }
        }

        /// <summary>
        /// Starts the queue's inqueue workflow without waiting for it to finish. If the queue is
        /// not in the configured queue list, the conversation fails routing first: the room is
        /// deleted with reason QueueNotFound, the FailedRoute folder is published, and
        /// MediaProviderFailureException is thrown. Route's generic catch then wraps that exception
        /// again.
        /// </summary>
        private void RunInqueueWorkflow(IMediaRecord mediaRecord, Guid queueId)
        {
            var conversationId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
            var workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
            if (!this.mConfigProvider.Queues.Query(queueList => queueList.Any(q => q.ID == queueId)))
            {
                var msg = $"The queueId [{queueId}] is no longer a valid queue in the system! Marking this conversation as FailedRoute.";
                this.ConversationLog(Level.Error, mediaRecord, msg);
                var binding = new SearchStorageSetFolder(conversationId, FolderNames.FailedRoute, FailedRouteReason.QueueNotFound);
                SmsHelper.DeleteRoom(conversationId, this.mCcmwaConnector, this.mServiceBus, FailedRouteReason.QueueNotFound, this.mMessageIndexController, workflowType);
                this.mServiceBus.Publish(binding);
                throw new MediaProviderFailureException(msg);
            }

            // The workflow gets a MediaRecord wrapper built from the realtime provider and the
            // index controller, plus this handler and the index controller as extra arguments.
            var mediaRecordIC = new MediaRecord(this.mRealtimeProvider, this.mMessageIndexController, mediaRecord);
            WorkflowApplication workflowApplication;
            var task = this.mWorkflowProvider.RunInqueueWorkflow(mediaRecordIC, queueId, out workflowApplication, new object[] { this, this.mMessageIndexController });
            // The continuation runs after the workflow task ends and reacts only for SMS workflow
            // types. A fault containing MediaProviderFailureException deletes the room, and so
            // does a ValidationException or MediaProviderFailureException returned as the result.
            // Any other fault is just logged. Chat workflows get no cleanup here.
            task.ContinueWith(r =>
            {
                // The workflow will throw validation exception if the inqueue does not exist 
                // in this case tell the clients about it and finish.

                if (workflowType.IsSMSType())
                {
                    if (r.Exception != null && r.Exception.InnerExceptions != null)
                    {
                        if (r.Exception.InnerExceptions.Any(e => e is MediaProviderFailureException))
                        {
                            SmsHelper.DeleteRoom(conversationId, this.mCcmwaConnector, this.mServiceBus, FailedRouteReason.Unknown, this.mMessageIndexController, workflowType);
                            return;
                        }
                    }

                    // The workflow task can complete normally with an exception object as its
                    // result, so the result is type-checked as well as the fault.
                    if (!r.IsFaulted && (r.Result is ValidationException || r.Result is MediaProviderFailureException))
                    {
                        SmsHelper.DeleteRoom(conversationId, this.mCcmwaConnector, this.mServiceBus, FailedRouteReason.Unknown, this.mMessageIndexController, workflowType);
                        return;
                    }

                    if (r.Exception != null)
                    {
                        Logger.Log(this, r.Exception);
                    }
                }
            });
        }

        /// <summary>
        ///     Handle a message received from the CCMWA server
        /// </summary>
        /// <param name="message"></param>
        private void OnMessageHandler(MessageViewModel message)
        {
            // Only non-bot messages are raised to listeners, so the bot's own sends do not come
            // back as collected data. Every message, bot messages included, is still indexed
            // below.
            if (this.OnCollectedDataReceived != null)
            {
                if (!message.User.IsBot)
                {
                    this.OnCollectedDataReceived(this, new CollectedDataArg(message.Room, message.Content));
                }
            }

            // Indexing runs on a separate task that is not awaited, so the handler returns at
            // once. The last argument is the negation of the sender's IsInternal flag.
            Task.Run(
                () => this.mMessageIndexController.UpsertChatSmsMessage(
                    message.Room,
                    CommonHelper.GenerateTranscriptString(message),
                    message.Content,
                    message.RoomCreatedOn.UtcDateTime,
                    !message.User.IsInternal));
        }

        /// <summary>
        /// For Inqueue and SMSInqueue workflows the bot is keyed by the Queue variable, falling
        /// back to MediaId when that is empty. All other workflow types use MediaId directly.
        /// </summary>
        private static Guid GetBotIdFromMediaRecord(IMediaRecord mediaRecord)
        {
            Guid botId;
            var workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
            if (workflowType == WorkflowType.Inqueue || workflowType == WorkflowType.SMSInqueue)
            {
                botId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.Queue);

                if (botId.Equals(Guid.Empty))
                {
                    botId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);
                }
            }
            else
            {
                botId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);
            }

            return botId;
        }

        /// <summary>
        /// CloudLink applies only to RenvoVik platforms, and their media server must exist in
        /// configuration.
        /// </summary>
        private bool IsCloudLinkEnabled(IMediaRecord mediaRecord)
        {
            // Non-RenvoVik platforms return false without touching configuration. This is
            // evaluated on every call, so a configuration change to CloudlinkEnabled takes effect
            // on the next action.
            var platformType = mediaRecord.GetVariableData<PlatformType>(SystemVariableConstants.PlatformType);
            if (platformType == PlatformType.RenvoVik)
            {
                var mediaServerId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);
                // Looks up the record's media server in a list taken from the configuration's
                // media servers.
                var mediaServer = this.mConfigProvider.MediaServers.ToSafeList().FirstOrDefault(m => m.ID == mediaServerId);
                if (mediaServer == null)
                {
                    var errorMsg = $"Couldn't validate active conversation : media server with Id {mediaServerId} not found!";
                    this.ConversationLog(Level.Error, mediaRecord, errorMsg);
                    // A RenvoVik record whose media server is not configured throws here, so no
                    // send or validation can go ahead for it.
                    throw new Exception(errorMsg);
                }

                return mediaServer.CloudlinkEnabled;
            }

            return false;
        }

        /// <summary>
        /// Raises OnCollectedDataReceived with an arbitrary interaction id and response. This lets
        /// other code in the assembly deliver a reply the same way a chat message from a non-bot
        /// user would be delivered. With no subscribers, the call does nothing.
        /// </summary>
        internal void SetResponse(string interactionId, string response)
        {
            if (this.OnCollectedDataReceived != null)
            {
                this.OnCollectedDataReceived(this, new CollectedDataArg(interactionId, response));
            }
        }
    }
}
