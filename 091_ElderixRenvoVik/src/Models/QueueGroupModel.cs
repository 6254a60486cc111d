/*
 * Adds a sequence of member Guids beside the inherited Members device list.
 */
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;

namespace Elderix.RenvoVik.Models
{
    public class QueueGroupModel : MediaGroupModel
    {
        public IEnumerable<Guid> MemberIds { get; set; }
    }
}
