/*
 * Workflow event marking the end of a branch. It carries the workflow, branch system and
 * subroutine names plus a description, on top of the WorkflowMessage base fields.
 */
using System;

namespace jaltaRen.Server.Messaging.Workflow
{
    [Serializable]
    public class BranchEnded : WorkflowMessage
    {
        /// <summary>
        /// globalContactId goes into the base's first argument, the slot the other workflow
        /// messages fill with messageId.
        /// </summary>
        public BranchEnded(string globalContactId, DateTimeOffset eventTime, Guid workflowInstanceId, string workflowName, string branchSystemName, string subroutineName, string description)
            : base(globalContactId, eventTime, workflowInstanceId)
        {
            this.WorkflowName = workflowName;
            this.BranchSystemName = branchSystemName;
            this.SubroutineName = subroutineName;
            this.Description = description;
        }

        public string WorkflowName { get; private set; }
        public string BranchSystemName { get; private set; }
        public string SubroutineName { get; private set; }
        public string Description { get; private set; }
    }
}
