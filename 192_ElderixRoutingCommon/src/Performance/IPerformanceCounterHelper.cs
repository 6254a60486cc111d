/*
 * Declares a wrapper over CounterHelper<T> for a named instance that increments counters, with or
 * without an explicit amount, and renders them as StringBuilder text.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System.Text;

namespace Elderix.Routing.Common.Performance
{
    public interface IPerformanceCounterHelper<T>
    {
        CounterHelper<T> Helper { get; }
        string InstanceName { get; }
        void Increment(T counter);
        void Increment(T counter, long value);
        StringBuilder PrintPerformanceCounters();
        StringBuilder PrintCounters();

    }
}
