/*
 * ConfigException subtype for errors in configuring the Cloudlink client. It adds no data of its
 * own.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.ConfigExceptions
{
    [Serializable]
    public class CloudlinkClientConfigException : ConfigException
    {
        public CloudlinkClientConfigException()
        { }

        public CloudlinkClientConfigException(string message)
            : base(message)
        { }

        public CloudlinkClientConfigException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public CloudlinkClientConfigException(string message, Exception innerException, IEntity entity)
            : base(message, innerException, entity)
        { }

        /// <summary>
        /// Serialization constructor used to rebuild the exception from serialized data; it
        /// restores only what the base stores.
        /// </summary>
        protected CloudlinkClientConfigException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

    }
}
