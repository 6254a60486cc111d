using System;
using System.Threading;

namespace jaltaRen.Framework.Common.Threading
{
    /// <summary>
    /// Runs an action while holding a named, machine-wide mutex, so processes that use the same
    /// name take turns.
    /// </summary>
    public static class MutexUtil
    {
        /// <summary>
        /// Waits for the mutex without end and runs the action. Returns false, without running the
        /// action, only when the mutex could not be had.
        /// </summary>
        public static bool AcquireAndAct(string aMutexName, Action aAction)
        {
            return AcquireAndAct(aMutexName, aAction, Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Waits up to aTimeout for the mutex. An abandoned mutex counts as acquired. The action's
        /// exceptions reach the caller after the mutex is released.
        /// </summary>
        public static bool AcquireAndAct(string aMutexName, Action aAction, TimeSpan aTimeout)
        {
            // Backslashes would be read as a namespace prefix of the kernel object name.
            using (var lMutex = new Mutex(false, aMutexName.Replace('\\', '_')))
            {
                bool lAcquired;
                try
                {
                    lAcquired = lMutex.WaitOne(aTimeout);
                }
                catch (AbandonedMutexException)
                {
                    lAcquired = true;
                }

                if (!lAcquired)
                {
                    return false;
                }

                try
                {
                    aAction();
                    return true;
                }
                finally
                {
                    lMutex.ReleaseMutex();
                }
            }
        }
    }
}
