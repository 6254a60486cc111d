using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace jaltaRen.Ccmwa
{
    /// <summary>
    /// Text helpers for reading and rewriting the client config scripts.
    /// </summary>
    public static class Utilities
    {
        public static string ReadFileToString(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Drops /* */ block comments and // line comments (a // right after ':' is kept, as in "http://").
        /// </summary>
        public static string StripAllComments(string text)
        {
            return Regex.Replace(text ?? string.Empty, @"/\*[\s\S]*?\*/|(?<!:)//[^\r\n]*", string.Empty);
        }

        public static string StripAllNonNumericChars(string text)
        {
            return Regex.Replace(text ?? string.Empty, "[^0-9]", string.Empty);
        }

        public static string GetRandomHash()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Splits text on delimeterPattern into "key{keyValPairDelimeter}value" pieces; pieces that
        /// don't match keyValPairDelimeterPattern are skipped. The value is split off at the first
        /// delimiter and both sides are trimmed; includeTrailingComma keeps a "," after each value.
        /// </summary>
        public static Dictionary<string, string> DictionaryFromStringOfKeyValuePairs(string text, bool includeTrailingComma, string delimeterPattern,
                                                                                       string keyValPairDelimeterPattern, char keyValPairDelimeter)
        {
            var result = new Dictionary<string, string>();
            if (string.IsNullOrWhiteSpace(text))
                return result;

            var keyValPair = new Regex(keyValPairDelimeterPattern);
            foreach (string piece in new Regex(delimeterPattern).Split(text))
            {
                if (string.IsNullOrWhiteSpace(piece) || !keyValPair.IsMatch(piece))
                    continue;

                int split = piece.IndexOf(keyValPairDelimeter);
                if (split < 0)
                    continue;

                string key = piece.Substring(0, split).Trim();
                string value = piece.Substring(split + 1).Trim();
                result[key] = includeTrailingComma ? value + "," : value;
            }
            return result;
        }

        public static string DictionaryToString(Dictionary<string, string> values, string pairDelimiter, string keyValueDelimiter)
        {
            return string.Join(pairDelimiter, values.Select(pair => pair.Key + keyValueDelimiter + pair.Value));
        }
    }
}
