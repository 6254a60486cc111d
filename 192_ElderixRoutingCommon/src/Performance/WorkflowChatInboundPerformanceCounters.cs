/*
 * Defines the single-instance Windows performance counter category for chat inbound workflows.
 * Each enum member is one counter, and attributes supply its display name, help text and Windows
 * counter type. Members run 0 to 7 in order. All are raw 64-bit values except the average-duration
 * timer.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory(
"ZENVAFEN Router Total Chat Inbound Workflow Counters",
PerformanceCounterCategoryType.SingleInstance,
"Counters to measure performance of the Chat inbound workflows running in the ZENVAFEN router."
)]
    public enum WorkflowChatInboundPerformanceCounters
    {
        /// <summary>
        /// A NumberOfItems64 counter shows the last raw value written, and Windows applies no
        /// sampling formula to it.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Inbound Workflow Run Count",
            "A running total of all workflow instances that have been run.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatInboundRunCount = 0,

        /// <summary>
        /// As a NumberOfItems64, this is displayed exactly as stored, so any per-hour figure is
        /// whatever the writer puts into it.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Inbound Workflow Run Rate",
            "A running rate of all workflow instances that have been run in the last hour.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatInboundRunRate = 1,

        [PerformanceCounterAttribute(
            "Chat Inbound Workflow Completed Count",
            "A running total of all workflow instances that have completed normally.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatInboundCompletedCount = 2,

        [PerformanceCounterAttribute(
           "Chat Inbound Workflow Aborted Count",
           "A running total of all workflow instances that have aborted.",
           PerformanceCounterType.NumberOfItems64
           )]
        ChatInboundAbortedCount = 3,

        /// <summary>
        /// Windows reads AverageTimer32 as elapsed ticks divided by the operations counted in its
        /// base between two samples. For example, 3,000,000 ticks over 6 runs at 1,000,000 ticks
        /// per second shows 0.5 seconds.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Inbound Workflow Average Duration",
            "Average run time of all workflow instances.",
            PerformanceCounterType.AverageTimer32
            )]
        ChatInboundAverageDuration = 4,

        /// <summary>
        /// Here value 5 is the routed count, while in the inqueue enums 5 is the unhandled
        /// exception count, so equal numbers name different counters across these enums.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Inbound Workflow Routed Count",
            "A running total of all workflow instances that have been routed to a Unified Queue Group.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatInboundRoutedCount = 5,

        [PerformanceCounterAttribute(
            "Chat Inbound Unhandled Exception Count",
            "A running total of all unhandled exception errors encountered within the workflows.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatInboundUnhandledExceptionCount = 6,

        /// <summary>
        /// Also a raw NumberOfItems64 total; at value 7 it is the last member of this category.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Inbound Customer Abandoned Count",
            "A running rate of all workflow instances that have terminated because of a customer abandonned error.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatInboundCustomerAbandonedCount = 7
    }
}
