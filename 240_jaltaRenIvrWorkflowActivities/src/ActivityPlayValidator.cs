/*
 * Validates a play activity's greeting prompt reference and, when running inside the service,
 * reports the result through an alarm helper. A fixed identifier bypasses the prompt checks
 * entirely. Otherwise the reference must be non-empty and must resolve to either a configured
 * prompt or a call variable.
 */
namespace jaltaRen.Ivr.Workflow.Activities
{
    using System.Workflow.ComponentModel.Compiler;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
    using jaltaRen.Ivr.Workflow.Activities.Properties;
    using System;

    public class ActivityPlayValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            var lErrors = base.Validate(manager, obj);
            var lActivity = obj as ActivityPlay;

            if (lActivity != null && lActivity.Parent != null)
            {
                // A reference equal to this fixed identifier returns at once, so it gets no error
                // and never reaches the alarm call below.
                if (lActivity.GreetingPromptRefID == new Guid("10000000-0000-0000-0000-000000000000"))
                {
                    return lErrors;
                }

                // An empty reference fails outright; a non-empty one passes if either the prompt
                // list or the call-variable list contains that ID.
                if (lActivity.GreetingPromptRefID == Guid.Empty ||
                    (LookupManagerEx.GetLookupValueList<PromptCollection>().FindByID(lActivity.GreetingPromptRefID) ==
                     null &&
                     LookupManagerEx.GetLookupValueList<CallVariableCollection>().FindByID(
                         lActivity.GreetingPromptRefID) == null))
                {
                    var lError = new ValidationError(Resource.PromptNotConfigured, 100, false, "GreetingPromptRefID");
                    lErrors.Add(lError);
                }
            }

            if (WorkflowHelper.IsRunningInService())
            {
                // The last argument tells the alarm helper whether any error was collected,
                // including errors from the base validator.
                ActivityHelper.SendVwmMissingCallflowDeviceAlarm(lActivity.GreetingPromptName, ActivityHelper.GetWorkflowName(lActivity), lErrors.Count > 0);
            }

            return lErrors;
        }
    }
}
