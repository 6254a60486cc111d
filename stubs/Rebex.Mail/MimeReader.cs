// Stand-in for Rebex's MIME reader: fills a MailMessage from MIME text (headers, text and html
// bodies, multipart nesting, base64 and quoted-printable, attachments and inline resources).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Rebex.Mime.Headers;

namespace Rebex.Mail
{
    internal static class MimeReader
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        public static void Read(MailMessage message, byte[] mime)
        {
            string text = Latin1.GetString(mime);
            string body;
            List<KeyValuePair<string, string>> headers = SplitHeaders(text, out body, message.Settings.IgnoreUnparsableHeaders);
            foreach (var h in headers)
            {
                string v = DecodeWords(h.Value);
                switch (h.Key.ToLowerInvariant())
                {
                    case "from": message.From = Addresses(v); break;
                    case "to": message.To = Addresses(v); break;
                    case "cc": message.CC = Addresses(v); break;
                    case "bcc": message.Bcc = Addresses(v); break;
                    case "reply-to": message.ReplyTo = Addresses(v); break;
                    case "subject": message.Subject = v; break;
                    case "message-id": message.MessageId = new MessageId(v); break;
                    case "date": message.Date = MailDateTime.Parse(v); break;
                    case "in-reply-to": foreach (string id in Ids(v)) message.InReplyTo.Add(new MessageId(id)); break;
                    case "references": foreach (string id in Ids(v)) message.References.Add(new MessageId(id)); break;
                    case "x-priority":
                        message.Priority = v.StartsWith("1") || v.StartsWith("2") ? MailPriority.High : v.StartsWith("4") || v.StartsWith("5") ? MailPriority.Low : MailPriority.Normal;
                        break;
                    case "mime-version": case "content-type": case "content-transfer-encoding": break;
                    default: message.Headers.Add(h.Key, v); break;
                }
            }
            ReadPart(message, headers, body, false);
        }

        static void ReadPart(MailMessage message, List<KeyValuePair<string, string>> headers, string body, bool inRelated)
        {
            var type = new ContentType(Header(headers, "content-type") ?? "text/plain");
            string dispositionText = Header(headers, "content-disposition");
            var disposition = dispositionText == null ? null : new ContentDisposition(dispositionText);
            if (type.MediaType.StartsWith("multipart/") && type.Boundary != null)
            {
                foreach (string part in SplitMultipart(body, type.Boundary))
                {
                    string partBody;
                    var partHeaders = SplitHeaders(part, out partBody);
                    ReadPart(message, partHeaders, partBody, inRelated || type.MediaType == "multipart/related");
                }
                return;
            }
            byte[] content = Decode(body, Header(headers, "content-transfer-encoding"));
            string fileName = disposition != null && disposition.FileName != null ? DecodeWords(disposition.FileName) : type.Name == null ? null : DecodeWords(type.Name);
            bool attachment = disposition != null && !disposition.Inline || fileName != null && !inRelated;
            if (!attachment && type.MediaType == "text/plain" && message.BodyText == null)
                message.BodyText = CharsetOf(type).GetString(content);
            else if (!attachment && type.MediaType == "text/html" && message.BodyHtml == null)
                message.BodyHtml = CharsetOf(type).GetString(content);
            else if (inRelated && !attachment)
                message.Resources.Add(new LinkedResource(content, fileName, type) { ContentId = Header(headers, "content-id"), ContentLocation = Header(headers, "content-location") });
            else
                message.Attachments.Add(new Attachment(content, fileName, type) { ContentId = Header(headers, "content-id"), ContentLocation = Header(headers, "content-location") });
        }

        static List<KeyValuePair<string, string>> SplitHeaders(string text, out string body, bool ignoreUnparsable = true)
        {
            int end = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            int sep = 4;
            if (end < 0) { end = text.IndexOf("\n\n", StringComparison.Ordinal); sep = 2; }
            string head = end < 0 ? text : text.Substring(0, end);
            body = end < 0 ? string.Empty : text.Substring(end + sep);
            var list = new List<KeyValuePair<string, string>>();
            foreach (string line in Regex.Replace(head, @"\r?\n[ \t]+", " ").Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon > 0) list.Add(new KeyValuePair<string, string>(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim()));
                else if (!ignoreUnparsable && line.Trim().Length > 0) throw new Rebex.Mime.MimeException("Unparsable header line: " + line.Trim());
            }
            return list;
        }

        static IEnumerable<string> SplitMultipart(string body, string boundary)
        {
            string[] pieces = body.Split(new[] { "--" + boundary }, StringSplitOptions.None);
            for (int i = 1; i < pieces.Length; i++)
            {
                string p = pieces[i];
                if (p.StartsWith("--")) yield break;
                yield return p.TrimStart('\r', '\n', ' ', '\t');
            }
        }

        static string Header(List<KeyValuePair<string, string>> headers, string name)
        {
            return headers.Where(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Select(h => h.Value).FirstOrDefault();
        }

        static byte[] Decode(string body, string encoding)
        {
            switch ((encoding ?? "").Trim().ToLowerInvariant())
            {
                case "base64": return Convert.FromBase64String(Regex.Replace(body, @"[^A-Za-z0-9+/=]", ""));
                case "quoted-printable": return QuotedPrintable(body, false);
                default: return Latin1.GetBytes(body.EndsWith("\r\n") ? body.Substring(0, body.Length - 2) : body);
            }
        }

        static byte[] QuotedPrintable(string s, bool underscoreIsSpace)
        {
            s = Regex.Replace(s, @"=\r?\n", "");
            var bytes = new List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '=' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2]))
                {
                    bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else bytes.Add(underscoreIsSpace && s[i] == '_' ? (byte)' ' : (byte)s[i]);
            }
            return bytes.ToArray();
        }

        static Encoding CharsetOf(ContentType type)
        {
            try { return type.Charset == null ? Encoding.ASCII : Encoding.GetEncoding(type.Charset); }
            catch (ArgumentException) { return Encoding.UTF8; }
        }

        /// <summary>RFC 2047 encoded words (=?charset?B|Q?text?=) in a header value.</summary>
        static string DecodeWords(string value)
        {
            string joined = Regex.Replace(value, @"\?=\s+=\?", "?==?");
            return Regex.Replace(joined, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=", m =>
            {
                Encoding enc;
                try { enc = Encoding.GetEncoding(m.Groups[1].Value); } catch (ArgumentException) { enc = Encoding.UTF8; }
                byte[] raw = m.Groups[2].Value.ToUpperInvariant() == "B"
                    ? Convert.FromBase64String(m.Groups[3].Value)
                    : QuotedPrintable(m.Groups[3].Value, true);
                return enc.GetString(raw);
            });
        }

        static MailAddressCollection Addresses(string value)
        {
            var list = new MailAddressCollection();
            try { list.Add(value); } catch (FormatException) { }
            return list;
        }

        static IEnumerable<string> Ids(string value)
        {
            return Regex.Matches(value, @"<[^>]+>").Cast<Match>().Select(m => m.Value);
        }
    }
}
