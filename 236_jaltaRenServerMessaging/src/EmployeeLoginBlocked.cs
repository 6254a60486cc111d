using System;
using MassTransit;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// When an agent login request is blocked
    /// </summary>
    [Serializable]
    public class EmployeeLoginBlocked : CorrelatedBy<Guid>
    {
        /// <summary>
        /// Employee Pkey
        /// </summary>

        public Guid EmployeeId
        { get; set; }

        /// <summary>
        /// Employee AgentId = Extension
        /// </summary>

        public string AgentId
        { get; set; }

        /// <summary>
        /// The agent is login in to voice
        /// </summary>

        public bool IsVoice
        { get; set; }

        /// <summary>
        /// The agent is logging in to multimedia channels
        /// </summary>

        public bool IsMultimedia
        { get; set; }

        /// <summary>  CorrelationId </summary>
        public Guid CorrelationId { get; private set; }

        public EmployeeLoginBlocked()
        {
            CorrelationId = Guid.NewGuid();
        }
    }
}
