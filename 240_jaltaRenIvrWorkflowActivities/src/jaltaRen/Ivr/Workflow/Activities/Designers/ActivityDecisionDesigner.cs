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
    /// Designer of the IVR decisions: their branches stand side by side; it shows the activity's
    /// image (SetImage), the verbs a derived designer sets in CreateActivityVerbs, called once
    /// from Initialize, and GenerateToolTip's text when the mouse enters.
    /// </summary>
    [ActivityDesignerTheme(typeof(CompositeActivityBaseDesignerTheme))]
    public class ActivityDecisionDesigner : ParallelActivityDesigner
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
        /// Opens the page of an edit submenu entry: value is the entry's key, type the property it
        /// edits. A decision has none of its own.
        /// </summary>
        public virtual void ShowPropertyPage(string value, string type, Point pageLocation)
        {
        }

        /// <summary>
        /// Whether the decision offers its edit submenu.
        /// </summary>
        public virtual bool CanShowEditSubMenu
        {
            get { return true; }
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
        /// The text shown when the mouse enters the decision: its description.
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
