/*
 * Wraps a value that is already available as an IAsyncResult, so a Begin/End style operation can
 * return its result at once. IsCompleted and CompletedSynchronously are fixed at true, and Data
 * returns the stored value.
 */
using System;
using System.Threading;

namespace jaltaRen.Framework.Oranda.Communications.ConnectorContract
{
    public class CompletedAsyncResult<T> : IAsyncResult
    {
        T data;
        object state;

        public CompletedAsyncResult(object state, T data)
        {
            this.data = data;
            this.state = state;
        }

        public T Data { get { return this.data; } }

        public object AsyncState { get { return this.state; } }

        public WaitHandle AsyncWaitHandle { get { throw new Exception("The method or operation is not implemented."); } }

        public bool CompletedSynchronously { get { return true; } }

        public bool IsCompleted { get { return true; } }
    }
}
