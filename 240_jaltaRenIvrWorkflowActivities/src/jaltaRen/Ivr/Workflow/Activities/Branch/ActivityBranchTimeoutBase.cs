namespace jaltaRen.Ivr.Workflow.Activities.Branch
{
    /// <summary>
    /// The branch a decision takes when its step timed out.
    /// </summary>
    public class ActivityBranchTimeoutBase : ActivityBranchBase
    {
        public ActivityBranchTimeoutBase()
        {
        }

        public ActivityBranchTimeoutBase(string type, string name, string description)
            : base(type, name, description)
        {
        }
    }
}
