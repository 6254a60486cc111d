/*
 * Describes a conference action request: which member and which action type, plus the workflow,
 * conversation, agent, state and time values passed to the base event.
 */
namespace jaltaRen.Routing.Common.WorkflowExtensions
{
    using System;
    using global::Elderix.Routing.Common.WorkflowExtensions;
    using global::Elderix.Routing.Workflow.Common.Telephony;

    public class PerformConferenceActionEvent : ConversationManagerEvent
    {
        /// <summary>
        /// Both properties have public setters, unlike the DTMF event, so they can be changed after
        /// construction.
        /// </summary>
        public string ConferenceMember { get; set; }
        public ConferenceActionType ConferenceAction { get; set; }

        public PerformConferenceActionEvent(Guid workflowId, string activityId, string conversationId,
            Guid agent, AcdRouterConversationState state, DateTimeOffset time, string conferenceMember, ConferenceActionType action)
            : base(workflowId, activityId, conversationId, agent, state, time, false)
        {
            ConferenceMember = conferenceMember;
            ConferenceAction = action;
        }
    }
}
