/*
 * Defines the single-instance Windows performance counter category for email inbound workflows.
 * Each enum member is one counter, and attributes give its display name, help text and Windows
 * counter type. Members run 0 to 7. All are raw 64-bit values except the average-duration timer.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory(
    "ZENVAFEN Router Total Email Inbound Workflow Counters",
    PerformanceCounterCategoryType.SingleInstance,
    "Counters to measure performance of the Email inbound workflows running in the ZENVAFEN router."
    )]
    public enum WorkflowEmailInboundPerformanceCounters
    {
        /// <summary>
        /// The display name is used exactly as written in the attribute.
        /// </summary>
        [PerformanceCounterAttribute(
            "EmailInbound  Workflow Run Count",
            "A running total of all workflow instances that have been run.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailInboundRunCount = 0,

        /// <summary>
        /// As a NumberOfItems64, the value appears exactly as written, so any hourly figure comes
        /// from the writer.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Inbound Workflow Run Rate",
            "A running rate of all workflow instances that have been run in the last hour.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailInboundRunRate = 1,

        [PerformanceCounterAttribute(
            "Email Inbound Workflow Completed Count",
            "A running total of all workflow instances that have completed normally.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailInboundCompletedCount = 2,

        [PerformanceCounterAttribute(
           "Email Inbound Workflow Aborted Count",
           "A running total of all workflow instances that have aborted.",
           PerformanceCounterType.NumberOfItems64
           )]
        EmailInboundAbortedCount = 3,

        /// <summary>
        /// Windows shows AverageTimer32 as elapsed ticks over runs counted between two samples. For
        /// example, 6,000,000 ticks over 12 runs at 1,000,000 ticks per second shows 0.5 seconds.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Inbound Workflow Average Duration",
            "Average run time of all workflow instances.",
            PerformanceCounterType.AverageTimer32
            )]
        EmailInboundAverageDuration = 4,

        /// <summary>
        /// Value 5 here is the routed count, while the email inqueue enum uses 5 for unhandled
        /// exceptions.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Inbound Workflow Routed Count",
            "A running total of all workflow instances that have been routed to a Unified Queue Group.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailInboundRoutedCount = 5,

        [PerformanceCounterAttribute(
            "Email Inbound Unhandled Exception Count",
            "A running total of all unhandled exception errors encountered within the workflows.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailInboundUnhandledExceptionCount = 6,

        /// <summary>
        /// Stored as a raw NumberOfItems64 total; value 7 ends the enum.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Inbound Customer Abandoned Count",
            "A running rate of all workflow instances that have terminated because of a customer abandonned error.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailInboundCustomerAbandonedCount = 7
    }
}
