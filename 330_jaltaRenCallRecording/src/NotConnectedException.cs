/*
 * Call-recording exception for the not-connected case, with the standard constructors including
 * the serialization one; it adds no fields beyond CallRecordingException.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.CallRecording
{
    [Serializable]
    public class NotConnectedException : CallRecordingException
    {
        public NotConnectedException()
        {}

        public NotConnectedException(string aMessage)
            : base(aMessage)
        {}

        public NotConnectedException(string aMessage, Exception aInnerException)
            : base(aMessage, aInnerException)
        {}

        public NotConnectedException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {}
    }
}
