/*
 * Waits for a TransferParkedCall conversation event; it requires an IVoiceActions extension, names
 * its two bookmarks and, unlike the recall activity, outputs nothing, so only the event state
 * decides whether the wait proceeds.
 */
using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    public sealed class WaitForTransferParkedCallActivity : WaitActivity<WaitForTransferParkedCallExtension>
    {
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // Base metadata is cached first, then IVoiceActions is added as a requirement; without
            // that extension the workflow cannot run.
            metadata.RequireExtension<IVoiceActions>();
        }

        public override string BookmarkName
        {
            get { return "WaitForTransferParkedCallActivityBookmark"; }
        }

        public override string BookmarkNameSubroutine
        {
            get { return "WaitForTransferParkedCallActivityBookmarkSubroutine"; }
        }

        protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
        {
            bool proceedWithActivity = false;

            // Any other state, including RecallParkedCall, leaves the result false.
            if (conversationManagerEvent.State == AcdRouterConversationState.TransferParkedCall)
            {
                proceedWithActivity = true;
            }

            return proceedWithActivity;
        }
    }
}
