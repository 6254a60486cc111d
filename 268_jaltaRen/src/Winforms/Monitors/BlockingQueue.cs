/*
 * A thread-safe FIFO queue in which Dequeue blocks until an item is available, plus a small
 * mutable two-value pair type. Enqueue, Dequeue and PrintAllQueueElements all synchronise on the
 * same private lock object. Enqueue pulses that object so that a waiting Dequeue wakes up.
 */
using System.Collections.Generic;
using System.Threading;
using System;

namespace jaltaRen.WinForms.Monitors
{
    public class BlockingQueue<T> : ISimpleQueue<T>
    //----------------------------------------------------------------------------------------
    {
        //--------------------------------------------------------------------
        private readonly Queue<T> queue = new Queue<T>();
        private readonly Object MyLock = new Object();
        //--------------------------------------------------------------------
        public void Enqueue(T qValue)
        //----------------------------
        {
            lock (MyLock)
            {
                queue.Enqueue(qValue);
                // Pulse wakes one thread blocked in Dequeue's Monitor.Wait, which released MyLock
                // while it waited.
                Monitor.Pulse(MyLock);
            }
        }
        //--------------------------------------------------------------------
        public T Dequeue()
        //---------------------------
        {
            lock (MyLock)
            {
                // The count is re-checked after every wake-up or 10000 ms timeout, so Dequeue only
                // returns once an item is present and never throws on an empty queue.
                while (queue.Count <= 0)
                    Monitor.Wait(MyLock, 10000);
                return queue.Dequeue();
            }
        }
        //------------------------------------------
        public string PrintAllQueueElements()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The snapshot is taken under the lock so that concurrent Enqueue or Dequeue calls
            // cannot change the queue during enumeration. An empty queue yields an empty string.
            lock (MyLock)
            {
                foreach (var item in queue)
                {
                    sb.AppendLine(item.ToString());
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// This class implements a generic tuple
    /// </summary>
    public class Tuple<TX,TY>
    //------------------------------------------
    {
        /// <summary>
        /// X and Y are settable after construction, so the pair is not immutable.
        /// </summary>
        public TX X { get; set; }
        public TY Y { get; set; }
        public Tuple(TX x, TY y)
        {
            X = x;
            Y = y;
        }
    }
}
