/*
 * Static helpers for the JSON writers: version and MIME constants, conversion of a date string
 * into the \/Date(milliseconds)\/ form, normalization of booleans, and escaping of text for JSON
 * string literals.
 */
using System;
using MelmeTro;
namespace CertStore{
    internal sealed class JsonFormatter {
        public static string JsonVersion1 = "1.0";
        public static string JsonVersion2 = "2.0";
        public static string JsonVersion3 = "3.0";
        public static string JsonMimeType = "application/json";
        private static long EpochTicks = 621355968000000000L;
        /// <summary>
        /// Subtracts EpochTicks from the parsed date's HE() value and divides by 10000. A value of
        /// EpochTicks + 10000000 gives \/Date(1000)\/. Any parse failure leaves milliseconds at 0,
        /// giving \/Date(0)\/.
        /// </summary>
        public static string FormatJsonDate(string value) {
            long milliseconds = 0L;
            try {
                DateTimeValue date = DateTimeValue.Gx(value);
                milliseconds = (date.HE() - EpochTicks) / 10000L;
            }catch (System.Exception) {}
            string result = "\\/Date(" + milliseconds + ")\\/";
            return result;
        }
        /// <summary>
        /// Returns "false" when AttributeHelpers.HE throws.
        /// </summary>
        public static string FormatJsonBoolean(string value) {
            try {
                return AttributeHelpers.HE(value, false) ? "true" : "false";
            }catch (System.Exception) {
                return "false";
            }
        }
        /// <summary>
        /// Escapes double quote, backslash, forward slash, newline, carriage return, tab, backspace
        /// and form feed, so a/b becomes a\/b. Other control characters pass through unchanged, and
        /// a null value throws NullReferenceException at value.Length.
        /// </summary>
        public static string EscapeJsonString(string value) {
            string result = "";
            for (int index = 0; index < value.Length; index++) {
                char ch = value[index];
                if (ch == '"') {
                    result += "\\\"";
                }else {
                    if (ch == '\n') {
                        result += "\\n";
                    }else {
                        if (ch == '\r') {
                            result += "\\r";
                        }else {
                            if (ch == '\t') {
                                result += "\\t";
                            }else {
                                if (ch == '\b') {
                                    result += "\\b";
                                }else {
                                    if (ch == '\f') {
                                        result += "\\f";
                                    }else {
                                        if (ch == '/') {
                                            result += "\\/";
                                        }else {
                                            if (ch == '\\') {
                                                result += "\\\\";
                                            }else {
                                                result += ch;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        public JsonFormatter() {
        }
    }
}
