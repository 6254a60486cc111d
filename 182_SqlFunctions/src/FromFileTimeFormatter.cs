using System;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | fromfiletime([outputformat])]' desc='Converts a valid file time to a valid datetime value formatted as specified by the parameter if one was provided.'>
    ///  <ns prefix='Date'           name=http://www.melmetro.com/formatters/date />
    /// <input name='outputformat' desc='The output format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern), g (general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T (long time pattern), file (windows file time), \'MM/dd/yy\', etc.' />
    /// <output desc='The filetime converted to a valid datetime string.'/>
    /// </rsb:info> 
    internal class FromFileTimeFormatter : SingleValueFormatterBase, IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | fromfiletime([outputformat])]' desc='Converts a valid file time to a valid datetime value formatted as specified by the parameter if one was provided.'>"

                 + "<ns prefix='Date'           name=http://www.melmetro.com/formatters/date />"
                 + "<input name='outputformat' desc='The output format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern), g (general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T (long time pattern), file (windows file time), \'MM/dd/yy\', etc.' />"
                 + "<output desc='The filetime converted to a valid datetime string.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion
        /* Formats the value according to the parameter provided. */
        public override string Evaluate(string original, string[] args)
        {
            try
            {
                SmartDate d = CoreHelpers.ParseTimeOrDefault(original, SmartDate.Now());
                return d.Format(args != null && args.Length > 0 ? args[0] : null);
            }
            catch (Exception e)
            {
                throw new ScriptException(CoreHelpers.GetTypeName(this), CoreHelpers.GetExceptionMessage(e));
            }
        }
    }
}
