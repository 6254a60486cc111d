/*
 * Runs a subclass's begin/end asynchronous operation inside a workflow activity by parking the
 * activity on a bookmark until the operation finishes. Execute creates the bookmark and calls
 * BeginExecute. On synchronous completion it removes the bookmark and calls EndExecute at once.
 * Otherwise the completion callback resumes the bookmark through the BookmarkResumptionHelper
 * extension, and BookmarkResumptionCallback calls EndExecute on the workflow thread. There it
 * sorts failures into terminate, rethrow, or log-and-continue.
 */
using System;
using System.Activities;
using System.Activities.Hosting;
using System.Collections.Generic;
using System.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Action = System.Action;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public abstract class AsyncNativeActivity : NativeActivity
    {
        #region Properties

        /// <summary>
        /// The timeout that governs how long the asynchronous function has to 
        /// complete, before it will abort
        /// </summary>
        [AttributeProvider("ITimeout", "Timeout")]
        public virtual InArgument<int> Timeout { get; set; }

        /// <summary>
        /// Must be true because Execute leaves a blocking bookmark pending, which the workflow
        /// runtime rejects for activities that cannot induce idle.
        /// </summary>
        protected override bool CanInduceIdle
        {
            get { return true; }
        }

        /// <summary>
        /// Holds the pending bookmark per activity instance; the Variable itself is created in
        /// CacheMetadata, so it is null until metadata has been cached.
        /// </summary>
        private Variable<Bookmark> Bookmark { get; set; }
        private Variable<string> ReasonVariable { get; set; }
        private Activity InnerTerminate { get; set; }

        /// <summary>
        /// Execute does nothing unless this is true, so a subclass that leaves it false completes
        /// without BeginExecute ever being called.
        /// </summary>
        protected bool IsAsync { get; set; }
        #endregion

        #region CTORs

        public AsyncNativeActivity()
        {
            // Default is the literal 10000; the shown code stores it but never reads it.
            this.Timeout = new InArgument<int>(10000);

            this.ReasonVariable = new Variable<string>();
            // The inner TerminateWorkflow reads its Reason from ReasonVariable, so
            // TerminateWorkflow must set that variable before scheduling this child.
            this.InnerTerminate = new System.Activities.Statements.TerminateWorkflow { Reason = new InArgument<string>(this.ReasonVariable) };
        }

        #endregion

        #region Abstract Members
        protected abstract IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state);
        protected abstract void EndExecute(NativeActivityContext context, IAsyncResult result);


        public abstract Token GetLoggingToken(ActivityContext context);
        public abstract IMediaRecord GetMediaRecord(ActivityContext context);
        #endregion

        #region Overrides

        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                // If this method call is to start an asynchronous activity...
                if (IsAsync)
                {
                    // Create a new bookmark for this 'instance'
                    var timeoutBookmark = context.CreateBookmark(BookmarkResumptionCallback);

                    Bookmark.Set(context, timeoutBookmark);

                    var bookmarkHelper = context.GetExtension<BookmarkResumptionHelper>();

                    // The closure captures this instance's bookmark and the helper and travels as
                    // the async state, so the completion callback resumes exactly the bookmark
                    // created here.
                    Action<IAsyncResult> completeRoutine = result => bookmarkHelper.ResumeBookmark(timeoutBookmark, result);

                    var asyncResult = BeginExecute(context, AsyncCompletionCallback, completeRoutine);

                    // A null result or synchronous completion means no callback-driven resume will
                    // happen, so the bookmark is dropped and EndExecute runs inline with that
                    // result.
                    if (asyncResult == null || asyncResult.CompletedSynchronously)
                    {
                        context.RemoveBookmark(timeoutBookmark);

                        EndExecute(context, asyncResult);
                    }
                }
            }
            catch (Exception arExc)
            {
                // Failures while starting are logged instead of rethrown, so the activity does not
                // fault here; a pending bookmark is removed so the workflow does not wait on it.
                this.Log(context, arExc);

                var pendingBookmark = Bookmark.Get(context);
                if (pendingBookmark != null)
                {
                    context.RemoveBookmark(pendingBookmark);
                }
            }
        }

        private void AsyncCompletionCallback(IAsyncResult asyncResult)
        {
            // Execute has already finished synchronous results and removed their bookmark, so
            // resuming here would target a bookmark that no longer exists.
            if (asyncResult.CompletedSynchronously) return; // No need to do anything...

            var completeRoutine = asyncResult.AsyncState as Action<IAsyncResult>;
            // Resumption blocks this callback's thread until the workflow instance has accepted
            // the bookmark resume.
            completeRoutine(asyncResult);
        }

        protected void TerminateWorkflow(NativeActivityContext context, string reason)
        {
            // Children are cancelled before the terminate child is scheduled, so no other child
            // work runs alongside termination.
            context.CancelChildren();

            context.SetValue(ReasonVariable, reason);
            context.ScheduleActivity(InnerTerminate);
        }

        private void BookmarkResumptionCallback(NativeActivityContext context, Bookmark bookmark, object value)
        {
            try
            {
                var asyncResult = value as IAsyncResult;
                // Runs on the workflow thread after ResumeBookmark; value is the IAsyncResult that
                // the completion routine passed in.
                EndExecute(context, asyncResult);
            }
            catch (Exception exc)
            {
                // A bare exception or one wrapped as the InnerException of an AggregateException
                // both count; this case ends the whole workflow instead of faulting the activity.
                if (exc is MediaProviderInvalidCallSessionException || (exc is AggregateException && exc.InnerException is MediaProviderInvalidCallSessionException))
                {
                    Log(context, Level.INFO, "Invalid Call Session exception detected. Terminating Workflow...");
                    TerminateWorkflow(context, exc.Message);
                    return;
                }
                if (exc is SpeechRecognitionFailureException || (exc is AggregateException && exc.InnerException is SpeechRecognitionFailureException))
                {
                    Log(context, Level.INFO, "Speech Recognition Failure exception detected. Rethrowing exception.");
                    throw;
                }
                if (exc is GoToParentWorkflowException)
                {
                    Log(context, Level.DEBUG, "Parent Workflow Bookmark exception detected. Rethrowing exception.");
                    throw;
                }
                // Every other exception is logged and swallowed, so the activity completes
                // normally after a failed EndExecute.
                this.Log(context, exc);
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Registering the variable and the terminate child here is what allows
            // TerminateWorkflow to set the variable and schedule the child at run time.
            metadata.AddImplementationVariable(this.ReasonVariable);
            metadata.AddImplementationChild(this.InnerTerminate);

            this.Bookmark = new Variable<Bookmark>();
            metadata.AddImplementationVariable(this.Bookmark);

            // The default provider supplies a helper when the host adds none, so GetExtension in
            // Execute finds an instance.
            metadata.RequireExtension<BookmarkResumptionHelper>();
            metadata.AddDefaultExtensionProvider(() => new BookmarkResumptionHelper());
        }
        #endregion

        #region Virtual Methods
        public virtual void Log(ActivityContext context, Level level, string message)
        {
            // For example, Id "1.5" of type Foo named "Play" logging "done" yields "<1.5|Foo>
            // [Play] - done".
            Logger.Log(level, GetLoggingToken(context), string.Format("<{0}|{1}> [{2}] - {3}", 
                this.Id, this.GetType().Name, this.DisplayName, message));
        }

        public virtual void Log(ActivityContext context, string message)
        {
            this.Log(context, Level.DEBUG, message);
        }

        public virtual void Log(ActivityContext context, Exception exception, bool logException = true)
        {
            // Both the token and the media record come from the subclass's abstract overrides, so
            // those must work even while an exception is being handled.
            VwmLogWrapper.Log(this, this.GetLoggingToken(context), exception, this.GetMediaRecord(context), logException);
        }
        #endregion
    }

    public class BookmarkResumptionHelper : IWorkflowInstanceExtension
    {
        private WorkflowInstanceProxy instance;

        /// <summary>
        /// BeginResumeBookmark is immediately ended with EndResumeBookmark, so the caller blocks
        /// until the resume completes; SetInstance must have run first.
        /// </summary>
        public void ResumeBookmark(Bookmark bookmark, object value)
        {
            instance.EndResumeBookmark(
                instance.BeginResumeBookmark(
                bookmark,
                value,
                null, null));
        }

        IEnumerable<object> IWorkflowInstanceExtension.GetAdditionalExtensions()
        {
            yield break;
        }

        /// <summary>
        /// The workflow runtime calls this when it attaches the extension, supplying the proxy that
        /// ResumeBookmark uses.
        /// </summary>
        void IWorkflowInstanceExtension.SetInstance(WorkflowInstanceProxy instance)
        {
            this.instance = instance;
        }
    }
}
