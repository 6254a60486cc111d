using System;
using System.Collections.Generic;
using System.Diagnostics;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Diagnostics.Impl
{
    /// <summary>
    /// Writable system performance counters for each member of T, with a base counter named
    /// "{name}Base" for the counter types that need one. A counter that cannot be opened (its
    /// category not installed, say) is logged once and its updates are skipped.
    /// </summary>
    internal class CounterHelperImpl<T> : CounterHelper<T>
    {
        private readonly Dictionary<T, PerformanceCounter> mCounters = new Dictionary<T, PerformanceCounter>();
        private readonly Dictionary<T, PerformanceCounter> mBaseCounters = new Dictionary<T, PerformanceCounter>();
        private readonly Dictionary<T, PerformanceCounterAttribute> mAttributes;

        public CounterHelperImpl(PerformanceCounterCategoryAttribute categoryInfo, Dictionary<T, PerformanceCounterAttribute> enumCounterAttributes)
            : this(null, categoryInfo, enumCounterAttributes)
        {
        }

        public CounterHelperImpl(string instanceName, PerformanceCounterCategoryAttribute categoryInfo, Dictionary<T, PerformanceCounterAttribute> enumCounterAttributes)
        {
            mAttributes = enumCounterAttributes;
            string lInstance = categoryInfo.InstanceType == PerformanceCounterCategoryType.MultiInstance ? (instanceName ?? string.Empty) : string.Empty;

            foreach (KeyValuePair<T, PerformanceCounterAttribute> lEntry in enumCounterAttributes)
            {
                try
                {
                    mCounters[lEntry.Key] = new PerformanceCounter(categoryInfo.Name, lEntry.Value.Name, lInstance, false);
                    if (PerformanceHelper.GetBaseType(lEntry.Value.CounterType).HasValue)
                    {
                        mBaseCounters[lEntry.Key] = new PerformanceCounter(categoryInfo.Name, PerformanceHelper.GetBaseName(lEntry.Value), lInstance, false);
                    }
                }
                catch (Exception lEx)
                {
                    Logger.Log(Level.Warning, "Performance counter {0}\\{1} could not be opened: {2}", categoryInfo.Name, lEntry.Value.Name, lEx.Message);
                }
            }
        }

        public override void Increment(T counter)
        {
            Update(counter, aCounter => aCounter.Increment(), true);
        }

        public override void IncrementBy(T counter, long value)
        {
            Update(counter, aCounter => aCounter.IncrementBy(value), true);
        }

        public override void Decrement(T counter)
        {
            Update(counter, aCounter => aCounter.Decrement(), false);
        }

        public override void RawValue(T counter, long value)
        {
            Update(counter, aCounter => aCounter.RawValue = value, false);
        }

        public override void Reset(T counter)
        {
            Update(counter, aCounter => aCounter.RawValue = 0, false);
            PerformanceCounter lBase = GetBaseInstance(counter);
            if (lBase != null)
                lBase.RawValue = 0;
        }

        public override PerformanceCounter GetInstance(T counter)
        {
            PerformanceCounter lCounter;
            return mCounters.TryGetValue(counter, out lCounter) ? lCounter : null;
        }

        public override PerformanceCounter GetBaseInstance(T counter)
        {
            PerformanceCounter lCounter;
            return mBaseCounters.TryGetValue(counter, out lCounter) ? lCounter : null;
        }

        public override float NextValue(T counter)
        {
            PerformanceCounter lCounter = GetInstance(counter);
            return lCounter == null ? 0 : lCounter.NextValue();
        }

        public override void Dispose()
        {
            foreach (PerformanceCounter lCounter in mCounters.Values)
                lCounter.Dispose();
            foreach (PerformanceCounter lCounter in mBaseCounters.Values)
                lCounter.Dispose();
            mCounters.Clear();
            mBaseCounters.Clear();
        }

        /// <summary>
        /// Applies the update; an increase also counts one sample on an automatic base counter.
        /// </summary>
        private void Update(T counter, Action<PerformanceCounter> aUpdate, bool aIsIncrease)
        {
            PerformanceCounter lCounter = GetInstance(counter);
            if (lCounter == null)
                return;

            aUpdate(lCounter);
            PerformanceCounter lBase = GetBaseInstance(counter);
            if (aIsIncrease && lBase != null && mAttributes[counter].IsBaseAutoIncreased)
                lBase.Increment();
        }
    }
}
