using System.ComponentModel;

namespace jaltaRen.Ivr.Workflow.Activities.Branch
{
    /// <summary>
    /// A success branch whose result is reported; MaskBranchResult hides the collected value in
    /// the report.
    /// </summary>
    public class ActivityBranchSuccessReportableBase : ActivityBranchSuccessBase
    {
        private bool m_maskBranchResult;

        public ActivityBranchSuccessReportableBase()
        {
        }

        public ActivityBranchSuccessReportableBase(string type, string name, string description)
            : base(type, name, description)
        {
        }

        [DefaultValue(false)]
        public bool MaskBranchResult
        {
            get { return m_maskBranchResult; }
            set { m_maskBranchResult = value; }
        }
    }
}
