/*
 * ConfigException subtype for a hunt group extension membership conflict. It holds no data beyond
 * what the base keeps: message, inner exception and related entity.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.ConfigExceptions
{
    [Serializable]
    public class HuntGroupExtensionMembershipException : ConfigException
    {
        public HuntGroupExtensionMembershipException() { }
        public HuntGroupExtensionMembershipException(string message) : base(message) { }
        public HuntGroupExtensionMembershipException(string message, IEntity entity) : base(message, entity) { }
        public HuntGroupExtensionMembershipException(string message, Exception innerException) : base(message, innerException) { }
        public HuntGroupExtensionMembershipException(string message, Exception innerException, IEntity entity) : base(message, innerException, entity) { }
        public HuntGroupExtensionMembershipException(IEntity entity) : base(entity) { }

        /// <summary>
        /// Serialization constructor that rebuilds the exception from serialized data without
        /// restoring extra fields.
        /// </summary>
        protected HuntGroupExtensionMembershipException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
