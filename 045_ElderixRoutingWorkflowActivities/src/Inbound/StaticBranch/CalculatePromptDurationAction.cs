/*
 * Works out how long a prompt takes to play without blocking the workflow thread, and writes the
 * result to PromptDuration. BeginExecute gathers the voice-actions extension, the media record and
 * the prompt id, then runs CalculateDuration through an asynchronous delegate call. EndExecute
 * collects the return value, sets the output and schedules the next action. A media provider
 * failure gives a duration of 0 rather than an error.
 */
using System;
using System.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class CalculatePromptDurationAction : RoutingActivity
    {

        private int mPromptDuration;
        /// <summary>
        /// Delegates are created once in the constructor, so EndInvoke is called on the same
        /// delegate instance whose BeginInvoke started the work, as the delegate async pattern
        /// requires.
        /// </summary>
        private Action<IVoiceActions, IMediaRecord, Guid> mPerformActionDelegate;
        private Func<IVoiceActions, IMediaRecord, Guid, int> mCalculateDurationDelegate;

        public InArgument<Guid> PromptRefID { get; set; }
        public OutArgument<int> PromptDuration { get; set; }


        public CalculatePromptDurationAction()
        {
            this.IsAsync = true;
            PromptDuration = new OutArgument<int>();
            mPerformActionDelegate = PerformAction;
            mCalculateDurationDelegate = CalculateDuration;
        }

        /// <summary>
        /// Declares both arguments to the runtime; workflow arguments can be read or set through
        /// the context only once they are bound and added here.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            RuntimeArgument PromptRefRuntimeArgument = new RuntimeArgument("PromptRefID", typeof(Guid), ArgumentDirection.In);
            RuntimeArgument PromptDurationRuntimeArgument = new RuntimeArgument("PromptDuration", typeof(int), ArgumentDirection.Out);

            metadata.Bind(this.PromptRefID, PromptRefRuntimeArgument);
            metadata.Bind(this.PromptDuration, PromptDurationRuntimeArgument);

            metadata.AddArgument(PromptRefRuntimeArgument);
            metadata.AddArgument(PromptDurationRuntimeArgument);

        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // Context values are read here, on the workflow thread; the delegate then runs on a
            // thread-pool thread with plain values.
            return mCalculateDurationDelegate.BeginInvoke(context.GetExtension<IVoiceActions>(), MediaRecord.Get(context), PromptRefID.Get(context), callback, state);
        }


        /// <summary>
        /// Synchronous form of the calculation that stores the result in mPromptDuration instead of
        /// returning it.
        /// </summary>
        protected void PerformAction(IVoiceActions voiceMediaProvider, IMediaRecord mediaRecord, Guid fileId)
        {
            mPromptDuration = CalculateDuration(voiceMediaProvider, mediaRecord, fileId);
        }

        private int CalculateDuration(IVoiceActions voiceMediaProvider, IMediaRecord mediaRecord, Guid fileId)
        {
            int promptDuration = 0;
            try
            {
                promptDuration = voiceMediaProvider.CalculatePromptDuration(mediaRecord, fileId, false);

                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord),
                    "CalculatePromptDuration [added to NoDigitTimeout] - Duration: [{0}] - PromptID: [{1}]", promptDuration, fileId);
            }
            catch (MediaProviderFailureException ex)
            {
                // A MediaProviderFailureException is logged and swallowed, so the method returns
                // 0.
                VwmLogWrapper.Log(this, LoggingTokens.GetRedirectToken(mediaRecord), ex, mediaRecord, true);
            }
            return promptDuration;
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception from CalculateDuration; an abandoned call is
                // logged and PromptDuration is left unset.
                int promptDuration = mCalculateDurationDelegate.EndInvoke(result);
                PromptDuration.Set(context, promptDuration);
            }
            catch (MediaProviderCallAbandonedException ex)
            {
                Log(context, ex, true);
            }
            
            // Sits after the try block, so the next action is scheduled both on success and after
            // an abandoned call.
            ScheduleNextAction(context);
        }
    }
}
