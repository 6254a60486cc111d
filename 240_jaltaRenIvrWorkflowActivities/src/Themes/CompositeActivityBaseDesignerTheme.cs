using System.Workflow.ComponentModel.Design;

namespace jaltaRen.Ivr.Workflow.Activities.Themes
{
    /// <summary>
    /// Common designer theme of the IVR composite activities (decisions, branches); each derived
    /// theme sets its own colours in Initialize.
    /// </summary>
    public class CompositeActivityBaseDesignerTheme : CompositeDesignerTheme
    {
        public CompositeActivityBaseDesignerTheme(WorkflowTheme theme)
            : base(theme)
        {
        }
    }
}
