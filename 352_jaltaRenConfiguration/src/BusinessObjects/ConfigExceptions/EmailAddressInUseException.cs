/*
 * ConfigException subtype for an email address that is already in use. Each overload forwards its
 * message, inner exception and entity to the base.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.ConfigExceptions
{
    [Serializable]
    public class EmailAddressInUseException : ConfigException
    {
        public EmailAddressInUseException() { }
        public EmailAddressInUseException(string message) : base(message) { }
        public EmailAddressInUseException(string message, IEntity entity) : base(message, entity) { }
        public EmailAddressInUseException(string message, Exception innerException) : base(message, innerException) { }
        public EmailAddressInUseException(string message, Exception innerException, IEntity entity) : base(message, innerException, entity) { }
        /// <summary>
        /// With only an entity given, building the message is left to the base constructor.
        /// </summary>
        public EmailAddressInUseException(IEntity entity) : base(entity) { }

        protected EmailAddressInUseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
