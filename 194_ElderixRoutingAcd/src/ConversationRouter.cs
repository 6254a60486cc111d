/*
 * Part of the ACD conversation router: it holds the router's dependencies and shared state, starts
 * and stops its background work, and places conversations handed over by workflows into queues.
 * QueueConversation reads routing variables from a media record and either updates the
 * AcdConversation returned by GetAcdConversation or builds a new one and registers it with the
 * conversation manager. It then stamps the queued time, may send a deliver-to-queue event, and
 * passes the conversation to QueueItem. The fields below hold queued items, audit flags,
 * timestamps and executors that the rest of the partial class also reads and writes.
 */
#region [Using Directives]

using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Email;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Monitoring.Client;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Server.Messaging.Media;
using jaltaRen.Storage.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Elderix.PlatformGateway;
using MassTransit;
using IDbContextFactory = Elderix.Routing.Common.WorkflowExtensions.IRouterDbContextFactory;
using jaltaRen.Application.Data;
using Polly;
using AcdConversation = Elderix.Routing.Acd.DeviceMgr.AcdConversation;

#endregion

namespace Elderix.Routing.Acd
{
	public partial class ConversationRouter : IConversationRouterDiagnostics
										, IConversationRouter
										, IMediaProvider
										, IObserver<ConnectedEventArgs>
										, IObserver<DisconnectedEventArgs>
										, Consumes<OfferToAgentAck>.All
										, Consumes<OfferToAgentNack>.All
										, Consumes<AgentAcceptedWorkItem>.All
										, Consumes<AgentPickRequest>.All
										, Consumes<WorkItemTransferredExternally>.All
										, Consumes<AgentStateRequest>.Context
										, Consumes<AgentGroupStateRequest>.Context
										, Consumes<QueueStateRequest>.Context
										, Consumes<ConversationStateRequest>.Context
										, Consumes<AllConversationsRequest>.Context
										, Consumes<ConversationCountRequest>.Context
										, Consumes<QueueListRequest>.Context
										, Consumes<MassTransitStateRequest>.Context
										, Consumes<AuditConversationRequest>.Context
										, Consumes<PerformConferenceAction>.All
										, Consumes<PerformSilentMonitor>.Context
										, Consumes<CancelMessage>.All
										, Consumes<OriginateConversationResponse>.Context
										, Consumes<SwapHoldMessage>.All
	{
		#region Private Members

		private const string appVoicemail = ";opaque=app:voicemail";
		private const string voicememo = ";local-resource-path=voicememo";

		private readonly IWorkflowProvider mWorkflowProvider;
		private readonly IRoutingActions mEmailOpenMediaWorkflowHandler;
		private readonly IInteractiveActions mChatSmsWorkflowHandler;
		private readonly IOpenMediaActions mOpenMediaWorkflowHandler;
		private readonly ICcmwaConnector mCcmwaConnector;
		private readonly IEmailConsumer mEmailConsumer;
		private readonly IDbContextFactory mRouterDbContextFactory;
		private readonly IObservableEntityCache mEntityCache;
		private readonly IConfigProvider mConfigProvider;
		private readonly IConversationMgr mConversationMgr;
		private readonly IPFDeviceMgr mDeviceMgr;
		private readonly IRealtimeProvider mRealTimeProvider;
		private readonly IRouterDbTracker mZenvafenRoutingDbTracker;
		private readonly IServiceBus mServiceBus;
		private readonly ISearchIndexWrapper mSearchProxy;
		private readonly IMessageIndexController mMessageIndexController;
		private readonly ICaseHelper mCaseHelper;

		private bool mAuditingRouter;

		private readonly DiagnosticHelper mDiagnosticHelper;

		/// <summary>
		/// Queued conversations grouped under an integer key; SortedDictionary keeps the keys in
		/// ascending order, and each key holds a list of conversations.
		/// </summary>
		private readonly SortedDictionary<int, List<AcdConversation>> mQueuedCalls = new SortedDictionary<int, List<AcdConversation>>();
		/// <summary>
		/// These two subjects are exposed as ConversationStateChanged and
		/// ConversationManagerStateChanged by the constructor, so anything pushed into them reaches
		/// every subscriber to those properties.
		/// </summary>
		private readonly Subject<ConversationManagerEvent> mItemStateChangedSubject = new Subject<ConversationManagerEvent>();
		private readonly Subject<ConversationManagerState> mStateChangedSubject = new Subject<ConversationManagerState>();

		/// <summary>
		/// Both suspect maps are keyed by string and are assigned again in the constructor.
		/// </summary>
		private Dictionary<string, IAcdConversation> mSuspectCallsToDequeue = new Dictionary<string, IAcdConversation>();
		private Dictionary<string, IAcdConversation> mSuspectConversationToInqueue = new Dictionary<string, IAcdConversation>();
		private PeriodicActionExecutor mProcessQueuedConversationsExecutor;

		private readonly object mQueueLock = new object();

		private DateTime mRouterStartedAt;

		private bool mAuditingQueuedConversationOrder;
		private readonly object mAuditLock = new object();

		/// <summary>
		/// Active router state records keyed by conversation id; the field stays null until it is
		/// filled, so readers such as QueueConversation check for null before calling TryGetValue.
		/// </summary>
		private bool mRetrievingActiveConversations;
		private bool mRetrievedActiveConversations;
		private Dictionary<string, RouterStateRecord> mActiveConversations;

		private bool mAuditingElasticInqueueConversations;
		private bool mAuditingElasticSystemInboxChatSMSConversations;
		private bool mStartAuditingElasticSystemInboxChatSMSConversations = true;

		private bool mInitialElasticInqueueAuditComplete;
		/// <summary>
		/// Starts at DateTime.MinValue, so it reads as never having run, while the neighbouring
		/// audit timestamps start at construction time.
		/// </summary>
		private DateTime mLastAuditedElasticInqueueConversations = DateTime.MinValue;
		private DateTime mLastAuditSystemInbox = DateTime.Now;
		private DateTime mLastClosedChatConversationsAudit = DateTime.Now;
		/// <summary>
		/// Unlike the local-time DateTime.Now stamps around it, this one is stored in UTC, so any
		/// comparison against it must also use UTC.
		/// </summary>
		private DateTime mLastEnterpriseConversationSync = DateTime.Now.ToUniversalTime();
		private TimeSpan mEnterpriseConversationSyncInterval = AcdRouterSettings.Default.EnterpriseConversationSyncInterval;

		private PeriodicActionExecutor mAuditConversationsExecutor;

		private readonly object mSyncConversationsLock = new object();

		private DateTime mLastAuditInMemoryConversationStatesAudit = DateTime.Now;
		private IDisposable mExpiredConversationObservable;
		private IDisposable mExpiredVoiceConversationObservable;
		private bool mRouterReady;
		private bool mProcessingConversations;

        /// <summary>
        /// ConcurrentQueue lets several threads add and remove agent states without taking
        /// mQueueLock.
        /// </summary>
        private readonly ConcurrentQueue<AgentState> mAgentStates = new ConcurrentQueue<AgentState>();

		#endregion

		#region Private properties

		private readonly CounterHelper<GeneralRoutingCounters> mCounterHelper = PerformanceHelper.CreateCounterHelper<GeneralRoutingCounters>();

		#endregion


		#region IConversationRouter / IDiagnosticRouter Implementation

		public IPFDeviceMgr DeviceMgr => mDeviceMgr;

		public int QueuedCallCount { get; private set; }

		public IObservable<ConversationManagerEvent> ConversationStateChanged { get; }

		public IObservable<ConversationManagerState> ConversationManagerStateChanged { get; }

		public LittleCallVariable ContinuingConversationVariable { get; private set; }

        public LittleCallVariable ResyncConversationVariable { get; private set; }
		/// <summary>
		/// Always true, so shutdown is never held back by this router.
		/// </summary>
		public bool CanShutdown => true;
		public bool ProcessingConversations
		{
			get { return mProcessingConversations; }
			// Setting the flag also copies it to the email consumer's RealtimeConnected when a
			// consumer was injected; if it is null, only the local field changes.
			private set
			{
				mProcessingConversations = value;

				if (mEmailConsumer != null)
					mEmailConsumer.RealtimeConnected = mProcessingConversations;
			}
		}

        private readonly ConcurrentQueue<Task> mTasksWaitingForDeviceMgrInit = new ConcurrentQueue<Task>();
        private bool mPendingDeviceMgrInit;
        private bool mFailedToWaitForDeviceMgrInit;

		/// <summary>
		/// Always returns true; no licence data is read.
		/// </summary>
		public bool IsLicensed()
		{
			return true;
        }

        private ConcurrentDictionary<string, IPlatformConnection> mPlatformConnections;
		#endregion

		/// <summary>
		/// Only stores dependencies and builds in-memory helpers; no background work starts until
		/// Start is called. The last three parameters are optional.
		/// </summary>
		public ConversationRouter(IConversationMgr conversationMgr
									, IPFDeviceMgr deviceMgr
									, IRealtimeProvider realTimeProvider
									, IServiceBus serviceBus
									, IObservableEntityCache entityCache
									, IWorkflowProvider workflowProvider
									, IRoutingActions emailOpenMediaWorkflowHandler
									, IInteractiveActions chatSmsWorkflowHandler
									, IOpenMediaActions openMediaWorkflowHandler
									, IConfigProvider configProvider
									, ICcmwaConnector ccmwaConnector
									, IEmailConsumer emailConsumer
									, ISearchIndexWrapper searchProxy
									, IMessageIndexController messageIndexController
									, ICaseHelper caseHelper
                                    , IScheduler scheduler = null
									, IRouterDbTracker zenvafenRoutingDbTracker = null
									, IDbContextFactory routerDbContextFactory = null)
		{
            // The Name values here are the variable names that QueueConversation later looks up on
            // a media record through GetVariableData.
            ContinuingConversationVariable = new LittleCallVariable();
            ResyncConversationVariable = new LittleCallVariable();
            ContinuingConversationVariable.Name = @"<<DeliverToQueueCause>>";
            ResyncConversationVariable.Name = @"<<ResyncQueue>>";
			mEntityCache = entityCache;
			mConfigProvider = configProvider;

			mConversationMgr = conversationMgr;
			mDeviceMgr = deviceMgr;
			mRealTimeProvider = realTimeProvider;
			mWorkflowProvider = workflowProvider;
			mEmailOpenMediaWorkflowHandler = emailOpenMediaWorkflowHandler;
			mOpenMediaWorkflowHandler = openMediaWorkflowHandler;
			mChatSmsWorkflowHandler = chatSmsWorkflowHandler;
			mCcmwaConnector = ccmwaConnector;
			mEmailConsumer = emailConsumer;

			mSuspectCallsToDequeue = new Dictionary<string, IAcdConversation>();
			mSuspectConversationToInqueue = new Dictionary<string, IAcdConversation>();
			mDiagnosticHelper = new DiagnosticHelper(mDeviceMgr, mEntityCache);

			mServiceBus = serviceBus;

			ConversationStateChanged = mItemStateChangedSubject;
			ConversationManagerStateChanged = mStateChangedSubject;

            // The scheduler is assigned on TimeManager, not on this instance, so every caller of
            // TimeManager.CurrentTime uses it; if none is passed, the default Rx scheduler is
            // used.
            TimeManager.Scheduler = scheduler ?? DefaultScheduler.Instance;

			mZenvafenRoutingDbTracker = zenvafenRoutingDbTracker;
			mRouterDbContextFactory = routerDbContextFactory;
			mSearchProxy = searchProxy;
			mMessageIndexController = messageIndexController;
			mCaseHelper = caseHelper;
		}
		
		/// <summary>
		/// InternalStart runs on a task from Task.Factory.StartNew, and the returned task lets the
		/// caller wait for startup to finish.
		/// </summary>
		public Task Start()
		{
			Logger.Log(this, Level.Info, @"Starting ACD Router...");

			return Task.Factory.StartNew(InternalStart);
		}

		/// <summary>
		/// Everything runs inside one try block: an exception ends the remaining steps and is
		/// logged, not rethrown.
		/// </summary>
		public void Stop()
		{
			try
			{
				Logger.Log(this, Level.Info, @"Stopping ACD Router...");

				mRealTimeProvider.Stop();

				// The executors and subscriptions are null until they are created, so each one is
				// checked before it is stopped or disposed.
				if (mProcessQueuedConversationsExecutor != null)
				{
					mProcessQueuedConversationsExecutor.Stop();
					mProcessQueuedConversationsExecutor.Dispose();
				}

				if (mAuditConversationsExecutor != null)
				{
					mAuditConversationsExecutor.Stop();
					mAuditConversationsExecutor.Dispose();
				}

				mExpiredConversationObservable?.Dispose();

				mExpiredVoiceConversationObservable?.Dispose();
			}
			catch (Exception e)
			{
				Logger.Log(this, e);
			}
		}

		/// <summary>
		/// Places a media record's conversation into the queue named by its &lt;&lt;QueueId&gt;&gt;
		/// variable. It either updates an existing router conversation or creates a new one, and it
		/// sends a deliver-to-queue event when the cause calls for one. It returns false when
		/// validation fails or when queuing throws.
		/// </summary>
		public bool QueueConversation(Guid workflowId, IMediaRecord mediaRecord)
		{
			// Declared outside the try so the finally block can reach it on every exit path,
			// including early returns.
			AcdConversation conversation = null;

			try
			{
				// Captured once so that every queued-time stamp made in this call uses the same
				// instant.
				var utcNow = TimeManager.CurrentTime;

				// If the id is empty the method returns false before any conversation is fetched,
				// so the finally block has nothing to release.
				var conversationId = GetItemId(mediaRecord);
				if (string.IsNullOrEmpty(conversationId))
				{
					Logger.Log(this, Level.Error, @"Unable to create new item as the global conversation id is invalid!");
					return false;
				}

				var queueId = mediaRecord.GetVariableData<Guid>(@"<<QueueId>>");
				var queue = mDeviceMgr.GetQueueByPKey(queueId);
				if (queue == null)
				{
					this.ConversationLog(Level.Warn, conversationId, @"Unable to find queue {0} to queue item into!", queueId);
					return false;
				}

				var caseId = mediaRecord.GetVariableData<string>(@"<<CaseId>>");
				// timeReceived defaults to the scheduler's current time and is replaced only when
				// <<CallReceivedTime>> is later than DateTime.MinValue. new
				// DateTimeOffset(DateTime) takes its offset from the value's Kind: zero for Utc,
				// the local offset otherwise.
				var conversationTimeReceived = mediaRecord.GetVariableData<DateTime>(@"<<CallReceivedTime>>");

				var timeReceived = TimeManager.CurrentTime;

				if (conversationTimeReceived > DateTime.MinValue)
				{
					timeReceived = new DateTimeOffset(conversationTimeReceived);
				}

				// When resyncQueue ends up true, the shared step near the end sends a
				// deliver-to-queue event carrying cause.
				var resyncQueue = false;

				var cause = InQueueEventCause.Default;
				var isContinuingConversation = mediaRecord.GetVariableData<bool>(@"<<IsContinuingCase>>");
				if (isContinuingConversation)
					cause = InQueueEventCause.Continuing;

				// A non-null result means the router already knows this conversation id, and the
				// branch below updates it in place.
				conversation = GetAcdConversation(conversationId, true);

				// This cause is read from the variable named <<DeliverToQueueCause>>. It decides
				// whether an event is sent and which cause it carries.
				var continuingConversationVar = mediaRecord.GetVariableData<InQueueEventCause>(ContinuingConversationVariable);

				if (conversation != null)
				{
					conversation.WorkflowId = workflowId;

					conversation.CaseID = caseId;
					conversation.IsPendingWorkflowAction = false;
					conversation.MediaRecord = mediaRecord;
					conversation.TimeCreated = timeReceived;
					conversation.TimeOfLastStateChange = timeReceived;

					// A failed pre-queue check returns false after the fields above have already
					// been overwritten.
					if (!PreQueueVerifyCall(conversation))
					{
						return false;
					}

					// Verify we're actually in a different queue somehow...
					if (conversation.QueueId != Guid.Empty && conversation.QueueId != queue.PKey)
					{
						// The old queue membership is dropped with cause NewQueue before the
						// conversation is queued again. The returned task is not awaited;
						// LogExceptions is attached to it.
						DequeueConversation(conversation, OutQueueEventCause.NewQueue).LogExceptions();
					}
					// An existing conversation gets the current time as its queued time, not the
					// received time.
					SetConversationQueued(conversation, queue, utcNow);

					// Callback or Default defer the event to the shared step, which sends cause
					// (Default, or Continuing when <<IsContinuingCase>> is set). Any other value
					// is sent right away with that value.
					if (continuingConversationVar == InQueueEventCause.Callback || continuingConversationVar == InQueueEventCause.Default)
						resyncQueue = true;
					else
						SendDeliverToQueueEvent(conversation, continuingConversationVar);

					this.ConversationLog(Level.Info, conversationId, @"Conversation is now associated to workflow: {0}", workflowId);
				}
				else
				{
					// For a new conversation, a variable other than Callback or Expired replaces
					// cause. For example, Default wins even when <<IsContinuingCase>> set cause to
					// Continuing.
					resyncQueue = true;
					// With Callback or Expired and <<ResyncQueue>> true, no deferred event is
					// sent. Callback then sends nothing at all, while Expired sets cause to
					// Expired and still sends through the Expired test further down. With
					// <<ResyncQueue>> false, cause stays as set from <<IsContinuingCase>> and the
					// event is deferred.
					if (continuingConversationVar != InQueueEventCause.Callback && continuingConversationVar != InQueueEventCause.Expired)
						cause = continuingConversationVar;
					else if (mediaRecord.GetVariableData<bool>(@"<<ResyncQueue>>"))
					{
						// unlike genesys, we'll allow agents to finish on their callbacks since the callback is happening out of router control
						// We don't need to deliver to queue            
						resyncQueue = false;
						if (continuingConversationVar == InQueueEventCause.Expired)
						{
							cause = continuingConversationVar; // we need it to deliver with the cause expired case, so going back to the cause
						}
					}

					// New conversations start in ReadyToOffer, with creation and last-change times
					// both set to the received time.
					conversation = new AcdConversation(workflowID: workflowId, caseID: caseId, callID: conversationId, queueId: queue.PKey, eState: AcdConversationState.ReadyToOffer, dtTimeOfLastStateChange: timeReceived, dtTimeCreated: timeReceived, mediaRecord: mediaRecord);

					this.ConversationLog(Level.Info, conversationId, @"Conversation is now associated to workflow: {0}", workflowId);

					var conversationReceivedTime = utcNow;

					try
					{
						// Only the no-resync case tries to recover the original queued time, so
						// the conversation keeps its earlier place in the queue. Otherwise it is
						// queued at utcNow.
						if (!resyncQueue)
						{
							var conversationStats = mRealTimeProvider.GetQueuedConversationStats(conversationId, false);
							this.ConversationLog(Level.Info, conversationId, @"Not a new conversation being queued so we will look for the original queued time...");

							// With no realtime stats, the fallback is the last WorkItemEnqueued
							// event saved as JSON in the active router state record for this id.
							if (conversationStats == null)
							{
								if (mActiveConversations != null)
								{
									if (mActiveConversations.TryGetValue(conversationId, out var record))
									{
										if (record != null && record.LastWorkItemEnqueuedEvent != null)
										{
											// A TimeInQueue of DateTimeOffset.MinValue is treated
											// as unset, and conversationReceivedTime then stays at
											// utcNow.
											var enqueue = ServiceBusMessage.FromJson<WorkItemEnqueued>(record.LastWorkItemEnqueuedEvent);
											if (enqueue != null && enqueue.TimeInQueue != DateTimeOffset.MinValue)
											{
												conversationReceivedTime = enqueue.TimeInQueue;
												this.ConversationLog(Level.Info, conversationId, @"Found last queued date time offset of {0} from router state records", enqueue.TimeInQueue);
											}
										}
									}
								}
							}
							else
							{
								// Realtime stats take precedence over the router state record when
								// both exist.
								conversationReceivedTime = (DateTimeOffset)conversationStats.TimeOfferedToQueue;
								this.ConversationLog(Level.Info, conversationId, @"Found last queued time of {0} from queued conversation stats.", conversationStats.TimeOfferedToQueue);
							}
						}
					}
					catch (Exception e)
					{
						// Any failure while recovering the time is logged as a warning, and
						// queuing continues with utcNow.
						this.ConversationLog(Level.Warn, conversationId, @"Error trying to recover existing router state record last work time enqueued information. Will use current time for timed queued instead. Error was: {0}", e);
					}

					// The conversation is marked queued before it is added to the conversation
					// manager.
					SetConversationQueued(conversation, queue, conversationReceivedTime);

					// #111083 - Create conversation and set Queued 
					mConversationMgr.AddConversation(conversation);

					this.ConversationLog(Level.Info, conversationId, @"Created conversation in router: {0}", conversation);
				}

				// SET a preferred agent that was set 
				var preferredAgent = (string)mediaRecord.GetVariableData<string>(@"<<PreferredAgent>>");
				// A name that matches no agent on the queue's node leaves PreferredAgentId
				// unchanged.
				if (preferredAgent != null)
				{
					var agentObj = mEntityCache.GetAgentByStringIdByMedia(preferredAgent, queue.Node.PKey);
					if (agentObj != null)
					{
						conversation.PreferredAgentId = agentObj.ID;
					}
				}

				// Setup offering groups...
				conversation.OfferingAgentGroups.Clear();

				// Expired is tested here as well as resyncQueue, so the new-conversation Expired
				// case with <<ResyncQueue>> true still sends its event. Example: that case set
				// resyncQueue to false and cause to Expired, and the event goes out here with
				// Expired.
				if (resyncQueue || continuingConversationVar == InQueueEventCause.Expired)
				{
					SendDeliverToQueueEvent(conversation, cause);
				}

				// QueueItem runs last, after the queued time, preferred agent, offering groups and
				// any event have been set.
				QueueItem(conversation);

				return true;
			}
			catch (Exception ex)
			{
				// GetConversationIdSafe is used here because the failure may have come from
				// reading the media record itself.
				this.ConversationLog(GetConversationIdSafe(mediaRecord), ex);
				return false;
			}
			finally
			{
				// Releases ConversationLock on whichever conversation the variable holds at exit,
				// whether it was fetched or newly created, on every return path and after
				// exceptions.
				conversation?.ConversationLock.Release();
			}
		}
	}
}
