/*
 * Declares a performance counter category whose counters are the members of one enum. Each
 * member's attribute gives the counter's display name, help text and counter type, and the
 * category attribute gives its name, description and instance mode.
 */
namespace jaltaRen.Services.EnterpriseServer.PerformanceCounters {
    using jaltaRen.Framework.Common.Diagnostics;
    using System.Diagnostics;

    /// <summary>
    /// SingleInstance means the category holds one set of counters with no per-instance names, so
    /// each counter has a single value system-wide.
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN Enterprise Server", PerformanceCounterCategoryType.SingleInstance, "jaltaRen Enterprise Server performance counters")]
    public enum Counters {
        /// <summary>
        /// Every counter here is NumberOfItems32, a raw 32-bit value that is shown as last set,
        /// with no averaging or rate calculation applied.
        /// </summary>
        [PerformanceCounter("Execution Cycle", "Length of time taken to complete one execution cycle, measured in milliseconds", PerformanceCounterType.NumberOfItems32)]
        ExecutionCycle,
        [PerformanceCounter("Client Count", "Number of clients connected", PerformanceCounterType.NumberOfItems32)]
        ClientCount,
        [PerformanceCounter("ACDTimeDrift", "The maximum time difference recorded among all PBX times (Based on the ACD stream)", PerformanceCounterType.NumberOfItems32)]
        ACDTimeDrift,
        [PerformanceCounter("Service Bus Messages", "The number of Service Bus Messages processed.", PerformanceCounterType.NumberOfItems32)]
        ServiceBusMessages,
        /// <summary>
        /// Because NumberOfItems32 computes no rate, the per-hour figure must be worked out by
        /// whatever code sets this counter before the value is written.
        /// </summary>
        [PerformanceCounter("Work Items Completed Per Hour", "Work Items Completed Per Hour on all media types.", PerformanceCounterType.NumberOfItems32)]
        WorkItemsCompletedPerHour,
        [PerformanceCounter("Work Items Completed Per Hour (Email)", "Work Items Completed Per Hour on all Email media servers.", PerformanceCounterType.NumberOfItems32)]
        WorkItemsCompletedPerHourEmail,
        [PerformanceCounter("Work Items Completed Per Hour (Chat)", "Work Items Completed Per Hour on all Chat media servers.", PerformanceCounterType.NumberOfItems32)]
        WorkItemsCompletedPerHourChat,
        [PerformanceCounter("Work Items Completed Per Hour (SMS)", "Work Items Completed Per Hour on all SMS media servers.", PerformanceCounterType.NumberOfItems32)]
        WorkItemsCompletedPerHourSMS,
        [PerformanceCounter("Work Items Completed Per Hour (Fax)", "Work Items Completed Per Hour on all Fax media servers.", PerformanceCounterType.NumberOfItems32)]
        WorkItemsCompletedPerHourFax,
    }
}
