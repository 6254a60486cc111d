namespace jaltaRen.Ivr.Workflow.Activities.Branch
{
    /// <summary>
    /// The branch a decision takes when the destination is busy.
    /// </summary>
    public class ActivityBranchDestinationBusyBase : ActivityBranchBase
    {
        public ActivityBranchDestinationBusyBase()
        {
        }

        public ActivityBranchDestinationBusyBase(string type, string name, string description)
            : base(type, name, description)
        {
        }
    }
}
