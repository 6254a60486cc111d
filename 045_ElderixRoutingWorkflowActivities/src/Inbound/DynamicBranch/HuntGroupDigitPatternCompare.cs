  /*
   * Forces the "<<HuntGroup>>" media record variable onto every child branch's digit-pattern
   * condition, then hands off to the inherited condition evaluation.
   */
  using System.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    public class HuntGroupDigitPatternCompare : MediaRecordVariableDigitPatternCompareActivity
    {
        public HuntGroupDigitPatternCompare()
        {
        }

        protected override object EvaluateConditions(NativeActivityContext context)
        {
          // Each child must be a Branch with a ConditionDigitPattern, and a designer-set variable
          // name does not survive this loop.
          foreach(Activity activity in ChildBranches)
          {
            ((activity as Branch).Condition as ConditionDigitPattern).VariableToCompareAgainst = "<<HuntGroup>>";
          }          
          return base.EvaluateConditions(context);
          
        }
    }
}
