// Stand-in for ComponentPro.Net.Mail's MailMessage, as 141's e-mail service calls it: built from a
// MIME stream, it reads the header block (up to the first blank line, folded lines joined) and
// gives the subject (RFC 2047 encoded words decoded) and each header's raw values. The body is not read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ComponentPro.Net.Mail
{
    public class MailMessage
    {
        public MailMessage(Stream stream)
        {
            Headers = new HeaderCollection();
            var reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true);
            string line;
            while ((line = reader.ReadLine()) != null && line.Length > 0)
            {
                if ((line[0] == ' ' || line[0] == '\t') && Headers.Count > 0)
                    Headers.AppendToLast(line);
                else if (line.IndexOf(':') > 0)
                    Headers.Add(line.Substring(0, line.IndexOf(':')).Trim(), line.Substring(line.IndexOf(':') + 1).Trim());
            }
        }

        public HeaderCollection Headers { get; private set; }

        public string Subject { get { return DecodeWords(Headers.GetRaw("Subject") ?? string.Empty); } }

        static readonly Regex EncodedWord = new Regex(@"=\?([^?]+)\?([BbQq])\?([^?]*)\?=(\s+(?==\?))?");

        static string DecodeWords(string value)
        {
            return EncodedWord.Replace(value, m =>
            {
                try
                {
                    var encoding = Encoding.GetEncoding(m.Groups[1].Value.Split('*')[0]);
                    var text = m.Groups[3].Value;
                    if (char.ToUpperInvariant(m.Groups[2].Value[0]) == 'B')
                        return encoding.GetString(Convert.FromBase64String(text));
                    var bytes = new List<byte>();
                    for (int i = 0; i < text.Length; i++)
                    {
                        if (text[i] == '=' && i + 2 < text.Length) { bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16)); i += 2; }
                        else bytes.Add(text[i] == '_' ? (byte)' ' : (byte)text[i]);
                    }
                    return encoding.GetString(bytes.ToArray());
                }
                catch (Exception) { return m.Value; }
            });
        }
    }

    public class HeaderCollection
    {
        readonly List<KeyValuePair<string, string>> mHeaders = new List<KeyValuePair<string, string>>();

        public int Count { get { return mHeaders.Count; } }

        internal void Add(string name, string value) { mHeaders.Add(new KeyValuePair<string, string>(name, value)); }

        internal void AppendToLast(string line)
        {
            var last = mHeaders[mHeaders.Count - 1];
            mHeaders[mHeaders.Count - 1] = new KeyValuePair<string, string>(last.Key, last.Value + " " + line.Trim());
        }

        /// <summary>The raw value of the first header of that name, or null.</summary>
        public string GetRaw(string name)
        {
            return GetAllHeaderValuesRaw(name).FirstOrDefault();
        }

        /// <summary>The raw values of every header of that name, in order (empty when none).</summary>
        public string[] GetAllHeaderValuesRaw(string name)
        {
            return mHeaders.Where(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Select(h => h.Value).ToArray();
        }
    }
}
