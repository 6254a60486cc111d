namespace jaltaRen.Ivr.Workflow.Activities.Designers
{
    /// <summary>
    /// The designer of the menus: a decision designer whose new pattern branches the menu's
    /// designer makes.
    /// </summary>
    public class ActivityDecisionMenuDesigner : ActivityDecisionDesigner
    {
    }
}
