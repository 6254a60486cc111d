/*
 * Jumps a running workflow to another activity identified by a bookmark. Execute logs the current
 * and target paths and prepares the target's internal state. It then resumes the target's bookmark
 * through BookmarkExtension and throws when resumption does not succeed. CacheMetadata makes sure
 * a BookmarkExtension is available, and Validate rejects a missing target or a target that is this
 * activity itself.
 */
using System.Activities;
using System.ComponentModel;
using Elderix.Routing.Workflow.Activities.Actions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class GoToActivity : RoutingActivity
    {
        public GoToActivity()
        {
            // The three constraints come from MetadataHelper and are checked against this activity
            // when the workflow is validated.
            Constraints.Add(MetadataHelper.GetConstraintInScope<GoToActivity>(this));
            Constraints.Add(MetadataHelper.GetConstraintTargetActivityExists<GoToActivity>(this));
            Constraints.Add(MetadataHelper.GetConstraintTargetActivityInScope<GoToActivity>(this));
        }

        [Category("Activity")]
        [Browsable(true)]
        [GlobalizedProperty("TargetActivity", Description = "Desc_TargetActivity", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public IBookmarkExtension TargetActivity { get; set; }

        [Category("Activity")]
        [Browsable(true)]
        [GlobalizedProperty("ResetRepeatCount", Description = "Desc_ResetRepeatCount", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public bool ResetRepeatCount { get; set; }

        /// <summary>
        /// Tells the runtime that executing this activity may leave the workflow idle.
        /// </summary>
        protected override bool CanInduceIdle { get { return true; } }

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);
            TraceHelper.ConversationLog(this, jaltaRen.Framework.Common.Logging.Level.debug, MediaRecord.Get(context), string.Format("Current:{0}", BookmarkExtension.GetPath(context, Bookmark)));
            TraceHelper.ConversationLog(this, jaltaRen.Framework.Common.Logging.Level.debug, MediaRecord.Get(context), string.Format("Target:{0}", BookmarkExtension.GetPath(context, TargetActivity)));
            // The target is looked up by the string form of its bookmark ID.
            Activity targetActivity = BookmarkExtension.GetActivityByBookmarkID(context, TargetActivity.BookmarkID.ToString());
            // The target's state is reset before it resumes, using the index of this activity's
            // own bookmark and the ResetRepeatCount setting, so the target starts with that state
            // in place.
            EvaluateResetInternalStateOnTargetActivity(targetActivity, context, BookmarkExtension.GetIndex(context, Bookmark), ResetRepeatCount);
            BookmarkResumptionResult result = BookmarkExtension.Resume(context, TargetActivity);
            // Any result other than Success is logged and turned into an exception, so the
            // workflow does not carry on as if the jump had happened.
            if (result != BookmarkResumptionResult.Success)
            {
                TraceHelper.ConversationLog(this, jaltaRen.Framework.Common.Logging.Level.warning, MediaRecord.Get(context), string.Format("GoTo Resume Failed [{0}]",result));
                throw new WorkflowApplicationException("GoTo Has Failed - Unable to Resume Workflow");
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Set Base Activity Meta Data
            base.CacheMetadata(metadata);
            metadata.RequireExtension<BookmarkExtension>();
            // If no BookmarkExtension is registered, the runtime creates one by default, which
            // satisfies RequireExtension above.
            metadata.AddDefaultExtensionProvider<BookmarkExtension>(() => new BookmarkExtension());
            Validate(metadata);
        }

        private void Validate(NativeActivityMetadata aMetadata)
        {
            if (TargetActivity == null)
            {
                CacheError(aMetadata, this.GetType().GetProperty("TargetActivity"), "Go To target is NULL");
            }
            else if (Bookmark != null && TargetActivity.BookmarkID == Bookmark.BookmarkID)
            {
                CacheError(aMetadata, this.GetType().GetProperty("TargetActivity"), "Go To cannot target itself");
            }
        }
    }
}
