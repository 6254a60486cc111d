using System;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | ifmatches(value[, ifmatch][, ifnotmatch])]' desc='Returns the second parameter if the attribute value matches the first parameter, otherwise the third.'>
    /// <ns prefix=String         name=http://www.melmetro.com/formatters/string />
    /// <input name='value'      desc='The value that will be compared with the attribute value.' required='true' />
    /// <input name='ifmatch'    desc='The value returned if the attribute value matches with the parameter value.' default='true'  />
    /// <input name='ifnotmatch' desc='The value returned if the attribute value does not match the parameter value.' default='false' />
    /// <output desc='The result of the match.'/>
    /// </rsb:info> 
    internal class IfMatchesFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | ifmatches(value[, ifmatch][, ifnotmatch])]' desc='Returns the second parameter if the attribute value matches the first parameter, otherwise the third.'>"

                 + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                 + "<input name='value'      desc='The value that will be compared with the attribute value.' required='true' />"
                 + "<input name='ifmatch'    desc='The value returned if the attribute value matches with the parameter value.' default='true'  />"
                 + "<input name='ifnotmatch' desc='The value returned if the attribute value does not match the parameter value.' default='false' />"
                 + "<output desc='The result of the match.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion
        /* Checks whether the attribute value matches the checkstring. */
        public override string Evaluate(string original, string[] args)
        {
            String ifMatch = "true";
            String notIfMatch = "false";
            string val;

            if (args.Length < 1)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set at least one parameter.");;
            }

            if (args.Length > 1)
            {
                ifMatch = args[1];
            }
            if (args.Length > 2)
            {
                notIfMatch = args[2];
            }

            val = WildcardMatcher2.IsMatch(original, args[0]) ? ifMatch : notIfMatch;

            return val;
        }
    }
}
