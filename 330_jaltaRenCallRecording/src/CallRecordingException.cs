/*
 * Base exception for the call-recording layer. Every other exception type here derives from it, so
 * a single handler can catch them all.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.CallRecording
{
    [Serializable]
    public class CallRecordingException : Exception
    {
        /// <summary>
        /// The parameterless form passes a single space as the message rather than leaving the
        /// message unset.
        /// </summary>
        public CallRecordingException() : this(" ")
        {}

        public CallRecordingException(string aMessage)
            : base(aMessage)
        {}

        public CallRecordingException(string aMessage, Exception aInnerException)
            : base(aMessage, aInnerException)
        {}

        public CallRecordingException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {}
    }
}
