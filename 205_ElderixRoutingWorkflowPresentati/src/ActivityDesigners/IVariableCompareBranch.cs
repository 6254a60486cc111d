/*
 * Declares a single operation for adding a new branch built around a given
 * ConditionVariableCompare.
 */
using Elderix.Routing.Workflow.Activities.Inbound;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    public interface IVariableCompareBranch
    {
        void AddNewBranch(ConditionVariableCompare aCVC);
    }
}
