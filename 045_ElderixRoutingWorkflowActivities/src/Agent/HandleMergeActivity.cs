/*
 * Declares no members, so this sealed activity behaves entirely as its base ReportableActivity
 * does.
 */
using System.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    public sealed class HandleMergeActivity : ReportableActivity
    {
    }
}
