/*
 * ConfigException subtype for SMS service settings that fail validation. Each constructor only
 * forwards to the base.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.ConfigExceptions
{
    [Serializable]
    public class SmsServiceConfigValidationException : ConfigException
    {
        public SmsServiceConfigValidationException()
        { }

        public SmsServiceConfigValidationException(string message)
            : base(message)
        { }

        public SmsServiceConfigValidationException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public SmsServiceConfigValidationException(string message, Exception innerException, IEntity entity)
            : base(message, innerException, entity)
        { }

        /// <summary>
        /// Serialization constructor that rebuilds the exception from serialized data; no extra
        /// fields are restored.
        /// </summary>
        protected SmsServiceConfigValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
