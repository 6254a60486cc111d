/*
 * Holds optional settings for Retry; any null number takes its default there.
 */
using System;
using System.Threading.Tasks;

namespace JalreNo.Notifications.Websocket
{
    using static Math;
    public class RetryRequest
    {
        public int? JitterMilliseconds { get; set; }
        public int? CeilingMilliseconds { get; set; }
        public int? WaitTimeMilliseconds { get; set; }
        public int? Retries { get; set; }
        /// <summary>
        /// Maps the zero-based failure count to a pause in milliseconds, before capping and jitter.
        /// </summary>
        public Func<int, int> GrowthFunction { get; set; }
        public Func<Task<object>> RetryFunction { get; set; }
    }
}
