/*
 * Holds nine threshold durations for a queue spectrum, tied to a queue, a site and a spectrum type
 * id.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class QueueSpectrumModel: ModelBase
    {
        /// <summary>
        /// The thresholds are declared from 9 down to 1. Each one can be null, and nothing here
        /// enforces an order between them.
        /// </summary>
        public TimeSpan? ThreshHold9 { get; set; }
        public TimeSpan? ThreshHold8 { get; set; }
        public TimeSpan? ThreshHold7 { get; set; }
        public TimeSpan? ThreshHold6 { get; set; }
        public TimeSpan? ThreshHold5 { get; set; }
        public TimeSpan? ThreshHold4 { get; set; }
        public TimeSpan? ThreshHold3 { get; set; }
        public TimeSpan? ThreshHold2 { get; set; }
        public TimeSpan? ThreshHold1 { get; set; }
        public Guid? QueueRefID { get; set; }
        public Guid? SiteRefId { get; set; }
        public int? SpectrumTypeRefID { get; set; }
    }
}
