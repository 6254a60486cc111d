/*
 * Returns FormatterHelpers.VL applied to the attribute value, ignoring parameters. Info()
 * describes the result as URL-encoded text under the HTML prefix.
 */
using MelmeTro;

namespace RssFormatters {
    internal class UrlEncodeFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
                "<rsb:info title='[rss:attr | urlencode()]' desc='Converts the attribute value to a URL-encoded string.'>" +
                "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
                "<output desc='The result of URL encoding.'/>" +
                "</rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            return (FormatterHelpers.VL(str));
        }
    }
}
