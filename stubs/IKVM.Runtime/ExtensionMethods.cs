// Stand-in for IKVM's ikvm.extensions.ExtensionMethods: the java.lang.String and Object methods
// that the code calls on .NET strings and objects, with Java's meaning.
using System;

namespace ikvm.extensions
{
    public static class ExtensionMethods
    {
        public static string toString(this object obj) { return obj.ToString(); }

        public static bool equalsIgnoreCase(this string s, string other)
        {
            return other != null && string.Equals(s, other, StringComparison.OrdinalIgnoreCase);
        }

        public static bool endsWith(this string s, string suffix) { return s.EndsWith(suffix, StringComparison.Ordinal); }

        public static bool startsWith(this string s, string prefix) { return s.StartsWith(prefix, StringComparison.Ordinal); }

        public static bool isEmpty(this string s) { return s.Length == 0; }

        public static int length(this string s) { return s.Length; }

        /// <summary>Java's substring(begin): from begin to the end.</summary>
        public static string substring(this string s, int beginIndex) { return s.Substring(beginIndex); }

        /// <summary>Java's substring(begin, end): end is exclusive.</summary>
        public static string substring(this string s, int beginIndex, int endIndex) { return s.Substring(beginIndex, endIndex - beginIndex); }
    }
}
