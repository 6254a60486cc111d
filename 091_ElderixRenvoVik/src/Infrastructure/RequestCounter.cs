using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.RenvoVik.Infrastructure
{
    /// <summary>
    /// Request counters used for rate limiter
    /// </summary>
    public class RequestCounter
    {
        // Allowed number of requests per timespan
        private readonly int mLimit;

        // Timespan for allowed connection attempts
        private readonly TimeSpan mTimeSpan;

        // Queue of request timestamps that are used to track allowed attempts
        private readonly Queue<DateTime> mTimestamps = new Queue<DateTime>();

        public RequestCounter(int limit, TimeSpan timeSpan)
        {
            mLimit = limit;
            mTimeSpan = timeSpan;
        }

        /// <summary>
        /// This is a sliding window: for a limit of 3 over 10s, a 4th call within 10s of the oldest
        /// kept timestamp is refused, and refused calls are not recorded.
        /// </summary>
        public bool Increment(string user)
        {
            try
            {
                // Clean up (remove) timestamps that fall outside our timespan
                while (mTimestamps.Any() && DateTime.UtcNow - mTimestamps.Peek() > mTimeSpan)
                {
                    // Timestamps are queued in time order, so once the head is inside the window
                    // the rest are too.
                    mTimestamps.Dequeue();
                }

                // See if our current count is outside our limit (false - drop this request, true otherwise)
                if (mTimestamps.Count >= mLimit)
                {
                    // A limit of 0 or less refuses every call.
                    return false;
                }

                // Increment the count
                mTimestamps.Enqueue(DateTime.UtcNow);

                if (Logger.ShouldLog(Level.Verbose))
                {
                    Logger.Log(this, Level.Verbose, "Increment SignalR counter for User: {0}", user);
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error incrementing counter - {0}", ex.Message);
                return false;
            }
        }
    }
}
