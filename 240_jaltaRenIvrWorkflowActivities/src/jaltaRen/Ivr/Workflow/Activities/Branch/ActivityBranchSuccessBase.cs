namespace jaltaRen.Ivr.Workflow.Activities.Branch
{
    /// <summary>
    /// The branch a decision takes when its step succeeded.
    /// </summary>
    public class ActivityBranchSuccessBase : ActivityBranchBase
    {
        public ActivityBranchSuccessBase()
        {
        }

        public ActivityBranchSuccessBase(string type, string name, string description)
            : base(type, name, description)
        {
        }
    }
}
