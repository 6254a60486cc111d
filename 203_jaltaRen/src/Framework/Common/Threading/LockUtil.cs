using System;
using System.Threading;

namespace jaltaRen.Framework.Common.Threading
{
    /// <summary>
    /// Runs code under a ReaderWriterLockSlim and always releases it, even when the code throws.
    /// </summary>
    public static class LockUtil
    {
        public static T AcquireUnderReadLock<T>(ReaderWriterLockSlim aLock, Func<T> aFunc)
        {
            aLock.EnterReadLock();
            try
            {
                return aFunc();
            }
            finally
            {
                aLock.ExitReadLock();
            }
        }

        public static void ActUnderWriteLock(ReaderWriterLockSlim aLock, Action aAction)
        {
            aLock.EnterWriteLock();
            try
            {
                aAction();
            }
            finally
            {
                aLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Runs the action only if the write lock is free right now; returns whether it ran.
        /// </summary>
        public static bool TryUnderWriteLock(ReaderWriterLockSlim aLock, Action aAction)
        {
            if (!aLock.TryEnterWriteLock(0))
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
                aLock.ExitWriteLock();
            }
        }
    }
}
