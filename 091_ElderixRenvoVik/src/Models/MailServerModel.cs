/*
 * Mail server settings: the outgoing SMTP host, port, TLS use, sender and credentials, and the
 * incoming server's name, port, folder, aliases and credentials.
 */
using Elderix.DralelioConfig.Areas.HelpPage.ModelDescriptions;
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
  public class MailServerModel : ModelBase
  {
    public string SmtpServer { get; set; }
    /// <summary>
    /// The nullable flags and numbers let an absent value be told apart from false or zero, so
    /// readers must handle null before using them.
    /// </summary>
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
    public int? IncommingConnectionTimeout { get; set; }
    public string IncommingFolder { get; set; }
    public string IncomingEmailAliases { get; set; }
    public bool? IncommingUserInfoSameAsOutgoingUserInfo { get; set; }
    public string IncommingUsername { get; set; }
    public string IncommingPassword { get; set; }
    public string IncommingDomain { get; set; }
  }
}
