/*
 * Common base for the Calvonia exceptions shown here, such as BadMessageFormatException and
 * TransactionTimedOutException, so callers can catch them in one place as CallRecordingException.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.CallRecording.Calvonia
{
    [Serializable]
	public class CalvoniaException : CallRecordingException
	{
        public CalvoniaException() {}

        public CalvoniaException(string aMessage) : base(aMessage) {}

        public CalvoniaException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException) {}

        public CalvoniaException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext) {}
    }
}
