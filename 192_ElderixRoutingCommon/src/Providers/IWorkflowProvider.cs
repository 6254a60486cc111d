namespace Elderix.Routing.Common.Providers
{
    using global::System;
    using global::System.Activities;
    using global::System.Threading.Tasks;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using global::Elderix.Routing.Workflow.Common.Media;
    using jaltaRen.Common;

    /// <summary>
    /// Mirrors the WorkflowApplication lifecycle handlers (Aborted, Idle, PersistableIdle,
    /// Unloaded, OnUnhandledException, Completed). It is passed to the state-changed callback of
    /// the RunWorkflow overload that takes one.
    /// </summary>
    public enum WorkflowState
    {
        Aborted,
        Idle,
        PersistableIdle,
        Unloaded,
        OnUnhandledException,
        Completed,
        Canceled = 6,
        TerminateAbort = 7,
        TerminateCompleted = 8,
        WorkflowTerminated = 9,
    }

    /// <summary>
    /// WorkflowTerminationType
    /// </summary>
    public enum WorkflowTerminationType
    {
        /// <summary>
        /// Chosen by the caller of TerminateWorkFlow to select how the running instance is ended.
        /// </summary>
        Cancel,
        Abort,
        Cancelled = 2,
        Disconnected = 3,
        ExternalAction = 4,
        Other = 5,
        ParentConnectionClosed = 6,
        TerminateStopCall = 7,
        Terminated = 8,
    }

    /// <summary>
    /// Common interface used through media services to run workflows.
    /// </summary>
    public interface IWorkflowProvider
    {
        /// <summary>
        /// Settable by callers, so the provider does not own this count exclusively.
        /// </summary>
        int TotalInboundSIPSessionCount { get; set; }

        /// <summary>
        /// Returns the counts as a string rather than a number, so callers can only display or log
        /// it.
        /// </summary>
        string GetRunningWorkflowCountByType();

        /// <summary>
        /// Runs workflow without an event handler for the OnCompleted event
        /// </summary>
        /// <param name="mediaRecord">The media record that the workflow should run against.</param>
        /// <param name="workflow">the workflow to run.</param>
        /// <returns>An exception that prevented the workflow from starting, otherwise Null.</returns>
        Task<Exception> RunWorkflow(IMediaRecord mediaRecord, ExecutingWorkflow workflow, params object[] extensions);

        /// <summary>
        /// Runs workflow.
        /// </summary>
        /// <param name="mediaRecord">The media record that the workflow is aware of.</param>
        /// <param name="workflow">the workflow to run</param>
        /// <param name="workflowApplication">the instance of the workflow application</param>
        /// <returns>An exception that prevented the workflow from starting, otherwise Null.</returns>
        Task<Exception> RunWorkflow(IMediaRecord mediaRecord, ExecutingWorkflow workflow, out WorkflowApplication workflowApplication, params object[] extensions);

        /// <summary>
        /// This overload reports every lifecycle transition through the callback, paired with the
        /// event args of that transition. The started application is handed back through the out
        /// parameter.
        /// </summary>
        Task<Exception> RunWorkflow(IMediaRecord mediaRecord, ExecutingWorkflow workflow, out WorkflowApplication workflowApplication, Action<WorkflowState, WorkflowApplicationEventArgs> workflowStateChangedCallback, params object[] extensions);

        /// <summary>
        /// Determines whether this instance can run media workflow.
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="enabledForValidation">if set to <c>true</c> [enabled for validation].</param>
        /// <returns>
        ///   <c>true</c> if media record is not null, conversation id is not empty, conversation id does not begin with transfer,  and contains the routing server; otherwise, <c>false</c>.
        /// </returns>
        bool CanRunMediaWorkflow(IMediaRecord mediaRecord, out bool enabledForValidation);

        /// <summary>
        /// Runs the specified media record. If the conversation is not tracked,
        /// a new conversation will be created. Conversation id to be used for 
        /// workflow is the end result from normalizing the DNIS and ANI. (Not the CallId)
        /// <para>
        /// If the normalized DNIS could not map a queue or media type, this call will abort.
        /// </para>
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        Task RunMediaWorkflow(IMediaRecord mediaRecord, params object[] extensions);

        /// <summary>
        /// Runs the inqueue workflow.
        /// </summary>
        Task<Exception> RunInqueueWorkflow(IMediaRecord mediaRecord, Guid queue, out WorkflowApplication workflowApplication, params object[] extensions);
        /// <summary>
        /// Has the same shape as RunInqueueWorkflow. The Guid is the queue the hold position in
        /// queue workflow runs for.
        /// </summary>
        Task<Exception> RunHPiQWorkflow(IMediaRecord mediaRecord, Guid queue, out WorkflowApplication workflowApplication, params object[] extensions);

        /// <summary>
        /// Runs the agent workflow.
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="agentId">The agent id.</param>
        /// <param name="queueID">The queue ID for the AgentGroup</param>
        Task<Exception> RunAgentWorkflow(IMediaRecord mediaRecord, Guid agentId, Guid queueID, out WorkflowApplication workflowApplication, params object[] extensions);

        /// <summary>
        /// Takes a whole number of days remaining, not an expiry date.
        /// </summary>
        void UpdateZENVAFENCertificateExpiryDate(int daysRemaining);

        /// <summary>
        /// Targets one workflow instance of the conversation by its instance id.
        /// </summary>
        void AbortWorkflow(string conversationId, Guid workflowInstanceId, IMediaRecord mediaRecord);

        /// <summary>
        /// Has no instance id, so it acts on the conversation as a whole.
        /// </summary>
        void AbortWorkflow(string conversationId, IMediaRecord mediaRecord);

        /// <summary>
        /// Without an instance id; the reason text and termination type travel with the request.
        /// </summary>
        void TerminateWorkFlow(string reason, WorkflowTerminationType type, IMediaRecord mediaRecord);

        /// <summary>
        /// The instance-specific variant of TerminateWorkFlow.
        /// </summary>
        void TerminateWorkFlow(Guid workflowInstanceId, string reason, WorkflowTerminationType type, IMediaRecord mediaRecord);

        /// <summary>
        /// isEntered picks an entered or exited message; isAborted defaults to false and is only
        /// meaningful to flag an aborted exit.
        /// </summary>
        void SendIvrEnteredExitedMessage(IMediaRecord mediaRecord, bool isEntered, bool isAborted = false);

        /// <summary>
        /// Looks up by workflow instance id.
        /// </summary>
        bool Exists(Guid wfId);
    }
}
