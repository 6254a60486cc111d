/*
 * Hangs up a call as an asynchronous workflow step and then closes the call out. BeginExecute
 * stores the interactive-actions extension in a field. It then starts PerformAction on a cached
 * delegate, which calls HangUp away from the workflow thread. EndExecute collects that outcome,
 * reports the end of the workflow, publishes a termination message and moves on to the next
 * action. Any exception on that path aborts the workflow instance. Subclasses keep the hang-up and
 * change what happens after EndExecute.
 */
using System;
using System.Activities;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Server.Messaging.Media;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public abstract class EndHandleActivity : RoutingActivity
    {
        /// <summary>
        /// Created once in the constructor, so the same delegate instance starts the call in
        /// BeginExecute and ends it in EndExecute.
        /// </summary>
        private readonly Action<IMediaRecord, int> mPerformActionDelegate;
        private IInteractiveActions _mActions;

        public EndHandleActivity()
        {
            mPerformActionDelegate = PerformAction;
            IsAsync = true;
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // This must be assigned before BeginInvoke, because PerformAction reads the field on
            // the worker thread.
            _mActions = context.GetExtension<IInteractiveActions>();
            TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), string.Empty);
            return mPerformActionDelegate.BeginInvoke(MediaRecord.Get(context), Timeout.Get(context), callback, state);
        }

        private void PerformAction(IMediaRecord mediaRecord, int timeout)
        {
            _mActions.HangUp(mediaRecord, timeout);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                //Resolve IAsyncResult back into a Result
                mPerformActionDelegate.EndInvoke(result);
                // Reporting and publishing are each skipped when the matching extension is not
                // registered with the workflow.
                IReportingProvider reportingProvider = context.GetExtension<IReportingProvider>();
                if (reportingProvider != null)
                {
                    reportingProvider.WorkflowEnded(MediaRecord.Get(context));
                    reportingProvider.SubmitAllConditionsOnWorkflowHangUp(context.WorkflowInstanceId, MediaRecord.Get(context));
                }

                // Publish Hangup
                var serviceBus = context.GetExtension<MassTransit.IServiceBus>();
                if (serviceBus != null)
                {
                    // The call identifier is read from the media record variable
                    // "<<GlobalCallId>>", and the message is stamped with the local time at which
                    // the hang-up completed.
                    string globalCallId = MediaRecord.Get(context).GetVariableData<string>("<<GlobalCallId>>");
                    serviceBus.Publish(new MediaTerminated(globalCallId, MediaTerminationReason.Normal, DateTimeOffset.Now));
                }

                ScheduleNextAction(context);
            }
            catch (TimeoutException caught)
            {
                // Time-outs and caller hang-ups are only traced as warnings. Provider failures and
                // all other exceptions also go through Log. Every catch branch aborts the
                // instance.
                TraceHelper.ConversationLog(this, jaltaRen.Framework.Common.Logging.Level.warning, MediaRecord.Get(context), " {0} - Activity Timed out.", this);
                context.Abort(caught);
            }
            catch (MediaProviderCallAbandonedException caught)
            {
                TraceHelper.ConversationLog(this, jaltaRen.Framework.Common.Logging.Level.warning, MediaRecord.Get(context), " {0} - Caller hang up.", this);
                context.Abort(caught);
            }
            catch (MediaProviderFailureException caught)
            {
                TraceHelper.ConversationLog(this, jaltaRen.Framework.Common.Logging.Level.error, MediaRecord.Get(context), " {0} - MediaProviderFailureException", this);
                Log(context, caught, true);
                context.Abort(caught);
            }
            catch (Exception caught)
            {
                Log(context, caught, true);
                context.Abort(caught);
            }
        }
    }
}
