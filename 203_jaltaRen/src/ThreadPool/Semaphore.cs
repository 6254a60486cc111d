/*
 * A counting semaphore built on Monitor: AddJob raises the count and wakes all waiters, and
 * WaitForJob blocks while the count is zero or below, then takes one unit.
 */
using System;
using System.Threading;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.ThreadPool
{
    [Obsolete("This class is obsolete, please use jaltaRen.Threading.Semaphore")]
    public class Semaphore
    {
        protected int _count;

        public Semaphore()
            : this(0)
        {
        }

        public Semaphore(int InitialCount)
        {
            _count = InitialCount;
        }

        public void AddJob()
        {
            V();
        }

        public void WaitForJob()
        {
            P();
        }

        /// <summary>
        /// Overwrites the count rather than adding to it, then wakes every waiter; with count 3,
        /// three waiters take a unit and the rest wait again.
        /// </summary>
        public void Flush(int count)
        {
            lock (this)
            {
                _count = count;
                Monitor.PulseAll(this);
            }
        }

        protected void P()
        {
            lock (this)
            {
                while (_count <= 0)
                {
                    Monitor.Wait(this);
                }

                _count--;
            }
        }

        protected void V()
        {
            lock (this)
            {
                if (++_count > 0)
                {
                    Monitor.PulseAll(this);
                }
            }
        }
    }
}
