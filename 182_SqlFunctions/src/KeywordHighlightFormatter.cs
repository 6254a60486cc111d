/*
 * Wraps each whole-word, case-insensitive occurrence of a keyword in a yellow-background span,
 * using a regex built from the escaped keyword.
 */
using System;
using System.Text.RegularExpressions;

namespace SqlFunctions
{
    internal class KeywordHighlightFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "(keyword)]' desc='Highlights occurences of the specified keyword for easier viewing.'>"

                 + "<ns prefix=HTML             name=http://www.melmetro.com/formatters/html />"
                 + "<input name='keyword' desc='The keyword to highlight.' required='true'/>"
                 + "<output desc='The highlighted HTML string.' />"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Highlights the keyword in the attr value. */
        public override string Evaluate(string original, string[] args)
        {
            string val;

            if (args.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");;
            }

            // An empty keyword returns the value unchanged, and no pattern is built.
            if (CoreHelpers.IsNullOrEmpty(args[0])) val = original;
            else
            {
                // Doubling each $ keeps Regex.Replace from reading it as a substitution. The span
                // holds the keyword as typed, so with keyword "cat" the text "Cat" comes out as
                // "cat".
                String parameterString = "<span style='background-color:FFFF00'>" + args[0].Replace("$", "$$")
                               + "</span>";
                // Escaping makes metacharacters match literally, and the \b anchors skip matches
                // inside words, so "cat" is not marked in "concat".
                String pattern = "\\b" + CoreHelpers.EscapeRegexPattern(args[0]) + "\\b";

                val = Regex.Replace(original, pattern, parameterString, RegexOptions.IgnoreCase);

            }

            return val;
        }
    }
}
