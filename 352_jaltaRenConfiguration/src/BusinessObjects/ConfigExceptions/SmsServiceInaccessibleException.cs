/*
 * ConfigException subtype for an SMS service that cannot be reached. It adds no state, and each
 * constructor forwards its arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.ConfigExceptions
{
    [Serializable]
    public class SmsServiceInaccessibleException : ConfigException
    {
        public SmsServiceInaccessibleException()
        { }

        public SmsServiceInaccessibleException(string message)
            : base(message)
        { }

        public SmsServiceInaccessibleException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public SmsServiceInaccessibleException(string message, Exception innerException, IEntity entity)
            : base(message, innerException, entity)
        { }

        protected SmsServiceInaccessibleException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
