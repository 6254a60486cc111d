/*
 * Describes a DNIS entry with its phone number, media server, optional short-abandon and
 * service-level spans, and plan, call-type and rate references.
 */
using System;

namespace Elderix.RenvoVik.Models
{
    public class DnisModel : ModelBase
    {
        public string Reporting { get; set; }
        public string PhoneNumber { get; set; }
        public Guid MediaServerRefId { get; set; }
        /// <summary>
        /// Only these two spans are nullable; unset Guid references stay Guid.Empty.
        /// </summary>
        public TimeSpan? ShortAbandon { get; set; }
        public TimeSpan? ServiceLevel { get; set; }
        public Guid CarrierPlanRefId { get; set; }
        public Guid CallTypeRefId { get; set; }
        public Guid RateRefId { get; set; }
        public Guid SubscriberPlanRefId { get; set; }
        public Guid SubscriberPlanCallTypeRefId { get; set; }
        public Guid SubscriberPlanRateRefId { get; set; }
        public bool UseAsDefault { get; set; }
    }
}
