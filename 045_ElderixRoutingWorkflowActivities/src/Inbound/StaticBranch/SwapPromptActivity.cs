/*
 * Swaps one configured prompt for another on the current call, doing the swap off the workflow
 * thread. BeginExecute reads the voice-actions extension, both prompt IDs, the media record and
 * the timeout, then starts PerformAction through the delegate's BeginInvoke. EndExecute calls
 * EndInvoke, which waits for the swap and rethrows any exception it raised, and only then
 * schedules the next action. CacheMetadata checks that both prompts are set and exist in the
 * prompt lookup list.
 */
using System;
using System.Activities;
using System.ComponentModel;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class SwapPromptActivity : RoutingActivity
    {

        /// <summary>
        /// One delegate instance is kept so that EndInvoke is called on the same delegate that
        /// started the call.
        /// </summary>
        private readonly Action<IVoiceActions, Guid, Guid, IMediaRecord, int> mPerformActionDelegate;

        [Browsable(true)]
        [GlobalizedProperty("SourcePromptName", Description = "Desc_SourcePromptName", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 0)]
        [Category("Options")]
        public Guid SourcePrompt { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("TargetPromptName", Description = "Desc_TargetPromptName", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 0)]
        [Category("Options")]
        public Guid TargetPrompt { get; set; }

        public SwapPromptActivity()
        {
            mPerformActionDelegate = PerformAction;
            IsAsync = true;
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // The context is only read here, on the workflow thread; the background call receives
            // plain values.
            return mPerformActionDelegate.BeginInvoke(context.GetExtension<IVoiceActions>(), SourcePrompt, TargetPrompt, MediaRecord.Get(context), Timeout.Get(context), callback, state);
        }

        private void PerformAction(IVoiceActions promptSwapper, Guid sourcePromptId, Guid targetPromptId, IMediaRecord mediaRecord, int timeout)
        {
            promptSwapper.SwapPrompt(mediaRecord, sourcePromptId, targetPromptId);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            mPerformActionDelegate.EndInvoke(result);
            // This is reached only when EndInvoke returned without an exception, so a failed swap
            // never schedules the next action.
            ScheduleNextAction(context);
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            Validate(metadata);
        }

        /// <summary>
        /// A source error does not stop the target checks, so both errors can be reported together;
        /// an empty target returns before the lookup.
        /// </summary>
        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            if (SourcePrompt == Guid.Empty)
            {
                CacheError(aMetadata, Resources.ErrorSourcePromptNotConfigured);
            }
            else if (LookupManagerEx.GetLookupValueList<PromptCollection>().FindByID(SourcePrompt) == null)
            {
                CacheError(aMetadata, Resources.ErrorSourcePromptNotConfigured);
            }

            if (TargetPrompt == Guid.Empty)
            {
                CacheError(aMetadata, Resources.ErrorTargetPromptNotConfigured);
                return;
            }

            if (TargetPrompt != Guid.Empty && LookupManagerEx.GetLookupValueList<PromptCollection>().FindByID(TargetPrompt) == null)
            {
                CacheError(aMetadata, Resources.ErrorTargetPromptNotConfigured);
            }
        }

    }
}
