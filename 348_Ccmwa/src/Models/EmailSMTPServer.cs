using jaltaRen.Configuration.BusinessObjects;

namespace Ccmwa.Models
{
    /// <summary>
    /// The outgoing-mail settings of one configured SMTP server, as EmailService sends with them.
    /// </summary>
    public class EmailSMTPServer
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public bool EnableSSL { get; set; }
        public bool AuthenticationRequired { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
    }

    public static class SMTPServerExtensions
    {
        public static EmailSMTPServer ToEmailSmtpServerDto(this SMTPServer server)
        {
            return new EmailSMTPServer
            {
                Host = server.OutgoingServerName,
                Port = server.Port,
                EnableSSL = server.EnableSSL,
                AuthenticationRequired = server.IsSMTPAutheticationRequired,
                UserName = server.Username,
                Password = server.Password,
                Domain = server.Domain
            };
        }
    }
}
