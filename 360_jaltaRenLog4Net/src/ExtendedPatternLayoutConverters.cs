using System.IO;
using log4net.Util;

namespace jaltaRen.Log4Net
{
    /// <summary>
    /// specialized converter handling new fields in a csv structure
    /// </summary>
    public class NewFieldConverter : PatternConverter
    {
        protected override void Convert(TextWriter writer, object state)
        {
            var csvWriter = writer as CsvTextWriter;
            if (csvWriter != null)
            {
                // This closes the current field. The comma goes through the wrapper unchanged, and
                // the next quote opens the following field.
                csvWriter.WriteDoubleQuotes();
            }
            
            // Without the CSV wrapper, only a bare comma is written.
            writer.Write(',');
            
            if(csvWriter != null)
            {
                csvWriter.WriteDoubleQuotes();
            }
        }
    }

    /// <summary>
    /// specialized converter handling new rows in a csv structure
    /// </summary>
    public class EndRowConverter : PatternConverter
    {
        protected override void Convert(TextWriter writer, object state)
        {
            var csvWriter = writer as CsvTextWriter;
            if (csvWriter != null)
            {
                // This closes the last field before the row break.
                csvWriter.WriteDoubleQuotes();
            }
            // On the wrapper, this calls its WriteLine override, so the row break is not turned
            // into spaces.
            writer.WriteLine();
        }
    }
}
