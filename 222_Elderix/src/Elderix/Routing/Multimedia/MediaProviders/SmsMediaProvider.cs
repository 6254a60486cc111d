/*
 * Handles SMS conversations on top of the shared chat/SMS provider base. It sets the node and
 * media type to SMS, and starts and stops the SMS broker after the base. It narrows the
 * connector's ringing and complete streams to SMS traffic. When a conversation completes with
 * reason Junk or NoReply, it marks it through a media server bot. For a finished request it fills
 * SMS-specific variables into the media record, finds the media server for the record's site, and
 * runs that server's response workflow. It also copies transcript settings from the last SMS queue
 * into the record.
 */
using MassTransit;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.SMSService;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Multimedia.SMSService;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.Ccmwa.ViewModels;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Net;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Elderix.Routing.Common;
using jaltaRen.Configuration.BusinessObjects;


namespace Elderix.Routing.Multimedia.MediaProviders
{
    /// <summary>
    /// Registered both as a selected and as an all-messages consumer of WorkItemCompleted
    /// service-bus messages.
    /// </summary>
    public class SmsMediaProvider : ChatSmsMediaProviderBase,
        Consumes<WorkItemCompleted>.Selected, Consumes<WorkItemCompleted>.All
    {
        readonly ISmsBroker mSmsBroker;

        public SmsMediaProvider(IConfigProvider configProvider, IWorkflowProvider workflowProvider, Common.Ccmwa.ICcmwaConnector ccmwaConnector,
            IRealtimeProvider realtimeProvider, IInteractiveActions workflowHandler, IServiceBus serviceBus, ITrackingParticipant trackingParticipant,
            IAcdRouterExtensionFactory acdRouterExtensionFactory, ISmsBroker smsBroker,
            IObservableEntityCache entityCache, IMessageIndexController messageIndexController, ISearchIndexWrapper searchIndexWrapper,
            IConversationMgr conversationMgr, IConversationRouter conversationRouter, IRoutingControllerFactory routingControllerFactory,
            ICaseHelper caseHelper, IMediaRecordConstructorFactory mediaRecordConstructorFactory, ISmsAlarmMonitor smsAlarmMonitor)
            : base(configProvider, workflowProvider, ccmwaConnector, realtimeProvider, workflowHandler, serviceBus, trackingParticipant,
                acdRouterExtensionFactory, entityCache, messageIndexController, searchIndexWrapper, conversationMgr, conversationRouter, routingControllerFactory,
                caseHelper, mediaRecordConstructorFactory)
        {
            mNodeType = NodeTypes.SMS;
            mMediaType = MediaType.SMS;
            mSmsBroker = smsBroker;
            mAlarmMonitor = smsAlarmMonitor;
        }

        /// <summary>
        /// Static, so one value is shared by every instance of this provider.
        /// </summary>
        public static bool RunOutboundWorkflow { get; set; }

        /// <summary>
        /// Licensing for this provider is read from the config provider's MCC license flag.
        /// </summary>
        public bool IsLicensed()
        {
            return mConfigProvider.IsLicensedForMCC;
        }

        /// <summary>
        /// The base stops before the broker. If the base throws, the broker is not stopped, and the
        /// exception is logged and not rethrown.
        /// </summary>
        public override void Stop()
        {
            try
            {
                base.Stop();
                mSmsBroker.Stop();
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
        }

        protected override async Task ConversationCompleted(WorkItemCompleted workItemCompleted)
        {
            try
            {
                // The base handling runs first, so the junk or no-reply marking below happens only
                // once it has completed without throwing. Reasons other than Junk and NoReply get
                // no extra marking.
                await base.ConversationCompleted(workItemCompleted);
                if (workItemCompleted.Reason == WorkItemCompletedReason.Junk)
                {
                    // Junk and NoReply both go to the first logged media server bot that the
                    // connector returns, keyed by the message ID.
                    await mCcmwaConnector.GetFirstLoggedMediaServerBot().JunkConversation(workItemCompleted.MessageID);
                }
                else if (workItemCompleted.Reason == WorkItemCompletedReason.NoReply)
                {
                    await mCcmwaConnector.GetFirstLoggedMediaServerBot().NoReplyConversation(workItemCompleted.MessageID);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
        }

        /// <summary>
        /// The base starts before the broker. If the base throws, the broker is never started, and
        /// the error is only logged, so the caller sees no failure.
        /// </summary>
        protected override void InternalStart()
        {
            try
            {
                base.InternalStart();
                mSmsBroker.Start();
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
        }

        protected override void SubscribeToChatSmsConnector()
        {
            // Only SMS ringing events and completions in SMS rooms reach the handlers. Both are
            // moved to the thread pool, and the subscriptions are kept in fields held by the base.
            mRingingObservable = mCcmwaConnector.OnRinging
                                        .Where(c => c.IsSms)
                                        .ObserveOn(System.Reactive.Concurrency.ThreadPoolScheduler.Instance)
                                        .Subscribe(OnRinging);

            mCompleteObservable = mCcmwaConnector.OnComplete
                                        .Where(c => c.Room.IsSmsRoom)
                                        .ObserveOn(System.Reactive.Concurrency.ThreadPoolScheduler.Instance)
                                        .Subscribe(OnComplete);
        }

        protected override void RunResponseWorkflow(SupportCompleteViewModel completedRequest, string transcriptString, IMediaRecord mediaRecord)
        {
            mediaRecord.UpdateVariableData("<<Transcript>>", transcriptString);

            // The agent variables are set only when the room's handling agent is found in the
            // entity cache. Otherwise any values already in the record stay as they are.
            var preferredAgent = mEntityCache.GetDevice<Agent>(completedRequest.Room.HandlingAgent);

            if (preferredAgent != null)
            {
                mediaRecord.UpdateVariableData("<<PreferredAgent>>", preferredAgent.ID);
                mediaRecord.UpdateVariableData("<<AgentId>>", preferredAgent.ID);
                mediaRecord.UpdateVariableData("<<AgentReporting>>", preferredAgent.Reporting);
            }

            // The SMS destination number fills the destination-queue variable, and the sender
            // number fills both the caller name and the mobile number.
            mediaRecord.UpdateVariableData("<<DestinationQueues>>", completedRequest.Room.SmsTo);
            mediaRecord.UpdateVariableData("<<CallerName>>", completedRequest.Room.SmsFrom);
            mediaRecord.UpdateVariableData("<<MobilePhoneNumber>>", completedRequest.Room.SmsFrom);

            // SiteRefId is compared as a string with the record's SiteId variable, so the two must
            // match exactly, and the first match wins. With no match, a fault is logged and no
            // response workflow runs.
            var mediaServer = mConfigProvider.SmsMediaServers.Query(mediaServers => mediaServers.Cast<SmsMediaServer>().FirstOrDefault(cms => cms.SiteRefId.ToString() == mediaRecord.GetVariableData<string>("<<SiteId>>")));
            if (mediaServer == null)
            {
                this.ConversationLog(Level.Fault, completedRequest.Room.Name, "Could not find an sms media server that matched siteId [{0}]", mediaRecord.GetVariableData<string>("<<SiteId>>"));
                return;
            }

            var routingScriptFile = MediaProviderHelper.FindMediaServerResponseWorkflow(completedRequest.Room.Name, mediaServer, mConfigProvider);
            // If the helper finds no response workflow for this server, the method returns without
            // logging or running anything.
            if (routingScriptFile != null)
            {
                SetRequestTranscriptVariable(mediaRecord, completedRequest.Room.Name);
                mediaRecord.UpdateVariableData("<<MediaId>>", mediaServer.ID);
                mediaRecord.UpdateVariableData("<<NodeId>>", mediaServer.NodeID);
                mediaRecord.UpdateVariableData("<<PlatformType>>", PlatformType.SMS);
                this.ConversationLog(Level.Notice, completedRequest.Room.Name, "Running response workflow. {0}", mediaRecord.ToDetailedStringInfo(false, false));
                mediaRecord.UpdateVariableData("<<WorkflowName>>", routingScriptFile.Name);
                // The run is not awaited. Its exceptions are only logged, so this method returns
                // before the workflow finishes.
                mWorkflowProvider.RunWorkflow(mediaRecord, new ExecutingWorkflow(routingScriptFile), mWorkflowHandler).LogExceptions();
            }
        }

        protected override void SetRequestChatSmsTranscriptBasedOnQueue(IMediaRecord mediaRecord, string conversationId, LastChatQueueResponse response)
        {
            // Looks up the SMS queue whose ID equals the last queue ID that storage returned. If
            // none is found, an alert is logged and the record's transcript variables stay
            // unchanged.
            var queue = mConfigProvider.SmsQueues.Query(smsQueues => smsQueues.Cast<SMSQueue>().FirstOrDefault(q => q.ID == response.LastQueueId));
            if (queue == null)
            {
                this.ConversationLog(Level.Alert, conversationId, "Storage returned a last queue, but this queue [{0}] cannot be found", response.LastQueueId);
                return;
            }

            this.ConversationLog(Level.Notice, conversationId, "Updating transcript information. Queue name [{0}], Request Transcript [{1}], Transcript Email [{2}].",
                queue.Name, queue.DeliverTranscript, queue.TranscriptAddress);

            // The queue's transcript flag and address fill the record's transcript-request and
            // sender-address variables.
            mediaRecord.UpdateVariableData("<<RequestChatTranscript>>", queue.DeliverTranscript);
            mediaRecord.UpdateVariableData("<<TranscriptFromEmailAddress>>", queue.TranscriptAddress);
        }
    }
}
