using System.ComponentModel;
using jaltaRen.Ivr.Workflow.Activities.Branch;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Branch
{
    /// <summary>
    /// A branch of a telephony decision whose condition the designer edits (queue, schedule,
    /// variable compare, patterns). IsReportable reports the choice; MaskBranchResult hides the
    /// value in what is reported.
    /// </summary>
    public class ActivityBranchTelephony : ActivityBranchBase
    {
        public ActivityBranchTelephony()
        {
        }

        public ActivityBranchTelephony(string type, string name, string description)
            : base(type, name, description)
        {
        }

        [DefaultValue(false)]
        public bool IsReportable { get; set; }

        [DefaultValue(false)]
        public bool MaskBranchResult { get; set; }
    }
}
