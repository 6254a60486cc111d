/*
 * Holds the string names shared by the reporting performance counters and their category, so the
 * enum's attributes and any other caller use one spelling of each name.
 */
namespace jaltaRen.Reporting.Counters
{
    public static class CounterIdentifiers
    {
        /// <summary>
        /// Category name under which the members of ReportCounters are grouped; it is passed to the
        /// category attribute on that enum.
        /// </summary>
        public const string ZenvafenReporting = "ZENVAFEN Reporting";

        public const string AverageTimePerReport = "Average time per report";
        public const string AverageTimePerReportBase = "Average time per report base";

        /// <summary>
        /// The string value, not the constant's name, is what reaches the counter attributes.
        /// Editing a value renames the counter, yet code that uses the constant still compiles
        /// unchanged.
        /// </summary>
        public const string TotalReportsToday = "TotalReportRunToday";
        public const string CompletedReportsToday = "CompletedReportsToday";
        public const string FailedReportsToday = "FailedReportsToday";
        public const string NoDataReportsToday = "NonDataReportsToday";

        public const string TotalReportsSinceStart = "TotalReportRunSinceServiceStarted";
        public const string CompletedReportsSinceStart = "CompletedReportsSinceStart";
        public const string FailedReportsSinceStart = "FailedReportsSinceStart";
        public const string NoDataReportsSinceStart = "NonDataReportsSinceStart";
        public const string OutOfMemoryExceptions = "OutOfMemoryExceptionSinceStart";

        public const string FailedDistributionToday = "FailedDistributionToday";
        public const string FailedMailToday = "FailedMailToday";
        public const string FailedPrintToday = "FailedPrintToday";

        public const string ReportsMailedToday = "ReportsMailedToday";
        public const string ReportsPrintedToday = "ReportsPrintedToday";

        public const string SchedulesSubmittedToday = "SchedulesSubmittedToday";
        public const string SchedulesSubmittedSinceStart = "SchedulesSubmittedSinceStart";

        public const string AverageReportsPerScheduleToday = "AverageReportsPerScheduleToday";
        public const string AverageReportsPerScheduleSinceStart = "AverageReportsPerScheduleSinceStart";
    }
}
