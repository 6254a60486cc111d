/*
 * Design-time check for ActivityDecisionRedirect: after the base activity checks, it adds a
 * non-warning error, number 100, when a parented redirect element holds only one child.
 */
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;

namespace jaltaRen.Ivr.Workflow.Activities
{
   public class ActivityDecisionRedirectValidator : ActivityValidator
   {
      public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
      {
         ValidationErrorCollection errors = base.Validate(manager, obj);

         ActivityDecisionRedirect parentActivity = obj as ActivityDecisionRedirect;

         // A new element holds just the no-match branch added by its toolbox item, so it fails
         // here until a pattern branch is added.
         if (parentActivity != null
            && parentActivity.Parent != null
            && parentActivity.Activities.Count == 1)
         {
            ValidationError redirectNotConfiguredError = new ValidationError(Properties.Resource.RedirectNotConfigured, 100, false);
            errors.Add(redirectNotConfiguredError);
         }
         return errors;
      }
   }
}
