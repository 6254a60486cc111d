/*
 * Design-time validator for the DNIS decision: it adds an error when the activity has only one
 * child and another when the installed IVR license is below Advanced.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Workflow.Configuration;
using jaltaRen.Ivr.Workflow.Activities.Properties;
namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityDecisionDnisValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection errors = base.Validate(manager, obj);
            ActivityDecisionDnis activity = obj as ActivityDecisionDnis;
            // The checks are skipped for an activity with no parent, so only the base validation
            // errors come back for it.
            if (activity != null && activity.Parent != null)
            {
                // One child corresponds to the lone no-match branch the toolbox adds; an activity
                // with no children passes this check.
                if (activity.Activities.Count == 1)
                {
                    ValidationError vError = new ValidationError(Resource.DnisNotConfigured, 100, false);
                    errors.Add(vError);
                }
                if (!ConfigProviderSingleton.Instance.IsIvrEnterpriseLicenseAdvancedOrMore)
                {
                    // Flagged as an error rather than a warning (false) with code 100, bound to
                    // the property name "CallbackPlanID".
                    ValidationError vError = new ValidationError(Resource.NotLicensedActivity, 100, false, "CallbackPlanID");
                    errors.Add(vError);
                }
            }
            return errors;
        }
    }
}
