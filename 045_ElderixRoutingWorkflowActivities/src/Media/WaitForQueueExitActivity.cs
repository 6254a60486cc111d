/*
 * Suspends the workflow on a bookmark until the queue-exit extension delivers a conversation
 * event. Separate bookmark names are used inside subroutines.
 */
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Routing.Common.WorkflowExtensions;
using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Media
{
	public class WaitForQueueExitActivity : WaitActivity<WaitForQueueExitExtension>
	{
		public override string BookmarkName
		{
			get
			{
				return "WaitForQueueExitActivityBookmark";
			}
		}

		public override string BookmarkNameSubroutine
		{
			get
			{
				return "WaitForQueueExitActivityBookmarkSubroutine";
			}
		}

		protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
		{
			// Every delivered event is accepted without looking at its type or state, unlike the
			// DTMF wait, which checks the state.
			return true;
		}
	}
}
