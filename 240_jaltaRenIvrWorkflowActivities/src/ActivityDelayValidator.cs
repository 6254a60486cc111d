/*
 * Checks an ActivityDelay's Delay value after the base validation. A value of zero adds a warning,
 * a negative value adds an error, and a positive value adds nothing.
 */
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.Runtime;
using System.Workflow.ComponentModel.Serialization;
using resources = jaltaRen.Ivr.Workflow.Activities.Properties.Resource;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Summary description for ActivityDelayValidator.
    /// </summary>
    public class ActivityDelayValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            // The base validation results are kept, and the delay findings are added to the same
            // collection.
            ValidationErrorCollection validationErrors = base.Validate(manager, obj);            

            ActivityDelay delay = obj as ActivityDelay;

            // Delay value validations
            if (delay.Delay == 0)
            {
                // This should be a warning not an error
                ValidationError warning = new ValidationError(resources.DelayZeroWarning, 100, true);
                validationErrors.Add(warning);
            }
            else if (delay.Delay < 0)
            {
                // The false third argument makes this a blocking error despite the variable name.
                // Both findings use error number 100.
                ValidationError warning = new ValidationError(resources.DelayNegativeWarning, 100, false);
                validationErrors.Add(warning);
            }   
            
            return validationErrors;
        }
    }
}
