namespace Elderix.Routing.Common.WorkflowExtensions
{
    /// <summary>
    /// Determines the state for the conversation router.
    /// </summary>
    public enum AcdRouterConversationState
    {
        /// <summary>
        /// Used by WaitForAnswer
        /// </summary>
        AgentAvailable, // "available"
        /// <summary>
        /// Agent has accepted the contact
        /// Used by OfferToAgent
        /// </summary>
        AcceptedByAgent, // "accepted by agent"
        /// <summary>
        /// Conversation requeued and rejoined queue
        /// Used by WaitForAnswer
        /// </summary>
        Requeued, // "requeued"
        /// <summary>
        /// Caller hung up while still in queue 
        /// Used by WaitForAnswer
        /// </summary>
        Junk, // "junk"
        /// <summary>
        /// Caller hung up while agent was routing
        /// Used by WaitForAnswer
        /// </summary>
        NoReplyNeeded, // "no reply needed"
        /// <summary>
        /// Caller hung up and does not meet overflow criteria
        /// Used by OfferToAgentGroup, WaitForAnswer, and WaitForHangup
        /// </summary>
        Abandoned, // "abandoned"
        /// <summary>
        /// Caller hung up and does meet overflow criteria
        /// Used by OfferToAgentGroup, WaitForAnswer, and WaitForHangup
        /// </summary>
        Overflown, // "overflown"
        
        /// <summary>
        /// Contact has been transferred by Agent from Desktop 
        /// Used WaitForTransfer
        /// </summary>
        Transferred, //"transferred"
        /// <summary>
        /// Conversation has completed
        /// </summary>
        Completed, // "completed"
        /// <summary>
        /// Contact was idle for acceptable limit
        /// Used by WaitForContinueInterval
        /// </summary>
        Interval, // "interval"
        /// <summary>
        /// System called event to terminate wf due to agent action
        /// </summary>
        TerminateWorkflow,
        /// <summary>
        /// Contact has been picked by Agent from Desktop 
        /// Used WaitForPick
        /// </summary>
        Picked, // "Picked"

        /// <summary>
        /// Monitor is silent
        /// </summary>
        SilentMonitor,

        /// <summary>
        /// Dtmf is sent
        /// </summary>
        DtmfReceived,

        /// <summary>
        /// WaitForConsultationCall.
        /// </summary>
        ConsultationCall,

        /// <summary>
        /// TransferParkedCall.
        /// </summary>
        TransferParkedCall,

        /// <summary>
        /// RecallParkedCall.
        /// </summary>
        RecallParkedCall,

        /// <summary>
        /// If an agent or an agent group is performing a conference action,
        /// wait till it is done
        /// </summary>
        PerformConferenceAction,

        /// <summary>
        /// Members have no explicit values, so inserting one shifts every later ordinal. Append new
        /// members at the end.
        /// </summary>
        QueuedToAgentGroup,
        // the ACD router's event names (Offer to Agent Group): new states after the existing ones,
        // then the names of states listed above
        MEDIATASK_ASSIGNED,
        MEDIATASK_OVERFLOW,
        CALLER_ABANDONED,
        CALLER_ABANDONED_UNAVAILABLE,
        DISCONNECTED,
        ABORT_WORKFLOW,
        WAIT_TIMEOUT,
        // new states of the agent and in-queue activities (045 WaitForAnswer, WaitForHangup,
        // WaitforPickRequest, OfferToAgent), after the existing ones
        AnswerCompleted = WAIT_TIMEOUT + 1,
        PropertyUpdate,
        ReconnectReceived,
        Termination,
        ConversationDropped,
        BargeInDetected,
        Unknown,
        Invalid,
        PromotionFailure,
        // the ACD router's (194 ConversationRouter) states, after the existing ones
        Queued, QueuedToAgent, OfferToAgent, WorkAccepted, PendingActions, PendingPicked, NoAgentsAvailable,
        ConversationMediaRequest, VoicePlaySucceeded, SupervisorConferenceAction, CompletedAgent, CompletedCaller,
        Stop, ItemError, Failed
    }
}
