using jaltaRen.Lookup;
using System;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// A POCO class for queue member information.
    /// </summary>
    public class QueueMemberModel : MediaDeviceModel
    {
        /// <summary>
        /// Links one member to one queue on one site.
        /// </summary>
        public Guid MemberRefId { get; set; }
        public Guid QueueRefId { get; set; }
        public Guid SiteRefId { get; set; }
        public Guid QueueMediaServerRefId { get; set; }
        public string QueueName { get; set; }
        /// <summary>
        /// Represents the type of queue member.
        /// </summary>
        public DeviceTypes MemberType { get; set; }
        public string QueueReporting { get; set; }
        /// <summary>
        /// Represents the answer by position.
        /// </summary>
        public int AnswerByPosition { get; set; }
        /// <summary>
        /// Represents the overflow time.
        /// </summary>
        public TimeSpan OverflowTime { get; set; }
        /// <summary>
        /// Represents the predictive dialer call avarage time.
        /// </summary>
        public TimeSpan PredictiveOverflowAverageCallTime { get; set; }
        /// <summary>
        /// Represents the skill priority.
        /// </summary>
        public int SkillPriority { get; set; }
        /// <summary>
        /// Plain bool, false when the member is not reported present on the PBX.
        /// </summary>
        public bool ExistsOnPBX { get; set; }
        /// <summary>
        /// Private setter, so clients cannot set this and JSON deserialization leaves it false.
        /// </summary>
        public bool IsRemote { get; private set; }
    }
}
