using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Queues and agents are media devices.
    /// These properties support the general functions of both.
    /// </summary>
    public class MediaDeviceModel : DeviceModelBase
    {
        /// <summary>
        /// Shared by queues and agents.
        /// </summary>
        public MediaType MediaType { get; set; }
        /// <summary>
        /// The parent switch for this queue.
        /// </summary>
        public Guid MediaServerRefId { get; set; }
    }
}
