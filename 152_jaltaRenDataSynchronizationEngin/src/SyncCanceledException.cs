/*
 * Signals that a synchronization was canceled. It derives from SynchronizationException, so
 * handlers for that type also catch it. Each constructor forwards to the matching base
 * constructor, including the serialization one.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.DataSynchronizationEngine
{
    [Serializable]
    public class SyncCanceledException : SynchronizationException
    {
        public SyncCanceledException() { }
        public SyncCanceledException(string aMessage) : base(aMessage) { }
        public SyncCanceledException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException) { }
        public SyncCanceledException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext) { }
    }
}
