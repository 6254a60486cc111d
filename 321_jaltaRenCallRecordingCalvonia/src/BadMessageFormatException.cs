/*
 * Exception type in the Calvonia exception family; TransactionManager's response handler catches
 * this type, logs it and drops the unreadable server message instead of failing the listener.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.CallRecording.Calvonia
{
    [Serializable]
    public class BadMessageFormatException : CalvoniaException
    {
        public BadMessageFormatException() { }

        public BadMessageFormatException(string aMessage) : base(aMessage) { }

        public BadMessageFormatException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException) { }

        public BadMessageFormatException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext) { }
    }
}
