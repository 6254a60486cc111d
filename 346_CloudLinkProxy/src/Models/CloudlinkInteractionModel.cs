using System;
using Newtonsoft.Json.Linq;

namespace CloudLinkProxy.Models
{
    /// <summary>
    /// Interaction details returned by the router for a routed conversation.
    /// </summary>
    public class CloudlinkInteractionModel
    {	
		public Guid InteractionId { get; set; }

		// String  The ID of the skill group responsible for this interaction. If superDralelio is true, this will be set to super dralelio ID rather than the skill group.
		public string SkillGroupId { get; set; }

		// String  State of the interaction Some of the possible values: INITIAL, QUEUED, OFFERED, CONNECTING
		public string State { get; set; }

		// String  Type of interaction Some of the possible values: Voice, Chat, Email, UCCX_Chat
		public string ChannelType { get; set; }

		// String  Priority of this interaction
		public string Priority { get; set; }

		// DateTime  Time when the interaction arrived at the DraleLio live Operational Instance
		public DateTime TimeOfferedToSystem { get; set; }

		// DateTime  Time the interaction arrived at skill group
		public DateTime TimeOfferedToSkillGroup { get; set; }

		// DateTime  Time when the interaction was offered to the final endpoint (mediaserver or employee for chats)
		public DateTime TimeOfferedToEndpoint { get; set; }

		// String  Boolean value. True if Peek First was requested. Default: false
		public bool? PeekFirst { get; set; }

		// String  Boolean value. True if this was an Index Only request. Default: false
		public bool? IndexOnly { get; set; }

		// String  Boolean value. True if the interaction was requested to be placed in queue. Default: true
		public bool? Dequeue { get; set; }
	}
}
