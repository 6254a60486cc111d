/*
 * Design-time validation for the Execute workflow activity, run by the workflow validation
 * framework. It first collects the base validator's errors, then adds one error when an Execute
 * activity placed in a workflow has no process target set.
 */
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.Activities;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using System.Drawing.Design;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Common;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Configuration.BusinessObjects;
using System.ComponentModel.Design;

namespace jaltaRen.Ivr.Workflow.Activities
{
    #region Execute

    public class ActivityExecuteValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection ve = base.Validate(manager, obj);

            ActivityExecute ae = obj as ActivityExecute;
            if (ae != null)
            {
                // Only activities that have a parent are checked, so an Execute activity with no
                // parent is not flagged. The error uses number 100, and the false argument marks
                // it as an error rather than a warning.
                if (ae.Parent != null)
                {
                    if (ae.Process.Target == null)
                    {
                        ValidationError validationError = new ValidationError(Resource.ExecuteNoProcess, 100, false);
                        ve.Add(validationError);
                    }
                }
            }

            return ve;
        }
    }
    #endregion
}
