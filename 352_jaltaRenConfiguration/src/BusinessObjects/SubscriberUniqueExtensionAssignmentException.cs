/*
 * Defines an exception type for a failed unique extension assignment to a subscriber. It holds no
 * fields of its own and forwards every constructor argument unchanged to ConfigException.
 */
using System;
using System.Runtime.Serialization;
using Csla;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Serializable, with a matching protected constructor that rebuilds instances from serialized
    /// data.
    /// </summary>
    [Serializable()]
    public class SubscriberUniqueExtensionAssignmentException : ConfigException
    {
        #region Constructors

        public SubscriberUniqueExtensionAssignmentException()
            : base()
		{ }

        public SubscriberUniqueExtensionAssignmentException(string message)
            : base(message)
		{ }

        public SubscriberUniqueExtensionAssignmentException(string message, Exception innerException)
            : base(message, innerException)
		{ }

        /// <summary>
        /// Passes the message, the inner cause and the related entity to ConfigException.
        /// </summary>
        public SubscriberUniqueExtensionAssignmentException(string message, Exception innerException, IEntity entity)
            : base(message, innerException, entity)
		{ }

        /// <summary>
        /// Takes only the related entity; message handling is left to ConfigException.
        /// </summary>
        public SubscriberUniqueExtensionAssignmentException(IEntity entity)
            : base(entity)
        { }

        /// <summary>
        /// Called by .NET serialization when deserializing; it forwards SerializationInfo and
        /// StreamingContext to the base.
        /// </summary>
        protected SubscriberUniqueExtensionAssignmentException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        #endregion
   

    }
}
