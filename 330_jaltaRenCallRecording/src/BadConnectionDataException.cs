/*
 * Exception for connection data that does not match what a recorder expects, carrying an optional
 * user-facing message beside the technical one. The friendly message is stored under a fixed key
 * when the exception is serialized, and the serialization constructor reads it back, so it
 * survives a serialize and deserialize round trip.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.CallRecording
{
    [Serializable]
    public class BadConnectionDataException : CallRecordingException
    {
        private const string cFriendlyMessageDescriptor = "FriendlyMessage";

        private string mFriendlyMessage;

        public BadConnectionDataException()
        {}

        public BadConnectionDataException(string aMessage)
            : base(aMessage) {}

        public BadConnectionDataException(string aMessage, Exception aInnerException)
            : base(aMessage, aInnerException) {}

        public BadConnectionDataException(string aMessage, Exception aInnerException, string aFriendlyMessage)
            : base(aMessage, aInnerException)
        {
            FriendlyMessage = aFriendlyMessage;
        }

        public BadConnectionDataException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {
            FriendlyMessage = aInfo.GetString(cFriendlyMessageDescriptor);
        }

        public string FriendlyMessage
        {
            // Falls back to the base Message when no friendly text was set.
            get { return mFriendlyMessage ?? Message; }
            set { mFriendlyMessage = value; }
        }

        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            base.GetObjectData(aInfo, aContext);
            // Writes the property rather than the field, so a deserialized copy holds the Message
            // text as its friendly message even when none was set originally.
            aInfo.AddValue(cFriendlyMessageDescriptor, FriendlyMessage, typeof(string));
        }
    }
}
