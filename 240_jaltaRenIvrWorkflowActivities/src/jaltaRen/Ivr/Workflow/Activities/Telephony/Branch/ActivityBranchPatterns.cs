using System.ComponentModel;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Branch
{
    /// <summary>
    /// A branch of a digit-pattern decision or a menu: runs when its ConditionDigitPattern
    /// matches the number or digits that the decision holds. IsReportable reports the choice;
    /// MaskBranchResult hides the digits in what is reported.
    /// </summary>
    public class ActivityBranchPatterns : ActivityBranchTelephony
    {
        private bool m_isReportable;
        private bool m_maskBranchResult;

        public ActivityBranchPatterns()
        {
        }

        public ActivityBranchPatterns(string type, string name, string description)
            : base(type, name, description)
        {
        }

        [DefaultValue(false)]
        public bool IsReportable
        {
            get { return m_isReportable; }
            set { m_isReportable = value; }
        }

        /// <summary>
        /// The name a pattern branch shows: its patterns, comma separated; without patterns the
        /// name it has.
        /// </summary>
        public string GetFriendlyName(string[] patterns)
        {
            return patterns == null || patterns.Length == 0 ? FriendlyName : string.Join(", ", patterns);
        }

        [DefaultValue(false)]
        public bool MaskBranchResult
        {
            get { return m_maskBranchResult; }
            set { m_maskBranchResult = value; }
        }
    }
}
