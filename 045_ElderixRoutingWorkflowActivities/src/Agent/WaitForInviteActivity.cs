/*
 * Declares an agent wait activity over WaitForInviteExtension that supplies two fixed bookmark
 * names and rejects every routed event, so ScheduleActivityBranch never lets the wait proceed.
 */
using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    public sealed class WaitForInviteActivity : WaitActivity<WaitForInviteExtension>
    {
        public override string BookmarkName
        {
            get { return "WaitForInviteActivityBookmark"; }
        }

        public override string BookmarkNameSubroutine
        {
            get { return "WaitForInviteActivityBookmarkSubroutine"; }
        }

        /// <summary>
        /// Returns false for any event, whatever its state; neither the context nor the event is
        /// read.
        /// </summary>
        protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
        {
            bool proceedWithActivity = false;

            return proceedWithActivity;
        }
    }
}
