/*
 * Waits for a conversation-manager event through WaitForPickRequestExtension. The base class
 * suspends on the two bookmark names given here and calls ScheduleActivityBranch for each event it
 * receives. Only a Picked state lets the activity continue.
 */
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;

using jaltaRen.Framework.Common;

using System;
using System.ComponentModel;
using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Inqueue
{
    public class WaitForPickRequestActivity : WaitActivity<WaitForPickRequestExtension>
    {
        public override string BookmarkName
        {
            get
            {
                return "WaitForPickRequestActivityBookmark";
            }
        }

        public override string BookmarkNameSubroutine
        {
            get
            {
                return "WaitForPickRequestActivityBookmarkSubroutine";
            }
        }

        [Browsable(true)]
        [Category("Properties")]
        [GlobalizedProperty("RequeueTime", Description = "RequeueTime", Table = @"Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public TimeSpan RequeueTime { get; set; }

        protected override bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent conversationManagerEvent)
        {
            bool scheduleBranch = false;

            // Any state other than Picked returns false, so those events do not schedule the
            // branch.
            if (conversationManagerEvent.State == AcdRouterConversationState.Picked)
            {
                scheduleBranch = true;
            }
            return scheduleBranch;
        }
    }
}
