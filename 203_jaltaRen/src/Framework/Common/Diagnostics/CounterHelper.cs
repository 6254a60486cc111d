using System;
using System.Diagnostics;

namespace jaltaRen.Framework.Common.Diagnostics
{
    /// <summary>
    /// Publishes the counters of one category, named by the members of the enum T (see
    /// PerformanceHelper.CreateCounterHelper).
    /// </summary>
    public abstract class CounterHelper<T> : IDisposable
    {
        public abstract void Increment(T counter);
        public abstract void IncrementBy(T counter, long value);
        public abstract void Decrement(T counter);
        /// <summary>Sets the counter's raw value.</summary>
        public abstract void RawValue(T counter, long value);
        /// <summary>Sets the counter, and its base if it has one, back to zero.</summary>
        public abstract void Reset(T counter);
        public abstract PerformanceCounter GetInstance(T counter);
        /// <summary>The base counter of a fraction or average counter; null for other counters.</summary>
        public abstract PerformanceCounter GetBaseInstance(T counter);
        /// <summary>The counter's calculated value (PerformanceCounter.NextValue).</summary>
        public abstract float NextValue(T counter);
        public abstract void Dispose();
    }
}
