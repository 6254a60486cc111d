using System;
using System.Workflow.ComponentModel;

namespace jaltaRen.Ivr.Workflow.Activities.Conditions
{
    /// <summary>
    /// A branch condition of the IVR decisions, evaluated with the branch as its owner and the
    /// execution context as provider. With nothing of its own to check it holds; derived
    /// conditions narrow it.
    /// </summary>
    public class ConditionBase : ActivityCondition
    {
        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            return true;
        }
    }
}
