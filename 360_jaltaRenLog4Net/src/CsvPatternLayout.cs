/*
 * Formats each log event as a quoted CSV row by registering the newfield and endrow converters and
 * sending output through a CsvTextWriter, which doubles quotes and turns line breaks into spaces.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using log4net.Core;
using log4net.Layout;
using log4net.Util;

namespace jaltaRen.Log4Net
{
    /// <summary>
    /// Custom Pattern layout to address a csv layout requirement
    /// </summary>
    public class CsvPatternLayout : PatternLayout
    {
        #region Overrides

        public override void ActivateOptions()
        {
			this.AddConverter("newfield", typeof(NewFieldConverter));
			this.AddConverter("endrow", typeof(EndRowConverter));

            base.ActivateOptions();
        }

        public override void Format(TextWriter writer, LoggingEvent loggingEvent)
        {
            var csvWriter = new CsvTextWriter(writer);
            // Opens the first field's quote, and the endrow converter closes the last one.
            csvWriter.WriteDoubleQuotes();
            base.Format(csvWriter, loggingEvent);
        }
        #endregion //Overrides
    }
}
