using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Validation class for ActivityDecisionHuntGroup
    /// </summary>
    public class ActivityDecisionHuntGroupValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection valErrors = base.Validate(manager, obj);

            // Adds no checks beyond the base activity validation.
            return valErrors;
        }
    }
}
