/*
 * Defines a remove-hold wait activity that is typed on WaitForHoldExtension, gives its own pair of
 * bookmark names and turns down every event in ScheduleActivityBranch.
 */
using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    public sealed class WaitForRemoveHoldActivity : WaitActivity<WaitForHoldExtension>
    {
        public override string BookmarkName
        {
            get { return "WaitForRemoveHoldActivityBookmark"; }
        }

        public override string BookmarkNameSubroutine
        {
            get { return "WaitForRemoveHoldActivityBookmarkSubroutine"; }
        }

        /// <summary>
        /// Returns false for any event, so this wait never advances through this check.
        /// </summary>
        protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
        {
            bool proceedWithActivity = false;

            return proceedWithActivity;
        }
    }
}
