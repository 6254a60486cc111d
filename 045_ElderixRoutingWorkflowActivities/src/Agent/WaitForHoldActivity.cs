/*
 * Waits through the WaitForHoldExtension, using its own bookmark names for main and subroutine
 * workflows.
 */
using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    public sealed class WaitForHoldActivity : WaitActivity<WaitForHoldExtension>
    {
        public override string BookmarkName { get { return "WaitForHoldActivityBookmark"; } }

        public override string BookmarkNameSubroutine { get { return "WaitForHoldActivityBookmarkSubroutine"; } }

        protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
        {
            // Returns false for every conversation event, so this override never asks for the
            // activity branch to be scheduled, whatever the state.
            return false;
        }
    }
}
