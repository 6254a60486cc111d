namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Threading;

    using global::Elderix.PlatformGateway;
    using global::Elderix.Routing.Workflow.Common.Media;
    using jaltaRen.Server.Messaging;

    /// <summary>
    /// Provides conversation state tracking within a specific queue.
    /// Will be used to track any conversation type.
    /// </summary>
    public interface IAcdConversation : IDisposable
    {
        /// <summary>
        /// Held by whoever fetched the conversation with lockConversation set to true. It must be
        /// released again or later lockers will wait.
        /// </summary>
        SemaphoreSlim ConversationLock { get; }
        /// <summary>
        /// Gets or sets the conversation id.
        /// </summary>
        /// <value>
        /// The conversation id.
        /// </value>
        string ConversationId { get; set; }

        /// <summary>
        /// Gets or sets the voice session.
        /// </summary>
        /// <value>
        /// The voice session.
        /// </value>
        IAudioVideoCallSession VoiceConversationSession { get; set; }

        /// <summary>
        /// Gets or sets the voice actions.
        /// </summary>
        /// <value>
        /// The voice actions.
        /// </value>
        IVoiceActions VoiceActions { get; set; }

        /// <summary>
        /// Gets or sets the agent id.
        /// </summary>
        /// <value>
        /// The agent id.
        /// </value>
        Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets the originating agent id.
        /// </summary>
        /// <value>
        /// The originating agent id.
        /// </value>
        Guid OriginatingAgentId { get; set; }

        /// <summary>
        /// Gets or sets the queue id.
        /// </summary>
        /// <value>
        /// The queue id.
        /// </value>
        Guid QueueId { get; set; }

        /// <summary>
        /// Gets the time that this conversation arrived on the queue.
        /// </summary>
        /// <value>
        /// The time queued.
        /// </value>
        DateTimeOffset TimeQueued { get; }

        /// <summary>
        /// Gets the time that conversation was created.
        /// </summary>
        DateTimeOffset TimeCreated { get; set; }

        /// <summary>
        /// Data about this conversation.
        /// </summary>
        /// <value>
        /// The media record.
        /// </value>
        IMediaRecord MediaRecord { get; set; }

        /// <summary>
        /// Read-only, so it is fixed by the implementation, not by callers.
        /// </summary>
        bool IsOffboardVoiceConversation { get; }

        /// <summary>
        /// Settable by any holder; the AcdConversationState comments list which activities set each
        /// value.
        /// </summary>
        AcdConversationState State { get; set; }
        /// <summary>
        /// Try and use this instead of exposing a new disposable object directly to ensure it is always released
        /// If an object is missed, not disposing could cause memory leaks
        /// </summary>
        /// <param name="item"></param>
        void RegisterDisposable(IDisposable item);

        /// <summary>
        /// Set while the media workflow runs for this conversation.
        /// </summary>
        bool MediaWorkflowRunning { get; set; }
        /// <summary>
        /// The Guid paired with the list of Guids for subroutines the media workflow started.
        /// </summary>
        Tuple<Guid, List<Guid>> SubroutinesRunningByMediaWorkflow { get; set; }

        /// <summary>
        /// Gets the time which the state last changed.
        /// Only accurate for voice calls.
        /// </summary>
        /// <value>
        /// The time of last state change.
        /// </value>
        DateTimeOffset TimeOfLastStateChange { get; set; }

        /// <summary>
        /// Gets or sets the workflow id.
        /// Only specified for voice calls.
        /// </summary>
        /// <value>
        /// The workflow id.
        /// </value>
        Guid WorkflowId { get; set; }
        /// <summary>
        /// Read-only; it comes from the requeue time given to OfferToAgent.
        /// </summary>
        TimeSpan RequeueTime { get; }
        /// <summary>
        /// Records why the agent declined, as published through PublishAgentDeclined.
        /// </summary>
        AgentDeclinedReason DeclineReason { get; set; }
        /// <summary>
        /// Gets the case ID.
        /// </summary>
        /// <value>
        /// The case ID.
        /// </value>
        string CaseID { get; set; }

        /// <summary>
        /// Returns whether this conversation is waiting for work by the workflow.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is pending workflow action; otherwise, <c>false</c>.
        /// </value>
        bool IsPendingWorkflowAction { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IAcdConversation"/> is picked.
        /// Only applies to MCC Voice
        /// </summary>
        /// <value>
        ///   <c>true</c> if picked; otherwise, <c>false</c>.
        /// </value>
        bool Picked { get; set; }

        /// <summary>
        /// Gets or sets the agent accepted work item correlation id.
        /// </summary>
        /// <value>
        /// The agent accepted work item correlation id.
        /// </value>
        Guid AgentAcceptedWorkItemCorrelationId { get; set; }

        /// <summary>
        /// Gets or sets the agent picked work item correlation id.
        /// </summary>
        /// <value>
        /// The agent picked work item correlation id.
        /// </value>
        Guid AgentPickedWorkItemCorrelationId { get; set; }

        /// <summary>
        /// Set media workflow application Id before deliver the call to an agent in the OfferToAgent activity.
        /// This will be used by inqueue workflow to abort media workflow after agents disposition if the caller was dialed out of queue
        /// while still waiting in the queue.
        /// </summary>
        string AbortedMediaWorkflowApplicationIDDueToDialOutOfQueue { get; set; }

        /// <summary>
        /// Gets or sets the state of the hold position in queue.
        /// Hold position in queue workflow will be used to update each state while the workflow is running. 
        /// Hold position in queue workflow will remain running to keep track of the call while it is waiting in the queue after agent disposition.
        /// </summary>
        /// <value>
        /// The state of the hold position in queue.
        /// </value>
        HoldPositionInQueueState HPiQState { get; set; }
    }

    /// <summary>
    /// Gives the state of the conversation activity visa-vie activities that support this conversation state as well as normal enum states.
    /// </summary>
    public enum AcdConversationState
    {
        /// <summary>
        /// Values are explicit and are passed back in on recovery through CreateConversation, so
        /// never renumber them.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// InQueue activities set this on first occurrence of bookmark wait (therefore, call NOT in queue)
        /// </summary>
        Inbound = 1,
        /// <summary>
        /// InQueue activities set this on subsequent occurrence of bookmark wait (therefore, call IS in queue)
        /// </summary>
        Queued = 2,
        /// <summary>
        /// OfferToAgent activty reserves call for offer for given agent and then calls specific agent wf extension syncrhonoulsy
        /// </summary>
        ReservedOffered = 3,
        /// <summary>
        /// Services set this during RunAgentWorkflow and set back to ReservedOffered if wf fails to start. 
        /// If wf does start, it is set to ACD on DeliverOfferActivity execution.
        /// </summary>
        PendingRinging = 4,
        /// <summary>
        /// DeliverOfferActivity sets this
        /// </summary>
        Ringing = 5,
        /// <summary>
        /// AcceptOfferActivity and OutboundCallActivity set this
        /// </summary>
        Acd = 6,
        /// <summary>
        /// AES _after_ importing complete activity set this to AcdComplete
        /// </summary>
        Completed = 7,
        /// <summary>
        /// NonAcd is 8; Interflowed is the default state used by InterflowItem.
        /// </summary>
        NonAcd = 8,
        Interflowed = 9,
        Outbound = 10,
        Hold = 11,
        // The states that the router, its device manager and the media providers set and test.
        Offered = 12,
        Active = 13,
        Transferring = 14,
        Waiting = 15,
        PushedToAgentQueue = 16,
        Pending = 17,
        ReservedForAgent = 18,
        BeginRinging = 19,
        Closing = 20,
        PendingAccepted = 21,
        ClosingAbandoned = 22,
        ReadyToOffer = 23,
        Conferencing = 24,
        Offering = 25,
        Accepted = 26,
        OfferToAgentPending = 27,
        PendingAssigned = 28,
        Picked = 29,
        TransferredExternally = 30,
        Reserved = 31,
        PendingConfirmation = 32,
        SwitchingAgents = 33,
        MediaEstablished = 34,
        TransferPending = 35,
        Connecting = 36,
        Originating = 37,
        Preview = 38,
        Silent_Monitor = 39,
    }
}
