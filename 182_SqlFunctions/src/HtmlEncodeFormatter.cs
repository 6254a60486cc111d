using System;

namespace SqlFunctions
{
    /// <rsb:info title = '[rss:attr | htmlencode()]' desc='Converts the attribute value to an HTML-encoded string.'>
    /// <ns prefix=HTML             name=http://www.melmetro.com/formatters/html />
    /// <input name='escapespaces' desc='Whether or not to encode spaces in the value. The default value is false.'>
    /// <output desc='The result of HTML encoding.'/>
    /// </rsb:info> 
    internal class HtmlEncodeFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title = '[rss:attr | htmlencode()]' desc='Converts the attribute value to an HTML-encoded string.'>"

                 + "<ns prefix=HTML             name=http://www.melmetro.com/formatters/html />"
                 + "<input name='escapespaces' desc='Whether or not to encode spaces in the value. The default value is false.'>"
                 + "<output desc='The result of HTML encoding.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Encode the value into an html string. */
        public override string Evaluate(string original, string[] args)
        {
            string val;

            if (CoreHelpers.IsNullOrEmpty(original)) val = "";
            else
            {
                if (args != null && args.Length > 0)
                {
                    val = CoreHelpers.EscapeXmlText(original, args[0].ToLower().Equals("true"));
                }
                else
                {
                    val = CoreHelpers.EscapeXmlText(original, false);
                }
            }

            return val;
        }
    }
}
