/*
 * Reports whether the attribute value begins with the first parameter. It returns "true" or
 * "false", or the caller's own iftrue and iffalse strings taken from the second and third
 * parameters.
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class StartsWithFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | startswith(substring[, iftrue][, iffalse])]' desc='Determines whether the attribute values starts with the specified parameter.'>" +
            "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +

            "<input name='substring' desc='The string expected at the begining.' required='true' />" +
            "<input name='iftrue' desc='The value returned if the attribute value starts with the parameter value.' default= 'true' />" +
            "<input name='iffalse' desc='The value returned if the attribute value does not start with the parameter value.' default= 'false' />" +
            "<output desc='The string true/false or iftrue/iffalse as described.'/>" +
            "</rsb:info>";

            return (rss);
        }

        public override string Format(string str, string[] _params) {
            // The prefix parameter is required, and a missing one raises an RSBException.
            if (_params.Length < 1)
                throw new RSBException(FormatterHelpers.GD(this), "You must set one parameter.");

            string iftrue = _params != null && _params.Length > 1 ? _params[1] : "true";
            string iffalse = _params != null && _params.Length > 2 ? _params[2] : "false";

            // For example, the value "report.txt" with parameters "rep" and "yes" returns "yes";
            // with "txt" and no third parameter it returns "false".
            string result = str.StartsWith(_params[0]) ? iftrue : iffalse;
            return (result);
        }
    }
}
