namespace jaltaRen.Ivr.Workflow.Activities.Branch
{
    /// <summary>
    /// The branch a decision takes on an invalid entry or destination.
    /// </summary>
    public class ActivityBranchInvalidBase : ActivityBranchBase
    {
        public ActivityBranchInvalidBase()
        {
        }

        public ActivityBranchInvalidBase(string type, string name, string description)
            : base(type, name, description)
        {
        }
    }
}
