using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// What the rules decision's designer hands the rule-selection dialog and reads back: the
    /// chosen rules (named as the step) and the callflow's type, whose rules the dialog offers.
    /// </summary>
    public class RulePropertyData
    {
        public RulesCollection Rules { get; set; }

        public WorkflowType WorkflowType { get; set; }
    }
}
