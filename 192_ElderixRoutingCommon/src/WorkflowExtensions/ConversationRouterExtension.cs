/*
 * Adapts an IConversationRouter for use as a workflow instance extension. Most router members are
 * forwarded unchanged to the wrapped router. The added behaviour is RoutingEvents, which a
 * SubscribeToAcdRouterConversationEvents overload fills with state-change events for one
 * conversation id or one workflow instance id. Consumers such as HttpPostExtension watch additions
 * to that collection, and RemoveEvent lets them take handled events out. Additions and removals
 * share one lock, and Dispose or TearDownAllSubscribers stops further collection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Activities.Hosting;
using jaltaRen.Framework.Common.Logging;
using System.Reactive.Linq;
using jaltaRen.Framework.Common.Collections;
using System.Reactive;
using Elderix.PlatformGateway;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.CallControl.Events;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;

namespace Elderix.Routing.Common.WorkflowExtensions
{
    public class ConversationRouterExtension : IConversationRouterExtension, IConversationRouter, IWorkflowInstanceExtension, IDisposable
    {
        /// <summary>
        /// The wrapped router. The IConversationRouter members forward to it, apart from the empty
        /// SetInstance and SetPlatformConnections and the null-returning GetAdditionalExtensions.
        /// </summary>
        private readonly IConversationRouter mConversationRouter;
        /// <summary>
        /// Holds the one current event subscription. Each Subscribe overload disposes and replaces
        /// it, so the two overloads cannot run side by side.
        /// </summary>
        private IDisposable mRoutingEventsSubscription;
        /// <summary>
        /// Created empty. Events build up here until RemoveEvent takes them out, and tearing down
        /// the subscription leaves existing entries in place.
        /// </summary>
        public AcdRouterEventCollection RoutingEvents { get; private set; }
        /// <summary>
        /// Serializes Add calls from the subscription callbacks with Remove calls from RemoveEvent,
        /// which may run on different threads.
        /// </summary>
        private readonly object mCollectionLock = new object();

        public ConversationRouterExtension(IConversationRouter router, System.Threading.SynchronizationContext context)
        {
            this.mConversationRouter = router;
            this.RoutingEvents = new AcdRouterEventCollection(new List<ConversationManagerEvent>(), context);
        }

        /// <summary>
        /// Returns the collection's Remove result, so false means the event was not present, for
        /// example because it was already removed.
        /// </summary>
        public bool RemoveEvent(ConversationManagerEvent routerEvent)
        {
            bool result;
            lock (mCollectionLock)
            {
                result = RoutingEvents.Remove(routerEvent);
            }

            return result;
        }

        public void SubscribeToAcdRouterConversationEvents(string conversationId)
        {
            // Disposing the previous subscription first stops events for an earlier conversation
            // or workflow from landing in RoutingEvents alongside the new ones.
            this.mRoutingEventsSubscription?.Dispose();
            // Keeps only events whose ConversationId equals the given id. Errors from the source
            // go to Logger.Log as the onError handler, which under the Rx contract also ends this
            // subscription.
            mRoutingEventsSubscription = this.mConversationRouter.ConversationStateChanged.Where(call => call.ConversationId == conversationId).Subscribe(conversation =>
            {
                lock (mCollectionLock)
                {
                    this.RoutingEvents.Add(conversation);
                }
            }, Logger.Log);
        }

        public void SubscribeToAcdRouterConversationEvents(Guid workflowInstanceId)
        {
            this.mRoutingEventsSubscription?.Dispose();
            // Same as the conversation-id overload, but filters on WorkflowId. Because both
            // overloads share the one subscription field, calling this replaces a subscription
            // made by the other.
            mRoutingEventsSubscription = this.mConversationRouter.ConversationStateChanged.Where(call => call.WorkflowId == workflowInstanceId).Subscribe(conversation =>
            {
                lock (mCollectionLock)
                {
                    this.RoutingEvents.Add(conversation);
                }
            }, Logger.Log);
        }

        /// <summary>
        /// The field is left set after disposal, so a later subscribe call disposes it again before
        /// replacing it.
        /// </summary>
        public void TearDownAllSubscribers()
        {
            if (this.mRoutingEventsSubscription != null)
            {
                this.mRoutingEventsSubscription.Dispose();
            }
        }

        #region Implementation of IConversationRouter

        /// <summary>
        /// The raw, unfiltered stream of the wrapped router, unlike RoutingEvents, which holds only
        /// the filtered subset.
        /// </summary>
        public IObservable<ConversationManagerEvent> ConversationStateChanged => this.mConversationRouter.ConversationStateChanged;

        public IObservable<ConversationManagerState> ConversationManagerStateChanged => this.mConversationRouter.ConversationManagerStateChanged;

        public bool ProcessingConversations => this.mConversationRouter.ProcessingConversations;

        public LittleCallVariable ContinuingConversationVariable => this.mConversationRouter.ContinuingConversationVariable;

        public LittleCallVariable ResyncConversationVariable => this.mConversationRouter.ResyncConversationVariable;

        public bool QueueConversation(Guid workflowId, IMediaRecord mediaRecord) => this.mConversationRouter.QueueConversation(workflowId, mediaRecord);

        public void OfferToAgentGroup(Guid workflowId, string activityId, IMediaRecord mediaRecord, Guid queueId,
            Guid answeringAgentGroupansBy, bool pushMediaToAgents, bool overflowItemWhenAgentsLoggedOut,
            TimeSpan overflowTime, bool doNotOverflow, bool onlyOfferToAgentsAnsweringForThisQueue)
        {
            this.mConversationRouter.OfferToAgentGroup(workflowId, activityId, mediaRecord, queueId, answeringAgentGroupansBy,
                    pushMediaToAgents, overflowItemWhenAgentsLoggedOut, overflowTime, doNotOverflow, onlyOfferToAgentsAnsweringForThisQueue);
        }

        public Task OfferToAgent(Guid workflowId, string activityId, IMediaRecord mediaRecord, TimeSpan requeueTime) => this.mConversationRouter.OfferToAgent(workflowId, activityId, mediaRecord, requeueTime);

        public Task InterflowItem(IMediaRecord mediaRecord, string destination, bool maintainPriority, OutQueueEventCause cause = OutQueueEventCause.Interflown, AcdConversationState state = AcdConversationState.Interflowed) => this.mConversationRouter.InterflowItem(mediaRecord, destination, maintainPriority, cause, state);

        public void OverflowItem(string activityId, string conversationId) => this.mConversationRouter.OverflowItem(activityId, conversationId);

        public bool IsConversationQueued(string conversationId, Guid queue) => this.mConversationRouter.IsConversationQueued(conversationId, queue);

        /// <summary>
        /// Forwards Guid.Empty as the agent id, so it behaves like the three-argument overload with
        /// no agent.
        /// </summary>
        public async Task RemoveConversation(string conversationId, OutQueueEventCause cause) => await this.mConversationRouter.RemoveConversation(conversationId, cause, Guid.Empty);

        public async Task RemoveConversation(string conversationId, OutQueueEventCause cause, Guid agentId) => await this.mConversationRouter.RemoveConversation(conversationId, cause, agentId);

        public async Task RemoveConversation(string conversationId, Guid agentId, WorkItemCompletedReason reason, NodeTypes nodeType, string mediaSpecificInfo = "", string publisher = "", string publisherFQDN = "") => await this.mConversationRouter.RemoveConversation(conversationId, agentId, reason, nodeType, mediaSpecificInfo, publisher, publisherFQDN);

        public async Task RemoveConversation(IAcdConversation conversation, Guid agentId, WorkItemCompletedReason reason, NodeTypes nodeType, string mediaSpecificInfo = "", string publisher = "", string publisherFQDN = "") => await this.mConversationRouter.RemoveConversation(conversation, agentId, reason, nodeType, mediaSpecificInfo, publisher, publisherFQDN);

        public void PublishAgentDeclined(string conversationId, Guid convAgentPkey, Guid agentPkey, Guid queueId, jaltaRen.Server.Messaging.AgentDeclinedReason agentDeclinedReason) => this.mConversationRouter.PublishAgentDeclined(conversationId, convAgentPkey, agentPkey, queueId, agentDeclinedReason);

        public void PushConversationEvent(ConversationManagerEvent conversation) => this.mConversationRouter.PushConversationEvent(conversation);

        public bool SetupRouter(bool syncConversationsWithEnterpriseServer) => this.mConversationRouter.SetupRouter(syncConversationsWithEnterpriseServer);

        public IEnumerable<object> GetAdditionalExtensions()
        {
            return null;
        }

        /// <summary>
        /// The workflow instance proxy is not kept, since nothing in this class resumes bookmarks.
        /// </summary>
        public void SetInstance(WorkflowInstanceProxy instance)
        {
        }

        #endregion


        #region IDisposable Support

        /// <summary>
        /// Only the event subscription is torn down. The wrapped router is not disposed here, and
        /// RoutingEvents keeps its contents.
        /// </summary>
        public void Dispose()
        {
            this.TearDownAllSubscribers();
        }

        #endregion

        public void SetActionPerformByConversationOwner(Guid pkey, IAcdConversation conversation, bool isEmployee=true, bool updateActionPerformedOwner = true) => this.mConversationRouter.SetActionPerformByConversationOwner(pkey, conversation, isEmployee, updateActionPerformedOwner);

        public Task Transfer(string conversationId, Guid toDeviceId, TransferDestination destination, Guid fromDeviceId, TransferReason reason, string mediaSpecificInfo = "") => this.mConversationRouter.Transfer(conversationId, toDeviceId, destination, fromDeviceId, reason, mediaSpecificInfo);

        public void RequeueItem(Guid agentId, IAcdConversation conversation, InQueueEventCause cause, bool setUnavailable = true) => this.mConversationRouter.RequeueItem(agentId, conversation, cause, setUnavailable);

        public Task RunInqueueWorkflow(string conversationId, InQueueEventCause inQueueEventCause) => this.mConversationRouter.RunInqueueWorkflow(conversationId, inQueueEventCause);

        public Task RunInqueueWorkflow(string conversationId, InQueueEventCause inQueueEventCause, IMediaRecord mediaRecord, Guid queueId) => this.mConversationRouter.RunInqueueWorkflow(conversationId, inQueueEventCause, mediaRecord, queueId);

        public void RemoveConversationFromZenvafenRouting(string conversationId) => this.mConversationRouter.RemoveConversationFromZenvafenRouting(conversationId);

        /// <summary>
        /// Empty body: the connections are not stored or passed to the wrapped router.
        /// </summary>
        public void SetPlatformConnections(ConcurrentDictionary<string, IPlatformConnection> connections)
        {
        }

        /// <summary>
        /// Explicit implementation, so it is reachable only through a reference typed as
        /// IConversationRouter.
        /// </summary>
        IAcdConversation IConversationRouter.GetConversation(string conversationId) => this.mConversationRouter.GetConversation(conversationId);
    }
}
