using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    /// <summary>
    /// This activity determines whether Answer events should cause this wait activity to perform further processing.
    /// </summary>
    public class WaitForAnswerActivity : WaitActivity<WaitForAnswerExtension>
    {
        /// <summary>
        /// The answer wait resumes on either of two states, as handled below.
        /// </summary>
        public override string BookmarkName
        {
            get { return "WaitForAnswerActivityBookmark"; }
        }

        public override string BookmarkNameSubroutine
        {
            get { return "WaitForAnswerActivityBookmarkSubroutine"; }
        }

        /// <summary>
        /// Processes the event and determines whether the activity's wait bookmark should be scheduled to proceed with further workflow processing.
        /// This overriden method only schedules wait activities when the desired event is triggered in order to protect against other owners processing operations.
        /// </summary>
        /// <param name="routerEvent">The event</param>
        /// <returns>A boolean where <c>true</c> indicates further processing should be perofrmed.</returns>
        protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent routerEvent)
        {
            // Both Answer and AnswerCompleted resume the wait. A workflow that must tell them
            // apart has to inspect the event itself afterwards.
            var state = routerEvent.State;
            if (state == AcdRouterConversationState.AcceptedByAgent || state == AcdRouterConversationState.AnswerCompleted)
            {
                return true;
            }
            else
            {
                // Every other state is refused. This keeps events meant for other owners from
                // advancing this conversation's workflow.
                return false;
            }
        }
    }
}
