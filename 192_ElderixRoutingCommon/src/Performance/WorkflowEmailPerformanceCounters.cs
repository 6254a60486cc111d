/*
 * Defines the single-instance Windows performance counter category for all email workflows
 * together. Attributes name each counter, give its help text and fix its Windows type. Members run
 * 0 to 7 in the same layout as the email inbound and outbound enums.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory(
"ZENVAFEN Router Total Email Workflow Counters",
PerformanceCounterCategoryType.SingleInstance,
"Counters to measure performance of the Email workflows running in the ZENVAFEN router."
)]
    public enum WorkflowEmailPerformanceCounters
    {
        [PerformanceCounterAttribute(
            "Email Workflow Run Count",
            "A running total of all workflow instances that have been run.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailRunCount = 0,

        /// <summary>
        /// This NumberOfItems64 is shown as its raw value; Windows computes no hourly rate for it.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Workflow Run Rate",
            "A running rate of all workflow instances that have been run in the last hour.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailRunRate = 1,

        [PerformanceCounterAttribute(
            "Email Workflow Completed Count",
            "A running total of all workflow instances that have completed normally.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailCompletedCount = 2,

        [PerformanceCounterAttribute(
           "Email Workflow Aborted Count",
           "A running total of all workflow instances that have aborted.",
           PerformanceCounterType.NumberOfItems64
           )]
        EmailAbortedCount = 3,

        /// <summary>
        /// AverageTimer32 shows ticks divided by runs between samples. For example, 8,000,000 ticks
        /// over 16 runs at 1,000,000 ticks per second shows 0.5 seconds.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Workflow Average Duration",
            "Average run time of all workflow instances.",
            PerformanceCounterType.AverageTimer32
            )]
        EmailAverageDuration = 4,

        /// <summary>
        /// Value 5 means routed here, while the email inqueue enum uses 5 for unhandled exceptions.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Workflow Routed Count",
            "A running total of all workflow instances that have been routed to a Unified Queue Group.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailRoutedCount = 5,

        [PerformanceCounterAttribute(
            "Email Unhandled Exception Count",
            "A running total of all unhandled exception errors encountered within the workflows.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailUnhandledExceptionCount = 6,

        /// <summary>
        /// A raw 64-bit total; value 7 is the last member.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Customer Abandoned Count",
            "A running rate of all workflow instances that have terminated because of a customer abandonned error.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailCustomerAbandonedCount = 7
    }
}
