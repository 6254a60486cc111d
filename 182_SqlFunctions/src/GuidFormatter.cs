using System;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | guid([printslashes])]' desc='Returns a new GUID.  If true is specified as a parameter, the slashes will be included.'>
    /// <ns prefix=Miscellaneous    name=http://www.melmetro.com/formatters/misc />
    /// <input name='printslashes' desc='Whether to include slashes in the new GUID.' default='False'/>
    /// <output desc='The new GUID.'/>
    /// </rsb:info> 
    internal class GuidFormatter : RequiredValueFormatterBase, IFormatter
    {

        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | guid([printslashes])]' desc='Returns a new GUID.  If true is specified as a parameter, the slashes will be included.'>"

                 + "<ns prefix=Miscellaneous    name=http://www.melmetro.com/formatters/misc />"
                 + "<input name='printslashes' desc='Whether to include slashes in the new GUID.' default='False'/>"
                 + "<output desc='The new GUID.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion
        /* Returns a new GUID, with or without its dashes. */
        public override string Evaluate(string original, string[] args)
        {
            bool printSlashes = false;

            if (args != null && args.Length > 0)
            {
                printSlashes = CoreHelpers.ParseBoolOrDefault(args[0], false);
            }

            string guidString = Guid.NewGuid().ToString();

            if (!printSlashes)
            {
                guidString = guidString.Replace("-", "");
            }

            return guidString;
        }
    }
}
