using System.Workflow.ComponentModel.Design;

namespace jaltaRen.Ivr.Workflow.Activities.Themes
{
    /// <summary>
    /// Common designer theme of the IVR activities; each activity's theme derives from it and sets
    /// its own colours in Initialize.
    /// </summary>
    public class ActivityBaseDesignerTheme : ActivityDesignerTheme
    {
        public ActivityBaseDesignerTheme(WorkflowTheme theme)
            : base(theme)
        {
        }
    }
}
