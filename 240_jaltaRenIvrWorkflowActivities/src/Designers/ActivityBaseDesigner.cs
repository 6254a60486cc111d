using System.Drawing;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Workflow.Activities.Themes;

namespace jaltaRen.Ivr.Workflow.Activities.Designers
{
    /// <summary>
    /// Designer of the IVR activities: it shows the activity's image (SetImage) and the verbs that
    /// a derived designer adds in CreateActivityVerbs, called once from Initialize.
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

        protected void SetImage(Image image)
        {
            Image = image;
        }
    }
}
