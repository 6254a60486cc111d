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
    public class PortVirtualIdentifierExceededException : ConfigException
    {
        public PortVirtualIdentifierExceededException()
            : base()
        { }

        public PortVirtualIdentifierExceededException(string message)
            : base(message)
        { }

        public PortVirtualIdentifierExceededException(string message, IEntity entity)
            : base(message, entity)
        {
        }

        public PortVirtualIdentifierExceededException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public PortVirtualIdentifierExceededException(string message, Exception innerException, IEntity entity)
            : base(message, innerException, entity)
        {
        }

        public PortVirtualIdentifierExceededException(IEntity entity)
            : base(entity)
        {
            
        }

        /// <summary>
        /// Serialization constructor, which lets this Serializable exception be rebuilt from
        /// SerializationInfo.
        /// </summary>
        protected PortVirtualIdentifierExceededException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
