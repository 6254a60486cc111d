/*
 * Adds the branch's own queue check to standard activity validation: the base validator runs
 * first, then ActivityBranchQueue.Validate appends its errors.
 */
using System.Workflow.ComponentModel.Compiler;
using jaltaRen.Ivr.Common.Configuration;
using AppLogging = jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Decisions.Branch;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityBranchQueueValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection errors = base.Validate(manager, obj);

            var activity = obj as ActivityBranchQueue;
            // A branch with no Parent gets only the base errors.
            if (activity != null && activity.Parent != null)
            {
                errors.AddRange(activity.Validate());
            }

            return errors;
        }
    }
}
