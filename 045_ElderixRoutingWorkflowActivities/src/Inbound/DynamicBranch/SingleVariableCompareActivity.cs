/*
 * Adds design-time checks to a variable-compare branch activity. After the base validation, the
 * conditions of the first child branch are scanned, and the first bad one is reported through
 * CacheError.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Properties;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    public class SingleVariableCompareActivity : VariableCompareActivity
    {
        protected override void Validate(NativeActivityMetadata aMetadata)
        {
            base.Validate(aMetadata);

            if(this.ChildBranches.Count > 0)
            {
                // Only the first child branch is inspected. The direct casts throw
                // InvalidCastException if it is not a BranchVariableCompare holding a
                // ConditionVariableCompare.
                foreach(VariableCompareCondition variableCompareConditions in ((ConditionVariableCompare)((BranchVariableCompare)ChildBranches[0]).Condition).VariableCompareConditions)
                {
                    // A space in a StartsWith or EndsWith value is rejected. The break ends the
                    // scan, so at most one error is cached per call.
                    if (((variableCompareConditions.Operator == eOperator.StartsWith) || (variableCompareConditions.Operator == eOperator.EndsWith)) && variableCompareConditions.ValueToEvaluate.Contains(" "))
                    {
                        CacheError(aMetadata, Resources.SpaceInEvaluationString);
                        break;
                    }

                    double parsed;
                    // Length needs a numeric value: "5" parses, but "five" fails TryParse and is
                    // reported.
                    if (variableCompareConditions.Operator == eOperator.Length && double.TryParse(variableCompareConditions.ValueToEvaluate, out parsed) == false)
                    {
                        CacheError(aMetadata, Resources.InvalidValueForLength);
                        break;
                    }
                }
            }


        }
    }
}
