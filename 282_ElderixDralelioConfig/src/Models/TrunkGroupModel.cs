/*
 * Holds a trunk group's ids, Reporting value, name, member references as strings, and carrier plan
 * id.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    // Trunk group
    public class TrunkGroupModel
    {
        public Guid Id { get; set; }
        public Guid MediaServerRefId { get; set; }
        public string Reporting { get; set; }
        public string Name { get; set; }
        public string[] memberRefIds { get; set; }
        public Guid CarrierPlanRefID { get; set; }
    }
}
