/*
 * Builds a mailto anchor around the attribute value. The first parameter is the recipient, and an
 * optional second one becomes a subject query.
 */
using MelmeTro;

namespace RssFormatters {
    internal class MailToFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "(email[, subject])]' desc='Creates a mail-to link to the email address specified by the parameter.'>" +
            "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
            "<input name='email' desc='The email address of the recipient.' required='true' />" +
            "<input name='subject' desc='An optional default subject to use for the the email.' />" +
            "<output desc='The text represented by the attribute value displayed as a hyperlink.' /></rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            string url;

            // At least the recipient is required: an empty parameter array raises an RSBException,
            // and parameters past the second are ignored.
            if (_params.Length < 1)
                throw new MelmeTro.RSBException(FormatterHelpers.GD(this), "You must set at least one parameter.");

            if (_params.Length > 1)
                url = "<a href=\"mailto:" + System.Net.WebUtility.HtmlEncode(_params[0]) + "?subject=" + System.Uri.EscapeDataString(_params[1] ?? "") + "\">" + str + "</a>";
            else
                url = "<a href=\"mailto:" + System.Net.WebUtility.HtmlEncode(_params[0]) + "\">" + str + "</a>";

            return (url);
        }
    }
}
