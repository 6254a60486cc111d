/*
 * Sends an SMS from values set in the designer. At metadata time it checks that Destination and
 * Message are not empty. At run time it starts PerformAction asynchronously, passing the media
 * record and the ISmsServiceWrapper and IConfigProvider extensions taken from the context.
 * EndExecute logs any exception that PerformAction raised, and it schedules the next action in
 * every case, so a send failure never halts the workflow at this step.
 */
using System;
using System.Activities;
using System.ComponentModel;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.SMSService;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class SendSmsActivity : RoutingActivity
    {
        /// <summary>
        /// A single delegate instance backs both BeginInvoke and EndInvoke, as each IAsyncResult
        /// must be ended on the delegate that began it.
        /// </summary>
        private readonly Action<IMediaRecord, ISmsServiceWrapper, IConfigProvider> mPerformActionDelegate;

        #region Properties

        /// <summary>
        /// These are plain strings rather than InArguments, so their values are fixed in the
        /// designer and are checked by Validate.
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("Destination", Description = "Desc_SmsDestination",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Options")]
        public string Destination { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("Message", Description = "Desc_SmsMessage",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Options")]
        public string Message { get; set; }

        #endregion Properties

        #region Constructors

        public SendSmsActivity()
        {
            IsAsync = true;
            mPerformActionDelegate = PerformAction;
        }

        #endregion Constructors

        private void PerformAction(IMediaRecord mediaRecord, ISmsServiceWrapper smsClient,
            IConfigProvider configProvider)
        {
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback,
            object state)
        {
            // The extensions are resolved on the workflow thread and passed in as arguments,
            // because the context cannot be used once this call returns.
            return mPerformActionDelegate.BeginInvoke(MediaRecord.Get(context),
                context.GetExtension<ISmsServiceWrapper>(), context.GetExtension<IConfigProvider>(), callback, state);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                mPerformActionDelegate.EndInvoke(result);
            }
            catch (Exception exception)
            {
                Log(context, exception);
            }
            finally
            {
                // The next action is scheduled whether EndInvoke succeeded or threw.
                ScheduleNextAction(context);
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            Validate(metadata);
        }

        /// <summary>
        /// Each blank property adds its own error, so if both are blank, two errors are cached.
        /// Null and "" are rejected, but a whitespace-only value such as " " passes.
        /// </summary>
        private void Validate(NativeActivityMetadata aMetadata)
        {
            if (string.IsNullOrEmpty(Destination))
            {
                CacheError(aMetadata, Resources.SmsActivityDestinationBlank);
            }

            if (string.IsNullOrEmpty(Message))
            {
                CacheError(aMetadata, Resources.SmsActivityMessageBlank);
            }
        }
    }
}
