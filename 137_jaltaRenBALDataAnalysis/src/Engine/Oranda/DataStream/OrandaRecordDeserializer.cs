/*
 * Base class for deserializers of pipe-delimited text records. The constructor splits the record
 * on "|" and decodes each field. Subclasses then read fields by position through GetElement and
 * parse timestamps with GetTimestamp. The raw text stays available in _record.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda.DataStream
{
    public abstract class OrandaRecordDeserializer
    {
        private const string Delimiter = "|";

        protected readonly string _record;
        private readonly string[] _recordElements;

        protected OrandaRecordDeserializer(string record)
        {
            _record = record;
            // Splitting happens before decoding, so an escaped "%7C" inside a field never creates
            // an extra field. After decoding, it becomes a literal "|" within that field.
            _recordElements = record.Split(Delimiter.ToCharArray());
            for (int i = 0; i < _recordElements.Length; i++)
            {
                _recordElements[i] = DecodeEscapedText(_recordElements[i]);
            }
        }

        public abstract DateTimeOffset Timestamp { get; }

        private static string DecodeEscapedText(string escapedText)
        {
            if (string.IsNullOrEmpty(escapedText))
            {
                return escapedText;
            }

            // Undoes the percent-escapes that Uri.EscapeDataString produces ("%7C", "%3B", "%25").
            // "%25" is decoded last, so for example "%257C" becomes "%7C" and not "|". Replace is
            // case-sensitive, so lowercase escapes are left unchanged.
            string result = escapedText.Replace(Uri.EscapeDataString(Delimiter), Delimiter);
            result = result.Replace(Uri.EscapeDataString(";"), ";");
            return result.Replace(Uri.EscapeDataString("%"), "%");
        }

        protected string GetElement(int elementIndex)
        {
            // An index past the end raises ArgumentOutOfRangeException with the field count, for
            // example 3 fields against a request for index 5.
            if (elementIndex >= _recordElements.Length)
            {
                string message = string.Format(
                    "Not enough record elements to parse - ElementCount:[{0}] Requested:[{1}]",
                    _recordElements.Length,
                    elementIndex);

                throw new ArgumentOutOfRangeException("elementIndex", message);
            }

            return _recordElements[elementIndex];
        }

        /// <summary>
        /// First tries a timestamp with milliseconds, then one without. If the second parse also
        /// fails, its FormatException goes to the caller. The null provider means the current
        /// culture is used.
        /// </summary>
        protected DateTimeOffset GetTimestamp(int timestampIndex)
        {
            try
            {
                return DateTimeOffset.ParseExact(GetElement(timestampIndex), "yyyy-MM-ddTHH:mm:ss.fff K", null);
            }
            catch(FormatException)
            {
                return DateTimeOffset.ParseExact(GetElement(timestampIndex), "yyyy-MM-ddTHH:mm:ss K", null);
            }
        }
    }
}
