/*
 * Puts the party on the other side of the agent's call on hold and blocks until the voice action
 * provider finishes, moving to the failure branch if the hold throws.
 */
using System;
using System.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    public sealed class HandleHoldActivity : ReportableActivity
    {
        public HandleHoldActivity()
            : base()
        {
        }

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);
            var mediaRecord = MediaRecord.Get(context);
            var voiceActionProvider = context.GetExtension<IVoiceActions>();

            try
            {
                Log(context, "Placing Agent's other party on HOLD...");
                // Wait blocks until the hold task ends; a faulted task rethrows here wrapped in an
                // AggregateException.
                voiceActionProvider.HoldCall(mediaRecord, HoldTypes.HOLD, 10000).Wait();
            }
            catch (Exception ex)
            {
                Log(context, ex, true);
                Log(context, Level.Error, "HOLD Agent failed - scheduling FailureBranch");
                // Only the failure path schedules a branch; a successful hold schedules nothing
                // from this method.
                ScheduleNextAction(FailureBranch, context);
            }
        }
    }
}
