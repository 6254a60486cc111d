namespace Elderix.Routing.Common.WorkflowExtensions
{
    /// <summary>
    /// Defines the AcdConversation state machine used to control in-queue workflow action.
    /// </summary>
    public enum HoldPositionInQueueState
    {
        /// <summary>
        /// Default state, unknown what the HPiQ state is.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Conversation is ready to start HPiQ workflow. Media workflow will check this state upon arriving at AssignToAgent activity.
        /// </summary>
        Enabled = 1,

        /// <summary>
        /// Conversation has queued operation related with HPiQ pending due to workflow event is inprocessing. 
        /// </summary>
        Pending = 2,

        /// <summary>
        /// HPiQ workflow is ready to be loaded to start the HPiQ queue service.
        /// </summary>
        Ready = 3,

        /// <summary>
        /// Abort the HPiQ workflow. Fail to load the HPiQ workflow.
        /// </summary>
        Aborted = 4,

        /// <summary>
        /// Workflow is recovered and prepared for restart.
        /// </summary>
        Recovered = 5,

        /// <summary>
        /// Conversation is completed, stop HPiQ workflow. Media workflow will check this state when agent disconnects from the call.
        /// </summary>
        Completed = 6,

        // an off-board platform's conversation waiting for its hold-position callback
        OffBoardHPiQWaiting = 7,
        /// <summary>
        /// The caller chose a hold-position option while dialing out of queue (HandleDtmfActivity).
        /// </summary>
        Set = 8,

        /// <summary>
        /// A Set conversation was handed on by interflow to the option's subroutine.
        /// </summary>
        Resumed = 9,

        // the ACD router's (194 ConversationRouter) hold-position states, after the existing ones
        Executing = 10,
        reserved = 11,
        resync = 12,
        notqueuedOld = 13,
        disconnected = 14,
        PreparingRequest = 15,
        Abandonned = 16,
        AddOn = 17,
        InProgress = 18,
        NotAvailable = 19,
        PublishHPiqInProgress = 20,
    }
}
