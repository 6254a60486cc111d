/*
 * Takes the agent's other party off hold through the voice action provider and waits for it to
 * finish. On any exception it logs the error and schedules the failure branch.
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
    public sealed class HandleRemoveHoldActivity : ReportableActivity
    {
        public HandleRemoveHoldActivity()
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
                Log(context, "Retrieving Agent's other party from HOLD...");
                // HOLD_CANCEL with 10000 mirrors the hold request in HandleHoldActivity; Wait
                // rethrows a failure wrapped in an AggregateException.
                voiceActionProvider.HoldCall(mediaRecord, HoldTypes.HOLD_CANCEL, 10000).Wait();
            }
            catch (Exception ex)
            {
                Log(context, ex, true);
                Log(context, Level.Error, "HandleRemoveHoldActivity failed - scheduling FailureBranch");
                // Nothing is scheduled on success; only a failed retrieval moves on to
                // FailureBranch.
                ScheduleNextAction(FailureBranch, context);
            }
        }
    }
}
