/*
 * Media-server exception naming a logged-in agent; the identifier is set through its property and
 * is saved and restored with the exception by the serialization pair.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    [Serializable]
    public class AgentLoggedInException : MediaServerException
    {
        public AgentLoggedInException()
        {}

        public AgentLoggedInException(string aMessage) : base(aMessage)
        {}

        public AgentLoggedInException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
        {}

        public AgentLoggedInException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
        {
            AgentIdentifier = (string) aInfo.GetValue(cAgentIdentifier, typeof(string));
        }

        /// <summary>
        /// No constructor takes this value, so code that throws must set it after construction;
        /// otherwise it stays null and is serialized as null.
        /// </summary>
        public string AgentIdentifier {get; set; }

        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            base.GetObjectData(aInfo, aContext);
            aInfo.AddValue(cAgentIdentifier, AgentIdentifier, typeof(string));
        }

        private const string cAgentIdentifier = "AgentIdentifier";
    }
}
