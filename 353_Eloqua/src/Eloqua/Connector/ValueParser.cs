/*
 * Turns optional text into an int, long or bool. Null gives 0, 0L or false. Other input is trimmed
 * and parsed, and any failure becomes a dM with code rsb:StrFormat that names the value.
 */
using System;

namespace Eloqua.Connector {
    internal class ValueParser {
        public static int ParseInt(string value) {
            int result;
            bool hasValue = !(value == null);
            if (!hasValue) {
                result = 0;
            } else {
                try {
                    // int.Parse uses the current culture: " 42 " gives 42, while "" or
                    // "4000000000" throws and is rethrown as a dM.
                    result = int.Parse(value.Trim());
                } catch (System.Exception) {
                    throw new dM("rsb:StrFormat", "Error parsing integer value [" + value + "]");
                }
            }
            return result;
        }
        public static long ParseLong(string value) {
            long result;
            bool hasValue = !(value == null);
            if (!hasValue) {
                result = 0L;
            } else {
                try {
                    // The same path with 64-bit range, so "4000000000" succeeds here.
                    result = long.Parse(value.Trim());
                } catch (System.Exception) {
                    throw new dM("rsb:StrFormat", "Error parsing long value [" + value + "]");
                }
            }
            return result;
        }
        public static bool ParseBool(string value) {
            bool result;
            bool flag = !(value == null);
            if (!flag) {
                result = false;
            } else {
                // Because the value is trimmed here, the error message below shows the trimmed
                // text, unlike the integer parsers.
                value = value.Trim();
                // " TRUE " and "Yes" both match because the word checks use lower case; "2"
                // matches neither list and throws.
                flag = !value.Equals("1") && !value.ToLower().Equals("yes") && !value.ToLower().Equals("true");
                if (!flag) {
                    result = true;
                } else {
                    flag = !value.Equals("0") && !value.ToLower().Equals("no") && !value.ToLower().Equals("false");
                    if (!flag) {
                        result = false;
                    } else {
                        throw new dM("rsb:StrFormat", "Error parsing boolean value [" + value + "]");
                    }
                }
            }
            return result;
        }
    }
}
