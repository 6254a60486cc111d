namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System;
    
    /// <summary>
    /// ConversationManagerEvent provides a common event to be consumed
    /// by the conversation router.
    /// </summary>
    public class ConversationManagerEvent
    {
        /// <summary>
        /// Used as the key for router events.
        /// </summary>
        public string ConversationId { get; set; }

        /// <summary>
        /// Carries the conversation state, not the router state.
        /// </summary>
        public AcdConversationState State { get; set; }

        /// <summary>
        /// A DateTime with no offset; producers and consumers must agree on its kind.
        /// </summary>
        public DateTime TimeOccurred { get; set; }
    }
}
