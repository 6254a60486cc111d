/*
 * Agent-group kind of YSGroup that adds nothing to the base's key, display name and reporting
 * value.
 */
using System;

namespace ObveRa {
	class YSAgentGroup : YSGroup {
		public YSAgentGroup(Guid agentGroupPKey, string displayName, string reporting) : base(agentGroupPKey, displayName, reporting) {
        }
	}
}
