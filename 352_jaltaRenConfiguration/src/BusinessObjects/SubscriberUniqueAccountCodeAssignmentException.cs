/*
 * Defines an exception type for a failed unique account code assignment to a subscriber. It adds
 * no state of its own, and each constructor passes its arguments straight to ConfigException.
 */
using System;
using System.Runtime.Serialization;
using Csla;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Marked serializable and paired with the protected serialization constructor, so instances
    /// can be serialized and rebuilt.
    /// </summary>
    [Serializable()]
    public class SubscriberUniqueAccountCodeAssignmentException : ConfigException
    {
        #region Constructors

        public SubscriberUniqueAccountCodeAssignmentException()
            : base()
		{ }

        public SubscriberUniqueAccountCodeAssignmentException(string message)
            : base(message)
		{ }

        public SubscriberUniqueAccountCodeAssignmentException(string message, Exception innerException)
            : base(message, innerException)
		{ }

        /// <summary>
        /// Carries the message, the inner exception and the entity involved, all handed to
        /// ConfigException.
        /// </summary>
        public SubscriberUniqueAccountCodeAssignmentException(string message, Exception innerException, IEntity entity)
            : base(message, innerException, entity)
		{ }

        /// <summary>
        /// Records only the entity; any message comes from ConfigException.
        /// </summary>
        public SubscriberUniqueAccountCodeAssignmentException(IEntity entity)
            : base(entity)
        { }

        /// <summary>
        /// Used by .NET serialization to rebuild the exception from SerializationInfo.
        /// </summary>
        protected SubscriberUniqueAccountCodeAssignmentException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        #endregion
   

    }
}
