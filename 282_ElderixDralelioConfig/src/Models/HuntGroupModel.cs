/*
 * Holds a hunt group's ids, CosRefId, Reporting value, name, dialable number and member
 * references, along with its type, mode and port state taken from the telephony and media entity
 * enums.
 */
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Elderix.Routing.Workflow.Common.Telephony;
using System;

namespace Elderix.DralelioConfig.Models
{
    public class HuntGroupModel
    {
        public Guid Id { get; set; }
        public Guid MediaServerRefId { get; set; }
        public Guid CosRefId { get; set; }
        public string Reporting { get; set; }
        public string Name { get; set; }
        public string Dialable { get; set; }
        /// <summary>
        /// Members are referenced by strings rather than Guids.
        /// </summary>
        public string[] memberRefIds { get; set; }
        public HuntGroupType Type { get; set; }
        public HuntGroupMode Mode { get; set; }
        public PortState PortState { get; set; }
    }
}
