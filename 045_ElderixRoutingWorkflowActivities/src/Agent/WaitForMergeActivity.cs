/*
 * Defines a wait activity for merge conferences, built on WaitForMergeExtension, that names its
 * two bookmarks and answers false to every conversation event it is asked about.
 */
using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    /// <summary>
    /// Conversation has requested a Wait for Merge Conference
    /// </summary>
    public sealed class WaitForMergeActivity : WaitActivity<WaitForMergeExtension>
    {
        /// <summary>
        /// Fixed string; each wait activity in these files returns its own pair of names, none
        /// shared with another activity.
        /// </summary>
        public override string BookmarkName
        {
            get { return "WaitForMergeActivityBookmark"; }
        }

        public override string BookmarkNameSubroutine
        {
            get { return "WaitForMergeActivityBookmarkSubroutine"; }
        }

        /// <summary>
        /// The event and context are not read; the result is false in every case, so this override
        /// never schedules the branch.
        /// </summary>
        protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
        {
            bool proceedWithActivity = false;

            return proceedWithActivity;
        }
    }
}
