/*
 * Static helpers that turn engine string values into JSON text: dates into the \/Date(n)\/ form,
 * booleans into true or false, and any string into escaped content without surrounding quotes.
 */
namespace SqlFunctions
{
    /// <summary>
    /// Helpers that format values for JSON output
    /// </summary>
    internal sealed class JsonFormatter
    {
        public static string JsonMediaType = "application/json";
        private static long EpochTicks = 621355968000000000;

        public static string FormatJsonDate(string value) {
            // Any parse or tick failure leaves millis at 0, so bad input yields \/Date(0)\/ rather
            // than an error. The tick difference is divided by 10000 with integer truncation.
            long millis = 0;
            try {
                SmartDate date = SmartDate.Parse(value);
                millis = (date.GetTicks() - EpochTicks) / 10000;
            } catch (System.Exception) {/*ignore*/}

            string result = "\\/Date(" + millis + ")\\/";
            return result;
        }

        public static string FormatBoolean(string value) {
            try {
                // Any value that ParseBoolOrDefault does not accept, and any exception, gives
                // "false".
                return (CoreHelpers.ParseBoolOrDefault(value, false)) ? "true" : "false";
            }
            catch (System.Exception) {/*ignore*/}
            return "false";
        }

        public static string EscapeJson(string value) {

            string escaped = "";
            // A null value throws here. Quote, backslash, slash and the six named controls get a
            // backslash escape, so a/"b becomes a\/\"b, while other control characters are copied
            // unchanged.
            for (int index = 0; index < value.Length; index++) {
                char ch = value[index];

                if (ch == '\"') {
                    escaped += "\\\"";
                }
                else if (ch == '\n') {
                    escaped += "\\n";
                }
                else if (ch == '\r') {
                    escaped += "\\r";
                }
                else if (ch == '\t') {
                    escaped += "\\t";
                }
                else if (ch == '\b') { //backspace
                    escaped += "\\b";
                }
                else if (ch == '\f') { //form feed
                    escaped += "\\f";
                }
                else if (ch == '/') {
                    escaped += "\\/";
                }
                else if (ch == '\\') {
                    escaped += "\\\\";
                }
                else {
                    escaped += ch;
                }
            }

            string result = escaped;
            return result;
        }
    }
}
