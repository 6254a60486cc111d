/*
 * Design-time validator for the ANI decision: it adds an error when no pattern branch has been
 * added and another when the installed IVR license is below Advanced.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Configuration;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityDecisionAniValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection errors = base.Validate(manager, obj);
            ActivityDecisionAni activity = obj as ActivityDecisionAni;
            // Only runs these checks once the activity sits inside a parent, so an instance that
            // is not yet placed gets only the base errors.
            if (activity != null && activity.Parent != null)
            {
                // A count of one means only the toolbox's no-match branch exists; a count of zero
                // is not caught by this check.
                if (activity.Activities.Count == 1)
                {
                    ValidationError vError = new ValidationError(Resource.AniNotConfigured, 100, false);
                    errors.Add(vError);
                }
                if (!ConfigProviderSingleton.Instance.IsIvrEnterpriseLicenseAdvancedOrMore)
                {
                    // Error code 100 marked as a non-warning, attached to the property name
                    // "CallbackPlanID" as written.
                    ValidationError vError = new ValidationError(Resource.NotLicensedActivity, 100, false, "CallbackPlanID");
                    errors.Add(vError);
                }
            }
            return errors;
        }
    }
}
