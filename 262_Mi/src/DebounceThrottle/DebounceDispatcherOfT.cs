using System;
using System.Threading;
using System.Threading.Tasks;

namespace DebounceThrottle
{
    /// <summary>
    /// The generic base of DebounceDispatcher (written for this build from that caller): every call
    /// within the interval of the one before it puts the run off again; once the interval passes
    /// with no new call, the latest function runs once and all those calls get its result.
    /// </summary>
    public class DebounceDispatcher<T>
    {
        private readonly object mLock = new object();
        private readonly TimeSpan mInterval;
        private Func<Task<T>> mFunction;
        private DateTime mLastCall;
        private Task<T> mPending;

        public DebounceDispatcher(int interval)
        {
            mInterval = TimeSpan.FromMilliseconds(interval);
        }

        public Task<T> DebounceAsync(Func<Task<T>> function, CancellationToken cancellationToken = default)
        {
            lock (mLock)
            {
                mFunction = function;
                mLastCall = DateTime.UtcNow;
                if (mPending == null)
                {
                    mPending = RunWhenQuietAsync(cancellationToken);
                }
                return mPending;
            }
        }

        private async Task<T> RunWhenQuietAsync(CancellationToken cancellationToken)
        {
            TimeSpan wait = mInterval;
            Func<Task<T>> function;
            try
            {
                while (true)
                {
                    await Task.Delay(wait, cancellationToken).ConfigureAwait(false);
                    lock (mLock)
                    {
                        TimeSpan quiet = DateTime.UtcNow - mLastCall;
                        if (quiet >= mInterval)
                        {
                            function = mFunction;
                            mPending = null;
                            break;
                        }
                        wait = mInterval - quiet;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                lock (mLock)
                {
                    mPending = null;
                }
                throw;
            }
            return await function().ConfigureAwait(false);
        }
    }
}
