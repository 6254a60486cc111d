/*
 * Carries an edited email: HTML and plain-text bodies, recipients, subject, id and a
 * retry-exit-save flag.
 */
namespace Elderix.RenvoVik.Models
{
    public class EmailUpdateModel
    {
        public string EmailHtmlBody { get; set; }

        public string EmailPlainTextBody { get; set; }

        public string To { get; set; }

        public string Cc { get; set; }

        public string Bcc { get; set; }

        public string Subject { get; set; }

        public bool IsRetryExitSave { get; set; }

        public string Id { get; set; }
    }
}
