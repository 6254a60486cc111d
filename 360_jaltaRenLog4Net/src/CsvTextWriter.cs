using System.IO;
using System.Text;

namespace jaltaRen.Log4Net
{
    /// <summary>
    /// Only Write(char) is overridden. TextWriter sends string and array writes through it, so
    /// every character of event text is filtered here.
    /// </summary>
    public class CsvTextWriter : TextWriter
    {
        private readonly TextWriter _textWriter;

        public CsvTextWriter(TextWriter textWriter)
        {
            _textWriter = textWriter;
        }

        public override Encoding Encoding => _textWriter.Encoding;

        public override void Write(char value)
        {
            // A CR LF pair becomes two spaces, which keeps each entry on one CSV row.
            if(value == '\n' || value == '\r')
            {
                // replace new lines with spaces
                _textWriter.Write(" ");
            }                
            else if(value == CsvHelper.MSG_SEPARATOR)
            {
                // replace the message separator with double-quote followed by comma
                // this allow the new fields functionality of log4net to function,
                // while adding the quote formatting needed for csv
                WriteDoubleQuotes();
                // The comma is written to the inner writer directly, bypassing the checks in this
                // method.
                _textWriter.Write(',');
                WriteDoubleQuotes();
            }
            else
            {
                _textWriter.Write(value);
            }
            //double all double-quote characters
            if (value == '"')
            {
                // write a second double-quote
                _textWriter.Write(value);                
            }
        }

        public override void WriteLine()
        {
            // This writes to the inner writer directly; going through Write(char) would turn the
            // line break into spaces.
            _textWriter.Write(_textWriter.NewLine);
        }

        /// <summary>
        /// This writes to the inner writer, so these field-delimiting quotes are not doubled.
        /// </summary>
        public void WriteDoubleQuotes()
        {
            _textWriter.Write('"');
        }
    }
}
