/*
 * Parses header text into an ObjectList2 of HeaderValue entries and looks entries up by name.
 * ParseHeaders splits the text on CRLF, joins each line that starts with a space or tab onto the
 * line before it, and breaks each joined line at its first colon outside double quotes. FindHeader
 * then scans the list that ParseHeaders filled. GetName and GetValue split one raw line in the
 * same way, but they ignore quotes.
 */
using System;

namespace SqlFunctions
{
    internal sealed class HeaderParser
    {
        private static bool IsWhitespace(char c)
        {
            return c == ' ' || c == '\t';
        }

        private string text = "";
        private ObjectList2 headers = new ObjectList2();

        internal HeaderParser()
        {
        }

        /// <summary>
        /// A line that starts with a space or tab continues an earlier header, so it has no name. A
        /// line with no colon is treated as being all name.
        /// </summary>
        internal static string GetName(string line)
        {
            if (line == null || line.Length == 0 || IsWhitespace(line[0]))
            {
                return "";
            }
            int index = line.IndexOf(':');
            if (index == -1)
            {
                index = line.Length;
            }
            return StringUtil2.Substring(line, 0, index);
        }

        /// <summary>
        /// A continuation line is returned whole. Otherwise ": " is tried before ":" so that one
        /// space after the colon is dropped: "X: y" and "X:y" both give "y". A line with no colon
        /// gives "".
        /// </summary>
        internal static string GetValue(string line)
        {
            if (line == null || line.Length == 0 || IsWhitespace(line[0]))
            {
                return StringUtil2.Substring(line, 0);
            }
            int index = line.IndexOf(": ");
            if (index != -1)
            {
                return StringUtil2.Substring(line, index + 2);
            }
            index = line.IndexOf(':');
            return index == -1 ? "" : StringUtil2.Substring(line, index + 1);
        }

        public static void ParseHeaders(ObjectList2 headers, string text)
        {
            // The list is cleared first, so any null or empty text leaves it empty.
            headers.Clear();
            if (text == null || text.Length == 0)
            {
                return;
            }
            int position = 0;
            while (position < text.Length)
            {
                string line = "";
                while (position < text.Length)
                {
                    int lineEnd = text.IndexOf("\r\n", position);
                    if (lineEnd == -1)
                    {
                        int start = position;
                        position = text.Length;
                        line += StringUtil2.Substring(text, start);
                        break;
                    }
                    line += StringUtil2.Substring(text, position, lineEnd);
                    position = lineEnd + 2;
                    // The line keeps growing only while the next physical line starts with
                    // whitespace. For example, "A: 1\r\n 2\r\nB:3" yields "A: 1\r\n 2" and then
                    // "B:3".
                    if (position == text.Length || !IsWhitespace(text[position]))
                    {
                        break;
                    }
                    line += "\r\n";
                }
                // The position has already moved past the CRLF, so skipping an empty line still
                // makes progress.
                if (line.Length == 0)
                {
                    continue;
                }
                int index = 0;
                bool quoted = false;
                while (index < line.Length)
                {
                    char c = line[index];
                    // A colon between double quotes is part of the name, so "\"a:b\": c" gets the
                    // name "\"a:b\"".
                    if (c == '"')
                    {
                        quoted = !quoted;
                    }
                    if (c == ':' && !quoted)
                    {
                        break;
                    }
                    index++;
                }
                // A line with no unquoted colon is dropped.
                if (index >= line.Length)
                {
                    continue;
                }
                string name = StringUtil2.Substring(line, 0, index++).Trim();
                while (index < line.Length && IsWhitespace(line[index]))
                {
                    index++;
                }
                string value = StringUtil2.Substring(line, index).Trim();
                // An empty name, such as ": more", adds its value to the header before it. If
                // there is no earlier header, the value is discarded.
                if (name.Length == 0)
                {
                    if (headers.CountItems() > 0)
                    {
                        ((HeaderValue)headers.GetLast()).AppendValue(value);
                    }
                }
                else
                {
                    headers.AddItem(new HeaderValue(name, value));
                }
            }
        }

        /// <summary>
        /// This returns the first entry in list order whose NameMatches accepts the name. It
        /// returns null if the list is null or nothing matches.
        /// </summary>
        public static HeaderValue FindHeader(ObjectList2 headers, string name)
        {
            if (headers == null)
            {
                return null;
            }
            for (int i = 0; i < headers.CountItems(); i++)
            {
                HeaderValue header = (HeaderValue)headers.ItemAt(i);
                if (header.NameMatches(name))
                {
                    return header;
                }
            }
            return null;
        }
    }
}
