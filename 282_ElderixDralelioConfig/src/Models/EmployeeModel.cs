/*
 * Defines the employee resource: identity and login fields, site and security role references,
 * licensing and phone options, personal and contact details, work-time limits, pay and per-media
 * enablement. Data annotations mark the fields validation requires, and a Json.NET attribute fixes
 * the id's serialized name and position. EmployeeUpdateModel extends it with a password, so an
 * update carries every employee field plus credentials.
 */
using Elderix.DralelioConfig.Areas.HelpPage.ModelDescriptions;
using Newtonsoft.Json;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Http;

namespace Elderix.DralelioConfig.Models
{
    public class EmployeeModel : Resource
    {
        /// <summary>
        /// Serialized as lowercase id, and the low Order value puts it ahead of properties with no
        /// Order set.
        /// </summary>
        [JsonProperty(PropertyName = "id", Order = -998)]
        public Guid Id { get; set; }
        /// <summary>
        /// Name is separate from FirstName and LastName and carries no Required attribute; nothing
        /// here builds it from the parts.
        /// </summary>
        [SwaggerExclude]
        public string Name { get; set; }
        /// <summary>
        /// Required rejects null, empty or whitespace-only text under data-annotation validation.
        /// </summary>
        [Required]
        public string FirstName { get; set; }
        [Required]
        public string LastName { get; set; }
        [Required]
        public string Reporting { get; set; }
        public string Email { get; set; }
        [Required]
        public string Username { get; set; }
        public string LineUri { get; set; }
        /// <summary>
        /// Required on a nullable Guid makes validation fail on null, while the nullable type lets
        /// a missing value bind as null rather than Guid.Empty.
        /// </summary>
        [Required]
        public Guid? SiteRefId { get; set; }
        [Required]
        public Guid? SecurityRoleRefId { get; set; }
        public Languages? Language { get; set; }
        public Guid? WorkLoadRefId { get; set; }
        public string PreferredPrinter { get; set; }
        public bool? PrintLocally { get; set; }
        /// <summary>
        /// Identical to <see cref="E01EX004BsiEmp.UseEmailForReportDistribution"/>
        /// </summary>
        public bool? UseEmployeeEmailUseEmployeeEmailForReportDistribution { get; set; }
        /// <summary>
        /// Defaults to true, so an object created without this field counts as active; an explicit
        /// null still replaces the default.
        /// </summary>
        public bool? IsActive { get; set; } = true;
        /// <summary>
        /// Nullable enums, so null stays distinct from every defined value.
        /// </summary>
        public EmployeeSupervisorLicenseType? SupervisorLicenseType { get; set; }
        public TelephonyEndPointType? PhoneTypeLicense { get; set; }
        public bool? Schedulable { get; set; }

        public bool? HasLicenseForMCC { get; set; }

        public bool? HasLicenseForVoice { get; set; }
        public string MiddleName { get; set; }
        public string Suffix { get; set; }
        public string NickName { get; set; }
        public DateTimeOffset? BirthDate { get; set; }
        public DateTimeOffset? HireDate { get; set; }
        public string BusinessPhone { get; set; }
        public string Pager { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string StateProvince { get; set; }
        public Guid? Country { get; set; }
        public string ZipPostal { get; set; }
        public string HomePhone { get; set; }
        public string ECName { get; set; }
        public string ECRelationship { get; set; }
        public string ECPhone { get; set; }
        public DateTimeOffset? ActiveDate { get; set; }
        public bool? IsSupervisor { get; set; }
        public Guid? SupervisorID { get; set; }
        /// <summary>
        /// Maximum and minimum limits per year, month, week and day; nothing here checks that a
        /// minimum is at most its maximum.
        /// </summary>
        public TimeSpan? MaximumYearlyWorkTime { get; set; }
        public TimeSpan? MinimumYearlyWorkTime { get; set; }
        public TimeSpan? MaximumMonthlyWorkTime { get; set; }
        public TimeSpan? MinimumMonthlyWorkTime { get; set; }
        public TimeSpan? MaximumWeeklyWorkTime { get; set; }
        public TimeSpan? MinimumWeeklyWorkTime { get; set; }
        public TimeSpan? MaximumDailyWorkTime { get; set; }
        public TimeSpan? MinimumDailyWorkTime { get; set; }
        public TimeSpan? MinimumTimeBetweenShifts { get; set; }
        /// <summary>
        /// IsFullTime and IsPartTime are separate flags, so both or neither may be true.
        /// </summary>
        public bool? IsFullTime { get; set; }
        public bool? IsPartTime { get; set; }
        /// <summary>
        /// Hourly and yearly pay each have a flag and an amount; the amounts are not checked
        /// against their flags.
        /// </summary>
        public bool? IsHourlySalary { get; set; }
        public double? HourlySalary { get; set; }
        public bool? IsYearlySalary { get; set; }
        public double? YearlySalary { get; set; }
        public TimeSpan? TypicalWeeklyHours { get; set; }
        public bool? HasAvailability { get; set; }
        public bool? IsFixedCarryOverDate { get; set; }
        public DateTimeOffset? FixedCarryOverDate { get; set; }
        public string PhotoUrl { get; set; }
        /// <summary>
        /// Each media type has an enable flag and a server string that may hold a name or an id;
        /// neither is checked against the other.
        /// </summary>
        public bool? IsEnabledForVoice { get; set; }
        public string VoiceMediaServerNameOrId { get; set; }
        public bool? IsEnabledForEmail { get; set; }
        public string EmailMediaServerNameOrId { get; set; }
        public bool? IsEnabledForChat { get; set; }
        public string ChatMediaServerNameOrId { get; set; }
        public bool? IsEnabledForSMS { get; set; }
        public string SmsMediaServerNameOrId { get; set; }
        public bool? IsEnabledForOpenMedia { get; set; }
        public string OpenMediaServerNameOrId { get; set; }
        public bool? IsRealTime { get; set; }
        public string CloudlinkId { get; set; }
        public bool? CloudlinkChatEnabled { get; set; }
        public DateTimeOffset? LastModified { get; set; }
        public string LastModifiedBy { get; set; }

        public bool? IsMaySeeAllQueuesEnabled { get; set; }
    }

    /// <summary>
    /// Inherits every field and annotation of EmployeeModel, including the Required ones and the
    /// IsActive default, and adds only a password.
    /// </summary>
    public class EmployeeUpdateModel : EmployeeModel
    {
        public string Password { get; set; }
    }
}
