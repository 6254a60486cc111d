/*
 * Compares the attribute value and the first argument as numbers. It returns the second argument
 * or the third, defaulting to "true" and "false", depending on whether the attribute value is
 * strictly greater.
 */
using System;

namespace SqlFunctions
{
    internal class GreaterThanFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "(value[, ifgreater][, ifnotgreater])]' desc='Returns true (or ifgreater) if the attribute value is greater than the parameter value, false (or ifnotgreater) otherwise.'>"

                 + "<ns prefix=Math             name=http://www.melmetro.com/formatters/math />"
                 + "<input name='value' desc='The numeric value to compare with the attribute value.' required='true' />"
                 + "<input name='ifgreater'    desc='The value returned if the attribute value is greater than the parameter value.' default='true'  />"
                 + "<input name='ifnotgreater' desc='The value returned if the attribute value is not greater than the parameter value.' default='false' />"
                 + "<output desc='The string true/false or ifgreater/ifnotgreater as described.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion
        /* Check if the attribute is greater than the value provided. */
        public override string Evaluate(string original, string[] args)
        {
            // The comparison value is required; without it a ScriptException is thrown before any
            // parsing.
            if (args.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set one parameter.");
            }

            // Text that does not parse counts as 0, so "abc" compared with "-1" gives 0 > -1 and
            // returns the greater result.
            double valueToCompare = CoreHelpers.ParseDoubleOrDefault(original, 0d);
            double value = CoreHelpers.ParseDoubleOrDefault(args[0], 0d);
            string ifGreater = (args != null && args.Length > 1) ? args[1] : "true";
            string ifNotGreater = (args != null && args.Length > 2) ? args[2] : "false";
            // The comparison is strict: equal values such as "5" and "5" return the not-greater
            // result.
            string val = (valueToCompare > value) ? ifGreater : ifNotGreater;
            return val;
        }
    }

    /// <summary>
    /// Adds no members; it inherits the whole comparison unchanged.
    /// </summary>
    class GreaterThanFormatterAlias : GreaterThanFormatter {}
}
