/*
 * Describes an employee: identity and names, email, username and line URI, site and role
 * references, supervisor license, and language. For each media type it holds an enable flag and a
 * media server given by name or id, plus several feature flags.
 */
using System;
using jaltaRen.Configuration.BusinessObjects;
using Newtonsoft.Json;

namespace Elderix.RenvoVik.Models
{
    public class EmployeeModel : Resource
    {
        /// <summary>
        /// Json.NET writes Id as "id" and, with Order -998, places it before properties left at the
        /// default order.
        /// </summary>
        [JsonProperty(PropertyName = "id", Order = -998)] 
        public Guid Id { get; set; }
		public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }

        public string NickName { get; set; }

        public string Reporting { get; set; }

        public string Email { get; set; }

        public string Username { get; set; }

        public string LineUri { get; set; }

        public Guid? SiteRefId { get; set; }

        public Guid? SecurityRoleRefId { get; set; }

        public string Language { get; set; }
        public EmployeeSupervisorLicenseType SupervisorLicenseType { get; set; }

        public string PhotoUrl { get; set; }

        public bool IsEnabledForVoice { get; set; }

        /// <summary>
        /// Each *MediaServerNameOrId is a plain string that may hold either a name or an id, and
        /// this class does not check which.
        /// </summary>
        public string VoiceMediaServerNameOrId { get; set; }

        public bool IsEnabledForEmail { get; set; }

        public string EmailMediaServerNameOrId { get; set; }

        public bool IsEnabledForChat { get; set; }

        public string ChatMediaServerNameOrId { get; set; }

        public bool IsEnabledForSMS { get; set; }

        public string SmsMediaServerNameOrId { get; set; }

        public bool IsEnabledForOpenMedia { get; set; }

        public string OpenMediaServerNameOrId { get; set; }

        public bool IsRealTime { get; set; }

        public string CloudlinkId { get; set; }

        /// <summary>
        /// Nullable, so an unknown modification time reads as null.
        /// </summary>
        public DateTimeOffset? LastModified { get; set; }

        public bool IsMaySeeAllQueuesEnabled { get; set; }

        public bool IsLicensedForWFS{ get; set; }

        public bool IsCloudlinkChat  { get; set; }
    }
}
