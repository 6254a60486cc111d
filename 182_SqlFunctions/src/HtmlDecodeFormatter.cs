namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | htmldecode()]' desc='Converts the attribute value to an HTML-decoded string.'>
    /// <ns prefix=HTML             name=http://www.melmetro.com/formatters/html />
    /// <output desc='The result of HTML decoding.'/>
    /// </rsb:info> 
    internal class HtmlDecodeFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title = '[rss:attr | htmldecode()]' desc='Converts the attribute value to an HTML-decoded string.'>"

                 + "<ns prefix=HTML             name=http://www.melmetro.com/formatters/html />"
                 + "<output desc='The result of HTML decoding.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion
        /* Decode the value as an html string. */
        public override string Evaluate(string original, string[] args)
        {
            string val;

            if (CoreHelpers.IsNullOrEmpty(original)) val = "";
            else val = CoreHelpers.UnescapeHtmlEntities(original);

            return val;
        }
    }
}
