/*
 * A per-employee alarm status record: alarming and read flags, a threshold, the last trigger and
 * clear times, and audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.DralelioConfig.Models
{
    public class AlarmStatusModel: ModelBase
    {
        [Key]
        public Guid AlarmId { get; set; }
        public Guid EmployeeId { get; set; }
        public bool IsAlarming { get; set; }
        public bool IsRead { get; set; }
        public string CreatorName { get; set; }
        /// <summary>
        /// Both timestamps are nullable DateTimeOffset values, so readers must handle null.
        /// </summary>
        public DateTimeOffset? LastTimeClearTriggered { get; set; }
        public DateTimeOffset? LastTimeAlarmTriggered { get; set; }
        public int Threshold { get; set; }
        /// <summary>
        /// The setters from here down are internal, so only code in this assembly fills these
        /// fields.
        /// </summary>
        public string TriggeredDeviceName { get; internal set; }
        public string AlarmedConfigItems { get; internal set; }
        public string CreatedBy { get; internal set; }
        public DateTime CreatedOn { get; internal set; }
        public string ModifiedBy { get; internal set; }
        public DateTime ModifiedOn { get; internal set; }
    }
}
