/*
 * Searches the attribute value for a regular expression from the first parameter. With no index it
 * returns the first match. With an index it returns the match at that zero-based position, or an
 * empty string when there are fewer matches. Regex options are recognized by substring search in
 * the third parameter.
 */
using MelmeTro;
using System;
using System.Text.RegularExpressions;

namespace RssFormatters
{
    class RegexMatchFormatter : FormatterBase, RSBFormatter
    {
        public string Info()
		{
			String info = 
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "(pattern[, index][, option])]' "+
				"desc='Searches the string represented by the attribute value for an occurrence of the regular expression supplied in the pattern parameter.'>"+
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />"+
				"<input name='pattern' desc='The regular expression pattern to match.' required='true' />"+
				"<input name='index'   desc='The numbered index of the match to return.' default='0'/>"+
				"<input name='option'   desc='Comma-separated list of regular expression options. Some of the commonly used options are IgnoreCase, Multiline, Singleline, and IgnorePatternWhitespace.' default='' />"+
				"<output                     desc='The result of the regular expression match.'/>"+
				"</rsb:info>";

			return info;
		}

        public override string Format(String val, String[] parameters)
        {
            // The pattern is required, so an empty parameter array is rejected.
            if (parameters.Length < 1)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must set at least one parameter.");
            }

            // A value for which FormatterHelpers.Ve returns true comes back unchanged, before any
            // regex is built.
            if (FormatterHelpers.Ve(val))
            {
                return val;
            }

            // A pattern for which Ve returns true gives an empty result instead of running the
            // regex.
            if (FormatterHelpers.Ve(parameters[0]))
            {
                return "";
            }

            // The value -1 marks that no index was given and selects the first-match shortcut. Any
            // given index, even 0, goes through the Matches collection instead.
            int index = -1;
            if (parameters.Length > 1)
            {
                index = FormatterHelpers.R(parameters[1], 0);
            }

            RegexOptions options = RegexOptions.None;
            if (parameters.Length > 2)
            {
                // The third parameter is lowercased and searched for each option name, so order,
                // case and separators do not matter: 'IgnoreCase, Multiline' sets both options,
                // and unknown words are ignored.
                string param3 = parameters[2].ToLower();
                if (param3.IndexOf("singleline") >= 0)
                {
                    options |= RegexOptions.Singleline;
                }
                if (param3.IndexOf("multiline") >= 0)
                {
                    options |= RegexOptions.Multiline;
                }
                if (param3.IndexOf("ignorecase") >= 0)
                {
                    options |= RegexOptions.IgnoreCase;
                }
                if (param3.IndexOf("ignorepatternwhitespace") >= 0)
                {
                    options |= RegexOptions.IgnorePatternWhitespace;
                }
            }

            // A negative index, whether the default or a value from the parameter, returns the
            // first match. When nothing matches, the result is an empty string, because a failed
            // Match has an empty Value.
            if (index < 0)
            {
                return Regex.Match(val, parameters[0], options).Value;
            }

            Regex rx = new Regex(parameters[0], options);
            MatchCollection matches = rx.Matches(val);
            // For example, the pattern \d+ on 'a1b22c333' returns '333' for index 2 and '' for
            // index 3.
            if (index >= matches.Count)
            {
                return "";
            }

            return matches[index].Value;
        }
    }
}
