/*
 * Presses a DTMF digit string on the current call through the IVoiceActions extension.
 * BeginExecute runs PerformAction on a thread-pool thread through an asynchronous delegate
 * invocation. EndExecute waits for that call, then schedules the next action, or passes any
 * exception to Log. CacheMetadata validates the DTMF text, so an empty or malformed string is
 * reported as a metadata error.
 */
using System;
using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Extensions;
using jaltaRen.Framework.Common;
using System.ComponentModel;
using jaltaRen.Framework.Common.ExtensionMethods;
using Elderix.Routing.Workflow.Activities.Properties;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class PressDTMFActivity : RoutingActivity
    {
        private string mDTMF;
        /// <summary>
        /// The same delegate instance must be used for BeginInvoke and EndInvoke, so it is created
        /// once in the constructor.
        /// </summary>
        private readonly Action<IVoiceActions, IMediaRecord, string> mPerformActionDelegate;
        
        #region Input Properties
        [Browsable(true)]
        [GlobalizedProperty("GlobalizedProp_PressDTMF", Description = "Desc_DTMF", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("DTMF")]
        public string DTMF
        {
            get { return mDTMF; }
            set { Set(ref mDTMF, value, "DTMF"); }
        }

        #endregion

        #region Constructors

        public PressDTMFActivity()
        {
            IsAsync = true;
            // Starting empty means Validate reports DTMFBlank until a value is set.
            mDTMF = string.Empty;
            mPerformActionDelegate = PerformAction;
        }

        #endregion

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            Validate(metadata);
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // The extension, media record and DTMF value are all read here, while the context is
            // valid, and passed to the worker thread as arguments.
            return mPerformActionDelegate.BeginInvoke(context.GetExtension<IVoiceActions>(), MediaRecord.Get<IMediaRecord>(context), DTMF, callback, state);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke waits for PressDTMF and rethrows any exception it raised. In that case
                // ScheduleNextAction is skipped and the exception goes to Log.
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
            // A value that is not empty must pass IsValidPhoneNumberWithStarAndPound, otherwise
            // InvalidDTMF is cached. A null or empty value caches DTMFBlank.
            if (!string.IsNullOrEmpty(DTMF))
            {
                if (!DTMF.IsValidPhoneNumberWithStarAndPound())
                {
                    CacheError(aMetadata, Resources.InvalidDTMF);
                }
            }
            else if (string.IsNullOrEmpty(DTMF))
            {
                CacheError(aMetadata, Resources.DTMFBlank);
            }
        }

        private void PerformAction(IVoiceActions actions, IMediaRecord mediaRecord, string dtmf)
        {
            actions.PressDTMF(mediaRecord, dtmf);
        }
    }
}
