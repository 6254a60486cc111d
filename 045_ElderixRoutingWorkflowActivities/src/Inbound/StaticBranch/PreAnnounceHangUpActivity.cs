/*
 * Performs the hang-up asynchronously in the same way as EndHandleActivity, but both the hang-up
 * and the termination depend on the type of the interactive-actions extension. BeginExecute stores
 * the extension and starts PerformAction on a delegate. EndExecute collects the outcome and
 * schedules a TerminateWorkflow child whose reason is carried through ReasonVariable. Failures are
 * traced, logged and abort the instance.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using Elderix.Routing.Common;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    /// <summary>
    /// Hangs up, then terminates the workflow, but only when the interactive actions are
    /// IElderixActions; it neither reports nor publishes.
    /// </summary>
    public class PreAnnounceHangUpActivity : RoutingActivity
    {
        /// <summary>
        /// Created once in the constructor, so BeginExecute and EndExecute work on the same
        /// delegate instance.
        /// </summary>
        private readonly Action<IMediaRecord, int> mPerformActionDelegate;
        private IInteractiveActions _mActions;
        private Variable<string> ReasonVariable { get; set; }
        private Activity InnerTerminate { get; set; }
        public string Reason { get; set; }

        public PreAnnounceHangUpActivity()
        {
            mPerformActionDelegate = PerformAction;
            IsAsync = true;
            ReasonVariable = new Variable<string>();
            Reason = CommonHelper.HangUpReason;
            InnerTerminate = new TerminateWorkflow {Reason = new InArgument<string>(ReasonVariable)};
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback,
            object state)
        {
            // Must be assigned before BeginInvoke, because PerformAction reads this field on the
            // worker thread.
            _mActions = context.GetExtension<IInteractiveActions>();
            TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), string.Empty);
            return mPerformActionDelegate.BeginInvoke(MediaRecord.Get(context), Timeout.Get(context), callback, state);
        }

        private void PerformAction(IMediaRecord mediaRecord, int timeout)
        {
            // With any other kind of actions object, including a null one, the delegate does
            // nothing and completes at once.
            if (_mActions is IElderixActions)
            {
                _mActions.HangUp(mediaRecord, timeout);
            }
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                //Resolve IAsyncResult back into a Result
                mPerformActionDelegate.EndInvoke(result);
                // The extension is fetched from the context again instead of relying on the field
                // set in BeginExecute. The same type check then decides whether the workflow
                // terminates.
                _mActions = context.GetExtension<IInteractiveActions>();
                if (_mActions is IElderixActions)
                {
                    // Sets the reason before scheduling, because the terminate child reads it from
                    // this variable. When the type check fails, no child is scheduled here.
                    ReasonVariable.Set(context, Reason);
                    context.ScheduleActivity(InnerTerminate);
                }
            }
            catch (TimeoutException caught)
            {
                // Time-outs and caller hang-ups are only traced as warnings. Provider failures and
                // all other exceptions also go through Log. Every catch branch aborts the
                // instance.
                TraceHelper.ConversationLog(this, jaltaRen.Framework.Common.Logging.Level.warning,
                    MediaRecord.Get(context), " {0} - Activity Timed out.", this);
                context.Abort(caught);
            }
            catch (MediaProviderCallAbandonedException caught)
            {
                TraceHelper.ConversationLog(this, jaltaRen.Framework.Common.Logging.Level.warning,
                    MediaRecord.Get(context), " {0} - Caller hang up.", this);
                context.Abort(caught);
            }
            catch (MediaProviderFailureException caught)
            {
                TraceHelper.ConversationLog(this, jaltaRen.Framework.Common.Logging.Level.error,
                    MediaRecord.Get(context), " {0} - MediaProviderFailureException", this);
                Log(context, caught, true);
                context.Abort(caught);
            }
            catch (Exception caught)
            {
                Log(context, caught, true);
                context.Abort(caught);
            }
        }

        /// <summary>
        /// Registers the variable and the terminate child so EndExecute may set and schedule them.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            metadata.AddImplementationVariable(ReasonVariable);
            metadata.AddImplementationChild(InnerTerminate);
        }
    }
}
