/*
 * Registers a router callback under a workflow bookmark name and tests which router conversation
 * states the offer-to-agent step accepts.
 */
namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System.Collections.Generic;

    /// <summary>
    /// Interface IOfferToAgentExtension
    /// </summary>
    public interface IOfferToAgentExtension
    {
        void AddAcdRouterCallback(IConversationRouterExtension conversationRouterExtension, string bookmarkName);

        bool IsValidState(AcdRouterConversationState state);
    }
}
