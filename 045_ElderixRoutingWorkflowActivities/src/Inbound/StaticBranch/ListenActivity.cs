/*
 * Makes the caller's voice session listen for a period of silence. BeginExecute runs PerformAction
 * on a delegate asynchronously, passing the voice-actions extension, the media record and
 * SilenceDuration. EndExecute then waits for it and schedules the next action. A failure inside
 * PerformAction resurfaces at EndInvoke, gets logged, and leaves the next action unscheduled. The
 * duration defaults to five seconds and must be positive to pass validation.
 */
using System;
using System.Activities;
using System.ComponentModel;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Base;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class ListenActivity : RoutingActivity
    {
        /// <summary>
        /// The same delegate instance is needed for both BeginInvoke and EndInvoke, so it is
        /// created once in the constructor and kept.
        /// </summary>
        private readonly Action<IVoiceActions, IMediaRecord, TimeSpan> mPerformActionDelegate;
        private TimeSpan mSilenceDuration;

        /// <summary>
        /// Amount of time to listen for silence
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("Silence Duration (Secs)",Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_SilenceDuration")]
        [Category("Silence")]
        public TimeSpan SilenceDuration { get { return mSilenceDuration; } set { this.Set(ref mSilenceDuration, value, "SilenceDuration"); } }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ListenActivity()
        {
            IsAsync = true;
            mSilenceDuration = TimeSpan.FromSeconds(5);
            mPerformActionDelegate = PerformAction;
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            return mPerformActionDelegate.BeginInvoke(context.GetExtension<IVoiceActions>(), MediaRecord.Get(context), SilenceDuration, callback, state);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception from PerformAction, which skips
                // ScheduleNextAction and lands in the catch.
                mPerformActionDelegate.EndInvoke(result);
                ScheduleNextAction(context);
            }
            catch (Exception ex)
            {
                Log(context, ex, true);

            }
        }

        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            // Rejects zero and negative durations at design time.
            if (SilenceDuration.TotalSeconds <= 0)
            {
                CacheError(aMetadata, "Duration Must be greater than 0.");
            }
        }

        private void PerformAction(IVoiceActions actions, IMediaRecord mediaRecord, TimeSpan silenceDuration)
        {
            // Whole seconds are used: Convert.ToInt32 rounds to the nearest integer, with halves
            // going to even, so 3.7 s becomes 4 and 2.5 s becomes 2. A non-positive duration falls
            // back to 5.
            actions.ListenForSilence(mediaRecord, silenceDuration > TimeSpan.Zero ? Convert.ToInt32(silenceDuration.TotalSeconds) : 5);
        }
    }
}
