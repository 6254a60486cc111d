/*
 * Handles chat conversations for the router: it watches the chat connector's ringing and
 * completion streams, skipping SMS traffic, and on completion fills a media record with chat
 * variables before running the response workflow of the chat media server that matches the
 * record's site. It also consumes WorkItemCompleting bus messages and republishes them as
 * WorkItemCompleted, turning an Abandoned reason into AbandonedByAgent when the message index
 * shows the last agent action was an accept. Transcript delivery settings come from the
 * conversation's last chat queue. The node type set in the constructor is what Accept compares
 * incoming messages against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

using Ninject;

using jaltaRen.Ccmwa.ViewModels;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;

using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Realtime = Elderix.Routing.Workflow.Common.Realtime;
using Tracking = Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Multimedia.Chat;
using Elderix.Routing.Workflow.Common.Media;

using MassTransit;
using IConfigProvider = Elderix.Routing.Common.Configuration.IConfigProvider;

namespace Elderix.Routing.Multimedia.MediaProviders
{
	/// <summary>
	/// Adds chat-specific filtering, variable loading and workflow selection to the shared chat/SMS
	/// base, and subscribes to WorkItemCompleting messages from the service bus.
	/// </summary>
	public class ChatMediaProvider : ChatSmsMediaProviderBase, Consumes<WorkItemCompleting>.All
	{
		#region Constructor
		public ChatMediaProvider(
			IConfigProvider configProvider,
			IWorkflowProvider workflowProvider,
			ICcmwaConnector ccmwaConnector,
			Realtime.IRealtimeProvider realtimeProvider,
			Workflow.Common.Media.IInteractiveActions workflowHandler,
			IServiceBus serviceBus,
			Tracking.ITrackingParticipant trackingParticipant,
			IAcdRouterExtensionFactory acdRouterExtensionFactory,
			IObservableEntityCache entityCache,
			IMessageIndexController messageIndexController,
			ISearchIndexWrapper searchIndexWrapper,
			IConversationMgr conversationMgr,
			IConversationRouter conversationRouter,
			IRoutingControllerFactory routingControllerFactory,
			ICaseHelper caseHelper,
			IMediaRecordConstructorFactory mediaRecordConstructorFactory,
            ICloudlinkProxyAlarmMonitor cloudlinkProxyAlarmMonitor)
			: base(
				configProvider,
				workflowProvider,
				ccmwaConnector,
				realtimeProvider,
				workflowHandler,
				serviceBus,
				trackingParticipant,
				acdRouterExtensionFactory,
				entityCache,
				messageIndexController,
				searchIndexWrapper,
				conversationMgr,
				conversationRouter,
				routingControllerFactory,
				caseHelper,
				mediaRecordConstructorFactory)
		{
			// Accept matches incoming WorkItemCompleting messages against this node type, so only
			// Chat and MediaProvider messages are handled here.
			mMediaType = MediaType.Chat;
			mNodeType = NodeTypes.Chat;
			this.mAlarmMonitor = cloudlinkProxyAlarmMonitor;
		}
        #endregion

        #region Methods

        /*
           * Used to publish WorkItemCompleted message; accepts WorkItemCompleting
           */
        public bool Accept(WorkItemCompleting message)
		{
			if (message.NodeType == NodeTypes.Unknown)
				Logger.Log(Level.Error, "Received WorkItemCompleting with unknown NodeType: the message will not be processed");

			// MediaProvider messages are accepted as well as Chat ones; an Unknown node type
			// is logged and then rejected because it matches neither.
			return message.NodeType == NodeTypes.MediaProvider ||
				   message.NodeType == mNodeType;
		}

        /// <summary>
        /// - This subscribes to the WorkItemCompleting notification and publishes WorkItemCompleted
        /// - The difference between WorkItemCompleting and WorkItemCompleted is that WorkItemCompleting is not
        ///   a finished notification (there is cleanup that needs to finish) and WorkItemCompleted is done.
        ///   The purpose of this type of observer is to make these events seem like synchronous events.
        /// </summary>
        public void Consume(WorkItemCompleting message)
		{
			// A message is republished only if it passes Accept, is not a voice conversation and
			// was not completed by a transfer; every other case returns without publishing
			// anything.
			if (!Accept(message))
				return;

			#region Check for a voice conversation; if so, do not continue
			if (message.IsVoiceConversation())
				return;
			#endregion

			// Transferred and TransferOrConference completions are dropped, so no
			// WorkItemCompleted is published for them.
			if (message.Reason == WorkItemCompletedReason.Transferred ||
				message.Reason == WorkItemCompletedReason.TransferOrConference)
				return;

			#region Check if the agent has accepted the conversation, but the message reason says it's not accepted; if so, adjust the message
			if (message.Reason == WorkItemCompletedReason.Abandoned)
			{
				try
				{
					// This empty dictionary is replaced by the out argument of Peek, so its
					// contents never matter.
					Dictionary<PropertyName, string> propertyValuesBySmpName = new Dictionary<PropertyName, string>();
					// If Peek returns false, the reason stays Abandoned and the message is
					// published unchanged.
					if (mMessageIndexController.Peek(message.MessageID, new List<PropertyName>() { PropertyName.LastAgentAction, PropertyName.LastAgentId }, out propertyValuesBySmpName))
					{
						// A missing key makes the indexer throw; the catch below logs the
						// exception and publishing still goes ahead with the original values.
						string action = propertyValuesBySmpName[PropertyName.LastAgentAction];
						// The stored action is compared with the enum name as text, so only an
						// exact "Accept" string triggers the correction.
						if (action == ActionType.Accept.ToString())
						{
							Logger.Log(Level.Info, "Agent has accepted conversation [{0}] but WorkItemCompletedReason is {1}. Correcting the masstransit message...", message.MessageID, message.Reason);
							// If the stored id is not a valid Guid this constructor throws before
							// the reason is changed, so AgentID and Reason are either both
							// corrected or both left as they were.
							message.AgentID = new Guid(propertyValuesBySmpName[PropertyName.LastAgentId]);
							message.Reason = WorkItemCompletedReason.AbandonedByAgent; // agent accepted then abandoned; treat as agent rejected
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure in the lookup is only logged; control falls through to the
					// publish below.
					Logger.Log(this, ex);
				}
			}
			#endregion

			// AgentID and AgentInitiated are copied from the possibly corrected incoming message,
			// and the timestamp is local time from DateTime.Now.
			var m = new WorkItemCompleted(message.MessageID, message.Reason, message.NodeType, DateTime.Now) { AgentID = message.AgentID, AgentInitiated = message.AgentInitiated };
			mServiceBus.Publish(m);
		}

		public static bool RunOutboundWorkflow { get; set; }

		/// <summary>
		/// Copies chat request fields into the record's variables; &lt;&lt;Topic&gt;&gt; and
		/// &lt;&lt;Subject&gt;&gt; both receive Room.Topic, and &lt;&lt;Email&gt;&gt; and
		/// &lt;&lt;From&gt;&gt; both receive FromEmail.
		/// </summary>
		public void LoadMediaRecordFromChatOnComplete(IMediaRecord mediaRecord, SupportCompleteViewModel completedRequest, IObservableEntityCache entityCache)
		{
			//#VariableLookups# <<IsAbandoned>>
			mediaRecord.UpdateVariableData("<<IsAbandoned>>", completedRequest.IsAbandon, false);

			//#VariableLookups# <<Room>>
			mediaRecord.UpdateVariableData("<<Room>>", completedRequest.Room.Name, false);

			//#VariableLookups# <<InviteCode>>
			mediaRecord.UpdateVariableData("<<InviteCode>>", completedRequest.Room.InviteCode, false);

			//#VariableLookups# <<Username>>
			mediaRecord.UpdateVariableData("<<Username>>", completedRequest.From, false);

			//#VariableLookups# <<Topic>>
			mediaRecord.UpdateVariableData("<<Topic>>", completedRequest.Room.Topic, false);

			//#VariableLookups# <<Subject>>
			mediaRecord.UpdateVariableData("<<Subject>>", completedRequest.Room.Topic, false);

			//#VariableLookups# <<Email>>
			mediaRecord.UpdateVariableData("<<Email>>", completedRequest.FromEmail, false);

			//#VariableLookups# <<From>>
			mediaRecord.UpdateVariableData("<<From>>", completedRequest.FromEmail, false);

			// With a null cache, or no agent found for Room.HandlingAgent, the three agent
			// variables are left untouched.
			if (entityCache != null)
			{
				// PreferredAgent
				Agent handlingAgent = entityCache.GetDevice<Agent>(completedRequest.Room.HandlingAgent);
				if (handlingAgent != null)
				{
					// The same agent ID is written to both <<PreferredAgent>> and <<AgentId>>.
					mediaRecord.UpdateVariableData("<<PreferredAgent>>", handlingAgent.ID, false);
					mediaRecord.UpdateVariableData("<<AgentId>>", handlingAgent.ID, false);
					mediaRecord.UpdateVariableData("<<AgentReporting>>", handlingAgent.Reporting, false);
				}
			}
		}

		#region ChatSmsMediaProviderBase

		protected override void SubscribeToChatSmsConnector()
		{
			// SMS ringing events are filtered out here, and ObserveOn moves the OnRinging handler
			// onto thread-pool threads. The subscription is stored in mRingingObservable.
			mRingingObservable = mCcmwaConnector.OnRinging
				.Where(c => c.IsSms == false) // leave the isSms filter as is so that if anything slips through the ingestion doesn't pick it up as chat
				.ObserveOn(ThreadPoolScheduler.Instance)
				.Subscribe(OnRinging);

			// Completions are filtered on the room's SMS flag rather than on the event's own flag,
			// and OnComplete also runs on the thread pool.
			mCompleteObservable = mCcmwaConnector.OnComplete
				.Where(c => c.Room.IsSmsRoom == false)
				.ObserveOn(ThreadPoolScheduler.Instance)
				.Subscribe(OnComplete);
		}

		/// <summary>
		/// Chat variables and the transcript are written first, because the server lookup below
		/// reads &lt;&lt;SiteId&gt;&gt; from the same record.
		/// </summary>
		protected override void RunResponseWorkflow(SupportCompleteViewModel completedRequest, string transcriptString, IMediaRecord mediaRecord)
		{
			LoadMediaRecordFromChatOnComplete(mediaRecord, completedRequest, mEntityCache);
			mediaRecord.UpdateVariableData("<<Transcript>>", transcriptString, false);

			// The server's SiteRefId is compared with <<SiteId>> as text, and the first server
			// that matches is used; if none matches, the result is null.
			ChatMediaServer chatMediaServer = mConfigProvider.ChatMediaServers.Query(
				(mediaServers) =>
				{
					return mediaServers.Cast<ChatMediaServer>().FirstOrDefault(
						(cms) =>
						{
							return cms.SiteRefId.ToString() == mediaRecord.GetVariableData<string>("<<SiteId>>");
						});
				});

			// Without a matching server, an error is logged against the room and no workflow runs.
			if (chatMediaServer == null)
			{
				this.ConversationLog(Level.Error, completedRequest.Room.Name, "Could not find a chat media server that matched siteId [{0}]", mediaRecord.GetVariableData<string>("<<SiteId>>"));
				return;
			}

			// A null workflow means nothing further happens, and nothing is logged.
			IWorkflowEntity workflowEntity = MediaProviderHelper.FindMediaServerResponseWorkflow(completedRequest.Room.Name, chatMediaServer, mConfigProvider);

			if (workflowEntity != null)
			{
				// The transcript request variables are set only when a response workflow will
				// actually run.
				SetRequestTranscriptVariable(mediaRecord, completedRequest.Room.Name);
				mediaRecord.UpdateVariableData("<<MediaId>>", chatMediaServer.ID, false);
				mediaRecord.UpdateVariableData("<<NodeId>>", chatMediaServer.NodeID, false);
				mediaRecord.UpdateVariableData("<<PlatformType>>", PlatformType.Chat, false);

				this.ConversationLog(Level.Trace, completedRequest.Room.Name, "Running response workflow. {0}", mediaRecord.ToDetailedStringInfo(false, false));
				mediaRecord.UpdateVariableData("<<WorkflowName>>", workflowEntity.Name, false);
                // The returned task is not awaited; LogExceptions is attached so that any failure
                // during the workflow run is logged.
                mWorkflowProvider.RunWorkflow(mediaRecord, new ExecutingWorkflow(workflowEntity), mWorkflowHandler).LogExceptions();
			}
		}

		protected override void SetRequestChatSmsTranscriptBasedOnQueue(IMediaRecord mediaRecord, string conversationId, LastChatQueueResponse response)
		{
			// Looks up the chat queue whose ID equals the last queue ID that storage reported for
			// this conversation.
			ChatQueue chatQueue = mConfigProvider.ChatQueues.Query(
				(chatQueues) =>
				{
					return chatQueues.Cast<ChatQueue>().FirstOrDefault(q => q.ID == response.LastQueueId);
				});

			// If that queue no longer exists, a warning is logged and the transcript variables
			// keep whatever values they already had.
			if (chatQueue == null)
			{
				this.ConversationLog(Level.Warn, conversationId, "Storage returned a last queue, but this queue [{0}] cannot be found", response.LastQueueId);
				return;
			}

			this.ConversationLog(Level.Trace, conversationId,
				"Updating transcript information. Queue name [{0}], Request Transcript [{1}], Transcript Email [{2}].",
				chatQueue.Name, chatQueue.DeliverTranscript, chatQueue.TranscriptAddress);
			// The queue's DeliverTranscript flag and TranscriptAddress become the record's
			// transcript request and sender address.
			mediaRecord.UpdateVariableData("<<RequestChatTranscript>>", chatQueue.DeliverTranscript, false);
			mediaRecord.UpdateVariableData("<<TranscriptFromEmailAddress>>", chatQueue.TranscriptAddress, false);
		}

		#endregion

		#endregion
	}
}
