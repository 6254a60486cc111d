/*
 * Workflow event for a branch that has started. It names the branch, its result and the activity
 * it came from, alongside the base message ID, event time and workflow instance.
 */
using System;

namespace jaltaRen.Server.Messaging.Workflow
{
    [Serializable]
    public class BranchStarted : WorkflowMessage
    {
        /// <summary>
        /// Every string is stored as given, with no null or empty checks, and none can be changed
        /// after construction.
        /// </summary>
        public BranchStarted(string messageId, DateTimeOffset eventTime, Guid workflowInstanceId, string branchName, string branchSystemName, string branchResult, string activityName, string activitySystemName)
            : base(messageId, eventTime, workflowInstanceId)
        {
            this.BranchName = branchName;
            this.BranchSystemName = branchSystemName;
            this.BranchResult = branchResult;
            this.ActivityName = activityName;
            this.ActivitySystemName = activitySystemName;
        }

        public string BranchName { get; private set; }

        public string BranchSystemName { get; private set; }

        public string BranchResult { get; private set; }

        public string ActivityName { get; private set; }

        public string ActivitySystemName { get; private set; }
    }
}
