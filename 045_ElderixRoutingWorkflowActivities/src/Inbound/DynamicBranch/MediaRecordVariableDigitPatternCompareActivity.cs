  /*
   * Schedules a chosen child branch, first logging and reporting it when an IReportingProvider
   * extension is present. The reported value is the media record variable named by the branch's
   * ConditionDigitPattern, which the ANI, DNIS, HuntGroup and Redirect subclasses set in
   * EvaluateConditions.
   */
  using System.Activities;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    public class MediaRecordVariableDigitPatternCompareActivity : DynamicBranchActivity
    {
        public MediaRecordVariableDigitPatternCompareActivity()
        {
        }

        protected override ActivityInstance ScheduleNextActivity(Activity activity, NativeActivityContext context)
        {
            IReportingProvider reportingProvider = context.GetExtension<IReportingProvider>();
            // Without the extension nothing is logged or reported, but the branch is still
            // scheduled below.
            if (reportingProvider != null)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, Workflow.Common.LoggingTokens.GetRedirectToken(MediaRecord.Get(context)), "[{0}] - Condition branch result - Branch Name: {1} Condition Name: {2}",
                    new object[] { this, activity.DisplayName, DisplayName });
                // With the ANI subclass, this reads the string stored under "<<ANI>>" from the
                // media record.
                string variableToCompareAgainst = MediaRecord.Get(context).GetVariableData<string>(((activity as Base.Branch).Condition as ConditionDigitPattern).VariableToCompareAgainst);
                reportingProvider.ConditionBranchResult(context.WorkflowInstanceId, MediaRecord.Get(context), activity.DisplayName, ((Base.Branch)activity).SystemName, variableToCompareAgainst, false, DisplayName, SystemName);
                reportingProvider.SetConditionRepeat(MediaRecord.Get(context), ((Base.Branch)activity).DisplayName, ((Base.Branch)activity).SystemName);
            }
            // The callbacks hand control back to this activity when the child completes or faults.
            return context.ScheduleActivity(activity, new CompletionCallback(OnChildActivityCompleted), new FaultCallback(OnChildActivityFaulted));
        }

    }
}
