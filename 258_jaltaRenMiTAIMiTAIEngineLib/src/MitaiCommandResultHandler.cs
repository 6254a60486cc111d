/*
 * Declares a single-instance alarm counter category and the interface through which command
 * results and fatal errors are reported. The interface also exposes properties for error-rate and
 * timeout thresholds and two events.
 */
using System;
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    [PerformanceCounterCategory("ZENVAFEN Mitai", PerformanceCounterCategoryType.SingleInstance, "Counters to measure Mitai")]
    public enum MitaiAlarmCounters
    {
        /// <summary>
        /// As a SingleInstance category, this counter has no per-instance names, unlike the
        /// multi-instance adapter counters.
        /// </summary>
        [PerformanceCounter("Mitai congestion errors that occured in the last hour",
            "Number of congestion errors per hour",
			PerformanceCounterType.CountPerTimeInterval32)]
        CongestionErrorsPerHour
    }

    public interface MitaiCommandResultHandler
    {
        /// <summary>
        /// Each result carries the return code, the Guid tag of the command it belongs to, and
        /// whether the failure is fatal.
        /// </summary>
        void HandleCommandResult(MITAI_RETURN_CODE returnCode, Guid commandTag, bool isFatal);
        void HandleFatalError(bool isOSException);
        void Start();

        event MiTAIEngine.MiTAIErrorHandler MiTAIError;
        event TimedOutCommandThresholdReachedEvent TimedOutCommandThresholdReached;

        bool ErrorTrackingEnabled { get; set; }
        TimeSpan ErrorSlidingWindow { get; set; }
        float ErrorRateThreshold { get; set; }
        int ErrorMinCommandThreshold { get; set; }
        int TimeoutErrorThreshold { get; set; }
        TimeSpan TimeoutErrorWindow { get; set; }
    }
}
