/*
 * Hangs up through EndHandleActivity and then either ends the workflow or continues it. For a
 * workflow type that is not outbound, it schedules an inner TerminateWorkflow with Reason.
 * Outbound workflows move on to the next action instead.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using Elderix.Routing.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class HangUpActivity : EndHandleActivity
    {
        private Variable<string> ReasonVariable { get; set; }
        private Activity InnerTerminate { get; set; }
        public string Reason { get; set; }

        public HangUpActivity()
        {
            ReasonVariable = new Variable<string>();
            // By default the reason is CommonHelper.HangUpReason.
            Reason = CommonHelper.HangUpReason;
            InnerTerminate = new TerminateWorkflow {Reason = new InArgument<string>(ReasonVariable)};
        }


        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            base.EndExecute(context, result);
            // The type is read from the media record variable "<<WorkflowType>>".
            if (WorkflowTypeHelper.IsOutboundType(MediaRecord.Get(context).GetVariableData<WorkflowType>("<<WorkflowType>>")) == false)
            {
                // TerminateWorkflow reads its reason from ReasonVariable, so the value has to be
                // set before the child is scheduled.
                context.SetValue(ReasonVariable, Reason);
                context.ScheduleActivity(InnerTerminate);
            }
            else
            {
                ScheduleNextAction(context);
            }
        }

        /// <summary>
        /// The variable and the terminate child must be registered here, or the runtime would not
        /// allow them to be set or scheduled.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            metadata.AddImplementationVariable(ReasonVariable);
            metadata.AddImplementationChild(InnerTerminate);
        }
    }
}
