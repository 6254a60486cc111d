/*
 * Declares three serializable configuration exceptions, each a thin subclass of ConfigException
 * whose constructors pass their arguments straight to the base. Each type has the
 * SerializationInfo and StreamingContext constructor, so a [Serializable] instance can be rebuilt
 * when it is deserialized.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class StaleBusinessObjectException : ConfigException
    {
        #region + Constructors +
        public StaleBusinessObjectException()
        {
        }

        public StaleBusinessObjectException(string aMessage)
            : base(aMessage)
        {
        }

        /// <summary>
        /// Of the three types, this is the only one that can wrap an inner exception.
        /// </summary>
        public StaleBusinessObjectException(string aMessage, Exception aInnerException)
            : base(aMessage, aInnerException)
        {
        }

        // This constructor is for deserialization.
        public StaleBusinessObjectException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {
        }

        #endregion
    }

    [Serializable]
    public class ValidateMailServerAddressesException : jaltaRen.Configuration.BusinessObjects.ConfigException
    {
        #region + Constructors +

        /// <summary>
        /// No overload takes an inner exception, so a cause cannot be chained through this type.
        /// </summary>
        public ValidateMailServerAddressesException(string aMessage)
            : base(aMessage)
        {
        }

        public ValidateMailServerAddressesException()
        {
        }

        // This constructor is for deserialization.
        public ValidateMailServerAddressesException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {
        }

        #endregion
    }

    /// <summary>
    /// Raised when a media server has no free COS entry left to take a default type.
    /// </summary>
    [Serializable]
    public class COSException : ConfigException
    {
        /// <summary>
        /// There is no parameterless constructor, so outside deserialization a message has to be
        /// supplied when this exception is raised.
        /// </summary>
        public COSException(string aMessage)
            : base(aMessage)
        {
        }

        // This constructor is for deserialization.
        public COSException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {
        }
    }
}
