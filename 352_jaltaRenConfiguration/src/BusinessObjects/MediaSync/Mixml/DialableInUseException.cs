/*
 * Media-server exception naming a dialable that is already in use, together with its dialable
 * type. Both values are set through properties and are saved and restored by the serialization
 * pair.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    [Serializable]
    public class DialableInUseException : MediaServerException
    {
        public DialableInUseException()
        {}

        public DialableInUseException(string aMessage) : base(aMessage)
        {}

        public DialableInUseException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
        {}

        public DialableInUseException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
        {
            Dialable = (string) aInfo.GetValue(cDialableIdentifier, typeof(string));
            // DialableType still holds its default enum value here, but GetType() on it still
            // gives the enum type, which is what GetValue needs.
            DialableType = (DialableType) aInfo.GetValue(cDialableType, DialableType.GetType());
        }

        public string Dialable {get; set; }
        public DialableType DialableType { get; set; }

        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            base.GetObjectData(aInfo, aContext);
            aInfo.AddValue(cDialableIdentifier, Dialable, typeof(string));
            // Both keys must match the ones read in the deserialization constructor, so both sides
            // use the constants below.
            aInfo.AddValue(cDialableType, DialableType, DialableType.GetType());
        }

        private const string cDialableIdentifier = "Dialable";
        private const string cDialableType = "DialableType";
    }
}
