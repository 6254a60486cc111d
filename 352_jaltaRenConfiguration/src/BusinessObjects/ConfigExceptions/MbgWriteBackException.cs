/*
 * ConfigException subtype for a failed MBG write-back. Its six public constructors forward
 * message, inner exception and entity to the matching base overloads.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.ConfigExceptions
{
    [Serializable]
    public class MbgWriteBackException : ConfigException
    {
        public MbgWriteBackException()
        { }

        public MbgWriteBackException(string message)
            : base(message)
        { }

        public MbgWriteBackException(string message, IEntity entity)
            : base(message, entity)
        { }

        public MbgWriteBackException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public MbgWriteBackException(string message, Exception innerException, IEntity entity)
            : base(message, innerException, entity)
        { }

        public MbgWriteBackException(IEntity entity)
            : base(entity)
        { }

        /// <summary>
        /// Serialization constructor that rebuilds the exception from serialized data; the base
        /// restores everything it holds.
        /// </summary>
        protected MbgWriteBackException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
