/*
 * Declares FromActivity, adding only a constructor to SingleVariableCompareActivity.
 */
namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    public class FromActivity : SingleVariableCompareActivity
    {
        public FromActivity()
            : base()
        { }
    }
}
