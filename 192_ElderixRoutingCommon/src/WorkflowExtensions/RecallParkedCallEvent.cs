/*
 * Event for recalling a parked call; the employee goes to the base as the agent, and Picked is
 * always false.
 */
using System;

namespace Elderix.Routing.Common.WorkflowExtensions
{
    public class RecallParkedCallEvent : ConversationManagerEvent
    {
        public RecallParkedCallEvent( Guid workflowId, string activityId, string conversationId, Guid employee, AcdRouterConversationState state, DateTimeOffset time ) :
         base( workflowId, activityId, conversationId, employee, state, time, false )
        {
        }
    }
}
