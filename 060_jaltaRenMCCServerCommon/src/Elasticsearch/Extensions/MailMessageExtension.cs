namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    using System.Linq;
    using Rebex.Mail;

    /// <summary>
    /// Defines the <see cref="MailMessageExtension" />.
    /// </summary>
    internal static class MailMessageExtension
    {
        /// <summary>
        /// The HasIndexableAttachments.
        /// </summary>
        /// <param name="mailMessage">The mailMessage<see cref="MailMessage"/>.</param>
        /// <returns>true when the mailMessage has attachments and any of them is indexable; otherwise false.</returns>
        public static bool HasIndexableAttachments(this MailMessage mailMessage)
        {
            // A null message or null attachment collection gives false rather than an exception;
            // Any stops at the first indexable attachment.
            return mailMessage is not null
                && mailMessage.Attachments is not null
                && mailMessage.Attachments.Any(a => a.IsIndexable());
        }
    }
}
