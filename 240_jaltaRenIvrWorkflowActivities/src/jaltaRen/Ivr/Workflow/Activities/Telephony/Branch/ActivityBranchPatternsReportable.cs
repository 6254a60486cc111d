namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Branch
{
    /// <summary>
    /// A menu's pattern branch (the menu designer's new branches), whose choice can be reported.
    /// </summary>
    public class ActivityBranchPatternsReportable : ActivityBranchPatterns
    {
        public ActivityBranchPatternsReportable()
        {
        }

        public ActivityBranchPatternsReportable(string type, string name, string description)
            : base(type, name, description)
        {
        }
    }
}
