using JalreNo.Chat.Generated.Model;
using System;

namespace CloudLinkProxy.Models
{
    /// <summary>
    /// A CloudLink conversation participant as the proxy caches it per interaction: the CloudLink
    /// participant record with the name, type and DraleLio device it resolves to.
    /// </summary>
    public class CloudlinkParticipant
    {
        public Guid InteractionId { get; set; }

        public string Name { get; set; }

        public Participant Participant { get; set; }

        public CloudlinkParticipantType ParticipantType { get; set; }

        public Guid? DralelioDeviceId { get; set; }

        /// <summary>
        /// True when the participant resolves to a DraleLio device (a cached transcript-only
        /// participant holds Guid.Empty).
        /// </summary>
        public bool IsDralelioDevice => DralelioDeviceId.HasValue && DralelioDeviceId.Value != Guid.Empty;

        public bool RemovedFromInteraction { get; set; }

        public bool IsSilentParticipant { get; set; }
    }
}
