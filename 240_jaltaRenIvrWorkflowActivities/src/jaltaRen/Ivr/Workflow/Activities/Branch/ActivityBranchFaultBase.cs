namespace jaltaRen.Ivr.Workflow.Activities.Branch
{
    /// <summary>
    /// The branch a decision takes when no other branch holds (no match, failure).
    /// </summary>
    public class ActivityBranchFaultBase : ActivityBranchBase
    {
        public ActivityBranchFaultBase()
        {
        }

        public ActivityBranchFaultBase(string type, string name, string description)
            : base(type, name, description)
        {
        }
    }
}
