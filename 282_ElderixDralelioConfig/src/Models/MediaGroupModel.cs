/*
 * A media device that also holds other media devices as members.
 */
using System.Collections.Generic;

namespace Elderix.DralelioConfig.Models
{
    public class MediaGroupModel : MediaDeviceModel
    {
        /// <summary>
        /// Groups can nest, because a MediaGroupModel is itself a MediaDeviceModel.
        /// </summary>
        public IEnumerable<MediaDeviceModel> Members { get; set; }
    }
}
