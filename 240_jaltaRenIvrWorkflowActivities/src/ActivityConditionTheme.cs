namespace jaltaRen.Ivr.Workflow.Activities
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Workflow.ComponentModel.Design;

    using jaltaRen.Ivr.Workflow.Activities.Themes;

    /// <summary>
    /// Condition theme for decision activities
    /// </summary>
    public class ActivityConditionTheme : CompositeActivityBaseDesignerTheme
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityConditionTheme"/> class.
        /// </summary>
        /// <param name="theme">The theme.</param>
        public ActivityConditionTheme(WorkflowTheme theme) 
            : base(theme) 
        {
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Alpha 196 of 255 gives a partly transparent orange border shared by both decision
            // designers.
            this.BorderColor = Color.FromArgb(196, Color.DarkOrange);
        }
    }
}
