/*
 * Connects a chat or SMS messaging connector to the routing system, with the branch chosen by the
 * value in mMediaType. After authentication reports a login, it watches the configured media
 * servers and starts the connector once, guarded by mStartLock and mStarted; Stop disposes the
 * subscriptions and clears that flag. Ringing events become routing requests. Completion events
 * become a saved transcript, then a room deletion, then an optional response workflow. Bus
 * messages and transfer or completion notices are answered through the first logged-in media
 * server bot; subclasses fill in SubscribeToChatSmsConnector, RunResponseWorkflow and
 * SetRequestChatSmsTranscriptBasedOnQueue, whose base versions do nothing.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Routing;
using Elderix.Routing.Common.Sms;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Multimedia.Properties;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.Ccmwa.ViewModels;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using static jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using Authentication = jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Storage.Common.Models;
using MassTransit;
using MassTransit.Exceptions;
using IConfigProvider = Elderix.Routing.Common.Configuration.IConfigProvider;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;

#endregion

namespace Elderix.Routing.Multimedia.MediaProviders
{
    /// <summary>
    /// Also a bus consumer for CloseConversationRequest, so both a chat and an SMS instance can
    /// receive the same close request and must filter it by media type.
    /// </summary>
    public class ChatSmsMediaProviderBase : MccMediaProvider, Consumes<CloseConversationRequest>.Context
    {
        /// <summary>
        /// Shared by InternalStart and Stop so that checking and setting mStarted cannot interleave
        /// across the thread pool tasks that call InternalStart.
        /// </summary>
        private readonly object mStartLock = new object();
        private bool mStarted;
        /// <summary>
        /// Media server collection subscription; replaced on each call to
        /// MonitorProviderManagerLoggedIn and disposed in Stop.
        /// </summary>
        private IDisposable mMediaServersSubscription;

        /// <summary>
        /// Both observables are disposed in Stop with null checks, so Stop works even if they were
        /// never assigned.
        /// </summary>
        protected IDisposable mRingingObservable;
        protected IDisposable mCompleteObservable;
        protected readonly IWorkflowProvider mWorkflowProvider;
        protected readonly ICcmwaConnector mCcmwaConnector;
        protected readonly IRealtimeProvider mRealtimeProvider;
        protected readonly IInteractiveActions mWorkflowHandler;
        protected readonly ITrackingParticipant mTrackingParticipant;
        protected readonly IAcdRouterExtensionFactory mAcdRouterExtensionFactory;
        protected readonly IObservableEntityCache mEntityCache;
        protected readonly IMessageIndexController mMessageIndexController;
        protected readonly ISearchIndexWrapper mSearchIndexWrapper;
        protected readonly IRoutingControllerFactory mRoutingControllerFactory;
        private readonly IMediaRecordConstructorFactory mMediaRecordConstructorFactory;
        /// <summary>
        /// Optional: every use checks it for null first.
        /// </summary>
        protected global::Elderix.Routing.Multimedia.Properties.IAlarmMonitor mAlarmMonitor;
        /// <summary>
        /// Only Chat and SMS are acted on; any other value makes MonitorProviderManagerLoggedIn
        /// subscribe to nothing.
        /// </summary>
        protected MediaType mMediaType;

        /// <summary>
        /// Stores the collaborators; the configuration, conversation manager, router, bus and case
        /// helper are handed to the base class, which exposes mConfigProvider and mServiceBus used
        /// below.
        /// </summary>
        public ChatSmsMediaProviderBase(IConfigProvider configProvider,
                                        IWorkflowProvider workflowProvider,
                                        ICcmwaConnector ccmwaConnector,
                                        IRealtimeProvider realtimeProvider,
                                        IInteractiveActions workflowHandler,
                                        IServiceBus serviceBus,
                                        ITrackingParticipant trackingParticipant,
                                        IAcdRouterExtensionFactory acdRouterExtensionFactory,
                                        IObservableEntityCache entityCache,
                                        IMessageIndexController messageIndexController,
                                        ISearchIndexWrapper searchIndexWrapper,
                                        IConversationMgr conversationMgr,
                                        IConversationRouter conversationRouter,
                                        IRoutingControllerFactory routingControllerFactory,
                                        ICaseHelper caseHelper,
                                        IMediaRecordConstructorFactory mediaRecordConstructorFactory) :
                                            base(configProvider,
                                                 conversationMgr,
                                                 conversationRouter,
                                                 serviceBus,
                                                 caseHelper)
        {
            mWorkflowProvider = workflowProvider;
            mCcmwaConnector = ccmwaConnector;
            mRealtimeProvider = realtimeProvider;
            mWorkflowHandler = workflowHandler;
            mTrackingParticipant = trackingParticipant;
            mAcdRouterExtensionFactory = acdRouterExtensionFactory;
            mEntityCache = entityCache;
            mMessageIndexController = messageIndexController;
            mSearchIndexWrapper = searchIndexWrapper;
            mRoutingControllerFactory = routingControllerFactory;
            mMediaRecordConstructorFactory = mediaRecordConstructorFactory;
        }

        /// <summary>
        /// Chat and SMS share the single MCC license flag.
        /// </summary>
        public override bool IsLicensed()
        {
            return mConfigProvider.IsLicensedForMCC;
        }

        public override Task Start()
        {
            // The handler is attached before the IsLoggedIn check, so a login that happens between
            // the two still triggers monitoring. A login event after an existing login can also
            // call MonitorProviderManagerLoggedIn again, which replaces the existing subscriptions.
            // InternalStart's guard keeps the connector from starting twice.
            Authentication.Instance.LoggedIn -= OnLoggedIn;
            Authentication.Instance.LoggedIn += OnLoggedIn;
            if (Authentication.Instance.IsLoggedIn)
            {
                Logger.Log(this, Level.Info, "ChatSmsMediaProviderBase was connected to start. Now monitoring for {0}MediaProviders...",
                    mMediaType);
                MonitorProviderManagerLoggedIn();
            }
            // Returns an already completed task; the connector itself is started later on thread
            // pool tasks.
            return Task.FromResult((object) null);
        }

        /// <summary>
        /// Raised on every login, so each login rebuilds the media server subscription.
        /// </summary>
        private void OnLoggedIn(object sender, object arg)
        {
            Logger.Log(this, Level.Info, "ChatSmsMediaProviderBase is now connected. Now monitoring for {0}MediaProviders...",
                mMediaType);
            MonitorProviderManagerLoggedIn();
        }


        /// <summary>
        /// Login is unhooked first so that a login during shutdown cannot start monitoring again
        /// while the subscriptions are being torn down.
        /// </summary>
        public override void Stop()
        {
            Logger.Log(this, Level.Info, "Stopping CcmwaConnector...");
            Authentication.Instance.LoggedIn -= OnLoggedIn;
            mMediaServersSubscription?.Dispose();
            mRingingObservable?.Dispose();
            mCcmwaConnector.Stop();
            mAlarmMonitor?.Stop();
            mCompleteObservable?.Dispose();
            // Cleared last, so the next Start subscribes and starts the connector again.
            lock (mStartLock)
            {
                mStarted = false;
            }
        }

        /// <summary>
        /// Always allows shutdown; nothing here waits on open conversations.
        /// </summary>
        public override bool CanShutdown
        {
            get { return true; }
        }

        /// <summary>
        /// Turns a connector ringing event into a RingingRequestModel and posts it to a new routing
        /// controller. Any exception, including a bad queue id, is logged and the request is
        /// dropped without rethrowing.
        /// </summary>
        protected void OnRinging(SupportRequestViewModel ringingRequestCcmwa)
        {
            try
            {
                // SMS rooms are identified by the sender's number, chats by the sender's email.
                var from = ringingRequestCcmwa.IsSms
                    ? ringingRequestCcmwa.Room.SmsFrom
                    : ringingRequestCcmwa.FromEmail;
                // Matching compares text, so MediaServerId must be in exactly the form that
                // ID.ToString produces.
                var mediaServer = mConfigProvider.MediaServers.ToSafeList().FirstOrDefault(m => m.ID.ToString() == ringingRequestCcmwa.MediaServerId);
                if (mediaServer == null)
                {
                    Logger.Log(this, Level.Error, "Could not find an associated {0} media server to run this ringing request! mediaServerId [{1}]", mMediaType,
                        ringingRequestCcmwa.MediaServerId);
                    // Only SMS rooms are deleted with NoValidMediaServer; an unmatched chat is
                    // just logged and left as it is.
                    if (mMediaType == MediaType.SMS)
                    {
                        SmsHelper.DeleteRoom(ringingRequestCcmwa.Room.Name, mCcmwaConnector, mServiceBus, FailedRouteReason.NoValidMediaServer, mMessageIndexController,
                            WorkflowType.SMSInbound, true);
                    }
                    return;
                }
                var ringingRequest = new RingingRequestModel
                {
                    MediaType = ringingRequestCcmwa.IsSms
                        ? MediaType.SMS.ToString()
                        : MediaType.Chat.ToString(),
                    ConversationId = ringingRequestCcmwa.Room.Name,
                    From = from,
                    Subject = ringingRequestCcmwa.Room.Topic
                };
                // A non-empty Queue must be Guid text; otherwise the Guid constructor throws, the
                // catch logs it and nothing is routed.
                if (!string.IsNullOrEmpty(ringingRequestCcmwa.Queue))
                {
                    ringingRequest.To = ringingRequestCcmwa.Queue;
                    ringingRequest.QueueId = new Guid(ringingRequestCcmwa.Queue);
                }
                // For SMS the To set from the queue is overwritten by the destination number,
                // while QueueId keeps the queue.
                if (ringingRequestCcmwa.IsSms)
                {
                    ringingRequest.To = ringingRequestCcmwa.Room.SmsTo;
                }
                ringingRequest.SiteId = mediaServer.SiteRefId;
                var variableData = new Dictionary<string, string>();
                // Dictionary.Add throws on a repeated key; every key below is a distinct literal.
                if (ringingRequestCcmwa.IsSms)
                {
                    // The language is stored as its integer value in text, so a value of 3 becomes
                    // "3".
                    var language = (int)mediaServer.GetLanguage(mConfigProvider);
                    variableData.Add("<<Room>>", ringingRequestCcmwa.Room.Name);
                    variableData.Add("<<TextTo>>", ringingRequestCcmwa.Room.SmsTo);
                    variableData.Add("<<TextFrom>>", ringingRequestCcmwa.Room.SmsFrom);
                    variableData.Add("<<Message>>", ringingRequestCcmwa.InitialMessage);
                    // The destination number fills DestinationQueues and DNIS; the sender number
                    // fills CallerName, MobilePhoneNumber, CallbackClientNumber and ANI.
                    variableData.Add("<<DestinationQueues>>", ringingRequestCcmwa.Room.SmsTo);
                    variableData.Add("<<CallerName>>", ringingRequestCcmwa.Room.SmsFrom);
                    variableData.Add("<<MobilePhoneNumber>>", ringingRequestCcmwa.Room.SmsFrom);
                    variableData.Add("<<Language>>", language.ToString());

                    variableData.Add("<<CallbackClientNumber>>", ringingRequestCcmwa.Room.SmsFrom);
                    variableData.Add("<<ANI>>", ringingRequestCcmwa.Room.SmsFrom);
                    variableData.Add("<<DNIS>>", ringingRequestCcmwa.Room.SmsTo);
                }
                else
                {
                    // Chat rooms pass the invite code and the sender's username instead of phone
                    // data.
                    variableData.Add("<<InviteCode>>", ringingRequestCcmwa.Room.InviteCode);
                    variableData.Add("<<Username>>", ringingRequestCcmwa.From);
                }
                ringingRequest.VariableData = variableData;
                // A fresh routing controller is created for every ringing request.
                mRoutingControllerFactory.CreateRoutingController().PostRoute(ringingRequest);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Handles the end of a room: it loads the stored media record, adds a contact variable and
        /// then saves the transcript. Exceptions are logged against the conversation.
        /// </summary>
        protected void OnComplete(SupportCompleteViewModel completedRequest)
        {
            var conversationId = completedRequest.Room.Name;
            try
            {
                this.ConversationLog(Level.Debug, conversationId, "OnComplete triggered for room: [{0}]", conversationId);
                var mediaRecord = mMediaRecordConstructorFactory.CreateMediaRecordConstructor().CreateMediaRecordFromStorage(conversationId);
                // With no stored record the method returns quietly, so no transcript is saved and
                // the room is not deleted.
                if(mediaRecord == null)
                    return;
                // The room type is decided by a blank SmsFrom rather than by IsSms: a blank value
                // stores the email, otherwise the phone number.
                if (string.IsNullOrWhiteSpace(completedRequest.Room.SmsFrom))
                    mediaRecord.UpdateVariableData("<<Email>>", completedRequest.FromEmail);
                else
                    mediaRecord.UpdateVariableData("<<MobilePhoneNumber>>", completedRequest.Room.SmsFrom);
                // Null when no configured agent has the room's HandlingAgent id; the record then
                // has no handling employee.
                var agent = GetAgent(completedRequest);
                SaveTranscriptRunResponseWorkflow(completedRequest, agent, mediaRecord);
            }
            catch (Exception ex)
            {
                this.ConversationLog(conversationId, ex);
            }
        }

        /// <summary>
        /// Returns as soon as the save starts. The continuation deletes the room and, only after a
        /// confirmed deletion, runs the response workflow, so a failed save leaves the room in
        /// place.
        /// </summary>
        private void SaveTranscriptRunResponseWorkflow(SupportCompleteViewModel completedRequest, Agent agent, IMediaRecord mediaRecord)
        {
            // Rooms with no recent messages get an empty transcript, which still writes the record
            // but without a body.
            var transcript = completedRequest.Room.RecentMessages != null
                ? CommonHelper.GenerateTranscriptString(completedRequest.Room.RecentMessages)
                : string.Empty;
            // A null transcript from the generator stops everything: no save, no deletion, no
            // workflow.
            if (transcript == null) return;
            var agentEmployeeId = agent == null ? (Guid?) null : agent.EmployeeRefId;
            var messageRecord = new MsgRecord(completedRequest.Room.Name)
            {
                Subject = completedRequest.Room.Topic,
                HandlingEmployeeId = agentEmployeeId,
                Folder = completedRequest.IsJunk ? FolderNames.Junk.ToString() : completedRequest.IsNoReply ? FolderNames.NoReply.ToString() : FolderNames.Archive.ToString(),
                Ticket = completedRequest.Room.Name
            };
            if (!string.IsNullOrEmpty(transcript))
            {
                // The body is stored both as HTML with line breaks converted and as plain text
                // derived from the transcript.
                messageRecord.Body = transcript.ParseNewlinesToHTML();
                messageRecord.BodyText = MailItem.GetPlainTextFromHtml(transcript);
            }
            else
            {
                this.ConversationLog(Level.Warn, completedRequest.Room.Name, "Skipping the update of the transcript as the value is empty. The transcript should already be saved.");
            }
            // The continuation runs whether the save succeeded or faulted, so the fault is
            // inspected first.
            SaveTranscript(messageRecord, completedRequest.Room.Name).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    Exception ex = t.Exception;
                    // SaveTranscript's Handle can wrap the failure in another AggregateException,
                    // so this loop follows InnerException down to the first exception that is not
                    // an aggregate.
                    while (ex != null && ex is AggregateException)
                    {
                        ex = (ex as AggregateException).InnerException;
                    }
                    // A CommitFailureException is treated as non-fatal and deletion goes ahead;
                    // any other fault is logged and the room is left.
                    if (!(ex != null && ex is CommitFailureException))
                    {
                        this.ConversationLog(Level.Error, completedRequest.Room.Name, "Error saving the transcript. See following exception.");
                        this.ConversationLog(completedRequest.Room.Name, t.Exception);
                        return;
                    }
                }
                try
                {
                    var deleteTask = mCcmwaConnector.GetFirstLoggedMediaServerBot().DeleteRoom(completedRequest.Room.Name);
                    // Blocks this continuation's thread for at most the configured timeout; a
                    // timeout only logs and skips the workflow.
                    if (!deleteTask.Wait(Settings.Default.MediaProvider_DeleteRoomTimeout))
                        this.ConversationLog(
                            Level.Warn,
                            completedRequest.Room.Name,
                            "DeleteRoom timed out after {0}.",
                            Settings.Default.MediaProvider_DeleteRoomTimeout);
                    else if (!deleteTask.Result)
                        this.ConversationLog(
                            Level.Warn, 
                            completedRequest.Room.Name, 
                            "Failed to delete the room.");
                    else if (!completedRequest.IsJunk && !completedRequest.IsNoReply)
                        RunResponseWorkflow(completedRequest, transcript, mediaRecord);
                }
                catch (Exception ex)
                {
                    // Errors the connector reports as needing a restart trigger Recover; others
                    // are only logged.
                    if (mCcmwaConnector.IsExceptionStartMustBeCalled(ex))
                        mCcmwaConnector.Recover();
                    else
                        Logger.Log(this, ex);
                }
            });
        }

        /// <summary>
        /// Updates only the Body field of the existing index record. If the record is missing,
        /// Handle inserts the full record and the task completes normally. Any other exception
        /// makes Handle throw a new AggregateException, so the returned task faults and the caller
        /// sees it.
        /// </summary>
        private Task SaveTranscript(MsgRecord messageRecord, string conversationId)
        {
            this.ConversationLog(Level.Debug, conversationId, "Updating body of conversation [{0}]", messageRecord.Body);
            return mMessageIndexController.UpdateAsync(messageRecord, PropertyName.Body).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    this.ConversationLog(Level.Warn, conversationId, "There was a problem updating the transcript to Elasticsearch.");
                    t.Exception.Handle(x =>
                    {
                        if (x is MissingRecordException)
                        {
                            this.ConversationLog(Level.Warn, conversationId,
                                "This conversation was not in Elasticsearch. In order to save the transcript we're going to have to create a new record. Some information (including the last known queue) will be missing.");
                            // The inserted record holds only the fields set by the caller, which
                            // is why the warning above mentions missing data.
                            mMessageIndexController.Insert(messageRecord);
                            this.ConversationLog(Level.Info, conversationId,
                                "Successfully created a new entry in Elasticsearch for this conversation which includes the transcript.");
                            return true;
                        }
                        return false; //returning false means you could not resolve the exception
                    });
                }
                else
                {
                    // Deletion itself is issued by the caller's continuation, not here.
                    this.ConversationLog(Level.Info, conversationId,
                        "Successfully sent transcript in Elasticsearch. Sending Delete command to CCMWA.");
                }
            });
        }

        private Agent GetAgent(SupportCompleteViewModel completedRequest)
        {
            // Uses FirstOrDefault, so duplicates resolve to the first agent in the collection and
            // no match gives null.
            return mConfigProvider.Agents.Query(agents => agents.FirstOrDefault(current => current.ID.Equals(completedRequest.Room.HandlingAgent)));
        }

        /// <summary>
        /// No-op in the base class; called only after a confirmed room deletion for non-junk,
        /// non-no-reply conversations.
        /// </summary>
        protected virtual void RunResponseWorkflow(SupportCompleteViewModel completedRequest, string transcriptString, IMediaRecord mediaRecord)
        {
            //needs to be overridden
        }

        /// <summary>
        /// Asks over the bus for the conversation's last queue, with the configured timeout. On a
        /// successful response it passes the response to SetRequestChatSmsTranscriptBasedOnQueue;
        /// on an unsuccessful one it only warns.
        /// </summary>
        protected void SetRequestTranscriptVariable(IMediaRecord mediaRecord, string conversationId)
        {
            var request = new LastChatQueueRequest(conversationId, mMediaType);

            try
            {
                mServiceBus.PublishRequest(request, context =>
                {
                    // Runs when the response arrives, so the transcript variable is set from the
                    // bus handler rather than after PublishRequest returns.
                    context.Handle<LastChatQueueResponse>(response =>
                    {
                        if (!response.Success)
                        {
                            this.ConversationLog(Level.Warn, conversationId,
                                "Failed to find the last queue. RequestChatTranscript not set.");
                            return;
                        }
                        this.ConversationLog(Level.Info, conversationId,
                            "Successfully found the last queue. QueueId found [{0}].",
                            response.LastQueueId);
                        SetRequestChatSmsTranscriptBasedOnQueue(mediaRecord, conversationId, response);
                    });
                    context.SetTimeout(Settings.Default.MediaProvider_LastChatQueueTimeout);
                });
            }
            catch (RequestTimeoutException)
            {
                this.ConversationLog(Level.Warn, conversationId,
                    "Timed out retrieving the last queue. RequestChatSmsTranscript not set.");
            }
        }

        /// <summary>
        /// Disposes any earlier subscription first so that repeated logins do not stack handlers.
        /// It then subscribes to added media servers and also starts at once when suitable servers
        /// already exist, because the subscription reports only later additions.
        /// </summary>
        private void MonitorProviderManagerLoggedIn()
        {
            mMediaServersSubscription?.Dispose();
            if (mMediaType == MediaType.Chat)
            {
                // Chat reacts only to Add notifications that contain at least one server without
                // Cloudlink enabled; servers that all have Cloudlink enabled never start the
                // connector.
                mMediaServersSubscription = mConfigProvider.ChatMediaServers.AsCollectionObservable()
                    .Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add &&
                        args.NewItems.Any(
                            chatMediaServer =>
                                !chatMediaServer.CloudlinkEnabled
                            )
                    ).Subscribe(c => Task.Factory.StartNew(InternalStart));
                // Both checks must pass: the collection is not empty and at least one server lacks
                // Cloudlink.
                if (mConfigProvider.ChatMediaServers.Query(chatMediaServers => chatMediaServers.Any()))
                {
                    if (mConfigProvider.ChatMediaServers.ToSafeList().Any(chatMediaServer =>
                        !chatMediaServer.CloudlinkEnabled))
                    {
                        Task.Factory.StartNew(InternalStart);
                    }
                }
                // For chat the alarm monitor starts only with a license and a Cloudlink
                // configuration, independently of whether the connector was started.
                if (mAlarmMonitor != null && IsLicensed() && mConfigProvider.IsConfiguredForCloudlink)
                {
                    mAlarmMonitor.Start();
                }
            }
            else if (mMediaType == MediaType.SMS)
            {
                // SMS starts on any Add notification, with no Cloudlink filter.
                mMediaServersSubscription = mConfigProvider.SmsMediaServers.AsCollectionObservable()
                    .Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                    .Subscribe(c => Task.Factory.StartNew(StartSms));
                if (mConfigProvider.SmsMediaServers.Query(c => c.Any()))
                {
                    Task.Factory.StartNew(StartSms);
                }
            }
        }

        /// <summary>
        /// The alarm monitor is started on every call, including repeat calls where InternalStart
        /// returned early because the connector was already running.
        /// </summary>
        protected void StartSms()
        {
            InternalStart();
            if (mAlarmMonitor != null && IsLicensed())
            {
                mAlarmMonitor.Start();
            }
        }

        /// <summary>
        /// Called on thread pool tasks from the monitoring subscriptions; exceptions are logged,
        /// not rethrown.
        /// </summary>
        protected virtual void InternalStart()
        {
            try
            {
                // The lock and flag make the connector subscription and Start happen only once
                // until Stop clears the flag. The flag is set before the calls that can throw, so
                // a failed start is not retried.
                lock (mStartLock)
                {
                    if (mStarted) return;
                    mStarted = true;
                    Logger.Log(this, Level.Info, "Starting {0}MediaProvider...",
                        mMediaType);
                    // Subscriptions are set up before the connector starts, so events raised by
                    // Start have handlers.
                    SubscribeToChatSmsConnector();
                    mCcmwaConnector.Start();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// No-op in the base class, so without an override InternalStart starts the connector with
        /// no subscriptions.
        /// </summary>
        protected virtual void SubscribeToChatSmsConnector()
        {
            //needs to be overriden
        }

        /// <summary>
        /// No-op in the base class; called only when the last-queue lookup succeeds.
        /// </summary>
        protected virtual void SetRequestChatSmsTranscriptBasedOnQueue(IMediaRecord mediaRecord, string conversationId, LastChatQueueResponse response)
        {
            //needs to be overriden
        }

        /// <summary>
        /// Closes a conversation on request from the router diagnostic tool and always replies,
        /// unless the request is for another media type.
        /// </summary>
        public void Consume(IConsumeContext<CloseConversationRequest> context)
        {
            var message = context.Message;
            // Requests for the other media type return without a reply, leaving the answer to the
            // provider that handles that type; the comparison ignores case through ToLower.
            if ((mMediaType == MediaType.Chat && message.MediaType.ToLower() != "chat") || (mMediaType == MediaType.SMS && message.MediaType.ToLower() != "sms")) return;
            var response = new CloseConversationResponse(message.CorrelationId);
            try
            {
                Logger.Log(this, Level.Info, "Received audit command from router diagnostic tool to close a chat/sms conversation [{0}].",
                    message.ConversationId);
                // Blocks on the bot's close result; any failure, including one wrapped in an
                // AggregateException, is returned to the requester in response.Exception.
                var success = mCcmwaConnector.GetFirstLoggedMediaServerBot().CloseConversation(message.ConversationId).Result;
                response.Success = success;
            }
            catch (Exception ex)
            {
                response.Exception = ex;
            }
            finally
            {
                // In finally, so a response is sent on success and on failure alike.
                context.Respond(response);
            }
        }

        public override void Consume(WorkItemTransferred message)
        {
            // Base handling always runs first; the extra step below applies only to chat or SMS
            // system transfers to a queue.
            base.Consume(message);
            if((message.NodeType != NodeTypes.Chat && message.NodeType != NodeTypes.SMS) ||
                message.TransferDestination != jaltaRen.Server.Messaging.TransferDestination.Queue ||
                message.Reason != jaltaRen.Server.Messaging.TransferReason.SystemTransfer) return;
            try
            {
                this.ConversationLog(Level.Info, message.MessageID,
                    "SystemTransfer to queue command received. Sending a leave room command for agent [{0}].", message.FromDeviceID.ToString());
                // The transferring agent, taken from FromDeviceID, is removed from the room so the
                // queue can route it to someone else.
                mCcmwaConnector.GetFirstLoggedMediaServerBot().LeaveRoom(message.MessageID, message.FromDeviceID.ToString());
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, since base handling has already run.
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Before base completion, tells the bot to end the conversation for every SMS and for
        /// chats whose MessageID does not parse as a Guid; chats with Guid ids go straight to base
        /// completion.
        /// </summary>
        protected override Task CompleteConversation(WorkItemCompleteRequest message)
        {
            Guid rid;
            if ((message != null && message.NodeType == NodeTypes.SMS) ||
                (message.NodeType == NodeTypes.Chat && !Guid.TryParse(message.MessageID, out rid))) //  if routerId is not valid guid format 
                mCcmwaConnector.GetFirstLoggedMediaServerBot().EndConversation(message.MessageID, message.AgentID.ToString());
            return base.CompleteConversation(message);
        }
    }
}
