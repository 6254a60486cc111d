/*
 * Declares the reporting counter set as an enum. Each member carries an attribute that gives a
 * counter name and a System.Diagnostics counter type, and an attribute on the enum itself
 * describes the category. All names come from CounterIdentifiers, so both files must change
 * together when a counter is renamed.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace jaltaRen.Reporting.Counters
{
    /// <summary>
    /// SingleInstance means the category exposes one unnamed instance of each counter rather than
    /// one per process or object.
    /// </summary>
    [PerformanceCounterCategoryAttribute(CounterIdentifiers.ZenvafenReporting, PerformanceCounterCategoryType.SingleInstance, "Counter to see the number of reports per minute")]
    public enum ReportCounters
    {
        /// <summary>
        /// Each member passes the same identifier as both of its first two attribute arguments.
        /// NumberOfItems32 shows the latest raw 32-bit value with no averaging.
        /// </summary>
        [PerformanceCounterAttribute(CounterIdentifiers.TotalReportsToday, CounterIdentifiers.TotalReportsToday, PerformanceCounterType.NumberOfItems32)]
        TotalReportsToday = 0,
        [PerformanceCounterAttribute(CounterIdentifiers.TotalReportsSinceStart, CounterIdentifiers.TotalReportsSinceStart, PerformanceCounterType.NumberOfItems32)]
        TotalReportsSinceServiceStarted,
        /// <summary>
        /// AverageTimer32 reports the mean duration of an operation, computed from elapsed ticks
        /// divided by the number of completed operations.
        /// </summary>
        [PerformanceCounterAttribute(CounterIdentifiers.AverageTimePerReport, CounterIdentifiers.AverageTimePerReport, PerformanceCounterType.AverageTimer32)]
        AverageTimePerReport,
        [PerformanceCounterAttribute(CounterIdentifiers.FailedReportsToday, CounterIdentifiers.FailedReportsToday, PerformanceCounterType.NumberOfItems32)]
        FailedReportsToday,
        [PerformanceCounterAttribute(CounterIdentifiers.NoDataReportsToday, CounterIdentifiers.NoDataReportsToday, PerformanceCounterType.NumberOfItems32)]
        NoDataReportsToday,
        [PerformanceCounterAttribute(CounterIdentifiers.CompletedReportsToday, CounterIdentifiers.CompletedReportsToday, PerformanceCounterType.NumberOfItems32)]
        CompletedReportsToday,
        [PerformanceCounterAttribute(CounterIdentifiers.OutOfMemoryExceptions, CounterIdentifiers.OutOfMemoryExceptions, PerformanceCounterType.NumberOfItems32)]
        OutOfMemoryExceptionsSinceStart,
        [PerformanceCounterAttribute(CounterIdentifiers.FailedReportsSinceStart, CounterIdentifiers.FailedReportsSinceStart, PerformanceCounterType.NumberOfItems32)]
        FailedReportsSinceStart,
        [PerformanceCounterAttribute(CounterIdentifiers.NoDataReportsSinceStart, CounterIdentifiers.NoDataReportsSinceStart, PerformanceCounterType.NumberOfItems32)]
        NoDataReportsSinceStart,
        [PerformanceCounterAttribute(CounterIdentifiers.CompletedReportsSinceStart, CounterIdentifiers.CompletedReportsSinceStart, PerformanceCounterType.NumberOfItems32)]
        CompletedReportsSinceStart,
        [PerformanceCounterAttribute(CounterIdentifiers.FailedDistributionToday, CounterIdentifiers.FailedDistributionToday, PerformanceCounterType.NumberOfItems32)]
        FailedDistributionToday,
        [PerformanceCounterAttribute(CounterIdentifiers.FailedMailToday, CounterIdentifiers.FailedMailToday, PerformanceCounterType.NumberOfItems32)]
        FailedMailToday,
        [PerformanceCounterAttribute(CounterIdentifiers.FailedPrintToday, CounterIdentifiers.FailedPrintToday, PerformanceCounterType.NumberOfItems32)]
        FailedPrintToday,
        [PerformanceCounterAttribute(CounterIdentifiers.ReportsMailedToday, CounterIdentifiers.ReportsMailedToday, PerformanceCounterType.NumberOfItems32)]
        ReportsMailedToday,
        [PerformanceCounterAttribute(CounterIdentifiers.ReportsPrintedToday, CounterIdentifiers.ReportsPrintedToday, PerformanceCounterType.NumberOfItems32)]
        ReportsPrintedToday,
        /// <summary>
        /// Nothing in this enum resets the Today counters; the declaration fixes only names,
        /// counter types and numeric values.
        /// </summary>
        [PerformanceCounterAttribute(CounterIdentifiers.SchedulesSubmittedSinceStart, CounterIdentifiers.SchedulesSubmittedSinceStart, PerformanceCounterType.NumberOfItems32)]
        SchedulesSubmittedSinceStart,
        [PerformanceCounterAttribute(CounterIdentifiers.SchedulesSubmittedToday, CounterIdentifiers.SchedulesSubmittedToday, PerformanceCounterType.NumberOfItems32)]
        SchedulesSubmittedToday,
        /// <summary>
        /// AverageCount64 reports a summed 64-bit count divided by the number of operations, so
        /// here it yields reports per schedule rather than a running total.
        /// </summary>
        [PerformanceCounterAttribute(CounterIdentifiers.AverageReportsPerScheduleToday, CounterIdentifiers.AverageReportsPerScheduleToday, PerformanceCounterType.AverageCount64)]
        AverageReportsPerScheduleToday,
        [PerformanceCounterAttribute(CounterIdentifiers.AverageReportsPerScheduleSinceStart, CounterIdentifiers.AverageReportsPerScheduleSinceStart, PerformanceCounterType.AverageCount64)]
        AverageReportsPerScheduleSinceStart
    }
}
