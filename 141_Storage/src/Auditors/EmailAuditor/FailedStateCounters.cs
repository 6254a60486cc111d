/*
 * Declares a single-instance performance counter category holding one 32-bit item-count counter.
 * The attributes supply the names and help text used when it is registered.
 */
using jaltaRen.Framework.Common.Diagnostics;

namespace Storage.Auditors.EmailAuditor
{
    [PerformanceCounterCategory("ZENVAFEN MCC Fail Count", System.Diagnostics.PerformanceCounterCategoryType.SingleInstance, "Emails in FailedRoute state")]
    public enum FailedStateCounters
    {
        [PerformanceCounter("Email or Chat FailedRoute Count", "Email or Chat FailedRoute Count", System.Diagnostics.PerformanceCounterType.NumberOfItems32)]
        MccFailedRouteStateCounter,
    }
}
