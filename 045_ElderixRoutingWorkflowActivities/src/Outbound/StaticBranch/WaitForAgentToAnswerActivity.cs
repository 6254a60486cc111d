/*
 * Waits asynchronously for the agent to answer on the current call, then continues the workflow.
 * BeginExecute passes the voice actions extension and the media record to PerformAction through a
 * delegate, and EndExecute schedules the default next action on success or FailureBranch on any
 * exception. GetBookmarkableChildren and Resume let a saved bookmark restart the activity, a child
 * branch, or the success or failure branch.
 */
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Elderix.Routing.Workflow.Activities.Outbound.StaticBranch
{
    public class WaitForAgentToAnswerActivity : ReportableActivity, IBookmarkIndex
    {
        /// <summary>
        /// Bound once in the constructor and never replaced, so BeginInvoke and EndInvoke always
        /// use the same delegate.
        /// </summary>
        private readonly Action<IVoiceActions, IMediaRecord> mPerformActionDelegate;

        public WaitForAgentToAnswerActivity()
        {
            IsAsync = true;
            mPerformActionDelegate = new Action<IVoiceActions, IMediaRecord>(PerformAction);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // The extension and media record are read here, while the context is valid, because
            // PerformAction runs outside this callback.
            return mPerformActionDelegate.BeginInvoke(context.GetExtension<IVoiceActions>(),
                                                        MediaRecord.Get<IMediaRecord>(context),
                                                        callback,
                                                        state);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception from WaitForAgentToAnswer, which sends control
                // to FailureBranch.
                mPerformActionDelegate.EndInvoke(result);
                // Success uses the base class's parameterless ScheduleNextAction, not a named
                // branch.
                ScheduleNextAction(context);
            }
            catch (Exception ex)
            {
                // On failure, FailureBranch is scheduled before the error is logged.
                ScheduleNextAction(FailureBranch, context);
                Log(context, ex, true);
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // This class declares its own Validate instead of overriding one, so validation runs
            // here, during metadata caching.
            Validate(metadata);
        }

        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            PerformValidate(aMetadata);
        }

        /// <summary>
        /// Empty by default, so nothing is checked unless a subclass overrides it.
        /// </summary>
        protected virtual void PerformValidate(NativeActivityMetadata aMetadata)
        {
        }

        private void PerformAction(IVoiceActions actions, IMediaRecord mediaRecord)
        {
            actions.WaitForAgentToAnswer(mediaRecord);
        }

        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            // Child branches come first; each branch handler is added only if it is not already in
            // the list, so every bookmarkable appears once.
            var children = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());

            if (SuccessBranch.Handler is IBookmarkable && !children.Contains(SuccessBranch.Handler as IBookmarkable))
            {
                children.Add(SuccessBranch.Handler as IBookmarkable);
            }
            if (FailureBranch.Handler is IBookmarkable && !children.Contains(FailureBranch.Handler as IBookmarkable))
            {
                children.Add(FailureBranch.Handler as IBookmarkable);
            }
            return children;
        }

        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // The activity's own bookmark starts the whole wait again through Execute.
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
                return;
            }
            // A bookmark the indexer does not recognise throws. A recognised one matching neither
            // a child nor a branch handler returns without scheduling anything.
            if (this[bookmark] != null)
            {
                IBookmarkable body = this[bookmark];
                if (ChildBranches.Contains(body as Activity))
                {
                    ScheduleNextActivity(body as Activity, context);
                    return;
                }
                if (this[bookmark] == SuccessBranch.Handler)
                {
                    ScheduleNextAction(SuccessBranch, context);
                    return;
                }
                if (this[bookmark] == FailureBranch.Handler)
                {
                    ScheduleNextAction(FailureBranch, context);
                    return;
                }
            }
            else
            {
                throw new InvalidOperationException($"Unable to Resume Bookmark");
            }
        }
    }
}
