/*
 * Extends MediaGroupModel with the Guid ids of the group's members.
 */
using System;
using System.Collections.Generic;

namespace Elderix.DralelioConfig.Models
{
    public class QueueGroupModel : MediaGroupModel
    {
        public IEnumerable<Guid> MemberIds { get; set; }
       
    }
}
