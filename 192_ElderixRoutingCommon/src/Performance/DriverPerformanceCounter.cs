/*
 * Wraps two diagnostics-framework counter helpers. One handles GeneralCounters under the entry
 * assembly's name; the other handles GeneralSingleInstance with no instance name. Building an
 * object creates both helpers and resets their counters, so each new object starts the counters
 * over. DriverPerformanceCounterSingleton keeps one shared object, so this happens once per
 * process. The public methods pick the helper by the enum type of their argument and pass the call
 * straight on.
 */
using System;
using System.Reflection;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    public class DriverPerformanceCounter
    {
        private CounterHelper<GeneralCounters> mMultiInstanceCounter;
        private CounterHelper<GeneralSingleInstance> mSingleInstanceCounter;

        public DriverPerformanceCounter()
        {
            Initialize();
        }

        private void Initialize()
        {
            // GetEntryAssembly returns null when the process has no managed entry point, and then
            // the executing assembly name is used instead.
            var instance = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name;
            // Each helper is created before its counters are reset, and both steps use the same
            // instance name, so the reset clears the counters this helper writes.
            mMultiInstanceCounter = PerformanceHelper.CreateCounterHelper<GeneralCounters>(instance);
            PerformanceHelper.ResetCounters<GeneralCounters>(instance);

            mSingleInstanceCounter = PerformanceHelper.CreateCounterHelper<GeneralSingleInstance>();
            PerformanceHelper.ResetCounters<GeneralSingleInstance>();
        }

        public void Increment(GeneralCounters counter)
        {
            mMultiInstanceCounter.Increment(counter);
        }

        public void Decrement(GeneralCounters counter)
        {
            mMultiInstanceCounter.Decrement(counter);
        }

        public long GetRawValue(GeneralCounters counter)
        {
            return mMultiInstanceCounter.GetInstance(counter).RawValue;
        }

        public void Increment(GeneralSingleInstance counter)
        {
            mSingleInstanceCounter.Increment(counter);
        }

        public void IncrementBy(GeneralSingleInstance counter, long value)
        {
            mSingleInstanceCounter.IncrementBy(counter, value);
        }

        public void Decrement(GeneralSingleInstance counter)
        {
            mSingleInstanceCounter.Decrement(counter);
        }

        public long GetRawValue(GeneralSingleInstance counter)
        {
            // Single-instance reads use GetBaseInstance, while the GeneralCounters overload reads
            // through GetInstance.
            return mSingleInstanceCounter.GetBaseInstance(counter).RawValue;
        }

        public void Clear(GeneralSingleInstance counter)
        {
            mSingleInstanceCounter.Reset(counter);
        }
    }

    public class DriverPerformanceCounterSingleton
    {
        private static DriverPerformanceCounter m_instance = null;
        private static readonly Object mSyncObj = new Object();

        public static DriverPerformanceCounter Instance
        {
            get
            {
                // The null check and the construction sit under one lock, so concurrent first
                // callers cannot build two objects and reset the counters twice; every later
                // access still takes the lock.
                lock (mSyncObj)
                {
                    if (m_instance == null)
                    {
                        m_instance = new DriverPerformanceCounter();
                    }
                }
                return m_instance;
            }
        }
    }
}
