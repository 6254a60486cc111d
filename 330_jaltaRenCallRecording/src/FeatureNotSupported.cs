/*
 * Call-recording exception for an operation the recorder does not provide. RecorderController
 * throws it with no message when a recorder cannot start or stop recording manually.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.CallRecording
{
    [Serializable]
    public class FeatureNotSupported : CallRecordingException
    {
        public FeatureNotSupported()
        {}

        public FeatureNotSupported(string aMessage)
            : base(aMessage)
        {}

        public FeatureNotSupported(string aMessage, Exception aInnerException)
            : base(aMessage, aInnerException)
        {}

        public FeatureNotSupported(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {}
    }
}
