/*
 * Keeps sliding-window counters keyed by a counter type plus an instance name in one static map
 * per T. Register must run first for a key; it wraps the performance counter instance from
 * PerformanceHelper in a SlidingWindowCounter over the given period. The synchronous methods add a
 * sample directly, and the Async variants queue the same work on the thread pool. All map access
 * locks the map.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Framework.Common.Diagnostics
{
    public static class SlidingWindowCounterHelper<T>
    {
        private const string mNoInstance = "";

        /// <summary>
        /// A static field of a generic class exists once per closed type, so each T gets its own
        /// map and lock.
        /// </summary>
        private static readonly IDictionary<Pair<T, string>, SlidingWindowCounter> mTimerMap =
            new Dictionary<Pair<T, string>, SlidingWindowCounter>();

        public static void IncrementAsync(T counterType, string instance = mNoInstance)
        {
            IncrementByAsync(counterType, 1, instance);
        }

        public static void IncrementByAsync(T counterType, long value, string instance = mNoInstance)
        {
            CallAsync(() => IncrementBy(counterType, value, instance));
        }

        public static void Increment(T counterType, string instance = mNoInstance)
        {
            IncrementBy(counterType, 1, instance);
        }

        public static void IncrementBy(T counterType, long value, string instance = mNoInstance)
        {
            lock (mTimerMap)
            {
                var counterKey = new Pair<T, string>(counterType, instance);
                if (!mTimerMap.ContainsKey(counterKey))
                {
                    // A synchronous caller gets this exception; through IncrementByAsync it is
                    // caught and logged in CallAsync instead.
                    throw new InvalidOperationException(string.Format("Counter type {0}/{1} must be " +
                        "registered before it can be incremented", counterType, instance));
                }

                mTimerMap[counterKey].AddSample(value);
            }
        }
    
        public static void Register(T counterType, TimeSpan period, string instance = mNoInstance)
        {
            lock (mTimerMap)
            {
                var counterKey = new Pair<T, string>(counterType, instance);
                if (mTimerMap.ContainsKey(counterKey))
                {
                    // The old counter is disposed and removed first, so the Add below cannot hit a
                    // duplicate key; the nested lock in Unregister re-enters the lock already
                    // held.
                    Unregister(counterType, instance);
                }

                mTimerMap.Add(counterKey, new SlidingWindowCounter(period, PerformanceHelper.CreateCounterHelper<T>().GetInstance(counterType)));
            }
        }

        public static void Unregister(T counterType, string instance = mNoInstance)
        {
            lock (mTimerMap)
            {
                var counterKey = new Pair<T, string>(counterType, instance);
                // The dictionary indexer throws KeyNotFoundException for a key that was never
                // registered.
                var counter = mTimerMap[counterKey];
                if (counter != null)
                {
                    counter.Dispose();
                }

                mTimerMap.Remove(counterKey);
            }
        }

        /// <summary>
        /// Exceptions from the action are logged at Error level and not rethrown, so the caller
        /// never sees them.
        /// </summary>
        private static void CallAsync(Action action)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Framework.Common.Logging.Logger.Log(
                        Framework.Common.Logging.Level.Error, 
                        new Framework.Common.Logging.Token(typeof(SlidingWindowCounterHelper<T>)),
                        "Error occurred incrementing a counter async:  {0}", 
                        ex);
                }
            });
        }
    }

}
