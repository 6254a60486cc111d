/*
 * Thrown by TransactionManager.Transact when no response with the command's request ID arrives
 * within the configured TransactionTimeout. The message includes that request ID.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.CallRecording.Calvonia
{
    [Serializable]
    public class TransactionTimedOutException : CalvoniaException
    {
        public TransactionTimedOutException() { }

        public TransactionTimedOutException(string aMessage) : base(aMessage) { }

        public TransactionTimedOutException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException) { }

        public TransactionTimedOutException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext) { }
    }
}
