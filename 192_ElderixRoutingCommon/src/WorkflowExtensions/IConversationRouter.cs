namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Threading.Tasks;

    using jaltaRen.CallControl.Events;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Lookup;
    using jaltaRen.Server.Messaging;
    using global::Elderix.Routing.Workflow.Common.Media;

    /// <summary>
    /// Router conversation state values.
    /// </summary>
    public enum ConversationManagerState
    {
        /// <summary>
        /// When the router has not been setup and no workflows are running.
        /// </summary>
        Stopped,

        /// <summary>
        /// When the router has been setup, but no workflows are running.
        /// </summary>
        Initialized,

        /// <summary>
        /// When the router is currently running a workflow.
        /// </summary>
        Routing,
        Connected = 3,
        Published = 4,
    }

    /// <summary>
    /// Provides functionality to process queued items against a routing server.
    /// </summary>
    public interface IConversationRouter
    {
        /// <summary>
        /// A Reactive Extensions stream of per-conversation state changes.
        /// </summary>
        IObservable<ConversationManagerEvent> ConversationStateChanged { get; }
        /// <summary>
        /// Emits Stopped, Initialized or Routing as the router changes state.
        /// </summary>
        IObservable<ConversationManagerState> ConversationManagerStateChanged { get; }
        bool ProcessingConversations { get; }
        /// <summary>
        /// Names the call variable the router uses when continuing a conversation.
        /// </summary>
        LittleCallVariable ContinuingConversationVariable { get; }
        /// <summary>
        /// Names the call variable the router uses when resyncing a conversation.
        /// </summary>
        LittleCallVariable ResyncConversationVariable { get;  }

        /// <summary>
        /// Queues the conversation.
        /// </summary>
        /// <param name="workflowId">The workflow id.</param>
        /// <param name="mediaRecord">The media record.</param>
        bool QueueConversation(
                    Guid workflowId,
                    IMediaRecord mediaRecord);

        /// <summary>
        /// Offers to agent group.
        /// </summary>
        /// <param name="workflowId">The workflow id.</param>
        /// <param name="activityId">The activity id.</param>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="queueId">Business value (pkey) in configuration database for this queue.</param>
        /// <param name="answeringAgentGroupansBy"></param>
        /// <param name="overflowItemWhenAgentsLoggedOut">Will overflow the conversation if the only logged in agents are agent 
        ///     is answering this queue on the specific conversation.</param>
        /// <param name="overflowTime">After this timespan passes wether an agent accepts on not this conversation will overflow.</param>
        /// <param name="doNotOverflow">Determines if this conversation should overflow.</param>
        /// <param name="onlyOfferToAgentsAnsweringForThisQueue">If enabled the conversation will only be offered to agents answering
        ///     the queue of the conversation.</param>
        void OfferToAgentGroup(
                    Guid workflowId,
                    string activityId,
                    IMediaRecord mediaRecord,
                    Guid queueId,
                    Guid answeringAgentGroupansBy,
                    bool pushMediaToAgents,
                    bool overflowItemWhenAgentsLoggedOut,
                    TimeSpan overflowTime,
                    bool doNotOverflow,
                    bool onlyOfferToAgentsAnsweringForThisQueue);

        /// <summary>
        /// Offers to agent.
        /// </summary>
        /// <param name="workflowId">The workflow id.</param>
        /// <param name="activityId">The activity id.</param>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="requeueTime">Time before conversations gets requeue for the given queue.</param>
        Task OfferToAgent(
                    Guid workflowId,
                    string activityId,
                    IMediaRecord mediaRecord,
                    TimeSpan requeueTime);

        /// <summary>
        /// Interflows the item.
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="maintainPriority">if set to <c>true</c> [maintain priority].</param>
        Task InterflowItem(IMediaRecord mediaRecord, string destination, bool maintainPriority, OutQueueEventCause cause = OutQueueEventCause.ConsultationCallInterflow, AcdConversationState state = AcdConversationState.Interflowed);

        /// <summary>
        /// Overflows the item.
        /// </summary>
        /// <param name="conversationId">The conversation id.</param>
        void OverflowItem(string activityId, string conversationId);

        /// <summary>
        /// Determines whether [is conversation queued] [the specified conversation id].
        /// </summary>
        /// <param name="conversationId">The conversation id.</param>
        /// <param name="queue">The queue.</param>
        /// <returns>
        ///  <c>true</c> if [is conversation queued] [the specified conversation id]; otherwise, <c>false</c>.
        /// </returns>
        bool IsConversationQueued(string conversationId, Guid queue);

        /// <summary>
        /// Removes the conversation.
        /// </summary>
        /// <param name="conversationId">The conversation id.</param>
        /// <param name="cause"></param>
        /// <param name="agentId"></param>
        Task RemoveConversation(
                    string conversationId,
                    OutQueueEventCause cause,
                    Guid agentId = new Guid());

        /// <summary>
        /// Only takes the conversation id; it carries no cause or agent.
        /// </summary>
        void RemoveConversationFromZenvafenRouting(string conversationId);

        /// <summary>
        /// Removes the conversation.
        /// </summary>
        /// <param name="conversationId">The conversation id.</param>
        /// <param name="agentId">The agent id.</param>
        /// <param name="reason">The reason.</param>
        /// <param name="nodeType">Type of the node.</param>
        Task RemoveConversation(
                    string conversationId,
                    Guid agentId,
                    WorkItemCompletedReason reason,
                    NodeTypes nodeType,
                    string mediaSpecificInfo = "",
                    string publisher = "",
                    string publisherFQDN = "");

        /// <summary>
        /// Pushes the conversation event.
        /// </summary>
        /// <param name="conversation">The conversation.</param>
        void PushConversationEvent(ConversationManagerEvent conversation);

        /// <summary>
        /// Sets up the router.
        /// </summary>
        /// <param name="syncConversationsWithEnterpriseServer">if set to <c>true</c> [sync conversations with enterprise server].</param>
        /// <returns></returns>
        bool SetupRouter(bool syncConversationsWithEnterpriseServer);

        /// <summary>
        /// Both flags default to true, so the action owner is updated unless a caller opts out.
        /// </summary>
        void SetActionPerformByConversationOwner(Guid pkey, IAcdConversation conversation, bool isEmployee = true, bool updateActionPerformedOwner = true);

        /// <summary>
        /// Transfers the specified conversation id.
        /// </summary>
        /// <param name="conversationId">The conversation id.</param>
        /// <param name="toDeviceId">To device id.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="fromDeviceId">From device id.</param>
        /// <param name="mediaSpecificInfo">Contains additional information unique to the media type.</param>
        Task Transfer(string conversationId, Guid toDeviceId, TransferDestination destination, Guid fromDeviceId, TransferReason reason, string mediaSpecificInfo = "");

        /// <summary>
        /// Requeues the item.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="conversation">The conversation.</param>
        ///  <param name="cause">the inqueue event cause,optional</param>
        void RequeueItem(Guid agentId, IAcdConversation conversation, InQueueEventCause cause, bool setUnavailable = true);

        /// <summary>
        /// Looks the conversation up by id; the cause says why it entered the queue.
        /// </summary>
        Task RunInqueueWorkflow(string conversationId, InQueueEventCause inQueueEventCause);
        /// <summary>
        /// Takes an explicit media record and queue instead of resolving them from the conversation
        /// id.
        /// </summary>
        Task RunInqueueWorkflow(string conversationId, InQueueEventCause inQueueEventCause, IMediaRecord mediaRecord, Guid queueId);

        /// <summary>
        /// Takes the conversation object instead of its id. The defaults match the id-based
        /// overload.
        /// </summary>
        Task RemoveConversation(IAcdConversation conversation, Guid guid, WorkItemCompletedReason workItemCompletedReason, NodeTypes nodeTypes, string mediaSpecificInfo = "", string publisher = "", string publisherFQDN = "");

        /// <summary>
        /// Both the conversation's agent pkey and the declining agent's pkey are passed, so they
        /// may differ.
        /// </summary>
        void PublishAgentDeclined(string conversationId, Guid convAgentPkey, Guid agentPkey, Guid queueId, AgentDeclinedReason agentDeclinedReason);

        /// <summary>
        /// Replaces the router's platform connections with the given concurrent dictionary.
        /// </summary>
        void SetPlatformConnections(System.Collections.Concurrent.ConcurrentDictionary<string, global::Elderix.PlatformGateway.IPlatformConnection> connections);

        /// <summary>
        /// Has no lock flag, unlike the IConversationMgr lookups.
        /// </summary>
        IAcdConversation GetConversation(string conversationId);
    }
}
