/*
 * Waits for a conversation event in the PerformConferenceAction state and hands the event's
 * conference member and action out of the activity. CacheMetadata requires an IVoiceActions
 * extension and registers two Out arguments; ScheduleActivityBranch later fills them through the
 * context and reports whether the wait may proceed. Events in any other state leave both outputs
 * unset and return false.
 */
using jaltaRen.Routing.Common.WorkflowExtensions;
using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    public class WaitForPerformConferenceActionActivity : WaitActivity<WaitForPerformConferenceActionExtension>
    {
        public OutArgument<string> ConferenceMember { get; set; }
        public OutArgument<ConferenceActionType> ConferenceAction { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // The workflow cannot start unless the host has added an extension implementing
            // IVoiceActions.
            metadata.RequireExtension<IVoiceActions>();

            // Registers ConferenceMember as a string Out argument so ScheduleActivityBranch may
            // set it through the context; ConferenceAction below follows the same steps.
            RuntimeArgument conferenceMemberArg = new RuntimeArgument("ConferenceMember", typeof(string), ArgumentDirection.Out);
            metadata.Bind(this.ConferenceMember, conferenceMemberArg);
            metadata.AddArgument(conferenceMemberArg);

            RuntimeArgument conferenceActionArg = new RuntimeArgument("ConferenceAction", typeof(ConferenceActionType), ArgumentDirection.Out);
            metadata.Bind(this.ConferenceAction, conferenceActionArg);
            metadata.AddArgument(conferenceActionArg);       
        }

        public override string BookmarkName
        {
            get { return "WaitForPerformConferenceActionActivityBookmark"; }
        }

        public override string BookmarkNameSubroutine
        {
            get { return "WaitForPerformConferenceActionActivityBookmarkSubroutine"; }
        }

        protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
        {
            if (conversationManagerEvent.State == AcdRouterConversationState.PerformConferenceAction)
            {
                // The cast relies on every event in this state being a
                // PerformConferenceActionEvent; any other type throws InvalidCastException.
                var pcaEvent = (PerformConferenceActionEvent) conversationManagerEvent;
                ConferenceMember.Set(context, pcaEvent.ConferenceMember);
                ConferenceAction.Set(context, pcaEvent.ConferenceAction);
            }
            return conversationManagerEvent.State == AcdRouterConversationState.PerformConferenceAction;
        }
    }

}
