namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Branch
{
    /// <summary>
    /// A branch of a digit-pattern decision or a menu: runs when its ConditionDigitPattern
    /// matches the number or digits that the decision holds (IsReportable and MaskBranchResult
    /// as every telephony branch has them).
    /// </summary>
    public class ActivityBranchPatterns : ActivityBranchTelephony
    {
        public ActivityBranchPatterns()
        {
        }

        public ActivityBranchPatterns(string type, string name, string description)
            : base(type, name, description)
        {
        }

        /// <summary>
        /// The name a pattern branch shows: its patterns, comma separated; without patterns the
        /// name it has.
        /// </summary>
        public string GetFriendlyName(string[] patterns)
        {
            return patterns == null || patterns.Length == 0 ? FriendlyName : string.Join(", ", patterns);
        }
    }
}
