using System;
using System.Threading;
using System.Threading.Tasks;
using CloudLinkProxy.Models;

namespace CloudLinkProxy.Services.Common
{
    /// <summary>
    /// Creates a notifications subscription, trying again until it is made or the service that asks
    /// stops: the wait between tries starts at the given wait (at least a second) and doubles up to
    /// a minute; a null subscription counts as a failed try.
    /// </summary>
    public static class SubscriptionExtension
    {
        private static readonly TimeSpan MinimumWait = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan MaximumWait = TimeSpan.FromMinutes(1);

        public static async Task CreateSubscriptionWithRetry(
            Func<Task<ProxySubscription>> createSubFunc,
            Func<bool> isRunning,
            Action attemptStart,
            Action<ProxySubscription> onSuccess,
            Action<string> onFailure,
            Action onSyncStopped,
            CancellationToken cancellationToken = default,
            Func<TimeSpan> getWaitTime = null)
        {
            var waitTime = getWaitTime?.Invoke() ?? TimeSpan.Zero;
            if (waitTime < MinimumWait) waitTime = MinimumWait;

            while (isRunning() && !cancellationToken.IsCancellationRequested)
            {
                attemptStart?.Invoke();
                ProxySubscription subscription = null;
                try
                {
                    subscription = await createSubFunc();
                }
                catch (Exception)
                {
                    // the try failed: waited for and tried again below
                }

                if (subscription != null)
                {
                    onSuccess?.Invoke(subscription);
                    return;
                }

                onFailure?.Invoke(waitTime.ToString());
                try
                {
                    await Task.Delay(waitTime, cancellationToken);
                }
                catch (TaskCanceledException)
                {
                    break;
                }
                waitTime = TimeSpan.FromTicks(Math.Min(waitTime.Ticks * 2, MaximumWait.Ticks));
            }

            onSyncStopped?.Invoke();
        }
    }
}
