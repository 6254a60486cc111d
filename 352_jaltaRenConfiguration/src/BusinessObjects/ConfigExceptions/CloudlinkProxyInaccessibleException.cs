/*
 * ConfigException subtype for a Cloudlink proxy that cannot be reached. It carries only a message,
 * an inner exception and optionally the related entity.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.ConfigExceptions
{
    [Serializable]
    public class CloudlinkProxyInaccessibleException : ConfigException
    {
        public CloudlinkProxyInaccessibleException()
        { }

        public CloudlinkProxyInaccessibleException(string message)
            : base(message)
        { }

        public CloudlinkProxyInaccessibleException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public CloudlinkProxyInaccessibleException(string message, Exception innerException, IEntity entity)
            : base(message, innerException, entity)
        { }

        /// <summary>
        /// Serialization constructor that rebuilds the exception from serialized data; no extra
        /// fields are restored.
        /// </summary>
        protected CloudlinkProxyInaccessibleException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

    }
}
