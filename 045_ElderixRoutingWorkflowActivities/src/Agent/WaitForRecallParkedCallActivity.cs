/*
 * Waits for a RecallParkedCall conversation event and passes the event's agent identifier out as
 * EmployeeGuid. CacheMetadata requires an IVoiceActions extension and declares the Guid Out
 * argument that ScheduleActivityBranch sets when the state matches; other states return false and
 * leave it unset.
 */
using System;
using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    public sealed class WaitForRecallParkedCallActivity : WaitActivity<WaitForRecallParkedCallExtension>
    {
        public OutArgument<Guid> EmployeeGuid { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // Without a host extension implementing IVoiceActions the workflow cannot run.
            metadata.RequireExtension<IVoiceActions>();

            // Declares EmployeeGuid as a Guid Out argument so the Set call below is allowed
            // through the context.
            RuntimeArgument argEmployeeGuid = new RuntimeArgument("EmployeeGuid", typeof(Guid), ArgumentDirection.Out);
            metadata.Bind(this.EmployeeGuid, argEmployeeGuid);
            metadata.AddArgument(argEmployeeGuid);            
        }

        public override string BookmarkName
        {
            get { return "WaitForRecallParkedCallActivityBookmark"; }
        }

        public override string BookmarkNameSubroutine
        {
            get { return "WaitForRecallParkedCallActivityBookmarkSubroutine"; }
        }

        protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
        {
            bool proceedWithActivity = false;

            if (conversationManagerEvent.State == AcdRouterConversationState.RecallParkedCall)
            {
                proceedWithActivity = true;
                // This cast throws InvalidCastException if an event in this state is not a
                // RecallParkedCallEvent; the value set next comes from the base event's Agent.
                var recallParkedCall = (RecallParkedCallEvent)conversationManagerEvent;
                this.EmployeeGuid.Set(context, conversationManagerEvent.Agent);
            }

            return proceedWithActivity;
        }
    }
}
