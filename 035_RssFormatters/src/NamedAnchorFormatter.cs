/*
 * Wraps the attribute value in an HTML anchor whose name attribute is set from the first, required
 * parameter.
 */
using MelmeTro;

namespace RssFormatters {
    internal class NamedAnchorFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "(url)]' desc='Creates a named anchor.'>" +
            "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
            "<input name='url' desc='The location of the resort.' required='true' />" +
            " <output desc='The named anchor.' /></rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            string url;
            // Zero parameters raise an RSBException, and extra parameters are ignored.
            if (_params.Length < 1)
                throw new MelmeTro.RSBException(FormatterHelpers.GD(this), "You must set one parameter.");

            // The name is inserted unencoded, so the text "Top" with the parameter "top" yields <a
            // name="top">Top</a>.
            url = "<a name=\"" + _params[0] + "\">" + str + "</a>";
            return (url);
        }
    }
}
