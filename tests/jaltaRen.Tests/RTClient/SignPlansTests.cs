using System;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.RTClient.Interop.WallboardAdapter;
using Xunit;

namespace jaltaRen.Tests.RTClient
{
    /// <summary>
    /// The wallboard adapter turns the configuration's sign plan rows into the plans its COM clients walk:
    /// each decision's comparison comes from the evaluation lookup row, and a decision with none compares
    /// greater-or-equal.
    /// </summary>
    public class SignPlansTests
    {
        [Fact]
        public void A_plan_row_becomes_a_sign_plan_with_its_decisions_comparisons()
        {
            var ds = new DSWallboard();
            ds.EnforceConstraints = false;
            var less = ds.tblLookup_WallSignEvaluationType.NewtblLookup_WallSignEvaluationTypeRow();
            less.Pkey = (int)EvaluationType.EvaluateLessThan;
            less.DisplayValue = "<";
            ds.tblLookup_WallSignEvaluationType.AddtblLookup_WallSignEvaluationTypeRow(less);
            var plan = ds.tblWallBoarder_Plan.NewtblWallBoarder_PlanRow();
            plan.Pkey = Guid.NewGuid();
            plan.Name = "Lobby";
            plan.FKSignGroup = Guid.NewGuid();
            foreach (var n in new[] { "1", "2", "3", "4" })
            {
                plan["Decision" + n + "Active"] = true;
                plan["Decision" + n + "Beep"] = false;
                plan["Decision" + n + "Threshold"] = 5;
            }
            foreach (var n in new[] { "1", "2", "3" })
                plan["ScheduledMessage" + n + "Active"] = false;
            plan.FKDecision1Evaluation = less.Pkey;
            ds.tblWallBoarder_Plan.AddtblWallBoarder_PlanRow(plan);

            ISignPlans plans = new SignPlans(new[] { plan });
            ISignPlan signPlan = plans.Item(plan.Pkey.ToString());

            Assert.Equal(EvaluationType.EvaluateLessThan, signPlan.Decision1Evaluation);
            Assert.Equal(EvaluationType.EvaluateGreaterThanEqual, signPlan.Decision2Evaluation);
            Assert.Equal(5, signPlan.Decision2EvaluateTo);
            Assert.Equal(Guid.Empty.ToString(), signPlan.BusinessHoursSchedulePKey);
            Assert.True(plans.NextSignPlan());
            Assert.False(plans.NextSignPlan());
        }
    }
}
