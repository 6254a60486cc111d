using System.Collections.Generic;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// A Media Group is a group of devices.
    /// </summary>
    public class MediaGroupModel : MediaDeviceModel
    {
        /// <summary>
        /// A list of media devices.
        /// </summary>
        public IEnumerable<MediaDeviceModel> Members { get; set; }
    }
}
