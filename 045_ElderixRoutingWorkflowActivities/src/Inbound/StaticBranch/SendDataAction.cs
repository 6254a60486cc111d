/*
 * Hands the Message string to IInteractiveActions.SendData without blocking the workflow thread.
 * BeginExecute fetches the extension, logs the message and timeout, and starts PerformAction
 * through the delegate's BeginInvoke. EndExecute collects the outcome and then schedules the next
 * action. A caller abandonment or a media failure aborts the workflow instance. Any other
 * exception is logged, and the workflow is neither aborted nor moved on.
 */
using System;
using System.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public sealed class SendDataAction : RoutingActivity
    {
        /// <summary>
        /// The delegate is created once in the constructor, so the instance that BeginInvoke starts
        /// is the same one whose EndInvoke collects the IAsyncResult.
        /// </summary>
        readonly Action<IMediaRecord, string, int> mPerformActionDelegate;

        #region Properties

        public InArgument<string> Message { get; set; }


        #endregion Properties

        #region Contstructor

        public SendDataAction()
        {
            IsAsync = true;
            mPerformActionDelegate = PerformAction;
        }

        #endregion Contstructor

        #region Protected Methods

        /// <summary>
        /// Registers Message as an In string argument named "Message" so that Message.Get(context)
        /// resolves at run time. The base call runs first, so whatever the base class registers is
        /// kept.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            var msgArg = new RuntimeArgument("Message", typeof(string), ArgumentDirection.In);
            metadata.Bind(Message, msgArg);
            metadata.AddArgument(msgArg);
        }

        #endregion Protected Methods

        #region Overridden Methods
        #region ActivityAction Members

        /// <summary>
        /// Set by BeginExecute and read by PerformAction on the delegate's thread, because the
        /// delegate signature carries only the record, message and timeout. Each execution
        /// overwrites it.
        /// </summary>
        IInteractiveActions _mActions;

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            _mActions = context.GetExtension<IInteractiveActions>();
            // For example, the message "hi" with a timeout of 30 gives the text "Message [hi]
            // Timeout [30]".
            var msg = string.Format("Message [{0}] Timeout [{1}]", Message.Get(context), Timeout.Get(context));
            TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), msg);
            TraceHelper.ConversationLog(this, Level.Information, MediaRecord.Get(context), msg);
            // All argument values are read here on the workflow thread, because the context is
            // only valid during this call and cannot be used from the delegate's thread.
            return mPerformActionDelegate.BeginInvoke(MediaRecord.Get(context), Message.Get(context), Timeout.Get(context), callback, state);
        }

        void PerformAction(IMediaRecord mediaRecord, string message, int timeout)
        {
            _mActions.SendData(mediaRecord, message, timeout);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception raised by SendData, so the handlers below see
                // failures from the worker thread.
                mPerformActionDelegate.EndInvoke(result);
                ScheduleNextAction(context);
            }
            catch (MediaProviderCallAbandonedException mediaException)
            {
                TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), "Caller Abandoned");
                TraceHelper.ConversationLog(this, Level.Warning, MediaRecord.Get(context), "Caller Abandoned");
                // Aborting with the media exception ends the workflow instance instead of
                // scheduling the next action.
                context.Abort(mediaException);
            }
            catch (MediaProviderFailureException mediaException)
            {
                TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), "Media Failure");
                TraceHelper.ConversationLog(this, Level.Warning, MediaRecord.Get(context), "Media Failure");
                context.Abort(mediaException);
            }
            catch (Exception ex)
            {
                // if we aren't here by virtue of a call being abandoned, 
                // then floogle it up as an activity failure
                TraceHelper.DbTraceError(this, context, MediaRecord.Get(context), ex);
                // On this path the next action is not scheduled and the instance is not aborted.
                TraceHelper.ConversationLog(this, MediaRecord.Get(context), ex, true);
            }
        }

        #endregion ActivityAction Members
        #endregion Overridden Methods
    }
}
