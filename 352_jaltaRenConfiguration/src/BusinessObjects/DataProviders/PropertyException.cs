/*
 * Plain Exception subtype outside the ConfigException hierarchy. SqlDataProvider throws it when a
 * criteria has no property mapped to a column or link.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
    public class PropertyException : Exception
    {
        public PropertyException() { }
        public PropertyException(string message) : base(message) { }
        public PropertyException(string message, Exception innerException) : base(message, innerException) { }
        protected PropertyException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
