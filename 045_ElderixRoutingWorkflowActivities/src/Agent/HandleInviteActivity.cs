/*
 * A sealed activity with no members of its own; all its behavior comes from ReportableActivity.
 */
using System.Activities;
using Elderix.Routing.Workflow.Activities.Base;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    public sealed class HandleInviteActivity : ReportableActivity
    {
    }
}
