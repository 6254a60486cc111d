/*
 * Carries a received DTMF string, plus the workflow, activity, conversation, agent, state and time
 * values passed to the base conversation manager event.
 */
namespace jaltaRen.Routing.Common.WorkflowExtensions
{
    using System;
    using global::Elderix.Routing.Common.WorkflowExtensions;

    public class DtmfReceivedEvent : ConversationManagerEvent
    {
        public string Dtmf { get; private set; }

        public DtmfReceivedEvent(Guid workflowId, string activityId, string conversationId,
            Guid agent, AcdRouterConversationState state, DateTimeOffset time, string dtmf)
            : base(workflowId, activityId, conversationId, agent, state, time, false)
        {
            // Stored exactly as given; null or empty values are not rejected here.
            this.Dtmf = dtmf;
        }
    }
}
