using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// A POCO class for enterprise information.
    /// </summary>
    public class EnterpriseModel : ModelBase
    {
        /// <summary>
        /// Host address for the enterprise.
        /// </summary>
        public string IpOrDnsName { get; set; }
        /// <summary>
        /// Nullable, so a client can leave it unset as distinct from false.
        /// </summary>
        public bool? SSLEnabled { get; set; }
        public string Language { get; set; }
        /// <summary>
        /// A comma delimited string containing email addresses to be notified when processes have succeeded and failures occured.
        /// </summary>
        public string AdministrationEmailAlertAddresses { get; set; }
        /// <summary>
        /// The unique Id for a mail server
        /// </summary>
        public Guid? AdministrationMailServerRefId { get; set; }
        /// <summary>
        /// Corporate Logo Url
        /// </summary>
        public string CorporateLogoUrl { get; set; }
        /// <summary>
        /// Determines whether the enterprise is using site based security or not.
        /// </summary>
        public bool UsingSiteBasedSecurity { get; set; }
        /// <summary>
        /// Plain bools like this one default to false when a client omits them.
        /// </summary>
        public bool IsSmartSuggestionsEnabled { get; set; }
        /// <summary>
        /// Determines whether the enterprise can support LDAP Search or not.
        /// </summary>
        public bool IsLdapSearchDisabled { get; set; }
        /// <summary>
        /// Alarm limits are plain ints, so an omitted value arrives as zero.
        /// </summary>
        public int MaxAlarmsPerSupervisor { get; set; }
        public int MaxAlarmsPerSystem { get; set; }
        public bool EnableSmsSupportForVoiceContacts { get; set; }
        public bool NotifyAgentsWhenSilentMonitored { get; set; }
    }
}
