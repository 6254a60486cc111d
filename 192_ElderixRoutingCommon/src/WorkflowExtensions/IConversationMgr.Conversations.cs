namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Collections.Generic;
    using global::System.Threading.Tasks;

    using global::Elderix.PlatformGateway;
    using global::Elderix.Routing.Workflow.Common.Media;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Server.Messaging;

    /// <summary>
    /// Explicit values, so the return codes stay stable if members are reordered.
    /// </summary>
    public enum OfferToAgentGroupReturnCode
    {
        /// <summary>
        /// The queued
        /// </summary>
        Queued = 0,

        /// <summary>
        /// The available
        /// </summary>
        AgentAvailable = 1,

        /// <summary>
        /// The overflowed
        /// </summary>
        OverflowItem = 2,

        /// <summary>
        /// The item completed
        /// </summary>
        ItemCompleted = 3,
    }
}
