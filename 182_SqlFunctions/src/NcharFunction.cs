/*
 * Implements NCHAR: returns the one-character string whose UTF-16 code is the given integer.
 */
using System;
using System.Linq;

namespace SqlFunctions
{
    class NcharFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='NCHAR(integer_expression)' desc='Returns the Unicode character with the specified integer code as defined by the Unicode standard.'><ns prefix=SqlString         name=http://www.melmetro.com/formatters/string /><input name='integer_expression' desc='The integer from 0 through 255. ' req=true/><output desc='The Unicode character corresponding to the specified integer code.'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set one parameter.", new object[0]);
            }

            if (args[0] == null)
            {
                // Null input gives a string holding one NUL character, not an empty string or
                // null.
                return '\0' + "";
            }

            // -1 marks a failed parse, so non-numeric text returns null through the range check.
            int nValue = -1;
            try
            {
                nValue = Int32.Parse(args[0]);
            }
            catch (Exception ex)
            {
            }

            // Accepts the whole UTF-16 code unit range, 0 to 65535; anything outside it returns
            // null rather than throwing.
            if (nValue < 0 || nValue > 65535)
            {
                return null;
            }

            // For example, 65 gives "A".
            return ((char)nValue) + "";

        }

    }
}
