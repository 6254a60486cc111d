/*
 * Runs a subroutine against the call's media record and then routes the workflow according to how
 * that call ended. BeginExecute registers this activity's bookmark index and starts PerformAction
 * on a delegate. EndExecute then picks a branch: on success it schedules the next action, and a
 * port-unavailable exception goes to NoPortAvailableBranch. An abandoned call is only logged, and
 * any other exception is logged and sent to FailureBranch. Resume reruns the activity for its own
 * bookmark, or schedules the child branch or handler that the bookmark maps to.
 */
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Media;

using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.ComponentModel;
using System.Activities.Validation;

namespace Elderix.Routing.Workflow.Activities.Inqueue
{
    public class ConnectToCallerActivity : ReportableActivity, IBookmarkIndex, IBookmarkable
    {
        [Browsable(false)]
        public Guid SubroutineRefID { get; set; }

        [GlobalizedProperty("SubroutineName", Description = "Desc_SubroutineName", Table = @"Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Activity")]
        [Browsable(true)]
        public string SubroutineName
        {
            // The getter ignores mSubroutineName and resolves the name from SubroutineRefID on
            // every read.
            get { return GetSubroutineName(SubroutineRefID); }
            set
            {
                this.Set(ref mSubroutineName, value, "SubroutineName");
                // DisplayName gets the value as typed, so it can differ from what the getter
                // returns afterwards.
                base.DisplayName = mSubroutineName;
            }
        }
        private string mSubroutineName = string.Empty;

        [Browsable(false)]
        public ActivityAction NoPortAvailableBranch { get; set; }

        /// <summary>
        /// BeginExecute starts the asynchronous call and EndExecute finishes it, both through this
        /// same delegate field.
        /// </summary>
        private Action<IElderixActions, IMediaRecord, Guid, int> PerformActionDelegate;

        public ConnectToCallerActivity()
            : base()
        {
            base.IsAsync = true;
            PerformActionDelegate = new Action<IElderixActions, IMediaRecord, Guid, int>(PerformAction);
            // Starts as an empty action, so the Handler checks in GetReportableChildren,
            // GetBookmarkableChildren and Resume do not fail on a null branch.
            NoPortAvailableBranch = new ActivityAction();
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // The branch must be declared to the runtime here, or EndExecute could not schedule
            // it.
            metadata.AddDelegate(this.NoPortAvailableBranch);
            this.Validate(metadata);
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            //Register Index
            BookmarkExtension.RegisterIndex<ConnectToCallerActivity>(context, this);
            // The extension, media record and timeout are read from the context here, because the
            // delegate runs on another thread where the context cannot be used.
            return PerformActionDelegate.BeginInvoke(context.GetExtension<IElderixActions>(), MediaRecord.Get(context), SubroutineRefID, Timeout.Get(context), callback, state);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception from Tap, so the catch clauses below decide the
                // branch.
                PerformActionDelegate.EndInvoke(result);
                ScheduleNextAction(context);
            }
            catch (Common.Media.MediaProviderCallAbandonedException mpcaEx)
            {
                // An abandoned call is logged, but no branch is scheduled after it.
                this.Log(context, mpcaEx, true);
            }
            catch (Common.Media.MediaProviderPortNotAvailableException)
            {
                // A port shortage is an expected outcome, so it is routed without logging.
                ScheduleNextAction(this.NoPortAvailableBranch, context);
            }
            catch (Exception ex)
            {
                this.Log(context, ex, true);
                ScheduleNextAction(this.FailureBranch, context);
            }
        }

        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            // Guid.Empty means no subroutine was chosen, so the workflow reports a validation
            // error.
            if (this.SubroutineRefID == Guid.Empty)
            {
                this.CacheError(aMetadata, Properties.Resources.SubroutineNotAssigned);
            }
        }

        private void PerformAction(IElderixActions actions, IMediaRecord mediaRecord, Guid SubroutineRefID, int timeout)
        {
            actions.Tap(mediaRecord, SubroutineRefID, timeout);
        }

        /// <summary>
        /// Gets the subroutine name.
        /// </summary>
        /// <param name="SubroutineRefID">The subroutine ref ID.</param>
        private string GetSubroutineName(Guid SubroutineRefID)
        {
            string name = string.Empty;
            // The subroutine list is tried first, and the call-variable list is used only if the
            // name is still empty.
            var subroutine = LookUpManager.SubroutineAll[SubroutineRefID];
            if (subroutine != null)
            {
                name = subroutine.Name;
            }
            // A null subroutine name fails this check, so it skips the call-variable lookup and
            // falls through to NotAssigned.
            if (name == string.Empty)
            {
                var callVariable = LookUpManager.CallVariableAll[SubroutineRefID];
                if (callVariable != null)
                {
                    name = callVariable.Name;
                }
            }
            // Covers both an ID found in neither list and a null name, for example an empty ID
            // that matches nothing.
            if (string.IsNullOrEmpty(name))
            {
                name = Properties.Resources.NotAssigned;
            }
            return name;
        }

        public override IEnumerable<IReportable> GetReportableChildren()
        {
            // Adds the extra branch's handler to the children the base class already reports.
            List<IReportable> reportableBranches = new List<IReportable>(base.GetReportableChildren());
            //only if NoPortAvailableBranch's handler is a valid activity and of correct type
            if (this.NoPortAvailableBranch.Handler is IReportable)
            {
                reportableBranches.Add(this.NoPortAvailableBranch.Handler as IReportable);
            }
            return reportableBranches;
        }

        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            // Starts from the child branches and then adds each of the three branch handlers that
            // is bookmarkable; null or other handlers are skipped.
            List<IBookmarkable> bookmarkables = new List<IBookmarkable>(this.ChildBranches.OfType<IBookmarkable>());
            //only if SuccessBranch's handler is a valid activity and of correct type
            if (this.SuccessBranch.Handler is IBookmarkable)
            {
                bookmarkables.Add(this.SuccessBranch.Handler as IBookmarkable);
            }
            //only if NoPortAvailableBranch's handler is a valid activity and of correct type
            if (this.NoPortAvailableBranch.Handler is IBookmarkable)
            {
                bookmarkables.Add(this.NoPortAvailableBranch.Handler as IBookmarkable);
            }
            //only if FailureBranch's handler is a valid activity and of correct type
            if (this.FailureBranch.Handler is IBookmarkable)
            {
                bookmarkables.Add(this.FailureBranch.Handler as IBookmarkable);
            }
            return bookmarkables;
        }

        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // A match on the activity's own bookmark reruns it from the start.
            if ((bookmark.Equals(Bookmark)))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                IBookmarkable resumer = this[bookmark];
                // Child branches are checked before the handlers, which are then compared by
                // reference in the order success, no port, failure.
                if (ChildBranches.Contains(resumer as Activity))
                {
                    ScheduleNextActivity(resumer as Activity, context);
                }
                else if (this[bookmark] == SuccessBranch.Handler)
                {
                    ScheduleNextAction(SuccessBranch, context);
                }
                else if (this[bookmark] == NoPortAvailableBranch.Handler)
                {
                    ScheduleNextAction(NoPortAvailableBranch, context);
                }
                else if (this[bookmark] == FailureBranch.Handler)
                {
                    ScheduleNextAction(FailureBranch, context);
                }
            }
            else
            {
                // The bookmark belongs neither to this activity nor to any of its indexed
                // children.
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }
    }
}
