/*
 * Design-time check for set-variable activities: after base validation, an activity with no
 * configured variables gets a non-warning error numbered 100, bound to the WorkflowID property.
 */
using System;
using System.Workflow.ComponentModel.Compiler;

using jaltaRen.Ivr.Workflow.Activities.Properties;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivitySetVariableValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, Object obj)
        {
            ValidationErrorCollection errors = base.Validate(manager, obj);

            ActivitySetVariable activity = obj as ActivitySetVariable;

            // Activities without a parent are skipped, so the error only appears once the activity
            // sits inside a composite.
            if ((activity != null) && (activity.Parent != null))
            {
                if (activity.Variables.GetVariables().Count == 0)
                {
                    ValidationError error = new ValidationError(Resource.ErrorNoVariablesConfigured, 100, false, "WorkflowID");

                    errors.Add(error);
                }
            }

            return errors;
        }
    }
}
