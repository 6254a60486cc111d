/*
 * Exception type for the case its name describes, adding nothing to ConfigException: every
 * constructor passes its message, inner exception or related entity straight to the base, so
 * callers can tell this case apart by type alone.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    [Serializable]
    public class RemoteServerExceededLicenseException : ConfigException
    {
        public RemoteServerExceededLicenseException()
            : base()
        { }

        public RemoteServerExceededLicenseException(string message)
            : base(message)
        { }

        public RemoteServerExceededLicenseException(string message, IEntity entity)
            : base(message, entity)
        {
        }

        public RemoteServerExceededLicenseException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public RemoteServerExceededLicenseException(string message, Exception innerException, IEntity entity)
            : base(message, innerException, entity)
        {
        }

        public RemoteServerExceededLicenseException(IEntity entity)
            : base(entity)
        {
            
        }

        /// <summary>
        /// Serialization constructor, which lets this Serializable exception be rebuilt from
        /// SerializationInfo.
        /// </summary>
        protected RemoteServerExceededLicenseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
