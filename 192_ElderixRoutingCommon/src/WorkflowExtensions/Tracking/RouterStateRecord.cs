using System;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlTypes;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    /// <summary>
    /// The message model to model writes and reads from the state table.
    /// </summary>
    public class RouterStateRecord
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// The conversation Id, each IR/OR conversation should start with unique Id.
        /// </summary>
        public string ConversationId { get; set; }

        /// <summary>
        /// The workflow instance Id, because each IR has its own workflow to handle the conversation.
        /// </summary>
        public Guid WorkflowInstanceId { get; set; }

        /// <summary>
        /// The workflow type for each IR.
        /// </summary>
        public short WorkflowType { get; set; }

        /// <summary>
        /// The time that a IR/ OR are started to be processed in workflow.
        /// </summary>
        public DateTime WorkflowStarted { get; set; }
        private SqlDateTime? mWorkflowEnded;

        /// <summary>
        /// The time that a IR/ OR are ended to be processed in workflow.
        /// </summary>
        public DateTime WorkflowEnded
        {
            // An unset end time reads back as SqlDateTime.MinValue (1753-01-01) instead of
            // DateTime.MinValue, which a SQL datetime column cannot hold.
            get { return (DateTime)mWorkflowEnded.GetValueOrDefault(SqlDateTime.MinValue); }
            set
            {
                // Values earlier than 1753-01-01, including default(DateTime), are clamped to that
                // date so a save does not overflow the datetime range.
                if (value < (DateTime)SqlDateTime.MinValue)
                {
                    mWorkflowEnded = SqlDateTime.MinValue;
                }
                else
                {
                    mWorkflowEnded = value;
                }
            }
        }

        /// <summary>
        /// A timestamp to indicate when this conversation tracking was created.
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// A timestamp to indicate when this conversation tracking was modified.
        /// </summary>
        public DateTime ModifiedOn { get; set; }

        /// <summary>
        /// Time of conversation stays in Router system ,works for up ,ob and ir.
        /// </summary>
        public DateTime TimeInSystem { get; set; }
        /// <summary>
        /// The Media record of the conversation, including all media changes along the workflow.
        /// </summary>
        public string MediaRecord { get; set; }

        /// <summary>
        /// Record which portal the IR is comming from. (the last Queue Persion/CallBack Queue activty, which is generally the IR source).
        /// </summary>
        public string LastWorkItemEnqueuedEvent { get; set; }
    }
}
