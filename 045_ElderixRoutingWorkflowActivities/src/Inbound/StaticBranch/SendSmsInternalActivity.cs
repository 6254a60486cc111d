/*
 * An asynchronous routing activity configured with a sender, a destination and a message text.
 * When the workflow is built, CacheMetadata reports an error if the destination or the message is
 * empty. When it runs, BeginExecute passes the media record and the service-bus extension to
 * PerformAction on a delegate thread. EndExecute logs any exception rethrown by EndInvoke, and the
 * finally block always schedules the next action.
 */
using System;
using System.Activities;
using System.ComponentModel;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using MassTransit;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class SendSmsInternalActivity : RoutingActivity
    {
        private readonly Action<IMediaRecord, IServiceBus> mPerformActionDelegate;

        public SendSmsInternalActivity()
            : base()
        {
            IsAsync = true;
            mPerformActionDelegate = PerformAction;
        }

        [Browsable(true)]
        [GlobalizedProperty("From", Description = "Desc_SmsFrom", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Options")]
        public String From { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("Destination", Description = "Desc_SmsDestination", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Options")]
        public String Destination { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("Message", Description = "Desc_SmsMessage", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Options")]
        public String Message { get; set; }

        private void PerformAction(IMediaRecord mediaRecord, IServiceBus serviceBus)
        {
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // The media record and the bus extension are read from the context here, on the
            // workflow thread.
            return mPerformActionDelegate.BeginInvoke(MediaRecord.Get(context), context.GetExtension<IServiceBus>(), callback, state);
        }

        /// <summary>
        /// Every exception is caught, so this activity never faults the workflow. The next action
        /// is scheduled in every case.
        /// </summary>
        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                mPerformActionDelegate.EndInvoke(result);
            }
            catch (Exception exception)
            {
                Log(context, exception, true);
            }
            finally
            {
                ScheduleNextAction(context);
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            Validate(metadata);
        }

        /// <summary>
        /// Each empty required value adds its own error, so both can be reported at once.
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
