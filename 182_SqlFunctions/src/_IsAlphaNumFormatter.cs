using System;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | isalphanum([ifalphanum][, ifnotalphanum]) ]' desc='Returns true (or ifalphanum) if all characters in the attribute value are alphanumeric and there is at least one character, false (or ifnotalphanum) otherwise.'>
    /// <ns prefix=String         name=http://www.melmetro.com/formatters/string />
    /// <input name='ifalphanum' desc='The value returned if the attribute value is alphabetic or numeric.' default= 'true' />
    /// <input name='ifnotalphanum' desc='The value returned if the attribute value is not alphabetic or numeric.' default= 'false' />
    /// <output desc='The string true/false or ifalphanum/ifnotalphanum as described.'/>
    /// </rsb:info> 
    internal class IsAlphaNumFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "([ifalphanum][, ifnotalphanum]) ]' desc='Returns true (or ifalphanum) if all characters in the attribute value are alphanumeric and there is at least one character, false (or ifnotalphanum) otherwise.'>"
                 + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                 + "<input name='ifalphanum' desc='The value returned if the attribute value is alphabetic or numeric.' default= 'true' />"
                 + "<input name='ifnotalphanum' desc='The value returned if the attribute value is not alphabetic or numeric.' default= 'false' />"
                 + "<output desc='The string true/false or ifalphanum/ifnotalphanum as described.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion
        /* Check if the attribute valie is alphanumeric. */
        public override string Evaluate(string original, string[] args)
        {
            string ifTrue = (args != null && args.Length > 0) ? args[0] : "true";
            string ifFalse = (args != null && args.Length > 1) ? args[1] : "false";

            if (CoreHelpers.IsNullOrEmpty(original)) return ifFalse;

            for (int i = 0; i < original.Length; i++)
            {
                char chart = original[i];

                if (!Char.IsLetterOrDigit(chart)) return ifFalse;
            }


            return ifTrue;
        }
    }

    class IsAlphaNumFormatterAlias : IsAlphaNumFormatter {}
}
