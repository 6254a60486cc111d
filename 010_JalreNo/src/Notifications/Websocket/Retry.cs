/*
 * Runs an asynchronous operation until it succeeds, pausing a growing, jittered delay after each
 * failure, all under one overall time limit. The constructor validates a RetryRequest and caps its
 * growth function; Start races the loop in Try against the limit, and a shared cancellation source
 * lets Reset end pending delays.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace JalreNo.Notifications.Websocket
{
    using static Math;
    public class Retry
    {
        /// <summary>
        /// With these bounds, negative jitter, ceiling or wait time and fewer than one retry are
        /// rejected.
        /// </summary>
        static readonly int minDelay = 0;
        static readonly int maxDelay = Int32.MaxValue;
        static readonly int maxWaitTime = Int32.MaxValue;
        static readonly int minWaitTime = 0;
        static readonly int maxRetries = Int32.MaxValue;
        static readonly int minRetries = 1;
        static readonly int minJitter = 0;
        static readonly int maxJitter = Int32.MaxValue;
        CancellationTokenSource cancellationTokenSource;
        readonly int jitter;
        readonly int ceiling;
        readonly int waitTime;
        readonly int retries;
        readonly Func<int, int> growthFunction;
        readonly Func<Task<object>> retryFunction;
        public Retry(RetryRequest retryRequest)
        {
            // Null settings default to no jitter, no ceiling, int.MaxValue wait time and retries,
            // and a flat 1000 ms growth.
            jitter = (retryRequest.JitterMilliseconds == null) ? minDelay : retryRequest.JitterMilliseconds.Value;
            ceiling = (retryRequest.CeilingMilliseconds == null) ? maxDelay : retryRequest.CeilingMilliseconds.Value;
            waitTime = (retryRequest.WaitTimeMilliseconds == null) ? maxWaitTime : retryRequest.WaitTimeMilliseconds.Value;
            retries = (retryRequest.Retries == null) ? maxRetries : retryRequest.Retries.Value;
            var unboundedGrowthFunction = (retryRequest.GrowthFunction == null) ? i => 1000 : retryRequest.GrowthFunction;
            retryFunction = retryRequest.RetryFunction;
            Func<string, ArgumentOutOfRangeException> argexFunc = str => { return new ArgumentOutOfRangeException($"{str}out of range."); };
            // Returns true when the value lies inside the bounds, so each check below throws when
            // it is outside.
            Func<int, int, int, bool> outOfRange = (compare, lower, upper) => { return (compare >= lower && compare <= upper); };
            if (!outOfRange(jitter, minJitter, maxJitter)) throw argexFunc("jitter"); ;
            if (!outOfRange(ceiling, minDelay, maxDelay)) throw argexFunc("ceiling"); ;
            if (!outOfRange(retries, minRetries, maxRetries)) throw argexFunc("retries"); ;
            if (!outOfRange(waitTime, minWaitTime, maxWaitTime)) throw argexFunc("waitTime");
            // Each pause before jitter is the growth value passed through Utils.Clamp with 0 and
            // ceiling.
            growthFunction = iteration => Utils.Clamp(unboundedGrowthFunction(iteration), minDelay, ceiling);
        }
        public async Task<object> Start()
        {
            Reset();
            if (cancellationTokenSource == null)
            {
                cancellationTokenSource = new CancellationTokenSource();
            }
            var func = Try(retryFunction, retries);
            // The timer shares the token, so Reset below also cancels any retry pause still
            // pending in Try.
            var winner = await Task.WhenAny(func, Task.Delay(waitTime, cancellationTokenSource.Token));
            Reset();
            if (winner == func)
            {
                return await func;
            }
            throw new System.TimeoutException($"Retry: Not reattempting.");
        }
        async Task<T> Try<T>(Func<Task<T>> func, int retryCount)
        {
            do
            {
                try
                {
                    return await func();
                }
                catch
                {
                    // retries - retryCount counts earlier failures: 0 on the first failure, 1 on
                    // the second.
                    await Task.Delay(GetNextTimeout(retries - retryCount), cancellationTokenSource.Token);
                    retryCount--;
                }
            } while (retryCount >= 0);
            throw new System.Exception("Retry: Exceeded Retry Attempts");
        }
        int GetNextTimeout(int attempts)
        {
            // Next(0, jitter) adds 0 to jitter-1 ms, or 0 when jitter is 0; jitter 200 with growth
            // 1000 gives 1000 to 1199 ms.
            return new Random().Next(0, jitter) + growthFunction(attempts);
        }
        public void Reset()
        {
            Cancel();
        }
        void Cancel()
        {
            if (cancellationTokenSource != null) { cancellationTokenSource.Cancel(); cancellationTokenSource = null; };
        }
    }
}
