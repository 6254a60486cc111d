/*
 * Reads an INI-style stream once, during construction, into a case-insensitive map from section
 * names to case-insensitive key/value maps. The nested IniParser walks the reader line by line. It
 * drops comment lines that start with ';' and ignores everything before the first [section]
 * header. It then yields key=value pairs until the next header and keeps that header's name as its
 * current section for the next round. GetSection only looks up the stored result.
 */
using System.Collections.Generic;
using System.IO;
using System;

namespace BrariTo.Configuration
{
    public sealed class IniProvider : IConfigurationProvider
    {
        private readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public IniProvider(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // Disposing the reader also disposes the stream the caller passed in.
            using (var reader = new StreamReader(stream))
            {
                var parser = new IniParser(reader);
                while (!reader.EndOfStream)
                {
                    // parser.Section is read before the lazy ParseSection iterator runs, so pairs
                    // land under the header that came before them, even though enumerating them
                    // moves the parser on to the next header. A header on the final line adds no
                    // section, because the stream is already at its end.
                    AddSection(parser.Section, parser.ParseSection());
                }
            }
        }

        public IDictionary<string, string> GetSection(string name)
        {
            Dictionary<string, string> section;
            // Headers need at least one character between the brackets, so nothing is stored under
            // the empty name and a null name finds nothing. An absent section returns null.
            this.sections.TryGetValue(name ?? String.Empty, out section);

            return section;
        }

        private static void AddToDictionary(Dictionary<string, string> dictionary, IEnumerable<KeyValuePair<string, string>> values)
        {
            foreach (var kvp in values)
            {
                dictionary[kvp.Key] = kvp.Value;
            }
        }

        private void AddSection(string section, IEnumerable<KeyValuePair<string, string>> values)
        {
            Dictionary<string, string> valuesInTheSameSection;
            // A repeated header merges into the existing section, and a repeated key keeps its
            // later value.
            if (!this.sections.TryGetValue(section, out valuesInTheSameSection))
            {
                valuesInTheSameSection = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                this.sections.Add(section, valuesInTheSameSection);
            }

            AddToDictionary(valuesInTheSameSection, values);
        }

        private class IniParser
        {
            private readonly TextReader reader;
            private string currentSection;
            private string currentLine;
            private static readonly KeyValuePair<string, string> EmptyPair = default(KeyValuePair<string, string>);

            public IniParser(TextReader reader)
            {
                this.reader = reader;
                SkipToSectionDeclaration();
            }

            public string Section
            {
                get
                {
                    return this.currentSection;
                }
            }

            public IEnumerable<KeyValuePair<string, string>> ParseSection()
            {
                while (ReadNextLine())
                {
                    if (ExtractSectionName())
                    {
                        break;
                    }

                    var kvp = ExtractKeyValuePair();
                    if (!kvp.Equals(EmptyPair))
                    {
                        yield return kvp;
                    }
                }
            }

            private static bool StripSurroundingCharacters(string input, char start, char end, ref string output)
            {
                // Requiring a length above two means empty brackets or quotes do not count: "[]"
                // is not a header, and a value made of two quote marks stays as written.
                if ((input.Length > 2) && (input[0] == start) && (input[input.Length - 1] == end))
                {
                    output = input.Substring(1, input.Length - 2);
                    return true;
                }

                return false;
            }

            private static bool IsCommentLine(string line)
            {
                return (!string.IsNullOrWhiteSpace(line) && (line.Trim()[0] == ';'));
            }

            private bool ReadNextLine()
            {
                do
                {
                    this.currentLine = this.reader.ReadLine();
                } while (IsCommentLine(this.currentLine));

                return (this.currentLine != null);
            }

            private void SkipToSectionDeclaration()
            {
                while (ReadNextLine())
                {
                    if (ExtractSectionName())
                    {
                        break;
                    }
                }
            }

            private bool ExtractSectionName()
            {
                return StripSurroundingCharacters(this.currentLine.Trim(), '[', ']', ref this.currentSection);
            }

            private bool IsValidIndexForTheEqualSeparator(int index)
            {
                return ((index > 0) && (index < this.currentLine.Length));
            }

            private KeyValuePair<string, string> ExtractKeyValuePair()
            {
                // A line with no '=' or one that starts with '=' gives EmptyPair and is skipped by
                // ParseSection.
                int separator = this.currentLine.IndexOf('=');
                if (IsValidIndexForTheEqualSeparator(separator))
                {
                    var key = this.currentLine.Substring(0, separator).Trim();
                    var value = this.currentLine.Substring(separator + 1).Trim();

                    return new KeyValuePair<string, string>(key, ExtractValue(value));
                }

                return EmptyPair;
            }

            private string ExtractValue(string value)
            {
                var trimmedValue = string.Empty;

                // Double quotes are tried first, then single. Because the value is trimmed before
                // this, quoting keeps spaces inside the quotes: ' a ' gives " a " with both
                // spaces.
                if (StripSurroundingCharacters(value, '"', '"', ref trimmedValue) || StripSurroundingCharacters(value, '\'', '\'', ref trimmedValue))
                {
                    return trimmedValue;
                }

                return value;
            }
        }
    }
}
