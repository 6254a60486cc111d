/*
 * ConfigException subtype for Cloudlink proxy settings that fail validation. Every constructor
 * simply forwards to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.ConfigExceptions
{
    [Serializable]
    public class CloudlinkProxyConfigValidationException : ConfigException
    {
        /// <summary>
        /// Passes string.Empty as the message rather than calling the base parameterless
        /// constructor, so this overload always carries an explicit empty message.
        /// </summary>
        public CloudlinkProxyConfigValidationException()
            : base(string.Empty)
        { }

        public CloudlinkProxyConfigValidationException(string message)
            : base(message)
        { }

        public CloudlinkProxyConfigValidationException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public CloudlinkProxyConfigValidationException(string message, Exception innerException, IEntity entity)
            : base(message, innerException, entity)
        { }

        protected CloudlinkProxyConfigValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
