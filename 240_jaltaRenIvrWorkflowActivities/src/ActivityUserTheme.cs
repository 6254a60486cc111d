/*
 * Designer themes for user activities: the plain and composite themes both keep their base setup
 * and then switch the border to dark blue, at alpha 128 for plain activities and 196 for
 * composites.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Workflow.Activities.Themes;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityUserTheme : ActivityBaseDesignerTheme
    {

        public ActivityUserTheme(WorkflowTheme theme) : base(theme) { }

        public override void Initialize()
        {
            base.Initialize();
            BorderColor = Color.FromArgb(128, Color.DarkBlue);
        }
    }
    
    // Composite

    public class CompositeActivityUserTheme : CompositeActivityBaseDesignerTheme
    {
        public CompositeActivityUserTheme(WorkflowTheme theme) : base(theme) { }

        public override void Initialize()
        {
            base.Initialize();
            BorderColor = Color.FromArgb(196, Color.DarkBlue);
        }
    }
}
