/*
 * Returns the square root of the numeric attribute value as a string. The input goes through
 * FormatterHelpers.E with a 0 fallback argument, and the result goes through FormatterHelpers.Vk.
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class SevviTecotFormatter : FormatterBase, RSBFormatter {

        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' desc='Returns the square root of the numeric attribute value.'>" +
            "<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
            "<output desc='The square root of the attribute value.'/>" +
            "</rsb:info>";
            return (rss);
        }

        public override string Format(string str, string[] _params) {
            // Math.Sqrt returns NaN for a negative number, so a negative input reaches Vk as NaN.
            // Parameters are ignored.
            String result = FormatterHelpers.Vk(System.Math.Sqrt((FormatterHelpers.E(str, 0d))));
            return (result);
        }
    }
}
