using System;
using System.Collections.Generic;
using MassTransit;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Used to add an agents' device into the conference
    /// </summary>
    [Serializable]
    public class AddDeviceToConference : ServiceBusMessageRequest
    {
        /// <summary>
        /// List of deviceDestination strings
        /// </summary>

        public List<string> DeviceDestinations { get; set; }

        /// <summary>
        /// The agentId whose device it is we are bringing into the convo
        /// </summary>

        public Guid AgentId { get; set; }

        /// <summary>
        /// Use "ExternalUser" for "Device 2" -- i.e IM is authoritative
        ///     - false by default
        /// Use "InternalUser" for a PC Agent or Mobile Agent -- i.e. IM
        /// is not authoritative.  This should be set to true
        /// </summary>

        public bool JoinConference { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>

        public AddDeviceToConference(string messageId, DateTimeOffset eventTime,
            Guid agentId, List<string> deviceDestinations, bool joinConference = false)
            : base(messageId, eventTime)
        {
            // JoinConference defaults to false when the caller omits it, which matches the
            // ExternalUser case described on that property.
            AgentId = agentId;
            DeviceDestinations = deviceDestinations;
            JoinConference = joinConference;
        }
    }
}
