using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Workflow.Activities.Themes;

namespace jaltaRen.Ivr.Workflow.Activities.Designers
{
    /// <summary>
    /// Designer of the IVR activities: it shows the activity's image (SetImage) and the verbs that
    /// a derived designer adds in CreateActivityVerbs, called once from Initialize, and
    /// GenerateToolTip's text when the mouse enters.
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityBaseDesignerTheme))]
    public class ActivityBaseDesigner : ActivityDesigner
    {
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            CreateActivityVerbs();
        }

        public virtual void CreateActivityVerbs()
        {
        }

        /// <summary>
        /// The click of a verb whose entries are SubMenuVerbs: shows them to choose from.
        /// </summary>
        protected void OnGeneralClick(object sender, EventArgs e)
        {
            ActivityDesignerHelper.ShowSubMenu(sender as DesignerVerb);
        }

        protected void SetImage(Image image)
        {
            Image = image;
        }

        /// <summary>
        /// The text shown when the mouse enters the activity: its description.
        /// </summary>
        protected virtual string GenerateToolTip()
        {
            return Activity.Description;
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            ShowInfoTip(GenerateToolTip());
        }
    }
}
