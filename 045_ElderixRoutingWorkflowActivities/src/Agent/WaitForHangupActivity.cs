using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    /// <summary>
    /// Waits for conversation events and resumes on the Completed state, when the call hangs up.
    /// </summary>
    public sealed class WaitForHangupActivity : WaitActivity<WaitForHangupExtension>
    {
        public override string BookmarkName
        {
            get { return "WaitForHangupActivityBookmark"; }
        }

        public override string BookmarkNameSubroutine
        {
            get { return "WaitForHangupActivityBookmarkSubroutine"; }
        }

        /// <summary>
        /// Only the Completed state schedules the branch; every other state keeps waiting.
        /// </summary>
        protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
        {
            bool scheduleActivity = false;
            if (conversationManagerEvent.State == AcdRouterConversationState.Completed)
            {
                scheduleActivity = true;
            }

            return scheduleActivity;
        }
    }
}
