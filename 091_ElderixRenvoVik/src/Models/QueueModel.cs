/*
 * Extends MediaGroupModel with queue settings: a dialable string, business-hours reference and
 * schedule, optional service level, media server name and a realtime flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using jaltaRen.Configuration;
using jaltaRen.Lookup;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Represents a queue.
    /// </summary>
    public class QueueModel : MediaGroupModel
    {        
        public bool IsClassificationCodeEnabled { get; set; }
        public string Dialable { get; set; }
        public bool GenerateStatsDuringBusinessHoursOnly { get; set; }
        /// <summary>
        /// The reference id and the BusinessSchedule object are separate properties; nothing here
        /// keeps them in step.
        /// </summary>
        public Guid BusinessHoursRefId { get; set; }
        public BusinessScheduleModel BusinessSchedule { get; set; }
        public TimeSpan? ServiceLevel { get; set; }
        public string MediaServer { get; set; }
        public bool IsRealTime { get; set; }
    }
}
