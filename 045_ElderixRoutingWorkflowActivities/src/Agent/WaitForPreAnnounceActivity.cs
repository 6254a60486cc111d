/*
 * Provides the pre-announce wait activity on top of WaitForPreAnnounceExtension: two fixed
 * bookmark names and a branch check that declines every event, so no event passes this wait
 * through ScheduleActivityBranch.
 */
using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    /// <summary>
    /// Conversation has requested a Wait for Pre Announce 
    /// </summary>
    public sealed class WaitForPreAnnounceActivity : WaitActivity<WaitForPreAnnounceExtension>
    {
        public override string BookmarkName
        {
            get { return "WaitForPreAnnounceActivityBookmark"; }
        }

        public override string BookmarkNameSubroutine
        {
            get { return "WaitForPreAnnounceActivityBookmarkSubroutine"; }
        }

        /// <summary>
        /// Ignores the context and the event state and returns false unconditionally.
        /// </summary>
        protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
        {
            bool proceedWithActivity = false;

            return proceedWithActivity;
        }
    }
}
