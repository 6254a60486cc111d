using System;

namespace SqlFunctions
{
    internal class ImplodeFormatter : IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "([separator])]' desc='Implodes multiple values to a string separated by a separator.'>"

                 + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                 + "<input name='separator' desc='The separator.' default=' ' />"
                 + "<output desc='All the values of the attribute concatenated using the separator.'/>.'"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Implodes the string. */
        public string Evaluate(string[] original, string[] args)
        {
            String separator = " ";
            String val = "";

            if (original == null)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), "The attribute must exist for it to be exploded.");;
            }

            if (args != null && args.Length > 0)
            {
                separator = args[0];
            }

            // For each value in the original array,
            // add it to the end of the val parameter
            // after adding the separator to the end.
            for (int i = 0; i < original.Length; i++)
            {
                if(i!=0) val += separator;

                val += original[i];
            }

            return val;
        }
    }
}
