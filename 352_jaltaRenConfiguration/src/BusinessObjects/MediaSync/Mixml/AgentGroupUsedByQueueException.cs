/*
 * Media-server exception that carries the identifiers of the queues still using an agent group,
 * and keeps that list through runtime serialization under one shared key.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    [Serializable]
    public class AgentGroupUsedByQueueException : MediaServerException
    {
        /// <summary>
        /// Starts as an empty list; only the two-argument constructor replaces it, with whatever
        /// list the caller passes.
        /// </summary>
        public List<string> QueueIdentifiers = new List<string>();

        public AgentGroupUsedByQueueException()
        {}

        public AgentGroupUsedByQueueException(string aMessage) : base(aMessage)
        {}

        public AgentGroupUsedByQueueException(string aMessage, List<string> aQueueIdentifiers) : base(aMessage)
        {
            QueueIdentifiers = aQueueIdentifiers;
        }

        public AgentGroupUsedByQueueException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
        {}

        public AgentGroupUsedByQueueException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
        {
            // Field initialisers run before this body, so QueueIdentifiers is still the empty list
            // here and GetType() yields List<string>.
            QueueIdentifiers = (List<string>) aInfo.GetValue(cQueueIdentifiersDescriptor, QueueIdentifiers.GetType());
        }

        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            base.GetObjectData(aInfo, aContext);
            // Stored under the same key that the deserialization constructor reads back.
            aInfo.AddValue(cQueueIdentifiersDescriptor, QueueIdentifiers, typeof(List<string>));
        }

        private const string cQueueIdentifiersDescriptor = "QueueIdentifiers";
    }
}
