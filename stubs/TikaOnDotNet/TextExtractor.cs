// Stand-in for TikaOnDotNet's TextExtractor. A plain stand-in: the Tika document engine is not
// rebuilt; text is taken from content that is already text (UTF-8, with or without a BOM), and any
// other document raises TextExtractionException, which callers treat as "no indexable text".
using System;
using System.Linq;
using System.Text;

namespace TikaOnDotNet.TextExtraction
{
    public class TextExtractionException : Exception
    {
        public TextExtractionException(string message) : base(message) { }
    }

    public class TextExtractionResult
    {
        public string Text { get; set; }
        public string ContentType { get; set; }
    }

    public class TextExtractor
    {
        public TextExtractionResult Extract(byte[] data)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (data.Take(4096).Any(b => b == 0))
                throw new TextExtractionException("Only plain-text content can be extracted on this host.");
            return new TextExtractionResult { Text = new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'), ContentType = "text/plain" };
        }

        public TextExtractionResult Extract(string filePath)
        {
            return Extract(System.IO.File.ReadAllBytes(filePath));
        }
    }
}
