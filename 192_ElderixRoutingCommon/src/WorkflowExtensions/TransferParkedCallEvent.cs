/*
 * Event for transferring a parked call; all values go to the base event unchanged, and Picked is
 * always false.
 */
using System;

namespace Elderix.Routing.Common.WorkflowExtensions
{
    public class TransferParkedCallEvent : ConversationManagerEvent
    {
        public TransferParkedCallEvent(Guid workflowId, string activityId, string conversationId, Guid agent,  AcdRouterConversationState state, DateTimeOffset time) :
         base(workflowId, activityId, conversationId, agent,  state, time, false)
        {
        }
    }
}
