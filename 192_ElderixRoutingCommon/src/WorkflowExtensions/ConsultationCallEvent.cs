/*
 * Conversation manager event that also carries the destination nominated for a consultation call.
 * It always passes false as the base constructor's final argument.
 */
using System;

namespace Elderix.Routing.Common.WorkflowExtensions
{
    public class ConsultationCallEvent : ConversationManagerEvent
    {
        public string NominatedDestination { get; private set; }

        public ConsultationCallEvent(Guid workflowId, string activityId, string conversationId, Guid agent, AcdRouterConversationState state, DateTimeOffset time, string nominatedDestination)
            : base(workflowId, activityId, conversationId, agent, state, time, false)
        {
            this.NominatedDestination = nominatedDestination;
        }

    }
}
