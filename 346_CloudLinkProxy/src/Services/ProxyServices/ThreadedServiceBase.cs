/*
 * Base for services that run work on a dedicated thread: subclasses supply Name, StopPriority and
 * Start, while Stop clears IsRunning, aborts workerThread and forgets it; Restart awaits Stop then
 * Start.
 */
using System;
using System.Threading;
using CloudLinkProxy.Services.Common;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public abstract class ThreadedServiceBase : IService
    {
        #region IService Interface Implementation

        public abstract string Name { get; }
        public abstract int StopPriority { get; }

        public bool IsRunning { get; internal set; }

        public abstract Task Start();
        public virtual async Task Stop()
        {
            IsRunning = false;
            if (this.workerThread != null)
            {
                this.workerThread.Abort();
                this.workerThread = null;
            }
        }

        public virtual async Task Restart()
        {
            await Stop();
            await Start();
        }

        #endregion

        /// <summary>
        /// Set by subclasses; Stop resets it to null, so a second Stop skips the abort.
        /// </summary>
        internal Thread workerThread;

    }
}
