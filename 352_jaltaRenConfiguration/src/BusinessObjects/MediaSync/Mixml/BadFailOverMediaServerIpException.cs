/*
 * Media-server exception that records, by reference ID, which fail-over media server was rejected,
 * and carries that ID across serialization.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    [Serializable]
    public class BadFailOverMediaServerIpException : MediaServerException, ISerializable
    {
        /// <summary>
        /// Sets only the ID and passes no message to the base type.
        /// </summary>
        public BadFailOverMediaServerIpException(Guid aMediaServerRefId)
        {
            MediaServerRefId = aMediaServerRefId;
        }

        public BadFailOverMediaServerIpException()
        {}

        public BadFailOverMediaServerIpException(string aMessage) : base(aMessage)
        {}

        public BadFailOverMediaServerIpException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
        {}

        public BadFailOverMediaServerIpException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
        {
            MediaServerRefId = (System.Guid) aInfo.GetValue(cRefIdDescriptor, typeof(System.Guid));
        }

        /// <summary>
        /// Implemented explicitly on ISerializable, so it is reached through the interface, which
        /// is how the runtime serializers call it. It writes the base exception state first and
        /// then the ID.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            base.GetObjectData(aInfo, aContext);
            aInfo.AddValue(cRefIdDescriptor, MediaServerRefId);
        }
        private const string cRefIdDescriptor = "MediaServerRefId";
        public System.Guid MediaServerRefId;
    }
}
