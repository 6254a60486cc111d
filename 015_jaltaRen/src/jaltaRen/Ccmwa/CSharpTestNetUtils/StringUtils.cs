namespace jaltaRen.Ccmwa.CSharpTestNetUtils
{
    using System;
    using System.Diagnostics;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>String format utilities.</summary>
    [DebuggerNonUserCode]
    public static class StringUtils
    {
        #region Fields

        /// <summary>The default converter.</summary>
        private static readonly StringConverter DefaultConverter = new StringConverter(true);

        #endregion

        #region Public Methods and Operators

        /// <summary>Only returns letters and digits of the original input.</summary>
        /// <param name="input">The original input.</param>
        /// <returns>The processed result.</returns>
        public static string AlphaNumericOnly(string input)
        {
            // Letters and digits are kept by Char.IsLetterOrDigit, so non-ASCII letters and digits
            // survive; for example "a-b 1é" becomes "ab1é".
            var result = new StringBuilder();
            // Check.NotNull is applied before the loop, so a null input goes through it instead of
            // reaching the indexer.
            string trimmed = Check.NotNull(input);
            for (int i = 0; i < trimmed.Length; i++)
            {
                char ch = trimmed[i];
                if (Char.IsLetterOrDigit(ch))
                {
                    result.Append(ch);
                }
            }

            return result.ToString();
        }

        /// <summary>Safe file name.</summary>
        /// <param name="name">The name.</param>
        /// <returns>The safe file name.</returns>
        public static string SafeFileName(string name)
        {
            if (name == null)
            {
                return null;
            }

            var safe = new StringBuilder();
            foreach (char ch in name)
            {
                // Spaces and every printable character stay, but path separators, drive colons,
                // wildcards, quotes, pipes and control characters become '-'; for example
                // "a:b?.txt" becomes "a-b-.txt".
                if ((ch >= ' ') && (ch != '/') && (ch != '\\') && (ch != ':') && (ch != '*') && (ch != '?')
                    && (ch != '\'') && (ch != '"') && (ch != '<') && (ch != '>') && (ch != '|') && !Char.IsControl(ch))
                {
                    safe.Append(ch);
                }
                else
                {
                    // Each rejected character is replaced rather than dropped, so the result
                    // always has the same length as the input.
                    safe.Append('-');
                }
            }

            return safe.ToString();
        }

        /// <summary>Safe file path.</summary>
        /// <param name="path">The path.</param>
        /// <returns>The safe file path.</returns>
        public static string SafeFilePath(string path)
        {
            if (path == null)
            {
                return null;
            }

            var safe = new StringBuilder();
            // Both '/' and '\\' split segments, so mixed separators are handled the same way.
            foreach (string bit in path.Split('/', '\\'))
            {
                string bitSafe = SafeFileName(bit);
                // Empty segments from leading, trailing or doubled separators are skipped, so
                // "/a//b/" becomes "a\\b".
                if (!String.IsNullOrEmpty(bitSafe))
                {
                    safe.Append(bitSafe);
                    safe.Append('\\');
                }
            }

            // When every segment was empty, the trailing separator trim below would have nothing
            // to remove, so an empty string is returned here.
            if (safe.Length == 0)
            {
                return String.Empty;
            }

            // Each kept segment ends with a '\\', so the final character is cut off; "x/y" is
            // built as "x\\y\\" and returned as "x\\y".
            return safe.ToString(0, safe.Length - 1);
        }

        /// <summary>Tries to convert the value to a string using the default conversion operations.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>the string representation of the value</returns>
        /// <typeparam name="TYPE">Type of value to convert</typeparam>
        public static string ToString<TYPE>(TYPE value)
        {
            return DefaultConverter.ToString(value);
        }

        /// <summary>Tries to convert the value to a string using the default conversion operations.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>the string representation of the value.</returns>
        public static string ToString(object value)
        {
            return DefaultConverter.ToString(value);
        }

        /// <summary>Tries to parse a string using the default string conversion operations.</summary>
        /// <param name="input">the input to parse.</param>
        /// <param name="value">The parsed output.</param>
        /// <returns>true of the conversion succeeded, false otherwise.</returns>
        /// <typeparam name="TYPE">Type of object to try to parse to</typeparam>
        public static bool TryParse<TYPE>(string input, out TYPE value)
        {
            return DefaultConverter.TryParse(input, out value);
        }

        /// <summary>Tries to parse a string using the default string conversion operations.</summary>
        /// <param name="input">the input to parse.</param>
        /// <param name="type">Type of object to try to parse to</param>
        /// <param name="value">The parsed output.</param>
        /// <returns>true of the conversion succeeded, false otherwise.</returns>
        public static bool TryParse(string input, Type type, out object value)
        {
            return DefaultConverter.TryParse(input, type, out value);
        }

        /// <summary>Replaces the regex matches while allowing transformations on the matches.</summary>
        /// <param name="input">The input to transform.</param>
        /// <param name="pattern">The pattern matching.</param>
        /// <param name="fnReplace">The replace function.</param>
        /// <returns>The transformed string.</returns>
        public static string Transform(string input, Regex pattern, Converter<Match, string> fnReplace)
        {
            int lastIndex = 0;
            var result = new StringBuilder();
            foreach (Match match in pattern.Matches(input))
            {
                // Text between the end of the previous match and the start of this match is copied
                // unchanged.
                result.Append(input, lastIndex, match.Index - lastIndex);
                string output = fnReplace(match);
                result.Append(output);
                // The next gap starts right after this match, so matches are consumed in order and
                // never overlap.
                lastIndex = match.Index + match.Length;
            }

            // The tail after the last match is appended; with no matches this copies the whole
            // input.
            result.Append(input, lastIndex, input.Length - lastIndex);
            return result.ToString();
        }

        #endregion
    }
}
