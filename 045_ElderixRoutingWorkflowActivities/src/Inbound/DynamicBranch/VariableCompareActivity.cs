/*
 * Writes a trace entry for the context's media record, then hands execution to the base
 * dynamic-branch logic.
 */
using System.Activities;
using System.Activities.Presentation.Model;
using Elderix.Routing.Workflow.Activities.Base;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    public class VariableCompareActivity : DynamicBranchActivity
    {
        protected override void Execute(NativeActivityContext context)
        {
            TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), $@"Executing");
            base.Execute(context);
        }
    }
}
