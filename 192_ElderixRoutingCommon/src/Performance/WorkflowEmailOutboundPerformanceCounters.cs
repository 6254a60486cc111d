/*
 * Defines the single-instance Windows performance counter category for email outbound workflows.
 * Each enum member is one counter, and attributes give its display name, help text and Windows
 * counter type. Members run 0 to 7, in the same order as the email inbound enum.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory(
"ZENVAFEN Router Total Email Outbound Workflow Counters",
PerformanceCounterCategoryType.SingleInstance,
"Counters to measure performance of the Email outbound workflows running in the ZENVAFEN router."
)]
    public enum WorkflowEmailOutboundPerformanceCounters
    {
        [PerformanceCounterAttribute(
            "Email Outbound Workflow Run Count",
            "A running total of all workflow instances that have been run.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailOutboundRunCount = 0,

        /// <summary>
        /// Windows displays this NumberOfItems64 value as stored, so the hourly meaning depends
        /// entirely on what is written.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Outbound Workflow Run Rate",
            "A running rate of all workflow instances that have been run in the last hour.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailOutboundRunRate = 1,

        [PerformanceCounterAttribute(
            "Email Outbound Workflow Completed Count",
            "A running total of all workflow instances that have completed normally.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailOutboundCompletedCount = 2,

        [PerformanceCounterAttribute(
           "Email Outbound Workflow Aborted Count",
           "A running total of all workflow instances that have aborted.",
           PerformanceCounterType.NumberOfItems64
           )]
        EmailOutboundAbortedCount = 3,

        /// <summary>
        /// Windows computes AverageTimer32 from ticks elapsed and runs completed between two
        /// samples. For example, 2,500,000 ticks over 5 runs at 1,000,000 ticks per second shows
        /// 0.5 seconds.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Outbound Workflow Average Duration",
            "Average run time of all workflow instances.",
            PerformanceCounterType.AverageTimer32
            )]
        EmailOutboundAverageDuration = 4,

        /// <summary>
        /// Number 5 is routed here, but unhandled exceptions in the email inqueue enum.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Outbound Workflow Routed Count",
            "A running total of all workflow instances that have been routed to a Unified Queue Group.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailOutboundRoutedCount = 5,

        [PerformanceCounterAttribute(
            "Email Outbound Unhandled Exception Count",
            "A running total of all unhandled exception errors encountered within the workflows.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailOutboundUnhandledExceptionCount = 6,

        /// <summary>
        /// A raw NumberOfItems64 total; at value 7 it is the final member.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Outbound Customer Abandoned Count",
            "A running rate of all workflow instances that have terminated because of a customer abandonned error.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailOutboundCustomerAbandonedCount = 7
    }
}
