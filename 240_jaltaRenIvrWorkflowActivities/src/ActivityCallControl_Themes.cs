/*
 * Supplies workflow-designer themes for call-control activities. The plain and composite variants
 * each run the base theme setup and then replace the border with a semi-transparent dark green.
 * The composite border is more opaque, with alpha 196 against 128.
 */
using System.Workflow.ComponentModel.Design;
using System.Drawing;
using jaltaRen.Ivr.Workflow.Activities.Themes;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityCallControlTheme : ActivityBaseDesignerTheme
    {
        public ActivityCallControlTheme(WorkflowTheme theme)
            : base(theme) { }

        public override void Initialize()
        {
            base.Initialize();
            this.BorderColor = Color.FromArgb(128, Color.DarkGreen);
        }
    }

    public class CompositeActivityCallControlTheme : CompositeActivityBaseDesignerTheme
    {
        public CompositeActivityCallControlTheme(WorkflowTheme theme)
            : base(theme) { }

        public override void Initialize()
        {
            base.Initialize();
            this.BorderColor = Color.FromArgb(196, Color.DarkGreen);
        }
    }
}
