/*
 * Ties an employee, by id and name, to an interaction and a case within a site, with optional
 * liked flag and time plus optional reuse count and last reuse time.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    public class PopularityModel : Resource
    {
        [Key] public string Id { get; set; }
        public Guid SiteId { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public Guid EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public string InteractionId { get; set; } //Firework Id
        public string CaseId { get; set; } //ResponseId
        /// <summary>
        /// Null here means no value was recorded, apart from false or zero.
        /// </summary>
        public bool? Liked { get; set; }
        public DateTimeOffset? LikedOn { get; set; }
        public int? Reuses { get; set; }
        public DateTimeOffset? LastReusedOn { get; set; }
    }
}
