namespace Elderix.Routing.Common.Reporting
{
    using global::System;
    using global::Elderix.Routing.Workflow.Common.Media;
    using jaltaRen.Application.Data.Proxy;
    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using global::Elderix.Routing.Common.Reporting.Data;

    #region IReportingProvider Etc

    /// <summary>
    /// Common interface for recording reporting data.
    /// </summary>
    public interface IReportingProvider
    {
        /// <summary>
        /// Gets the callback API proxy.
        /// </summary>
        CallbackApiProxy CallbackApiProxy { get; }

        /// <summary>
        /// Conditions the branch result.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow instance id.</param>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="branchFriendlyName">Name of the branch friendly.</param>
        /// <param name="branchSystemName">Name of the branch system.</param>
        /// <param name="digitsPressed">The digits pressed.</param>
        /// <param name="maskDigitResult">if set to <c>true</c> [mask digit result].</param>
        /// <param name="conditionFriendlyName">Name of the condition.</param>
        /// <param name="conditionSystemName">Name of the condition system.</param>
        void ConditionBranchResult(Guid workflowInstanceId, IMediaRecord mediaRecord, string branchFriendlyName, string branchSystemName, string digitsPressed, bool maskDigitResult, string conditionFriendlyName, string conditionSystemName);

        /// <summary>
        /// Sets the condition repeat.
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="branchFriendlyName">Name of the branch.</param>
        /// <param name="branchSystemName">Name of the branch.</param>
        void SetConditionRepeat(IMediaRecord mediaRecord, string branchFriendlyName, string branchSystemName);

        /// <summary>
        /// Sets the condition terminated by workflow.
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="branchFriendlyName">Name of the branch.</param>
        /// <param name="terminatedCondition">True to set the condition terminated due to a workflow termination.</param>
        void SetConditionTerminatedByWorkflow(IMediaRecord mediaRecord, string branchFriendlyName, string branchSystemName, bool terminatedCondition);

        /// <summary>
        /// Sets the condition terminated by transfer.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow instance id.</param>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="branchFriendlyName">Name of the branch.</param>
        void SetConditionTerminatedByTransfer(Guid workflowInstanceId, IMediaRecord mediaRecord, string branchFriendlyName, string branchSystemName);

        /// <summary>
        /// Submits the condition report data.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow instance id.</param>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="description">The description.</param>
        /// <param name="branchFriendlyName">Name of the branch.</param>
        void SubmitConditionReportData(Guid workflowInstanceId, IMediaRecord mediaRecord, string description, string branchFriendlyName, string branchSystemName);

        /// <summary>
        /// Submits every pending condition at once when the caller hangs up during the workflow.
        /// </summary>
        void SubmitAllConditionsOnWorkflowHangUp(Guid workflowInstanceId, IMediaRecord mediaRecord);

        /// <summary>
        /// The WorkflowAbandon flag tells the report whether the workflow ended by abandonment.
        /// </summary>
        void SubmitConditionReportDataOnWorkflowEnded(Guid workflowInstanceId, IMediaRecord mediaRecord, bool WorkflowAbandon);

        /// <summary>
        /// Workflows the started.
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        void WorkflowStarted(IMediaRecord mediaRecord);

        /// <summary>
        /// Workflows the ended.
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        void WorkflowEnded(IMediaRecord mediaRecord);

        /// <summary>
        /// Datas the sent.
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="dataLength">Length of the data.</param>
        void DataSent(IMediaRecord mediaRecord, int dataLength);

        /// <summary>
        /// Routeds the specified media record.
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="successful">if set to <c>true</c> [successful].</param>
        void Routed(IMediaRecord mediaRecord, bool successful, string destination);

        /// <summary>
        /// Records the abandoned and offered flags separately, so a conversation can be abandoned
        /// after being offered.
        /// </summary>
        void WorkflowAbandoned(IMediaRecord mediaRecord, bool abandoned, bool offerred);

        /// <summary>
        /// Forwards device data; the same args type is sent one-way by
        /// IRouterDataService.SendDeviceData.
        /// </summary>
        void SendDeviceData(DeviceDataEventArgs deviceEventArgs);

        /// <summary>
        /// Typed as object, so the compiler cannot catch a wrong entity type; it only fails at run
        /// time.
        /// </summary>
        void InsertUpdateEntity(object entity);

        /// <summary>
        /// Same object typing as InsertUpdateEntity.
        /// </summary>
        void DeleteEntity(object entity);

        /// <summary>
        /// The following three calls record successive callback milestones for the same media
        /// record.
        /// </summary>
        void CallbackAssignedToAgent(IMediaRecord mediaRecord);
        void CallbackAnswered(IMediaRecord mediaRecord);
        void CallbackCallStarted(IMediaRecord mediaRecord);

        /// <summary>
        /// The reason says why the callback was requested.
        /// </summary>
        void SubmitCallbackReportingData(IMediaRecord mediaRecord, CallbackRequestReason reason);
        /// <summary>
        /// The reason is a plain int here, unlike the enum used in SubmitCallbackReportingData.
        /// </summary>
        void SetIsCallbackRejected(IMediaRecord mediaRecord, int reason);
        void SetCallbackQueueId(IMediaRecord mediaRecord, VoiceQueue queue);
        /// <summary>
        /// The time before disconnect is in seconds, as a double, so fractions are allowed.
        /// </summary>
        void SetCallbackQueueAbandon(IMediaRecord mediaRecord, VoiceQueue queue, double totalSecondsBeforeDisconnect);
        /// <summary>
        /// Checked per media record, not per queue id.
        /// </summary>
        bool IsQueueOpenForBusiness(IMediaRecord mediaRecord);

        /// <summary>
        /// Keyed by port DN rather than by media record.
        /// </summary>
        void SetCallbackMaxRetriesExceeded(string portDn);
        void SubmitCallbackAgentEventData(IMediaRecord mediaRecord, CallbackRequestReason cbReason);
        /// <summary>
        /// The only asynchronous member here; callers must await it to observe failures.
        /// </summary>
        System.Threading.Tasks.Task SubmitCallbackRequest(jaltaRen.Framework.ContactCenterManagement.DataTransferObjects.tblAction_VWM_CallbackRequest callbackRequest);
        void UpdateAndSubmitCallbackRecord(IMediaRecord mediaRecord);
        void CancelCallbackRequest(IMediaRecord mediaRecord);
    }

    #endregion
}
