using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Concurrent;

namespace Elderix.RenvoVik.Infrastructure
{
    /// <summary>
    /// Rate limiter class that throttles client requests over TCP/IP.
    /// This limiter is used to throttle request/response, as well as SignalR connects
    /// </summary>
    public class RateLimiter
    {
        // Object to lock when incrementing counters
        private readonly object counterLock = new object();

        /// <summary>
        /// There is only ever one entry, under the fixed key "key", so every user shares one
        /// counter and the limit is global rather than per user.
        /// </summary>
        private readonly ConcurrentDictionary<string, RequestCounter> mRequests;

        // connection limit per defined timespan
        private readonly int mLimit;

        /// <summary>
        /// Timespan used in limiter calculations
        /// </summary>
        private readonly TimeSpan mTimeSpan;

        public RateLimiter(int limit, TimeSpan timeSpan)
        {
            mRequests = new ConcurrentDictionary<string, RequestCounter>();
            mLimit = limit;
            mTimeSpan = timeSpan;
        }

        /// <summary>
        /// Returns the configured allowed limit for requests per TimeSpan
        /// </summary>
        /// <returns>int: limit</returns>
        public int GetLimit()
        {
            return mLimit;
        }

        /// <summary>
        /// Returns the configured TimeSpan for allowed by a limit
        /// </summary>
        /// <returns>TimeSpan: TimeSpan</returns>
        public TimeSpan GetTimeSpan()
        {
            return mTimeSpan;
        }

        /// <summary>
        /// Check if connection is allowed from a user
        /// </summary>
        /// <returns>bool: Indicating that connection is allowed</returns>
        public bool IsAllowed(string user)
        {
            try
            {
                // If request counter is not already tracked by the user then create one and add it to the dictionary
                // Currently we just use a key to track the counter
                if (!mRequests.TryGetValue("key", out RequestCounter counter))
                {
                    counter = new RequestCounter(mLimit, mTimeSpan);
                    mRequests["key"] = counter;
                }

                if (counter != null)
                {
                    // Synchronize incrementing the counter
                    lock (counterLock)
                    {
                        // The lock is needed because RequestCounter's Queue is not thread-safe;
                        // one shared lock covers all counters.
                        return counter.Increment(user);
                    }
                }
                else
                {
                    // This should never happen, but the static analyzer complains otherwise...
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any failure counts as not allowed, so errors block the connection rather than
                // admitting it.
                Logger.Log(this, Level.Error, "Error checking if connection attempt is allowed - {0}", ex.Message);
                return false;
            }
        }
    }
}
