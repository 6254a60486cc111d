/*
 * Call-recording exception with the standard constructors, including the serialization constructor
 * that rebuilds an instance from SerializationInfo; it adds no state beyond
 * CallRecordingException.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.CallRecording
{
    [Serializable]
    public class CallNotInProgressException : CallRecordingException
    {
        public CallNotInProgressException()
        {}

        public CallNotInProgressException(string aMessage)
            : base(aMessage)
        {}

        public CallNotInProgressException(string aMessage, Exception aInnerException)
            : base(aMessage, aInnerException)
        {}

        public CallNotInProgressException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {}
    }
}
