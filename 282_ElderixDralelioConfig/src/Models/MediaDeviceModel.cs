/*
 * Property bag for a media device that names its media server both by string and by Guid.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class MediaDeviceModel : DeviceModelBase
    {
        public MediaType MediaType { get; set; }
        public string MediaServer { get; set; }
        public Guid MediaServerRefId { get; set; }
    }
}
