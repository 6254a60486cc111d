/*
 * A blocking producer-consumer queue of captured device events guarded by one monitor. Producers
 * call Enqueue, which wakes waiting consumers and then raises NewItemInQueue on the producer
 * thread. Consumers loop on Dequeue, which blocks while the queue is empty. After Close, Dequeue
 * still drains remaining items and returns false only once the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ObveRa
{
    public class DeviceEventQueue
    {
        private Queue<DeviceEventQueueArgs> eventQueue;
        private Boolean closing;

        public DeviceEventQueue()
        {
            eventQueue = new Queue<DeviceEventQueueArgs>();
            closing = false;
        }

        public event NewItemEventHandler NewItemInQueue;

        readonly Object QueueSync = new Object();

        protected virtual void OnItemAdded(DeviceEventQueueArgs e)
        {
            if (NewItemInQueue != null)
                NewItemInQueue(this, e);
        }

        /// <summary>
        /// Closes the queue
        /// </summary>
        public void Close()
        {
            lock (QueueSync)
            {
                closing = true;
                // PulseAll wakes every waiter so each consumer waiting on an empty queue returns.
                Monitor.PulseAll(QueueSync);
            }
        }

        /// <summary>
        /// Adds an item to the queue, increments the count by one
        /// </summary>
        /// <param name="args"></param>
        public void Enqueue(DeviceEventQueueArgs args)
        {
            // A null item is dropped silently and raises no event.
            if (args == null) return;

            lock (QueueSync)
            {
                eventQueue.Enqueue(args);
                // Consumers wait only while the count is zero, so a pulse is needed only on the
                // change from empty to one item; any waiter was already woken by that first item.
                if (eventQueue.Count == 1)
                    Monitor.PulseAll(QueueSync);
            }
            // The event fires outside the lock, so a consumer may already have dequeued these args
            // by the time handlers run.
            OnItemAdded(args);
        }

        /// <summary>
        /// Dequeues the first item of the queue
        /// decrements the count by 1 if the dequeue
        /// was successful
        /// </summary>
        /// <param name="retval"></param>
        /// <returns></returns>
        public Boolean Dequeue(out DeviceEventQueueArgs retval)
        {
            lock (QueueSync)
            {
                // The count is rechecked after every wake because another consumer may have taken
                // the item first, or the wake came from Close.
                while (eventQueue.Count == 0)
                {
                    if (closing)
                    {
                        retval = null;
                        return false;
                    }
                    Monitor.Wait(QueueSync);
                }
                retval = eventQueue.Dequeue();
            }

            return true;
        }

        /// <summary>
        /// Drops pending items without signalling; consumers already waiting keep waiting.
        /// </summary>
        public void Empty()
        {
            lock (QueueSync)
            {
                eventQueue.Clear();
            }
        }
    }

    /// <summary>
    /// Read-only record of one raised event, holding its sender, name and original arguments so it
    /// can be handled later from the queue.
    /// </summary>
    public class DeviceEventQueueArgs : EventArgs
    {
        protected string m_EventName;
        protected EventArgs m_EventArgs;
        protected object m_Sender;

        public DeviceEventQueueArgs(object sender, string eventName, EventArgs eventArgs)
        {
            m_EventName = eventName;
            m_EventArgs = eventArgs;
            m_Sender = sender;

        }

        public Object Sender
        {
            get { return m_Sender; }
        }

        public string EventName
        {
            get { return m_EventName; }
        }

        public EventArgs EventArgs
        {
            get { return m_EventArgs; }
        }
    }
}
