/*
 * Holds the state of one asynchronous operation for the IAsyncResult pattern: caller state fixed
 * at construction, a wait handle, a completion flag and a captured exception. The flag and the
 * handle are set separately, IsCompleted through its setter and the handle through
 * SignalWaitHandle, so the code that finishes the operation must do both.
 */
using System;
using System.Threading;

namespace jaltaRen.Threading
{
    public class AsyncResult : IAsyncResult
    {
        private object m_asyncState;
        private ManualResetEvent m_completionSignal;
        private bool m_isCompletedSynchronously;
        private bool m_isCompleted;
        private Exception m_exception;

        public bool IsCompleted { get { return m_isCompleted; } set { m_isCompleted = value; } }
        /// <summary>
        /// Always false, because nothing in the class changes the field after construction.
        /// </summary>
        public bool CompletedSynchronously { get { return m_isCompletedSynchronously; } }
        public WaitHandle AsyncWaitHandle { get { return m_completionSignal; } }
        public object AsyncState { get { return m_asyncState; } }
        public Exception Exception { get { return m_exception; } internal set { m_exception = value; } }

        public AsyncResult() : this(null)
        {
        }

        public AsyncResult(object asyncState)
        {
            m_exception = null;
            m_asyncState = asyncState;
            // The ManualResetEvent stays signalled once SignalWaitHandle is called, so every waiter,
            // including later ones, is released.
            m_completionSignal = new ManualResetEvent(false);
            m_isCompletedSynchronously = false;
            m_isCompleted = false;
        }

        public void SignalWaitHandle()
        {
            m_completionSignal.Set();
        }
    }
}
