using System;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | getlength()]' desc='Returns the number of characters in the attribute value.'>
    /// <ns prefix=String         name=http://www.melmetro.com/formatters/string />                 
    /// <output desc='The number of characters.'/>
    /// </rsb:info> 
    internal class LengthFormatter : SingleValueFormatterBase, IFormatter
    {

        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | getlength()]' desc='Returns the number of characters in the attribute value.'>"

                 + "<ns prefix=String         name=http://www.melmetro.com/formatters/string />"
                 + "<output desc='The number of characters.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Get the length of the value. */
        public override string Evaluate( string original, string[] args )
        {
            string val;

            if (CoreHelpers.IsNullOrEmpty(original)) val = CoreHelpers.IntToString(0);
            else val = CoreHelpers.IntToString(original.Length);

            return val;
        }
    }

}
