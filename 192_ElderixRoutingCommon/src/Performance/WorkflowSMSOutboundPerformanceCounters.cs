/*
 * Declares the counter set for outbound SMS workflows in the same attributed-enum form as the
 * other categories, so a caller picks a counter by member rather than by its name string. Member
 * values are implicit: 0 for run count through 7 for customer abandoned.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    /// <summary>
    /// Single-instance: the category holds one value per counter, shared by everything that updates
    /// it, with no instance name to separate sources.
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN Router Total SMS Outbound Workflow Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the SMS outbound workflows running in the ZENVAFEN router.")]
    public enum WorkflowSMSOutboundPerformanceCounters
    {
        [PerformanceCounter("SMS Outbound Workflow Run Count", "A running total of all workflow instances that have been run.", PerformanceCounterType.NumberOfItems64)]
        SMSOutboundRunCount,
        [PerformanceCounter("SMS Outbound Workflow Run Rate", "A running rate of all workflow instances that have been run in the last hour.", PerformanceCounterType.NumberOfItems64)]
        SMSOutboundRunRate,
        [PerformanceCounter("SMS Outbound Workflow Completed Count", "A running total of all workflow instances that have completed normally.", PerformanceCounterType.NumberOfItems64)]
        SMSOutboundCompletedCount,
        [PerformanceCounter("SMS Outbound Workflow Aborted Count", "A running total of all workflow instances that have aborted.", PerformanceCounterType.NumberOfItems64)]
        SMSOutboundAbortedCount,
        [PerformanceCounter("SMS Outbound Workflow Average Duration", "Average run time of all workflow instances.", PerformanceCounterType.AverageTimer32)]
        SMSOutboundAverageDuration,
        /// <summary>
        /// The routed count is a raw 64-bit total; as a NumberOfItems64 it can hold values well
        /// past the 32-bit limit of about 2.1 billion.
        /// </summary>
        [PerformanceCounter("SMS Outbound Workflow Routed Count", "A running total of all workflow instances that have been routed to a Unified Queue Group.", PerformanceCounterType.NumberOfItems64)]
        SMSOutboundRoutedCount,
        [PerformanceCounter("SMS Outbound Unhandled Exception Count", "A running total of all unhandled exception errors encountered within the workflows.", PerformanceCounterType.NumberOfItems64)]
        SMSOutboundUnhandledExceptionCount,
        [PerformanceCounter("SMS Outbound Customer Abandoned Count", "A running rate of all workflow instances that have terminated because of a customer abandonned error.", PerformanceCounterType.NumberOfItems64)]
        SMSOutboundCustomerAbandonedCount
    }
}
