using System;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | isalpha([ifalpha][, ifnotalpha])]' desc='Returns true (or ifalpha) if all characters in the attribute value are alphabetic and there is at least one character, false (or ifnotalpha) otherwise.'>
    /// <ns prefix=String         name=http://www.melmetro.com/formatters/string />
    /// <input name='ifalpha' desc='The value returned if the attribute value is alphabetic.' default= 'true' />
    /// <input name='ifnotalpha' desc='The value returned if the attribute value is not alphabetic.' default= 'false' />
    /// <output desc='The string true/false or ifalpha/ifnotalpha as described.'/>
    /// </rsb:info> 
    internal class IsAlphaFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this)
                 + "([ifalpha][, ifnotalpha])]' desc='Returns true (or ifalpha) if all characters in the attribute value are alphabetic and there is at least one character, false (or ifnotalpha) otherwise.'>"
                 + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                 + "<input name='ifalpha' desc='The value returned if the attribute value is alphabetic.' default= 'true' />"
                 + "<input name='ifnotalpha' desc='The value returned if the attribute value is not alphabetic.' default= 'false' />"
                 + "<output desc='The string true/false or ifalpha/ifnotalpha as described.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion
        /* Check if the attribute valie is alphabetical. */
        public override string Evaluate(string original, string[] args)
        {
            string ifTrue = (args != null && args.Length > 0) ? args[0] : "true";
            string ifFalse = (args != null && args.Length > 1) ? args[1] : "false";

            if (CoreHelpers.IsNullOrEmpty(original)) return ifFalse;

            for (int i = 0; i < original.Length; i++)
            {
                char chart = original[i];

                if (!Char.IsLetter(chart)) return ifFalse;
            }


            return ifTrue;
        }

    }

    class IsAlphaFormatterAlias : IsAlphaFormatter {}
}
