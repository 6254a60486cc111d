/*
 * Registers a router callback for one call id under a workflow bookmark name and tests which
 * router conversation states are valid.
 */
namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System;
    using global::System.Collections.Generic;

    public interface IWaitExtension
    {
        void AddConversationManagerCallback(IConversationRouterExtension conversationRouterExtension, string bookmarkName, string callId);

        bool IsValidState(AcdRouterConversationState state);
    }
}
