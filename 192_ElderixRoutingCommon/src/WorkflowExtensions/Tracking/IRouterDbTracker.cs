namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// Interface for tracking DB connectivity.
    /// </summary>
    public interface IRouterDbTracker
    {
        /// <summary>
        /// Is the router db accessible.
        /// </summary>
        /// <returns></returns>
        bool IsDatabaseConnected();

        /// <summary>
        /// Can we insert or update to the db.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateDatabase();

        /// <summary>
        /// Pass in the exception thrown when attempting to talk to the router db so the state can be updated.
        /// </summary>
        /// <param name="exception"></param>
        void UpdateConnectionStatus(Exception exception);

        /// <summary>
        /// Get database connection string.
        /// </summary>
        string ConnectionString { get; }

        /// <summary>
        /// Deletes the routerStateRecord in router database based on provided conversationId.
        /// </summary>
        /// <param name="conversationId"></param>
        void DeleteRouterStateRecord(string conversationId);

        /// <summary>
        /// Set all the routerStateRecord to reflect the state of the conversation based on provided input.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="workflowType"></param>
        /// <param name="workflowInstanceId"></param>
        /// <param name="mediaRecord"></param>
        void UpdateWorkflowStartedState(DateTime time, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType workflowType, Guid workflowInstanceId, global::Elderix.Routing.Workflow.Common.Media.IMediaRecord mediaRecord);

        /// <summary>
        /// Update the database record for a conversation which has ended. 
        /// Maintain the record for the database recovery function.
        /// </summary>
        /// <param name="time">The current time of update.</param>
        /// <param name="workflowInstanceId">The unique identifier for the conversation.</param>
        /// <param name="mediaRecord">the mediaRecord for current conversation.</param>
        void UpdateWorkflowEndedState(DateTime time, Guid workflowInstanceId, global::Elderix.Routing.Workflow.Common.Media.IMediaRecord mediaRecord);

        /// <summary>
        /// Update the performed action in the router's database for an in queue event based on provided input.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="mediaRecord"></param>
        /// <param name="workItemEnqueued"></param>
        void UpdateLastInqueueRecord(DateTime time, global::Elderix.Routing.Workflow.Common.Media.IMediaRecord mediaRecord, jaltaRen.Server.Messaging.WorkItemEnqueued workItemEnqueued);

        /// <summary>
        /// Start the routing database tracking.
        /// </summary>
        void Start();

        /// <summary>
        /// Update alarm state in ZENVAFEN Routing database.
        /// </summary>
        /// <param name="alarming"></param>
        void UpdateZenvafenRoutingDbConnectedAlarm(bool alarming);

        /// <summary>
        /// Gets the on expired conversation.
        /// </summary>
        IObservable<List<Tuple<string, jaltaRen.Storage.Common.Models.FolderNames?>>> OnExpiredConversation { get; }

        /// <summary>
        /// Gets the on expired voice conversation.
        /// </summary>
        IObservable<List<Tuple<string, jaltaRen.Storage.Common.Models.FolderNames?>>> OnExpiredVoiceConversation { get; }

        /// <summary>
        /// Get RouterStateRecord with given conversationId.
        /// </summary>
        /// <param name="conversationId"></param>
        /// <returns></returns>
        RouterStateRecord GetStateByConversationId(string conversationId);
    }
}
