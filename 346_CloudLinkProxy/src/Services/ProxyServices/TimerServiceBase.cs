/*
 * Abstract base for services that run on a timer. It holds the timer, its frequency and the
 * last-update time for subclasses to manage. Stop clears IsRunning and disposes any timer, and
 * Restart runs Stop, then the subclass's Start.
 */
using System.Threading;
using System.Threading.Tasks;
using CloudLinkProxy.Services.Common;

namespace CloudLinkProxy.Services.ProxyServices
{
    public abstract class TimerServiceBase : IService
    {
        internal Timer mTimer;
        internal System.TimeSpan mFrequency;
        internal System.DateTimeOffset mLastUpdate;
        
        public abstract string Name { get; }
        public abstract int StopPriority { get; }

        public abstract Task Start();

        public bool IsRunning { get; internal set; }

        public virtual async Task Stop()
        {
            IsRunning = false;
            if (mTimer != null)
            {
                mTimer.Dispose();
            }
        }

        public virtual async Task Restart()
        {
            await Stop();
            await Start();
        }
    }
}
