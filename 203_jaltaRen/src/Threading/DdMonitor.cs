/*
 * Gives a Monitor lock that waits only up to a timeout: TimedLock.Lock enters through
 * DdMonitor.TryEnter and throws LockTimeoutException when the wait runs out, and the returned
 * struct's Dispose exits the same object, so it fits a using block. The default wait is 2000 ms
 * unless the app setting MaxWaitTimeToAcquireLock holds an integer.
 */
using System;
using System.Threading;

namespace jaltaRen.Threading
{
    public struct TimedLock : System.IDisposable
    {
        private Object m_target;


        public static TimedLock Lock(Object o)
        {
            return Lock(o, TimeSpan.FromMilliseconds(m_timeOutMilliseconds));

        }

        public static TimedLock Lock(Object o, TimeSpan timeout)
        {
            TimedLock dLock = new TimedLock(o);
            if (false == DdMonitor.TryEnter(o, timeout))
            {
                throw new LockTimeoutException();
            }
            return dLock;
        }

        /// <summary>
        /// Field initializers run before the static constructor body, so this default stands only
        /// when the setting is absent, empty or not an integer.
        /// </summary>
        static int m_timeOutMilliseconds = 2000;

        private TimedLock(Object o)
        {
            this.m_target = o;
        }

        static TimedLock()
        {
            if (System.Configuration.ConfigurationManager.AppSettings.HasKeys())
            {

                // Any exception while reading configuration is swallowed, which leaves the 2000 ms
                // default in place.
                try
                {
                    string time = System.Configuration.ConfigurationManager.AppSettings.Get("MaxWaitTimeToAcquireLock");
                    if (time != null && time != string.Empty)
                    {
                        int configuredTime;
                        if (int.TryParse(time, out configuredTime))
                            m_timeOutMilliseconds = configuredTime;
                    }
                }
                catch { }
            }
        }

        public void Dispose()
        {
            DdMonitor.Exit(m_target);
        }


    }

    public class LockTimeoutException : System.Exception
    {
        /// <summary>
        /// The id and name are those of the thread that timed out, because Lock throws on that
        /// thread.
        /// </summary>
        public LockTimeoutException()
            : base(string.Format("Thread [{0}, {1}] Timeout waiting for lock. Possibility of CPU contention or deadlock.", Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.Name))
        {
        }
    }


    /// <summary>
    /// The monitor TimedLock enters and leaves: a Monitor whose TryEnter gives up after the
    /// timeout, so a lock held in a deadlock is reported instead of waited on forever.
    /// </summary>
    public static class DdMonitor
    {
        public static bool TryEnter(object aTarget, TimeSpan aTimeout)
        {
            return Monitor.TryEnter(aTarget, aTimeout);
        }

        public static void Exit(object aTarget)
        {
            Monitor.Exit(aTarget);
        }
    }
}
