/*
 * Workflow event marking the end of a workflow instance; it adds the termination reason to the
 * base message ID, event time and instance ID.
 */
using System;

namespace jaltaRen.Server.Messaging.Workflow
{
    [Serializable]
    public class WorkflowEnded : WorkflowMessage
    {
        public WorkflowEnded(string messageId, DateTimeOffset eventTime, Guid workflowInstanceId, WorkflowTerminationReason terminationReason)
            : base(messageId, eventTime, workflowInstanceId)
        {
            this.TerminationReason = terminationReason;
        }

        public WorkflowTerminationReason TerminationReason { get; private set; }
    }
}
