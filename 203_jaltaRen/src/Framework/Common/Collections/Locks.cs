using System.Threading;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// Enter and exit calls for a ReaderWriterLockSlim, used by ReadLock, ReadOnlyLock and
    /// WriteLock. The read-only lock is the upgradeable read lock: one holder at a time, beside
    /// plain readers, that may still take the write lock.
    /// </summary>
    public static class Locks
    {
        public static void GetReadLock(ReaderWriterLockSlim aLocks)
        {
            aLocks.EnterReadLock();
        }

        public static void ReleaseReadLock(ReaderWriterLockSlim aLocks)
        {
            aLocks.ExitReadLock();
        }

        public static void GetReadOnlyLock(ReaderWriterLockSlim aLocks)
        {
            aLocks.EnterUpgradeableReadLock();
        }

        public static void ReleaseReadOnlyLock(ReaderWriterLockSlim aLocks)
        {
            aLocks.ExitUpgradeableReadLock();
        }

        public static void GetWriteLock(ReaderWriterLockSlim aLocks)
        {
            aLocks.EnterWriteLock();
        }

        public static void ReleaseWriteLock(ReaderWriterLockSlim aLocks)
        {
            aLocks.ExitWriteLock();
        }
    }
}
