/*
 * An agent group record carried as plain data with no behavior; it adds channel flags, status
 * flags, audit fields and a group number to what DeviceModelBase supplies.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class AgentGroupModel : DeviceModelBase
    {
        public string VoiceMediaServerRefId { get; set; }

        /// <summary>
        /// Each channel flag is a nullable bool, so null is a third value apart from true and false
        /// that callers must handle.
        /// </summary>
        public bool? IsVoiceEnabled { get; set; }

        public bool? IsEmailEnabled { get; set; }

        public bool? IsChatEnabled { get; set; }

        public bool? IsSmsEnabled { get; set; }

        public bool? IsOpenMediaEnabled { get; set; }

        public bool? IsActive { get; set; }

        public bool? IsRealTime { get; set; }

        /// <summary>
        /// Defines if agent group is real time, agents have skill activity and 
        /// skill presence state assigned
        /// </summary>
        public bool? GroupUsesSkills { get; set; }

        public DateTimeOffset? Created { get; set; }

        public string CreatedBy { get; set; }

        public DateTimeOffset? LastModified { get; set; }

        public string LastModifiedBy { get; set; }

        public string GroupIdNumber { get; set; }
    }
}
