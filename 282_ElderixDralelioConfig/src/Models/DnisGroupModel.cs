/*
 * A group record that lists its members twice, once as full DnisModel objects and once as bare
 * ids.
 */
using System;
using System.Collections.Generic;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// Dnis Group model.
    /// </summary>
    public class DnisGroupModel : ModelBase
    {
        public string Reporting { get; set; }
        public IEnumerable<DnisModel> Members { get; set; }
        public IEnumerable<Guid> MemberIds { get; set; }
    }
}
