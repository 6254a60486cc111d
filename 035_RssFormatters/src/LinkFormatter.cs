/*
 * Wraps the attribute value in an HTML anchor whose href is the first parameter. Info() marks that
 * url input as required.
 */
using MelmeTro;

namespace RssFormatters {
    internal class LinkFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "(url)]' desc='Creates a link to the resource specified by the parameter.'>" +
            "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
            "<input name='url' desc='The location of the resource.' required='true' />" +
            " <output desc='The text represented by the attribute value displayed as a hyperlink.' />" +
            "</rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            string url;
            // Zero parameters raise an RSBException, and any parameters after the first are
            // ignored.
            if (_params.Length < 1)
                throw new MelmeTro.RSBException(FormatterHelpers.GD(this), "You must set one parameter.");

            // Neither the url nor the text is encoded here, so the value "Home" with url "/a"
            // yields <a href="/a">Home</a>.
            url = "<a href=\"" + _params[0] + "\">" + str + "</a>";
            return (url);
        }
    }
}
