/*
 * Counting semaphore built on the instance's own monitor. AddJob raises the count and wakes
 * waiters. WaitForJob blocks until the count is positive, then takes one.
 */
using System.Threading;

namespace jaltaRen.Threading
{
    public class Semaphore
    {
        protected int _count;

        public Semaphore() : this(0) { }

        public Semaphore(int InitialCount)
        {
            _count = InitialCount;
        }

        public void AddJob()
        {
            this.V();
        }

        public void WaitForJob()
        {
            this.P();
        }

        /// <summary>
        /// Replaces the count and wakes every waiter. Each waiter checks the count again, so with a
        /// count of 2 only two of them get through.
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
                    Monitor.Wait(this);

                _count--;
            }
        }

        protected void V()
        {
            lock (this)
            {
                // Starting from -1, the first AddJob brings the count to 0 and wakes no one. The
                // second brings it to 1 and releases a waiter.
                if (++_count > 0)
                    Monitor.PulseAll(this);
            }
        }
    }
}
