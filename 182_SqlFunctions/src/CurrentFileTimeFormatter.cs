using System;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | getfiletime()]' desc='Returns the date and time for the current system file time.'>
    ///  <ns prefix='Date'           name=http://www.melmetro.com/formatters/date />
    /// <output desc='Current system file time expressed as a date and time.'/>
    /// </rsb:info> 
    internal class CurrentFileTimeFormatter : RequiredValueFormatterBase, IFormatter
    {

        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this).ToLower() 
                    + "()]' desc='Returns the date and time for the current system file time.'>"

                 + "<ns prefix='Date'           name=http://www.melmetro.com/formatters/date />"
                 + "<output desc='Current system file time expressed as a date and time.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        /* Returns the current time in the Windows File Time format */
        public override string Evaluate(string original, string[] args)
        {
            string val;

            SmartDate d = SmartDate.Now();
            val = d.Format("file");

            return val;
        }

    }
}
