/*
 * Exception type derived from ConfigException that offers the four common constructors, including
 * the protected serialization constructor that rebuilds an instance from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class ForeignKeyException : ConfigException
    {
        public ForeignKeyException() { }

        public ForeignKeyException(string message) : base(message) { }

        public ForeignKeyException(string message, Exception innerException) : base(message, innerException) { }

        protected ForeignKeyException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
