using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Represents an agent.
    /// </summary>
    public class AgentModel : Resource
    {       
        /// <summary>
        /// The unique identifier for an agent.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("id", Order = -998)]
        public Guid Id { get; set; }  
        /// <summary>
        /// Agent on a media server, tied to its employee record by EmployeeRefId. The id is
        /// serialized first.
        /// </summary>
        public string Reporting { get; set; }
        public MediaType MediaType { get; set; }
        public string MediaServer { get; set; }
        public Guid MediaServerRefId { get; set; }       
        public string FirstName { get; set; }       
        public string LastName { get; set; }
        /// <summary>
        /// The foreign key that ties this item back to its Employee entry
        /// </summary>
        public Guid EmployeeRefId { get; set; }
        /// <summary>
        /// The overlay image for the employee.
        /// </summary>
        public string Photourl { get; set; }   
        /// <summary>
        /// Hot-desk fields; the external prefix and number apply only when external hot desking is
        /// enabled.
        /// </summary>
        public bool IsHotDesking { get; set; }
        public bool IsExternalHotDeskingEnabled { get; set; }
        public string HotDeskExternalDialingPrefix { get; set; }
        public string HotDeskExternalNumber { get; set; }
        public bool IsSip { get; set; }
        /// <summary>
        /// Carries a softphone password in the model, so any response built from it carries the
        /// password too.
        /// </summary>
        public string IntegratedSoftphonePassword { get; set; }
        public Guid GatewayMediaServerRefId { get; set; }      
    }
}
