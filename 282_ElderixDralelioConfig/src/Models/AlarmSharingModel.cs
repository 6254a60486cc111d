/*
 * A record of one alarm shared with one employee, with a read flag and audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.DralelioConfig.Models
{
    public class AlarmSharingModel: ModelBase
    {
        [Key]
        public Guid AlarmId { get; set; }
        public Guid EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public bool IsRead { get; set; }

        /// <summary>
        /// The audit setters are internal, so only code in this assembly can assign them.
        /// </summary>
        public string CreatedBy { get; internal set; }
        public DateTime CreatedOn { get; internal set; }
        public string ModifiedBy { get; internal set; }
        public DateTime ModifiedOn { get; internal set; }
    }
}
