/*
 * Describes an employee's agent groups: each group has an id, a name and a reporting string plus a
 * list of statuses, and each status pairs an id and a media type with a presence state.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    public class EmployeeAgentGroupStatus
    {
        public Guid Id { get; set; }
        public MediaType Type { get; set; }
        public AgentGroupPresenceState Status { get; set; }
    }
    public class EmployeeAgentGroupModel : Resource
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Reporting { get; set; }
        /// <summary>
        /// Null unless set; nothing here stops two entries for the same media type.
        /// </summary>
        public IEnumerable<EmployeeAgentGroupStatus> Statuses { get; set; }
    }
}
