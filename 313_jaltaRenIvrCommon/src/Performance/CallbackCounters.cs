using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace jaltaRen.Ivr.Common.Performance
{
    /// <summary>
    /// The IVR's callback and outbound dialling counters (240's make-call, callback and conference
    /// states count through CallbackStatisticService); one process-wide set. 192's CallbackCounters
    /// are the callback service's own.
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN VWM IVR Callbacks", PerformanceCounterCategoryType.SingleInstance, "Counters of the IVR's outbound calls and callbacks.")]
    public enum CallbackCounters
    {
        [PerformanceCounter("Make Calls Sent", "A running total of the make-call commands sent to a port", PerformanceCounterType.NumberOfItems32)]
        NMakeCallsSent,
        [PerformanceCounter("Make Calls Succeeded", "A running total of the made calls that were answered", PerformanceCounterType.NumberOfItems32)]
        NMakeCallSucceeded,
        [PerformanceCounter("Make Calls Timed Out", "A running total of the made calls that were not answered in time", PerformanceCounterType.NumberOfItems32)]
        NMakeCallTimedOut,
        [PerformanceCounter("Calls Placed On Idle Port", "A running total of the calls placed with a destination found and the port idle", PerformanceCounterType.NumberOfItems32)]
        NCallPlaceDestFoundAndStateFoundIdle,
        [PerformanceCounter("Calls Failed Invalid Destination", "A running total of the made calls that failed on an invalid destination", PerformanceCounterType.NumberOfItems32)]
        NCallFailedInvalidDest,
        [PerformanceCounter("Calls Failed Destination Busy", "A running total of the made calls that failed on a busy destination", PerformanceCounterType.NumberOfItems32)]
        NCallFailedDestBusy,
        [PerformanceCounter("Calls Failed Other Reason", "A running total of the made calls that failed for another reason", PerformanceCounterType.NumberOfItems32)]
        NCallFailedOtherReason,
        [PerformanceCounter("Failure Calls Made", "A running total of the callback calls that ended in a line error", PerformanceCounterType.NumberOfItems32)]
        FailureCallsMade,
        [PerformanceCounter("Callback Failures", "A running total of the callbacks that failed", PerformanceCounterType.NumberOfItems32)]
        CallbackFailure,
        [PerformanceCounter("Callbacks Answered", "A running total of the callbacks whose customer answered", PerformanceCounterType.NumberOfItems32)]
        EmailsAnswered,
        [PerformanceCounter("Abandoned By Agent Or No Connection", "A running total of the callbacks abandoned by the agent or not connected", PerformanceCounterType.NumberOfItems32)]
        TotalAbandonedByAgentOrNCT,
    }
}
