using System.ComponentModel;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions
{
    /// <summary>
    /// A decision on a number of the call (ANI, DNIS, redirection, hunt group, a variable): the
    /// activity sets Pattern before it runs, and the first branch whose ConditionDigitPattern
    /// matches it runs.
    /// </summary>
    public class ActivityDecisionDigitPattern : ActivityDecisionTelephony
    {
        [Browsable(false)]
        public string Pattern { get; set; }
    }
}
