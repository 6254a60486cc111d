/*
 * A wait extension whose IsValidState accepts only the PerformConferenceAction state and rejects
 * all others.
 */
namespace jaltaRen.Routing.Common.WorkflowExtensions
{
    using global::Elderix.Routing.Common.WorkflowExtensions;

    public class WaitForPerformConferenceActionExtension : WaitExtension
    {
        public override bool IsValidState(AcdRouterConversationState state)
        {
            return state == AcdRouterConversationState.PerformConferenceAction;
        }
    }
}
