/*
 * Carries one extension as a Resource: its dialable number, media type and server, site, MiTAI and
 * ACD flags, and port state.
 */
using Elderix.Routing.Workflow.Common.Telephony;
using Newtonsoft.Json;
using System;

namespace Elderix.DralelioConfig.Models
{
    public class ExtensionModel : Resource
    {

        /// <summary>
        /// Newtonsoft.Json writes this property as "id", placed before properties that lack an
        /// explicit Order.
        /// </summary>
        [JsonProperty(PropertyName = "id", Order = -998)]
        public Guid Id { get; set; }
        public string Reporting { get; set; }
        public string Dialable { get; set; }
        public MediaType MediaType { get; set; }
        public string MediaServer { get; set; }
        public Guid MediaServerRefId { get; set; }
        public string Name { get; set; }
        public Guid SiteRefId { get; set; }
        public bool IsMitaiEnabled { get; set; }
        public bool AcdEnabled { get; set; }
        public PortState PortState { get; set; }
    }
}
