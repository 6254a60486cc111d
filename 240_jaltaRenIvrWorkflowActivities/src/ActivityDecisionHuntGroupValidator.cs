/*
 * Design-time check for ActivityDecisionHuntGroup: after the base activity checks, it adds a
 * non-warning error, number 100, when a hunt group placed under a parent holds only one child
 * activity.
 */
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;

namespace jaltaRen.Ivr.Workflow.Activities
{
   public class ActivityDecisionHuntGroupValidator : ActivityValidator
   {
      public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
      {
         ValidationErrorCollection errors = base.Validate(manager, obj);

         ActivityDecisionHuntGroup parentActivity = obj as ActivityDecisionHuntGroup;

         // Objects that are not hunt groups and unparented activities are skipped; exactly one
         // child fails, while zero or two or more pass.
         if (parentActivity != null
            && parentActivity.Parent != null
            && parentActivity.Activities.Count == 1)
         {
            ValidationError huntGroupNotConfiguredError = new ValidationError(Properties.Resource.HuntGroupNotConfigured, 100, false);
            errors.Add(huntGroupNotConfiguredError);
         }
         return errors;
      }
   }
}
