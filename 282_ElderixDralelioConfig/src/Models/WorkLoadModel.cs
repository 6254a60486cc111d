/*
 * Defines a workload rule for a site, with a default flag, a switch for outgoing voice calls and
 * one WorkLoadMediaTypeModel per channel.
 */
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System;

namespace Elderix.DralelioConfig.Models
{
    public class WorkLoadModel : ModelBase
    {
        public Boolean? ApplyRuleToOutgoingVoiceCall { get; set; }
        public Guid? SiteRefId { get; set; }
        public Boolean? IsDefault { get; set; }
        /// <summary>
        /// Each channel has its own settings object, and any of them can be null.
        /// </summary>
        public WorkLoadMediaTypeModel VoiceWorkLoadMediaType { get; set; }
        public WorkLoadMediaTypeModel ChatWorkLoadMediaType { get; set; }
        public WorkLoadMediaTypeModel EmailWorkLoadMediaType { get; set; }
        public WorkLoadMediaTypeModel OpenMediaWorkLoadMediaType { get; set; }
        public WorkLoadMediaTypeModel SMSWorkLoadMediaType { get; set; }

    }
}
