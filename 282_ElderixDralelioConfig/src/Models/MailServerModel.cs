/*
 * Mail server settings in two groups, outgoing SMTP and incoming mail. Every bool and int is
 * nullable, so an unset value stays apart from false or zero. Passwords and usernames are held as
 * plain strings in the model.
 */
namespace Elderix.DralelioConfig.Models
{
    public class MailServerModel : ModelBase
    {
        public string SmtpServer { get; set; }
        public bool? SmtpUsesSsl { get; set; }
        public int? SmtpPort { get; set; }
        public int? SmtpConnectionTimeoutSeconds { get; set; }
        public string SmtpFromName { get; set; }
        public string SmtpFromEmail { get; set; }
        public bool? SmtpAuthenticationRequired { get; set; }
        public string SmtpUsername { get; set; }
        public string SmtpPassword { get; set; }
        public string SmtpDomain { get; set; }

        public string IncommingServerName { get; set; }
        public bool? IncommingEnableTLS { get; set; }
        public int? IncommingPort { get; set; }
        /// <summary>
        /// Unlike SmtpConnectionTimeoutSeconds, the name of this timeout gives no unit.
        /// </summary>
        public int? IncommingConnectionTimeout { get; set; }
        public string IncommingFolder { get; set; }
        public string IncomingEmailAliases { get; set; }
        public bool? IncommingUserInfoSameAsOutgoingUserInfo { get; set; }
        public string IncommingUsername { get; set; }
        public string IncommingPassword { get; set; }
        public string IncommingDomain { get; set; }
    }
}
