namespace jaltaRen.Ivr.Workflow.Activities.Designers
{
    /// <summary>
    /// The designer of the digit-pattern decisions (ANI, DNIS, redirection, hunt group,
    /// variable compare): a decision designer whose new branches the activities' designers make.
    /// </summary>
    public class ActivityDecisionDigitPatternDesigner : ActivityDecisionDesigner
    {
    }
}
