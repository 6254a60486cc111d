/*
 * Workflow message that assigns a case number to a workflow instance; its event time is the local
 * time at construction.
 */
using System;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class UpdateCaseNumber : WorkflowMessage
    {
        public UpdateCaseNumber( string messageID, string caseNumber, Guid workflowInstanceId )
            : base( messageID, DateTimeOffset.Now, workflowInstanceId )
        {
            CaseNumber = caseNumber;
        }

        public string CaseNumber { get; set; }
    }
}
