using System;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Agent accept request. It is expected to be answered by an AgentAcceptedWorkItem with the
    /// same correlation id.
    /// </summary>
    [Serializable]
    public class AgentAcceptRequest : ServiceBusMessageRequest
    {
        /// <summary>
        /// Defaults to a manual answer, with IsAutoAnswer false.
        /// </summary>
        public AgentAcceptRequest( string messageID, DateTimeOffset eventTime ) : this( messageID, eventTime, false )
        {
        }

        public AgentAcceptRequest( string messageID, DateTimeOffset eventTime, bool isAutoAnswer ) : base( messageID, eventTime )
        {
            IsAutoAnswer = isAutoAnswer;
        }

        /// <summary>
        /// Not set by the constructor and must be assigned after construction.
        /// </summary>
        public Guid AgentID { get; set; }
        public bool IsAutoAnswer { get; set; }

        /// <summary>
        /// This property tells the MTAI if the web client is ready to accept the call if the web client
        /// accepted his own offered request
        /// </summary>
        public bool IsReadyToAnswerSelfCalling { get; set; }
    }
}
