/*
 * Carries an agent's configuration as a Resource: its media server links, name, employee link,
 * photo, hot-desking and failover settings. Members marked Required are checked by data-annotation
 * validation.
 */
using Elderix.Routing.Workflow.Common.Telephony;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.DralelioConfig.Models
{
    public class AgentModel : Resource
    {
        /// <summary>
        /// Newtonsoft.Json writes this property as "id", and Order -998 puts it ahead of properties
        /// that have no explicit Order.
        /// </summary>
        [JsonProperty(PropertyName = "id", Order = -998)]
        [Required]
        public Guid Id { get; set; }
        [Required]
        public string Reporting { get; set; }
        [Required]
        public MediaType MediaType { get; set; }
        [Required]
        public string MediaServer { get; set; }
        public Guid MediaServerRefId { get; set; }
        [Required]
        public string FirstName { get; set; }
        [Required]
        public string LastName { get; set; }
        public Guid EmployeeRefId { get; set; }
        public string Photourl { get; set; }
        public bool IsHotDesking { get; set; }
        public bool IsExternalHotDeskingEnabled { get; set; }
        /// <summary>
        /// The external hot-desk prefix and number are plain strings kept beside
        /// IsExternalHotDeskingEnabled; this class does not link them.
        /// </summary>
        public string HotDeskExternalDialingPrefix { get; set; }
        public string HotDeskExternalNumber { get; set; }
        public bool IsSip { get; set; }
        public bool IsRealTime { get; set; }
        public Guid FailoverMediaServerRefId { get; set; }
    }
}
