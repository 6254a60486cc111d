/*
 * Reports whether the enclosing set-system-mode activity finished with a Success return code. Any
 * exception is logged and gives false.
 */
#region Imports
using System;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;

using jaltaRen.Ivr.Common;

using jaltaRen.Ivr.Workflow;

using jaltaRen.Configuration.BusinessObjects;

using jaltaRen.Framework.Common.Logging;
#endregion

namespace jaltaRen.Ivr.Workflow.Activities.Conditions
{
    public class ConditionSetSystemModeOfOperation : ConditionBase
    {
        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            // This base result is overwritten below, so only the parent's return code decides the
            // outcome.
            Boolean lResult = base.Evaluate(activity, provider);

            try
            {
                ActivitySetSystemModeOfOperation lActivitySetSystemModeOfOperation = ActivityHelper.GetParent<ActivitySetSystemModeOfOperation>(activity);

                // If GetParent finds no enclosing ActivitySetSystemModeOfOperation and returns
                // null, this line throws, and the catch turns that into false.
                lResult = lActivitySetSystemModeOfOperation.ReturnCode == eActivityReturns.Success;
            }
            catch (Exception ex)
            {
                lResult = false;

                Logger.Log(ex);
            }

            return lResult;
        }
    }
}
