/*
 * Declares a multi-instance performance counter category with one 32-bit counter that gives
 * processor time divided across the machine's processor count.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace jaltaRen.Monitoring.ServerAgent.Counters
{
    /// <summary>
    /// Multi-instance, so the counter keeps a separate value for each instance.
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN Derived Process", PerformanceCounterCategoryType.MultiInstance, "Counters derived from the system Process counters but altered in some way")]
    public enum ProcessCounters
    {
        [PerformanceCounter("% Normalized Processor Time", "% Processor Time normalized to the number of processors on the machine", PerformanceCounterType.NumberOfItems32)]
        NormalizedProcessorUsage
    }
}
