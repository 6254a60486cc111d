/*
 * A branch condition that matches every time: the activity-based Evaluate runs the base
 * evaluation, ignores what it returns and reports true. Clone and Equals compare only the type, so
 * all ConditionNoMatch instances count as interchangeable.
 */
using System;
using System.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Interfaces;
using jaltaRen.Configuration;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions
{
    /// <summary>
    /// This class represents a no match category.
    /// </summary>
    public class ConditionNoMatch : ConditionBase
    {
        public override bool Evaluate(Activity activity, NativeActivityContext context, IMediaRecord mediaRecord)
        {
            // The base result is discarded; the call is kept only for whatever the base evaluation
            // does.
            base.Evaluate(activity, context, mediaRecord);
            return true;
        }

        public override bool Evaluate(NativeActivityContext context, params object[] parameters)
        {
            throw new NotImplementedException();
        }

        public override object Clone()
        {
            // Nothing is copied from this instance, so any base-class state set on it does not
            // carry over to the clone.
            return new ConditionNoMatch();
        }

        public override bool Equals(ICondition other)
        {
            // Base-class state such as the condition name is not compared.
            return other is ConditionNoMatch;
        }
    }
}
