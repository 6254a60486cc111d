using System;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | isbetween(lowvalue, highvalue[, ifbetween][, ifnotbetween])]' desc='Returns true (or ifbetween) if the attribute value is greater than or equal to the first parameter value and less than or equal to the second parameter value, false (or ifnotbetween) otherwise.'>
    /// <ns prefix=Math             name=http://www.melmetro.com/formatters/math />
    /// <input name='lowvalue' desc='The lower bound of the range to check.' required='true' />
    /// <input name='highvalue' desc='The higher bound of the range to check.' required='true' />
    /// <input name='ifbetween'    desc='The value returned if the attribute value is greater than or equal to the first parameter value and less than or equal to the second parameter value.' default='true'  />
    /// <input name='ifnotbetween' desc='The value returned if the attribute value is less than the first parameter value or greater than the second parameter value.' default='false' />
    /// <output desc='The string true/false or ifbetween/ifnotbetween as described.'/>
    /// </rsb:info>
    internal class IsBetweenFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | isbetween(lowvalue, highvalue[, ifbetween][, ifnotbetween])]' desc='Returns true (or ifbetween) if the attribute value is greater than or equal to the first parameter value and less than or equal to the second parameter value, false (or ifnotbetween) otherwise.'>"

                 + "<ns prefix=Math             name=http://www.melmetro.com/formatters/math />"
                 + "<input name='lowvalue' desc='The lower bound of the range to check.' required='true' />"
                 + "<input name='highvalue' desc='The higher bound of the range to check.' required='true' />"
                 + "<input name='ifbetween'    desc='The value returned if the attribute value is greater than or equal to the first parameter value and less than or equal to the second parameter value.' default='true'  />"
                 + "<input name='ifnotbetween' desc='The value returned if the attribute value is less than the first parameter value or greater than the second parameter value.' default='false' />"
                 + "<output desc='The string true/false or ifbetween/ifnotbetween as described.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion
        /* Check if the attribute value is between the values given.
         * In this case, greater than or equal to the low value and
         * less than or equal to the high value. */
        public override string Evaluate(string original, string[] args)
        {
            if (args.Length < 2)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set two parameters.");;
            }

            double valueToCompare = CoreHelpers.ParseDoubleOrDefault(original, 0d);
            double low = CoreHelpers.ParseDoubleOrDefault(args[0], 0d);
            double high = CoreHelpers.ParseDoubleOrDefault(args[1], 0d);
            string ifBetween = (args != null && args.Length > 2) ? args[2] : "true";
            string ifNotBetween = (args != null && args.Length > 3) ? args[3] : "false";
            string val = (valueToCompare >= low && valueToCompare <= high) ? ifBetween : ifNotBetween;
            return val;
        }
    }
}
