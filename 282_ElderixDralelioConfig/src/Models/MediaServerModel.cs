/*
 * Flat data holder for a media server's settings: its address; optional site, server and computer
 * references; media and server types; three routing workflows with separate enable flags;
 * credentials; mail servers; and telephony options such as minimum dialed digits, country and area
 * code.
 */
using jaltaRen.Configuration.BusinessObjects.SIP;
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.DralelioConfig.Models
{
    public class MediaServerModel : ModelBase
    {
        public string IpAddressOrDnsName { get; set; }
        public Guid? SiteRefId { get; set; }
        public Guid? ServerRefId { get; set; }
        public MediaType MediaType { get; set; }
        public MediaServerType MediaServerType { get; set; }
        /// <summary>
        /// Each workflow reference is nullable and paired with its own enabled flag below, so a
        /// reference can be present while that routing direction is switched off.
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
        /// These nullable flags and numbers can hold no value at all, unlike the plain bool and int
        /// properties.
        /// </summary>
        public bool? IsDirectMediaEnabled { get; set; }
        public PbxType? ServerType { get; set; }
        public string CTIServer { get; set; }
        public bool IsAgentGreetingWorkflowValidated { get; set; }
        public string Country { get; set; }
        public string AreaCode { get; set; }

        public Guid? ComputerRefId { get; set; }

        public bool? CloudlinkEnabled { get; set; }

        public int? SessionIdleTimeout { get; set; }

        public bool IsHistorical { get; set; }

        /// <summary>
        /// This partially qualified type name is resolved by searching outward through the
        /// enclosing namespaces.
        /// </summary>
        public Routing.Workflow.Common.Telephony.PortState PortState { get; set; }
    }
}
