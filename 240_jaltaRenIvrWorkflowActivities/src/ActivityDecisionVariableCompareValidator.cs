using System.Workflow.ComponentModel.Compiler;
using jaltaRen.Ivr.Workflow.Configuration;

namespace jaltaRen.Ivr.Workflow.Activities
{

    public class ActivityDecisionVariableCompareValidator : ActivityValidator
    {
        /// <summary>
        /// This method returns validation errors. These validation errors are shown in the Error List in Visual Studio.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            var errors = base.Validate(manager, obj);

            var decisionActivity = obj as ActivityDecisionVariableCompare;

            // Activities without a parent, such as one standing alone in the toolbox, are not
            // validated.
            if (decisionActivity != null && decisionActivity.Parent != null)
            {
                // Validate if there are branches - add error to Error List since Compile process does not invoke for each branch
                if (decisionActivity.Activities.Count == 1)
                {
                    ValidationError error = new ValidationError(Properties.Resource.VariableCompareNotConfigured, 100, false);
                    errors.Add(error);
                }

                // Validate if the license is for an advanced license
                if (!ConfigProviderSingleton.Instance.IsIvrEnterpriseLicenseAdvancedOrMore)
                {
                    ValidationError error = new ValidationError(Properties.Resource.NotLicensedActivity, 100, false, "CallbackPlVariableCompareD");
                    errors.Add(error);
                }
            }
            return errors;
        }
    }

}
