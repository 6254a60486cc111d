using System;
using System.Collections.Generic;
using System.Threading;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;

namespace jaltaRen.Framework.Common.Events
{
    /// <summary>
    /// Provides buffer functionality for an observer - where the user can control when events are fired from the buffer.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EventBuffer<T> where T : EventArgs
    {
        /// <summary>
        /// Every read or write of mBuffer happens under this lock.
        /// </summary>
        readonly object mLocker = new object();
        readonly IList<T> mBuffer = new List<T>();
        private readonly IObserver<T> mObserver;

        public EventBuffer(IObserver<T> observer)
        {
            mObserver = observer;
        }

        /// <summary>
        /// Gets or sets the context that subscribers should be notified on.
        /// </summary>
        /// <value>
        /// A <see cref="SynchronizationContext"/>.
        /// </value>
        public SynchronizationContext ReleaseContext { get; set; }

        /// <summary>
        /// Buffers an event argument.
        /// </summary>
        /// <param name="args"></param>
        public void Buffer(T args)
        {
            lock (mLocker)
            {
                mBuffer.Add(args);
            }
        }

        /// <summary>
        /// Releases all buffered events.
        /// </summary>
        public void Release()
        {
            List<T> list;

            lock (mLocker)
            {
                // Copy and clear first, so anything buffered while these events are being
                // dispatched stays in mBuffer for the next Release.
                list = new List<T>(mBuffer);
                mBuffer.Clear();

                if (!list.IsNullOrEmpty())
                {
                    // Dispatch happens while the lock is held, so Buffer calls from other threads
                    // wait until each event has been handed to ReleaseContext.
                    list.ForEach(args => ReleaseContext.Invoke(NotifyObserver, args));    
                }
            }
        }


        /// <summary>
        /// Notifies the observer.
        /// </summary>
        /// <param name="args"></param>
        private void NotifyObserver(T args)
        {
            // An exception from OnNext is logged and passed to OnError, not rethrown, so it does
            // not stop the remaining events from being dispatched.
            try
            {
                mObserver.OnNext(args);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);

                mObserver.OnError(ex);
            }
        }
    }
}
