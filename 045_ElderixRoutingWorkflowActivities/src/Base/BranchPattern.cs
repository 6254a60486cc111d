namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// Branch Pattern class
    /// </summary>
    public class BranchPattern : BranchCondition
    {
    }
}
