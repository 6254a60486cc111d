namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Branch
{
    /// <summary>
    /// A menu branch taken on fixed digits (the outgoing callback's agent menu): its
    /// ConditionDigits holds the digits, and the menu picks it as it picks a pattern branch.
    /// </summary>
    public class ActivityBranchDigits : ActivityBranchPatterns
    {
        public ActivityBranchDigits()
        {
        }

        public ActivityBranchDigits(string type, string name, string description)
            : base(type, name, description)
        {
        }
    }
}
