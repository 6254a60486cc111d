namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System.Collections.Concurrent;
    using global::System.Collections.Generic;

    /// <summary>
    /// AcdRouterEventCollection provides routing events
    /// as this is a pool of routing events it must be a 
    /// C# class an not a namespace since we use a single instance.
    /// (All workflow extension instances get a single instance from 
    /// the collection)
    /// </summary>
    public class AcdRouterEventCollection
    {
        /// <summary>
        /// Gets the routing events.
        /// </summary>
        /// <value>
        /// The routing events.
        /// </value>
        public ConcurrentDictionary<string, ConversationManagerEvent> RoutingEvents { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AcdRouterEventCollection"/> class.
        /// </summary>
        public AcdRouterEventCollection()
        {
            // A ConcurrentDictionary keyed by conversation id, because many workflow extensions
            // share this one instance.
            RoutingEvents = new ConcurrentDictionary<string, ConversationManagerEvent>();
        }
    }
}
