namespace Elderix.Routing.Common.WorkflowExtensions
{
    using System;
    using jaltaRen.CallControl.Events;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Server.Messaging;

    /// <summary>
    /// Provides a definition for methods executed within the Routing workflow for interacting with 
    /// queueing items. This interfce will provide diagnostic functionality.
    /// </summary>
    public interface IConversationRouterExtension : IConversationRouter
    {
        /// <summary>
        /// Gets the routing events.
        /// </summary>
        /// <value>
        /// The routing events.
        /// </value>
        AcdRouterEventCollection RoutingEvents { get; }

        /// <summary>
        /// Subscribes the specified conversation id to AcdRouter acdRouterEvent notification.
        /// </summary>
        /// <param name="conversationId">The conversation id.</param>
        void SubscribeToAcdRouterConversationEvents(string conversationId);

        /// <summary>
        /// Subscribes to AcdRouter acdRouterEvent notification for calls
        /// by the workflow instnace id.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow instance id.</param>
        void SubscribeToAcdRouterConversationEvents(Guid workflowInstanceId);

        /// <summary>
        /// Removes the acd router event.
        /// </summary>
        /// <param name="routerEvent">The router event</param>
        bool RemoveEvent(ConversationManagerEvent routerEvent);

        /// <summary>
        /// Tears down all subscribers when the workflow extension was used
        /// in preparation for workflow removed from memory. 
        /// In other words after workflow complete.
        /// </summary>
        void TearDownAllSubscribers();
    }
}
