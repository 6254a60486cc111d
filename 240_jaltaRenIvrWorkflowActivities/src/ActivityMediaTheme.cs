/*
 * Gives media activities a designer theme that keeps the base theme's setup and then changes only
 * the border colour. The colour is a half-transparent dark blue.
 */
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Themes;
using System.Drawing;
using System.Drawing.Design;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;


namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityMediaTheme : ActivityBaseDesignerTheme
    {
        public ActivityMediaTheme(System.Workflow.ComponentModel.Design.WorkflowTheme theme)
            : base(theme)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // An alpha of 128 out of 255 makes the border about half transparent. It is set after
            // base.Initialize so that the base defaults cannot overwrite it.
            this.BorderColor = Color.FromArgb(128, Color.DarkBlue);
        }
    }
}
