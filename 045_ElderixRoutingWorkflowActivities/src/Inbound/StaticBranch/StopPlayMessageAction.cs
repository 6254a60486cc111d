/*
 * Stops the prompt playing on the current call, using the voice-actions extension on a delegate
 * thread, and then schedules the next action. A media-provider failure during the stop is logged
 * on the worker and does not reach the workflow. An abandoned-call exception rethrown by EndInvoke
 * is logged in EndExecute.
 */
using System;
using System.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class StopPlayMessageAction : RoutingActivity
    {
        private Action<IVoiceActions, IMediaRecord> PerformActionDelegate;

        public StopPlayMessageAction()
            : base()
        {
            IsAsync = true;
            PerformActionDelegate = PerformAction;
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // The voice extension and the media record are resolved on the workflow thread before
            // the worker starts.
            return PerformActionDelegate.BeginInvoke(context.GetExtension<IVoiceActions>(), MediaRecord.Get(context), callback, state);
        }

        protected void PerformAction(IVoiceActions voiceMediaProvider, IMediaRecord mediaRecord)
        {
            try
            {
                voiceMediaProvider.StopPrompt(mediaRecord, -1);
            }
            catch (MediaProviderFailureException ex)
            {
                // The failure is logged and not rethrown.
                VwmLogWrapper.Log(this, ex, mediaRecord, true);
            }
        }

        /// <summary>
        /// Other exception types leave EndExecute before ScheduleNextAction runs.
        /// </summary>
        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                PerformActionDelegate.EndInvoke(result);
            }
            catch (MediaProviderCallAbandonedException exception)
            {
                Log(context, exception, true);
            }
            ScheduleNextAction(context);
        }
    }
}
