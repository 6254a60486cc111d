/*
 * Adds no members, so all behavior comes from DynamicBranchActivity.
 */
using System.Activities;
using Elderix.Routing.Workflow.Activities.Base;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
  public class ToActivity : DynamicBranchActivity
  {
  }
}
