/*
 * Declares the counter set for SMS workflows as a whole, next to the separate inbound and outbound
 * SMS categories, as an enum whose attributes define the category and its eight counters.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory("ZENVAFEN Router Total SMS Workflow Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the SMS workflows running in the ZENVAFEN router.")]
    public enum WorkflowSMSPerformanceCounters
    {
        [PerformanceCounter("SMS Workflow Run Count", "A running total of all workflow instances that have been run.", PerformanceCounterType.NumberOfItems64)]
        SMSRunCount,
        /// <summary>
        /// The counter type gives no hourly window: a NumberOfItems64 shows whatever raw value was
        /// last set, so the last-hour figure has to be computed before it is written.
        /// </summary>
        [PerformanceCounter("SMS Workflow Run Rate", "A running rate of all workflow instances that have been run in the last hour.", PerformanceCounterType.NumberOfItems64)]
        SMSRunRate,
        [PerformanceCounter("SMS Workflow Completed Count", "A running total of all workflow instances that have completed normally.", PerformanceCounterType.NumberOfItems64)]
        SMSCompletedCount,
        [PerformanceCounter("SMS Workflow Aborted Count", "A running total of all workflow instances that have aborted.", PerformanceCounterType.NumberOfItems64)]
        SMSAbortedCount,
        /// <summary>
        /// This timer average divides elapsed ticks, converted to seconds by the tick frequency, by
        /// how much the base count grew between samples. With 5 seconds of added ticks over 10
        /// increments, it shows 0.5 seconds.
        /// </summary>
        [PerformanceCounter("SMS Workflow Average Duration", "Average run time of all workflow instances.", PerformanceCounterType.AverageTimer32)]
        SMSAverageDuration,
        [PerformanceCounter("SMS Workflow Routed Count", "A running total of all workflow instances that have been routed to a Unified Queue Group.", PerformanceCounterType.NumberOfItems64)]
        SMSRoutedCount,
        [PerformanceCounter("SMS Unhandled Exception Count", "A running total of all unhandled exception errors encountered within the workflows.", PerformanceCounterType.NumberOfItems64)]
        SMSUnhandledExceptionCount,
        [PerformanceCounter("SMS Customer Abandoned Count", "A running rate of all workflow instances that have terminated because of a customer abandonned error.", PerformanceCounterType.NumberOfItems64)]
        SMSCustomerAbandonedCount
    }
}
