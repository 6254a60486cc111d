/*
 * Returns FormatterHelpers.VX applied to the attribute value, ignoring parameters. Info()
 * describes the result as URL-decoded text under the HTML prefix.
 */
using MelmeTro;

namespace RssFormatters {
    internal class UrlDecodeFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
                "<rsb:info title='[rss:attr | urldecode()]' desc='Converts the attribute value to a URL-decoded string.'>" +
                "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
                "<output desc='The result of URL decoding.'/>" +
                "</rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            return (FormatterHelpers.VX(str));
        }
    }
}
