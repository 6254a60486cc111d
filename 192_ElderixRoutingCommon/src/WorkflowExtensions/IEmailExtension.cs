namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System;
    using global::System.Threading.Tasks;
    using global::Rebex.Mail;
    using jaltaRen.Configuration.BusinessObjects;

    /// <summary>
    /// Provides an interface for a method to send an email via Http Rest.  
    /// This interface allows for cross-domain communication outside of
    /// the permitted WCF communication of non-routing domains.
    /// </summary>
    public interface IEmailExtension
    {
        /// <summary>
        /// Sets the conversation id for which the extension is executed against.
        /// </summary>
        /// <value>The conversation id.</value>
        string ConversationId { get; set; }

        /// <summary>
        /// Sends the specified message.
        /// This implemented to attempt a single retry wether request
        /// fails or succeeds.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="smtpServer">The SMTP server.</param>
        Task<bool> Send(MailMessage message, SMTPServer smtpServer, bool retryOnFault = true);
    }
}
