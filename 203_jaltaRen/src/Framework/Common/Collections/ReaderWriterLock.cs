/*
 * Disposable guards over a shared ReaderWriterLockSlim: each subclass takes its kind of lock
 * through the Locks helper in its constructor and releases the same kind in Dispose, so a using
 * block holds the lock for its body.
 */
using System;
using System.Threading;

namespace jaltaRen.Framework.Common.Collections
{
    public abstract class BaseLock : IDisposable
    {
        /// <summary>
        /// Borrowed, not owned: Dispose releases the lock but never disposes the
        /// ReaderWriterLockSlim itself.
        /// </summary>
        protected ReaderWriterLockSlim _Locks;

        public abstract void Dispose();

        public BaseLock(ReaderWriterLockSlim locks)
        {
            _Locks = locks;
        }
    }

    public class ReadLock : BaseLock
    {
        public ReadLock(ReaderWriterLockSlim locks)
            : base(locks)
        {
            // If acquiring throws, the constructor never returns an object, so no Dispose runs and
            // nothing is released that was not taken.
            Locks.GetReadLock(_Locks);
        }

        public override void Dispose()
        {
            Locks.ReleaseReadLock(_Locks);
        }
    }

    public class ReadOnlyLock : BaseLock
    {
        public ReadOnlyLock(ReaderWriterLockSlim locks)
            : base(locks)
        {
            Locks.GetReadOnlyLock(_Locks);
        }

        public override void Dispose()
        {
            Locks.ReleaseReadOnlyLock(_Locks);
        }
    }

    public class WriteLock : BaseLock
    {
        public WriteLock(ReaderWriterLockSlim locks)
            : base(locks)
        {
            Locks.GetWriteLock(_Locks);
        }

        public override void Dispose()
        {
            Locks.ReleaseWriteLock(_Locks);
        }
    }
}
