using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Used to configure agent greetings and agent name tags
    /// </summary>
    [Serializable]
    public class AgentGreetingConfiguration : ServiceBusMessage
    {
        /// <summary>
        /// Only the message ID is set here; Action and all identifiers must be assigned through
        /// properties after construction.
        /// </summary>
        public AgentGreetingConfiguration(string messageID) : base(messageID, DateTimeOffset.Now)
        {
        }
        /// <summary>
        /// Action to Create/Update/Delete
        /// </summary>
        public AgentGreetingAction Action { get; set; }

        /// <summary>
        /// AgenGreetingID
        /// </summary>
        public Guid AgentGreetingID { get; set; }

        /// <summary>
        /// EmployeeID
        /// </summary>
        public Guid EmployeeID { get; set; }

        /// <summary>
        /// AgentID
        /// </summary>
        public Guid AgentID { get; set; }

        /// <summary>
        /// QueueID
        /// </summary>
        public Guid QueueID { get; set; }

        /// <summary>
        /// RecordingFileName
        /// </summary>
        public string RecordingFileName { get; set; }

        /// <summary>
        /// IsDefault
        /// </summary>
        public bool IsDefault { get; set; }
    }
}
