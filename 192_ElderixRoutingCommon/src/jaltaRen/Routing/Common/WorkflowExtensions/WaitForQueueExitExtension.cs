/*
 * A wait extension that treats a conversation as having left the queue when its state is one of
 * eight listed outcomes.
 */
namespace jaltaRen.Routing.Common.WorkflowExtensions
{
    using global::Elderix.Routing.Common.WorkflowExtensions;

    public class WaitForQueueExitExtension : WaitExtension
    {
        public override bool IsValidState(AcdRouterConversationState state)
        {
            switch (state)
            {
                // Each listed state returns true, covering agent acceptance, pickup, transfer,
                // abandonment, completion and workflow termination.
                case AcdRouterConversationState.AcceptedByAgent:
                case AcdRouterConversationState.Junk:
                case AcdRouterConversationState.NoReplyNeeded:
                case AcdRouterConversationState.Abandoned:
                case AcdRouterConversationState.Transferred:
                case AcdRouterConversationState.Completed:
                case AcdRouterConversationState.TerminateWorkflow:
                case AcdRouterConversationState.Picked:
                    return true;
                // Any state not listed, including values added to the enum later, returns false.
                default:
                    return false;
            }
        }
    }
}
