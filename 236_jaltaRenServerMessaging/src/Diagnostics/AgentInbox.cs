/*
 * Diagnostic view of one agent inbox entry, keyed by the message id passed to the constructor;
 * every other property keeps its default until set.
 */
namespace jaltaRen.Server.Messaging.Diagnostics
{
    public enum AgentInboxState
    {
        Active = 0,
        Ringing,
        Held,
        WorkTimer,
        RequestWork = 4,
        OnHold = 5,
        Dialing = 6,
        InCall = 7,
        Conferencing = 8,
    }
    [System.Serializable()]
    public class AgentInbox
    {
        public AgentInbox(string MessageId)
        {
            this.MessageId = MessageId;
        }
        public string MessageId
        { get; set; }
        /// <summary>
        /// This is a string rather than an AgentInboxState, so it accepts any text.
        /// </summary>
        public string State
        { get; set; }
        public System.Guid QueueId
        { get; set; }
        public string FromAddress
        { get; set; }
        public string ToAddress
        { get; set; }
        public bool Native
        { get; set; }
    }
}
