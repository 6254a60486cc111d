/*
 * Media-server exception with no state of its own beyond its message and inner exception.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    [Serializable]
    public class EmptyAgentGroupException : MediaServerException
    {
        public EmptyAgentGroupException()
        {}

        public EmptyAgentGroupException(string aMessage) : base(aMessage)
        {}

        public EmptyAgentGroupException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
        {}

        /// <summary>
        /// Lets the serializable type be rebuilt on deserialization; there is no data of its own to
        /// read, so it only forwards to the base type.
        /// </summary>
        public EmptyAgentGroupException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
        {}
    }
}
