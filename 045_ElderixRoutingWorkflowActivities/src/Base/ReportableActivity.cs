using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Interfaces;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Properties;

namespace Elderix.Routing.Workflow.Activities.Base
{
    /// This class is the base class for individual reportable activity.  It exposes a Resume method for use with WaitActivity and its children.
    /// The class updates the reporting data for each child branch that is scheduled, and again when
    /// the child branch completes or faults.
    public abstract class ReportableActivity : RoutingActivity, IAuditable, ISupportValidation, IUniquelyIdentifiable, IReport, IBookmarkIndex, IBookmarkable
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public ReportableActivity()
        {
            IgnoreIndex = false;
            ChildBranches = new Collection<Activity>();
        }

        /// <summary>
        /// Resumes the activity for the specified bookmark.   
        /// </summary>
        /// <param name="context">The workflow's execution context.</param>
        /// <param name="bookmark">The bookmark to resume.</param>
        public virtual void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // an activity that sets no bookmark (the Agent Handle* actions) has nothing to resume
        }

        #region Public Properties

        /// <summary>
        /// All the Branches that are children of the given activity.
        /// Hides workflow execution from the user by not showing the property in the UI.
        /// </summary>
        [Browsable(false)]
        public Collection<Activity> ChildBranches { get; set; }

        /// <summary>
        /// Overridden in order to signal the BookmarkExtension to track sequenced indexes.
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Registers this activity with the bookmark extension before the base runs, so the
            // sequenced index exists by the time any child bookmark is created.
            BookmarkExtension.RegisterIndex<ReportableActivity>(context, this);
            base.Execute(context);
        }


        /// <summary>
        /// Schedule the given activity, called when processing the next node of an activity.
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="context"></param>
        protected virtual ActivityInstance ScheduleNextActivity(Activity activity, NativeActivityContext context)
        {
            var repProvider = context.GetExtension<IReportingProvider>();
            if (repProvider != null)
            {
                this.ConversationLog(jaltaRen.Framework.Common.Logging.Level.Noisy, MediaRecord.Get(context), "[{0}] - Condition branch result - Branch Name: {1} Condition Name: {2}", this, activity.DisplayName, this.DisplayName);
                // Casts the activity to Branch unconditionally, so only Branch instances may be
                // passed here; any other activity throws InvalidCastException.
                repProvider.ConditionBranchResult(context.WorkflowInstanceId, MediaRecord.Get(context), activity.DisplayName, ((Branch)activity).SystemName, activity.DisplayName, false, DisplayName, SystemName);
                repProvider.SetConditionRepeat(MediaRecord.Get(context), ((Branch)activity).DisplayName, ((Branch)activity).SystemName);
            }
            // Reporting is skipped when no IReportingProvider extension is present, but the
            // activity is still scheduled with both callbacks.
            return context.ScheduleActivity(activity, OnChildActivityCompleted, OnChildActivityFaulted);
        }

        /// <summary>
        /// Handler for a child activity completion.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="completed"></param>
        protected virtual void OnChildActivityCompleted(NativeActivityContext context, ActivityInstance completed)
        {
            var repProvider = context.GetExtension<IReportingProvider>();
            if (repProvider != null)
            {
                // The exit record is submitted whether the child finished normally or was
                // cancelled; the cast to Branch again assumes only branches are scheduled through
                // ScheduleNextActivity.
                repProvider.SubmitConditionReportData(context.WorkflowInstanceId, MediaRecord.Get(context), String.Format("{0}-{1} - Exiting", ((Branch)completed.Activity).DisplayName, ((Branch)completed.Activity).SystemName), 
                    ((Branch)completed.Activity).DisplayName, ((Branch)completed.Activity).SystemName); 
            }
        }

        /// <summary>
        /// Handler for a child activity fault.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="exception"></param>
        /// <param name="faulted"></param>
        protected virtual void OnChildActivityFaulted(NativeActivityContext context, Exception exception, ActivityInstance faulted)
        {
            var repProvider = context.GetExtension<IReportingProvider>();
            if (repProvider != null)
            {
                // A fault is reported with the same "Exiting" text as a completion, so the report
                // does not tell the two apart. The exception is not handled here and goes on to
                // the parent.
                repProvider.SubmitConditionReportData(context.WorkflowInstanceId, MediaRecord.Get(context), String.Format("{0}-{1} - Exiting", ((Branch)faulted.Activity).DisplayName, ((Branch)faulted.Activity).SystemName),
                    ((Branch)faulted.Activity).DisplayName, ((Branch)faulted.Activity).SystemName);
            }

        }

        /// <summary>
        /// Schedule the given activity action, called when processing the next node of an activity. Also, this method was added to support trace recording.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="context"></param>
        protected virtual ActivityInstance ScheduleNextAction(ActivityAction action, NativeActivityContext context)
        {
            var conditionName = string.Empty;
            if (action.Handler is Branch)
            {
                // A branch whose condition has a non-empty ConditionName is reported under that
                // name; otherwise its DisplayName is used. For example, a branch "Option 1" with
                // condition "IsVip" reports as "IsVip".
                if (((Branch)action.Handler).Condition != null && !string.IsNullOrEmpty(((Branch)action.Handler).Condition.ConditionName))
                {
                    conditionName = ((Branch)action.Handler).Condition.ConditionName;
                }
                else
                {
                    conditionName = ((Branch)action.Handler).DisplayName;
                }
                var repProvider = context.GetExtension<IReportingProvider>();
                if (repProvider != null)
                {
                    this.ConversationLog(jaltaRen.Framework.Common.Logging.Level.Noisy, MediaRecord.Get(context), "[{0}] - Condition branch result - Branch Name: {1} Condition Name: {2}", this, conditionName, this.DisplayName);
                    repProvider.ConditionBranchResult(context.WorkflowInstanceId, MediaRecord.Get(context), conditionName, ((Branch)action.Handler).SystemName, conditionName, false, DisplayName, SystemName);
                    repProvider.SetConditionRepeat(MediaRecord.Get(context), ((Branch)action.Handler).DisplayName, ((Branch)action.Handler).SystemName);
                }
            }
            // Handlers that are not Branch skip reporting entirely but are still scheduled.
            return context.ScheduleAction(action, OnChildActionCompleted, OnChildActionFaulted);

        }
        /// <summary>
        /// Handler for child activity completion.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="completed"></param>
        protected override void OnChildActionCompleted(NativeActivityContext context, ActivityInstance completed)
        {

            var repProvider = context.GetExtension<IReportingProvider>();
            // Unlike the activity callbacks, the action callbacks check for Branch, because an
            // action handler may be any activity.
            if (repProvider != null &&
                completed.Activity is Branch)
            {
                repProvider.SubmitConditionReportData(context.WorkflowInstanceId, MediaRecord.Get(context), String.Format("{0}-{1} - Exiting", ((Branch)completed.Activity).DisplayName, ((Branch)completed.Activity).SystemName), 
                    ((Branch)completed.Activity).DisplayName, ((Branch)completed.Activity).SystemName);
            }

            // A cancelled branch puts this activity back into waiting on its bookmark instead of
            // letting it finish.
            if (completed.State == ActivityInstanceState.Canceled)
            {
                BookmarkExtension.Await(context, this);
            }

        }

        /// <summary>
        /// Handler for child activity faults.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="exception"></param>
        /// <param name="faulted"></param>
        protected override void OnChildActionFaulted(NativeActivityContext context, Exception exception, ActivityInstance faulted)
        {

            var repProvider = context.GetExtension<IReportingProvider>();
            if (repProvider != null &&
                faulted.Activity is Branch)
            {
                repProvider.SubmitConditionReportData(context.WorkflowInstanceId, MediaRecord.Get(context), String.Format("{0}-{1} - Exiting", ((Branch)faulted.Activity).DisplayName, ((Branch)faulted.Activity).SystemName),
                    ((Branch)faulted.Activity).DisplayName, ((Branch)faulted.Activity).SystemName);
            }

        }

        /// <summary>
        /// Cache the bookmark extension and sequenced index so that they are available to the workflow.
        /// Add the child activities as a child relationship
        /// </summary>
        /// <param name="metadata"></param>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Registers a default BookmarkExtension before requiring it, so a host that supplies
            // none still gets one.
            metadata.AddDefaultExtensionProvider<BookmarkExtension>(() => { return new BookmarkExtension(); });
            metadata.RequireExtension<BookmarkExtension>();
            base.CacheMetadata(metadata);

            //add the child activities as "children" in the workflow
            metadata.SetChildrenCollection(this.ChildBranches);
        }

        /// <summary>
        /// Starts or stops music on hold for in-queue workflows.
        /// </summary>
        protected async Task<bool> ToggleMusicOnHold(NativeActivityContext context, bool enable)
        {
            IMediaRecord mediaRecord = MediaRecord.Get(context);
            global::Elderix.Routing.Workflow.Common.Media.IVoiceActions va = context.GetExtension<global::Elderix.Routing.Workflow.Common.Media.IVoiceActions>();
            // Only in-queue workflows play music on hold, and only when an IVoiceActions extension
            // is present. For any other workflow type the call does nothing.
            if ((va != null) && (WorkflowTypeHelper.IsInqueueType(mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>"))))
            {
                if (enable)
                {
                    await va.StartMusicOnHold(mediaRecord);
                }
                else
                {
                    // Stopping is not awaited, unlike starting.
                    va.StopMusicOnHold(mediaRecord);
                }
                
            }
            // The result is always false whatever was toggled, so callers cannot use it to detect
            // success.
            return false;
        }

        /// <summary>
        /// Returns the children of this activity that support reporting.
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<IReportable> GetReportableChildren()
        {
            var children = ChildBranches.OfType<IReportable>().ToList();

            // The four named branches come after ChildBranches in the result. Each is added only
            // when its handler is reportable, and each branch property is assumed to be non-null.
            if (this.SuccessBranch.Handler is IReportable) children.Add((this.SuccessBranch.Handler as IReportable));
            if (this.InvalidBranch.Handler is IReportable) children.Add((this.InvalidBranch.Handler as IReportable));
            if (this.TimeoutBranch.Handler is IReportable) children.Add((this.TimeoutBranch.Handler as IReportable));
            if (this.FailureBranch.Handler is IReportable) children.Add((this.FailureBranch.Handler as IReportable));

            return children;
        }

        /// <summary>
        /// Determines whether or not there are children branches for this specific bookmarkActivity.
        /// </summary>
        [GlobalizedProperty("ChildReportingEnabled", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", 
            Description = "Desc_AreBranchesReportable")]
        [Category("Reporting")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool? ChildReportingEnabled
        {
            get
            {
                var reportableChildren = GetReportableChildren();

                // An activity with no reportable children gives null, the same value as a mixed
                // set.
                if (reportableChildren.Count() > 0)
                {
                    // if all children are reportable the result is true, if none are it is false;
                    // a mixture of both yields the third state.
                    if (reportableChildren.All(c => c.IsReportable == true)) return true;
                    if (reportableChildren.All(c => c.IsReportable == false)) return false;
                }


                return null;
            }
            // The setter is empty, so designer edits to this property are discarded. The value is
            // always derived from the children.
            set
            {
            }
        }

        /// <summary>
        /// whether to ignore in indexing hierarchy
        /// </summary>
        [DefaultValue(false)]
        public bool IgnoreIndex { get; set; }

        #endregion

        #region IBookmarkable Implementation

        /// <summary>
        /// Returns a collection of all child activities that implement IBookmarkable.
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            return ChildBranches.OfType<IBookmarkable>().ToList();
        }

        #endregion

        #region IBookmarkIndex Implementation

        /// <summary>
        /// Returns a collection of children that also implement sequence index for bookmark creation.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IBookmarkIndex> GetIndexChildren()
        {
            return GetBookmarkableChildren().OfType<IBookmarkIndex>();
        }

        /// <summary>
        /// Pass through indexer that finds the child that matches
        /// </summary>
        /// <param name="bookmark"></param>
        /// <returns></returns>
        public IBookmarkable this[IBookmarkExtension bookmark]
        {
            get
            {
                // SingleOrDefault throws if two children hold equal bookmarks, so bookmarks must
                // be unique among the children.
                return GetBookmarkableChildren().SingleOrDefault(child => child != null && child.Bookmark.Equals(bookmark));
            }
        }


        #endregion
    }
}
