/*
 * Suspends the workflow on a bookmark until a conversation event arrives, then reports the pressed
 * keys through the Dtmf output. Separate bookmark names are used when it runs inside a subroutine.
 * An event counts as a match only when its state is DtmfReceived.
 */
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Routing.Common.WorkflowExtensions;
using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Media
{
	public class WaitForDtmfActivity : WaitActivity<WaitForDtmfExtension>
	{
		public OutArgument<string> Dtmf { get; set; }

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			base.CacheMetadata(metadata);
			RuntimeArgument runtimeArgument = new RuntimeArgument("Dtmf", typeof(string), ArgumentDirection.Out);
			metadata.Bind(this.Dtmf, runtimeArgument);
			metadata.AddArgument(runtimeArgument);
		}

		public override string BookmarkName
		{
			get
			{
				return "WaitForDtmfActivityBookmark";
			}
		}

		public override string BookmarkNameSubroutine
		{
			get
			{
				return "WaitForDtmfActivityBookmarkSubroutine";
			}
		}

		protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
		{
			DtmfReceivedEvent dtmfReceivedEvent = conversationManagerEvent as DtmfReceivedEvent;
			if (dtmfReceivedEvent != null)
			{
				// The output is set whenever the event carries digits, even before the state check
				// below decides whether the event matches.
				this.Dtmf.Set(context, dtmfReceivedEvent.Dtmf);
			}
			return conversationManagerEvent.State == AcdRouterConversationState.DtmfReceived;
		}
	}
}
