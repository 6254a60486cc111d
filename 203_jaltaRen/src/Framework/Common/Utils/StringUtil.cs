/*
 * Collects string and StringBuilder helpers as extension methods: suffix, length and case checks,
 * regex escaping, CDATA wrapping, trimming builders from the end, and a parser that expands port
 * lists such as "80,8000-8002" into a sequence of numbers.
 */
using System.Collections.Generic;
using System.Text;
using System;

namespace jaltaRen.Framework.Common.Utils
{
    public static class StringUtil
    {
        /// <summary>
        /// A null input yields just the suffix; otherwise the suffix is added only if the string
        /// does not already end with it (culture-sensitive EndsWith).
        /// </summary>
        public static string AppendIfDoesNotEndWith(this string @string, string suffix)
        {
            if (@string == null)
            {
                return suffix;
            }
            return  @string.EndsWith(suffix) ? @string : @string + suffix;
        }

        /// <summary>
        /// Keeps the first aMaxLength characters; null or shorter strings come back unchanged, and
        /// a negative length throws from Remove.
        /// </summary>
        public static string TrimToLength(this string aString, int aMaxLength)
        {
            if (aString != null && aString.Length > aMaxLength)
            {
                return aString.Remove(aMaxLength);
            }
            return aString;
        }

        /// <summary>
        /// Backslash is listed first, so it is escaped before the other characters gain their own
        /// backslash; otherwise those added backslashes would be doubled.
        /// </summary>
        static readonly List<string> cSpecialRegexChars = new List<string> {@"\", @"[", @"]", @"^", @"$", @".", @"|", @"?", @"*", @"+", @"(", @")", @"{", @"}"};

        private const string cRegexEscapeChar = @"\";

        public static bool EqualsIgnoreCase(this string aString1, string aString2)
        {
            return String.Equals(aString1, aString2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Prefixes each regex metacharacter with a backslash, for example "a.b*" becomes "a\.b\*".
        /// </summary>
        public static string ToRegexLiteral(this string aString)
        {
            string lString = aString;
            cSpecialRegexChars.ForEach(aSpecialRegexChar => lString = lString.Replace(aSpecialRegexChar, cRegexEscapeChar + aSpecialRegexChar));

            return lString;
        }

        /// <summary>
        /// True only when the text is non-empty and contains a '&lt;' or '&gt;' character.
        /// </summary>
        public static bool HasXmlDelimeter(this string data)
        {
            if (!(string.IsNullOrEmpty(data)))
            {
                if (data.Contains("<") || data.Contains(">"))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Wraps the text unchanged in a CDATA section; a null input gives an empty CDATA section.
        /// </summary>
        public static string MakeXmlSafe(this string data)
        {
            string message = "<![CDATA[" + data + "]]>";
            return message;
        }

        public static void RemoveLast(this StringBuilder aBuilder)
        {
            RemoveLast(aBuilder, 1);
        }

        /// <summary>
        /// The count is clamped to the builder length, so removing 5 from "abc" empties it instead
        /// of throwing.
        /// </summary>
        public static void RemoveLast(this StringBuilder aBuilder, int aNumChars)
        {
            int lBuilderSize = aBuilder.Length;
            int lNumCharsToRemove = (aNumChars > lBuilderSize) ? lBuilderSize : aNumChars;
            aBuilder.Remove(lBuilderSize - lNumCharsToRemove, lNumCharsToRemove);
        }

        public static void RemoveAll(this StringBuilder aBuilder)
        {
            aBuilder.Remove(0, aBuilder.Length);
        }

        /// <summary>
        /// Scans every character and returns the positions of each match in ascending order, or an
        /// empty list.
        /// </summary>
        public static List<int> FindAllIndexes(this StringBuilder aBuilder, char aChar)
        {
            List<int> lListOfIndexesFound = new List<int>();
            for (int lIndex = 0; lIndex < aBuilder.Length; lIndex++)
            {
                if (aBuilder[lIndex] == aChar)
                {
                    lListOfIndexesFound.Add(lIndex);
                }
            }
            return lListOfIndexesFound;
        }
        /// <summary>
        /// Splits on commas and yields each number or range in order; "1-3,7,5-4" yields 1, 2, 3,
        /// 7, 5, 4, and parts that fail to parse, such as "-5" or "3-", are skipped.
        /// </summary>
        public static IEnumerable<int> GetPortRange(string portOrRange)
        {
            int start;
            int end;
            if (!string.IsNullOrEmpty(portOrRange))
            {
                string[] parts = portOrRange.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var part in parts)
                {
                    if (part.Contains("-") && !part.EndsWith("-"))
                    {
                        if (!int.TryParse(part.Substring(0, part.IndexOf("-")), out start) ||
                            !int.TryParse(part.Substring(part.IndexOf("-") + 1), out end))
                            continue;
                        // A descending range steps by -1; when start equals end, step is -1 and
                        // the loop yields start once.
                        var step = start < end ? 1 : -1;

                        // The stop test uses end + step, so end itself is included.
                        for (var i = start; i != (end + step); i += step)
                            yield return i;
                    }
                    else
                    {
                        if (int.TryParse(part, out start))
                            yield return start;
                    }
                }
            }
        }
    }
}
