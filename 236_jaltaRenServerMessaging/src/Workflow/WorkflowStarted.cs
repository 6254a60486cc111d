/*
 * Workflow event marking the start of a workflow instance and giving its type. Unlike the other
 * workflow message fields, WorkflowType has a public setter.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace jaltaRen.Server.Messaging.Workflow
{
    [Serializable]
    public class WorkflowStarted : WorkflowMessage
    {
        public WorkflowStarted(string messageId, DateTimeOffset eventTime, Guid workflowInstanceId, WorkflowType workflowType) 
            :base (messageId, eventTime, workflowInstanceId)
        {
            this.WorkflowType = workflowType;
        }

        public WorkflowType WorkflowType { get; set; }
    }
}
