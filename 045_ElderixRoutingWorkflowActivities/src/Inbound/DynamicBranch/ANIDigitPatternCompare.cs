  /*
   * Forces the "<<ANI>>" media record variable onto every child branch's digit-pattern condition,
   * then defers to the inherited condition evaluation.
   */
  using System.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    public class ANIDigitPatternCompare : MediaRecordVariableDigitPatternCompareActivity
    {
        public ANIDigitPatternCompare()
        {
        }

        protected override object EvaluateConditions(NativeActivityContext context)
        {
          // Each child must be a Branch with a ConditionDigitPattern, and any variable name
          // configured on it is overwritten.
          foreach(Activity activity in ChildBranches)
          {
            ((activity as Branch).Condition as ConditionDigitPattern).VariableToCompareAgainst = "<<ANI>>";
          }          
          return base.EvaluateConditions(context);
          
        }

    }
}
