/*
 * Sets out the counters for inbound SMS workflows as an attributed enum. The category attribute
 * gives the group's name, single-instance kind and help text, and each member attribute gives one
 * counter's name, help text and type. The eight members match the inbound Elderix and OpenMedia
 * categories position for position.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory("ZENVAFEN Router Total SMS Inbound Workflow Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the SMS inbound workflows running in the ZENVAFEN router.")]
    public enum WorkflowSMSInboundPerformanceCounters
    {
        [PerformanceCounter("SMS Inbound Workflow Run Count", "A running total of all workflow instances that have been run.", PerformanceCounterType.NumberOfItems64)]
        SMSInboundRunCount,
        [PerformanceCounter("SMS Inbound Workflow Run Rate", "A running rate of all workflow instances that have been run in the last hour.", PerformanceCounterType.NumberOfItems64)]
        SMSInboundRunRate,
        /// <summary>
        /// Completed, aborted and unhandled exception counts are separate raw totals, each written
        /// on its own; the counter type does not link them to the run count.
        /// </summary>
        [PerformanceCounter("SMS Inbound Workflow Completed Count", "A running total of all workflow instances that have completed normally.", PerformanceCounterType.NumberOfItems64)]
        SMSInboundCompletedCount,
        [PerformanceCounter("SMS Inbound Workflow Aborted Count", "A running total of all workflow instances that have aborted.", PerformanceCounterType.NumberOfItems64)]
        SMSInboundAbortedCount,
        /// <summary>
        /// Seven members here are NumberOfItems64, and only this one is AverageTimer32, whose value
        /// is tick time per base increment. For example, 2 seconds over 8 increments reads as 0.25
        /// seconds.
        /// </summary>
        [PerformanceCounter("SMS Inbound Workflow Average Duration", "Average run time of all workflow instances.", PerformanceCounterType.AverageTimer32)]
        SMSInboundAverageDuration,
        [PerformanceCounter("SMS Inbound Workflow Routed Count", "A running total of all workflow instances that have been routed to a Unified Queue Group.", PerformanceCounterType.NumberOfItems64)]
        SMSInboundRoutedCount,
        [PerformanceCounter("SMS Inbound Unhandled Exception Count", "A running total of all unhandled exception errors encountered within the workflows.", PerformanceCounterType.NumberOfItems64)]
        SMSInboundUnhandledExceptionCount,
        [PerformanceCounter("SMS Inbound Customer Abandoned Count", "A running rate of all workflow instances that have terminated because of a customer abandonned error.", PerformanceCounterType.NumberOfItems64)]
        SMSInboundCustomerAbandonedCount
    }
}
