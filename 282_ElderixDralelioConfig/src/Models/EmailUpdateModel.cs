/*
 * Carries an email edit: HTML and plain-text bodies, recipients as single strings, a subject, a
 * target id and an IsRetryExitSave flag, all taken as given with no validation.
 */
using System.Web;

namespace Elderix.DralelioConfig.Models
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
