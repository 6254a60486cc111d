/*
 * A record that holds a phone number, reporting text, two optional time spans and several Guid
 * references.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// Dnis model.
    /// </summary>
    public class DnisModel : ModelBase
    {
        public string Reporting { get; set; }
        public string PhoneNumber { get; set; }
        public Guid MediaServerRefId { get; set; }
        public TimeSpan? ShortAbandon { get; set; }
        public TimeSpan? ServiceLevel { get; set; }
        /// <summary>
        /// These reference ids are non-nullable Guids, so one that is never set reads as Guid.Empty
        /// rather than null.
        /// </summary>
        public Guid CarrierPlanRefId { get; set; }
        public Guid CallTypeRefId { get; set; }
        public Guid RateRefId { get; set; }
        public Guid SubscriberPlanRefId { get; set; }
        public Guid SubscriberPlanCallTypeRefId { get; set; }
        public Guid SubscriberPlanRateRefId { get; set; }
    }
}
