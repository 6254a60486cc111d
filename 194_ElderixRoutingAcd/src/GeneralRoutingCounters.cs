using jaltaRen.Framework.Common.Diagnostics;
using System.Diagnostics;

namespace Elderix.Routing.Acd
{
    /// <summary>
    /// General routing counters
    /// </summary>
    [PerformanceCounterCategory("Inqueue Router Test", PerformanceCounterCategoryType.SingleInstance, "Counters to measure the performance of the inqueue routers.")]
    public enum GeneralRoutingCounters
    {
        /// <summary>
        /// A running total of all calls to the RouteWorkflow method.
        /// </summary>
        [PerformanceCounter("RouteWorkflow Count", "A running total of all calls to the RouteWorkflow method.", PerformanceCounterType.NumberOfItems64)]
        RouteWorkflowCount,

        /// <summary>
        /// A running total of all calls that successfully routed.
        /// </summary>
        [PerformanceCounter("Successful Route of a Workflow to an Agent Count", "A running total of all calls that successfully routed.", PerformanceCounterType.NumberOfItems64)]
        SuccessfulRouteCount,

        /// <summary>
        /// A running total of all calls that could not find an agent.
        /// </summary>
        [PerformanceCounter("No Agent Count", "A running total of all calls that could not find an agent.", PerformanceCounterType.NumberOfItems64)]
        NoAgentCount,

        /// <summary>
        /// A running total of all available agents with no calls to route.
        /// </summary>
        [PerformanceCounter("No Call Count", "A running total of all available agents with no calls to route.", PerformanceCounterType.NumberOfItems64)]
        NoCallCount,

        /// <summary>
        /// The number of times the RouteWorkflow method was called per second.
        /// </summary>
        [PerformanceCounter("RouteWorkflow Per Second", "The number of times the RouteWorkflow method was called per second.", PerformanceCounterType.RateOfCountsPerSecond32)]
        RouteWorkflowPerSecond
    }
}
