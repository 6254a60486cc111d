/*
 * Describes one media server as a flat record: its address, optional site and server links, media
 * and server type, routing workflow references with their switches, login credentials, mail
 * servers and voice settings. Id and Name come from ModelBase, and the voice and email subclasses
 * add no fields.
 */
using MediaServerType = Elderix.DralelioConfig.Models.MediaServerType;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.SIP;
using System;
using System.Collections.Generic;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// A POCO class holding switch informtion.
    /// </summary>
    public class MediaServerModel : ModelBase
    {
        public string IpAddressOrDnsName { get; set; }
        // SiteRefId added frim DralelioModel
        public Guid? SiteRefId { get; set; }
        public Guid? ServerRefId { get; set; }
        public MediaType MediaType { get; set; }
        public MediaServerType MediaServerType { get; set; }    
        /// <summary>
        /// Each routing direction has a nullable workflow reference and a separate enabled flag, so
        /// a workflow can be set while routing for that direction is off.
        /// </summary>
        public Guid? InboundRoutingWorkflowRefId { get; set; }
        public Guid? OutboundRoutingWorkflowRefId { get; set; }
        public Guid? ResponseRoutingWorkflowRefId { get; set; }
        public bool InboundRoutingEnabled { get; set; }
        public bool OutboundRoutingEnabled { get; set; }
        public bool ResponseRoutingEnabled { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }    
        public IEnumerable<string> MailServers { get; set; }
        public int MinDigitsDialed { get; set; }
        /// <summary>
        /// Nullable flags here and below can stay unset, which is distinct from false.
        /// </summary>
        public bool? IsDirectMediaEnabled { get; set; }
        //Voice Specific Properties
        public PbxType? ServerType { get; set; }
        public string CTIServer { get; set; }
        public bool IsAgentGreetingWorkflowValidated { get; set; }
        public bool? CloudlinkEnabled { get; set; }        
        public int? SessionIdleTimeout { get; set; }
        public bool AllowAgentPreview { get; set; }
        public bool? UseAgentNickname { get; set; }        
    }
}
