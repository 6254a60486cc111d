using System;
using System.Threading;

namespace jaltaRen.Threading
{
    /// <summary>
    /// A minimal IAsyncResult. CompletedSynchronously is always false. IsCompleted is set by the
    /// caller and is not tied to the wait handle.
    /// </summary>
    public class AsyncResult : IAsyncResult
    {
        private object m_asyncState;
        private AutoResetEvent m_completionSignal;
        private bool m_isCompletedSynchronously;
        private bool m_isCompleted;
        private Exception m_exception;

        public bool IsCompleted { get { return m_isCompleted; } set { m_isCompleted = value; } }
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
            // The AutoResetEvent lets only one waiter through per SignalWaitHandle call and resets
            // itself afterwards. Waiting after a consumed signal blocks until the next signal.
            m_completionSignal = new AutoResetEvent(false);
            m_isCompletedSynchronously = false;
            m_isCompleted = false;
        }

        public void SignalWaitHandle()
        {
            m_completionSignal.Set();
        }
    }
}
