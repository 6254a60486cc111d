/*
 * Defines the counters for outbound OpenMedia workflows: the enum's category attribute names the
 * group, and each member's attribute defines one counter by name, help text and type. The category
 * is single-instance, so each counter has one value covering all outbound OpenMedia workflows,
 * with no per-workflow or per-queue instances.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory("ZENVAFEN Router Total OpenMedia Outbound Workflow Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the OpenMedia outbound workflows running in the ZENVAFEN router.")]
    public enum WorkflowOpenMediaOutboundPerformanceCounters
    {
        /// <summary>
        /// Run count and run rate are both raw 64-bit item counts. Nothing in the counter type
        /// separates a total from a rate, so the difference lies only in the values written.
        /// </summary>
        [PerformanceCounter("OpenMedia Outbound Workflow Run Count", "A running total of all workflow instances that have been run.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaOutboundRunCount,
        [PerformanceCounter("OpenMedia Outbound Workflow Run Rate", "A running rate of all workflow instances that have been run in the last hour.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaOutboundRunRate,
        [PerformanceCounter("OpenMedia Outbound Workflow Completed Count", "A running total of all workflow instances that have completed normally.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaOutboundCompletedCount,
        [PerformanceCounter("OpenMedia Outbound Workflow Aborted Count", "A running total of all workflow instances that have aborted.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaOutboundAbortedCount,
        [PerformanceCounter("OpenMedia Outbound Workflow Average Duration", "Average run time of all workflow instances.", PerformanceCounterType.AverageTimer32)]
        OpenMediaOutboundAverageDuration,
        [PerformanceCounter("OpenMedia Outbound Workflow Routed Count", "A running total of all workflow instances that have been routed to a Unified Queue Group.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaOutboundRoutedCount,
        /// <summary>
        /// Unhandled exception count is value 6 in this enum; the Total Inqueue category numbers
        /// its counterpart 5 because it has no routed counter.
        /// </summary>
        [PerformanceCounter("OpenMedia Outbound Unhandled Exception Count", "A running total of all unhandled exception errors encountered within the workflows.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaOutboundUnhandledExceptionCount,
        [PerformanceCounter("OpenMedia Outbound Customer Abandoned Count", "A running rate of all workflow instances that have terminated because of a customer abandonned error.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaOutboundCustomerAbandonedCount
    }
}
