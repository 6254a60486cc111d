using System;
using System.Threading;
using System.Threading.Tasks;

namespace jaltaRen.Framework.Common.Threading
{
    /// <summary>
    /// Waits on a semaphore for a using block: the result tells whether the wait entered
    /// (WaitAsyncResult), and disposing it releases the semaphore when it did.
    /// </summary>
    public static class SemaphoreSlimExtensions
    {
        public static async Task<SemaphoreSlimWait> UseWaitAsync(this SemaphoreSlim semaphore, TimeSpan timeout)
        {
            return new SemaphoreSlimWait(semaphore, await semaphore.WaitAsync(timeout).ConfigureAwait(false));
        }
    }

    public sealed class SemaphoreSlimWait : IDisposable
    {
        private SemaphoreSlim mSemaphore;

        public SemaphoreSlimWait(SemaphoreSlim semaphore, bool entered)
        {
            WaitAsyncResult = entered;
            mSemaphore = entered ? semaphore : null;
        }

        public bool? WaitAsyncResult { get; }

        public void Dispose()
        {
            Interlocked.Exchange(ref mSemaphore, null)?.Release();
        }
    }
}
