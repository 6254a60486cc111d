/*
 * Finds the first position of the first argument in the attribute value, starting at an optional
 * index from the second argument. It returns the position as a string, or -1 when there is no
 * match.
 */
using System;

namespace SqlFunctions
{
    internal class IndexOfFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "(substring[, startindex]) ]' desc='Returns the lowest index at which the substring is found in the attribute value.'>"

                 + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                 + "<input name='substring' desc='The string to search for in the original value.' required='true' />"
                 + "<input name='startindex' desc='The index at which to start the search.' default='0' />"
                 + "<output desc='The index at which the substring is found.  If the substring is not found, -1 is returned.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Either returns the index of the substring in the string, or -1. */
        public override string Evaluate(string original, string[] args)
        {
            int startIndex;
            string val;

            if (args.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set at least one parameter.");
            }

            // A missing or unparsable start index becomes 0.
            startIndex = args.Length > 1 ? CoreHelpers.ParseIntOrDefault(args[1], 0) : (0);
            // A start past the end returns -1 without searching; a start equal to the length is
            // still searched, since String.IndexOf allows it.
            if (startIndex > original.Length)
            {
                return CoreHelpers.IntToString(-1);
            }
            startIndex = Math.Min(startIndex, original.Length);
            // A negative start such as "-4" is raised to 0, so the search covers the whole string.
            startIndex = Math.Max(startIndex, 0);
            // Example: "hello" with substring "l" and start 3 gives 3; with start 4 it gives -1.
            val = CoreHelpers.IntToString(original.IndexOf(args[0], startIndex));

            return val;
        }
    }

    class IndexOfFormatterAlias : IndexOfFormatter {}
}
