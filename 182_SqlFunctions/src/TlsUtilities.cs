/*
 * Gathers static helpers: byte array concatenation, names for alert codes, a content type range
 * check, and splitting a distinguished name into comma-separated parts with quoting and backslash
 * escapes. MatchesCommonName uses SplitDistinguishedName to test a host against the first CN part.
 * The label fields hold byte arrays made once from fixed strings.
 */
using System;

namespace SqlFunctions {
    sealed class TlsUtilities {
        /// <summary>
        /// Copies first and then second into a new array. For example, lengths 3 and 4 give 7
        /// bytes, with second starting at index 3. A null argument throws NullReferenceException.
        /// </summary>
        internal static byte[] Concat(byte[] first, byte[] second) {
            byte[] combined = new byte[first.Length + second.Length];
            SystemUtil.CopyElements(first, 0, combined, 0, first.Length);
            SystemUtil.CopyElements(second, 0, combined, first.Length, second.Length);
            byte[] result = combined;
            return result;
        }

        /// <summary>
        /// Works like Concat, with third placed at offset first.Length + second.Length.
        /// </summary>
        internal static byte[] ConcatThree(byte[] first, byte[] second, byte[] third) {
            byte[] combined = new byte[first.Length + second.Length + third.Length];
            SystemUtil.CopyElements(first, 0, combined, 0, first.Length);
            SystemUtil.CopyElements(second, 0, combined, first.Length, second.Length);
            SystemUtil.CopyElements(third, 0, combined, first.Length + second.Length, third.Length);
            byte[] result = combined;
            return result;
        }

        /// <summary>
        /// Codes are matched through three nested switches. Any code not listed, including negative
        /// ones, reaches the innermost default and gets the fallback string.
        /// </summary>
        internal static string GetAlertName(int alert) {
            string result;
            switch (alert) {
                case 0:
                    result = "CLOSE_NOTIFY";
                    break;
                case 10:
                    result = "UNEXPECTED_MESSAGE";
                    break;
                case 20:
                    result = "BAD_RECORD_MAC";
                    break;
                case 21:
                    result = "DECRYPTION_FAILED";
                    break;
                case 22:
                    result = "RECORD_OVERFLOW";
                    break;
                case 30:
                    result = "DECOMPRESSION_FAILURE";
                    break;
                case 40:
                    result = "HANDSHAKE_FAILURE";
                    break;
                case 41:
                    result = "NO_CERTIFICATE_RESERVED";
                    break;
                case 42:
                    result = "BAD_CERTIFICATE";
                    break;
                case 43:
                    result = "UNSUPPORTED_CERTIFICATE";
                    break;
                case 44:
                    result = "CERTIFICATE_REVOKED";
                    break;
                case 45:
                    result = "CERTIFICATE_EXPIRED";
                    break;
                case 46:
                    result = "CERTIFICATE_UNKNOWN";
                    break;
                case 47:
                    result = "ILLEGAL_PARAMETER";
                    break;
                case 48:
                    result = "UNKNOWN_CA";
                    break;
                case 49:
                    result = "ACCESS_DENIED";
                    break;
                case 50:
                    result = "DECODE_ERROR";
                    break;
                case 51:
                    result = "DECRYPT_ERROR";
                    break;
                default:
                    switch (alert) {
                        case 60:
                            result = "EXPORT_RESTRICTION_RESERVED";
                            break;
                        case 70:
                            result = "PROTOCOL_VERSION";
                            break;
                        case 71:
                            result = "INSUFFICIENT_SECURITY";
                            break;
                        default:
                            switch (alert) {
                                case 80:
                                    result = "INTERNAL_ERROR";
                                    break;
                                case 90:
                                    result = "USER_CANCELED";
                                    break;
                                case 100:
                                    result = "NO_RENEGOTIATION";
                                    break;
                                default:
                                    result = "UNKOWN_ALERT";
                                    break;
                            }
                            break;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Accepts 20 through 23 inclusive, so 19 and 24 are rejected.
        /// </summary>
        internal static bool IsValidContentType(byte contentType) {
            bool result;
            if (contentType >= 20 && contentType <= 23) {
                result = true;
            }
            else {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the string as base 16, so "4a" gives 74. Characters that are not hex make Convert
        /// throw FormatException.
        /// </summary>
        internal static int ParseHexInt(string hex) {
            int result = Convert.ToInt32(hex, 16);
            return result;
        }

        /// <summary>
        /// A backslash followed by one of these characters or a space in SplitDistinguishedName
        /// takes that character literally.
        /// </summary>
        internal static bool IsSpecialChar(char c) {
            bool result = c == ',' || c == '=' || c == '+' || c == '<' || c == '>' || c == '#' || c == ':' || c == ';' || c == '\\' || c == '"';
            return result;
        }

        /// <summary>
        /// Walks the name once, with one flag for being inside quotes and one for following a
        /// backslash. Outside quotes, a comma ends a part, a quote opens a quoted run and a
        /// backslash starts an escape. Inside quotes, commas are kept and a backslash takes the
        /// next character literally. For example, CN=a\,b, O="x,y" gives "CN=a,b" and "O=x,y".
        /// </summary>
        internal static ObjectList2 SplitDistinguishedName(string name) {
            string text = "";
            ObjectList2 parts = new ObjectList2();
            bool escaped = false;
            bool quoted = false;
            string hex = "";
            int index = 0;
            while (index < name.Length) {
                char c = name[index];
                if (quoted) {
                    if (!escaped) {
                        if (c == '\\') {
                            escaped = true;
                        }
                        else {
                            if (c == '"') {
                                quoted = false;
                            }
                            else {
                                text += c;
                            }
                        }
                    }
                    else {
                        text += c;
                        escaped = false;
                    }
                }
                else {
                    if (escaped) {
                        if (c == ' ' || TlsUtilities.IsSpecialChar(c)) {
                            text += c;
                            escaped = false;
                        }
                        else {
                            // The first hex digit is only stored, and the second completes the
                            // pair into one character, so \41 adds the character with code 65.
                            if (hex.Length == 0) {
                                hex += c;
                            }
                            else {
                                hex += c;
                                text += (char)TlsUtilities.ParseHexInt(hex);
                                escaped = false;
                            }
                        }
                    }
                    else {
                        // An empty part is still added, so "a,,b" gives "a", "" and "b".
                        if (c == ',') {
                            parts.Add(text.Trim());
                            text = "";
                        }
                        else {
                            if (c == '\\') {
                                escaped = true;
                                hex = "";
                            }
                            else {
                                if (c == '"') {
                                    quoted = true;
                                }
                                else {
                                    text += c;
                                }
                            }
                        }
                    }
                }
                index++;
            }
            // The last part is added only when non-empty, so a trailing comma adds no empty entry.
            if (text.Length > 0) {
                parts.Add(text.Trim());
            }
            return parts;
        }

        /// <summary>
        /// Only the first part that starts with "cn=" after lower-casing decides the result. Its
        /// value after those three characters goes to WildcardMatcher.IsMatch as the pattern. The
        /// host is passed as given while the pattern is lower-cased, so "CN=Web01" yields the
        /// pattern "web01". A name with no CN part gives false.
        /// </summary>
        internal static bool MatchesCommonName(string name, string host) {
            ObjectList2 parts = TlsUtilities.SplitDistinguishedName(name);
            int index = 0;
            bool result;
            while (index < parts.CountItems())
            {
                string text = ((string)parts.ElementAt(index)).ToLower();
                if (text.StartsWith("cn="))
                {
                    result = WildcardMatcher.IsMatch(host, text.Substring(3), true);
                    return result;
                }
                index++;
            }
            result = false;
            return result;
        }

        /// <summary>
        /// Fixed labels and prefixes, each turned into bytes once at type load through
        /// ByteArrayUtils.on.
        /// </summary>
        public static byte[] MasterSecretLabel = ByteArrayUtils.on("master secret");
        public static byte[] ClientFinishedLabel = ByteArrayUtils.on("client finished");
        public static byte[] ServerFinishedLabel = ByteArrayUtils.on("server finished");
        public static byte[] KeyExpansionLabel = ByteArrayUtils.on("key expansion");
        public static byte[] ClientWriteKeyLabel = ByteArrayUtils.on("client write key");
        public static byte[] ServerWriteKeyLabel = ByteArrayUtils.on("server write key");
        public static byte[] IvBlockLabel = ByteArrayUtils.on("IV block");
        public static byte[] ClientRandomPrefix = ByteArrayUtils.on("CLNT");
        public static byte[] ServerRandomPrefix = ByteArrayUtils.on("SRVR");
        public static uint ZeroCode = 0u;
        public static uint FirstCode = 2148204801u;
        public static uint SecondCode = 2148204809u;
    }
}
