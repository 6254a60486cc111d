/*
 * Turns the attribute value into a single-line SQL string expression. Runs of ordinary characters
 * become quoted literals, while carriage returns, line feeds, tabs, single quotes and semicolons
 * become character-code expressions, all joined by a concatenation operator. The first parameter
 * picks the dialect: "sqlite" selects SQLite and anything else plain SQL. A second parameter of
 * "false" drops the quotes, and CHR renders one special character for the chosen dialect.
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class SqlEscapeFormatter : FormatterBase, RSBFormatter {
        /// <summary>
        /// Upper-case hex digits that CHR uses for the SQLite x'..' form.
        /// </summary>
        private static char[] HexDigits = new char[] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
        'A', 'B', 'C', 'D', 'E', 'F'};
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | sqlescape()]' desc='Converts the attribute value to a SQL-escaped, single-line string.'>";

            rss += "<ns prefix=String         name=http://www.rssbus.com/formatters/string />";
            rss += "<input name='dbtype' desc='The database type to encode.' default='SQL' values='SQL,SQLite' />";
            rss += "<output desc='A SQL-escaped version of the attribute value.'/>";

            rss += "</rsb:info>";

            return rss;
        }

        public override string Format(string str, string[] _params) {
            int dbType = 0;
            if (_params != null && _params.Length > 0)
                if (_params[0].ToLower().Equals("sqlite")) dbType = 1;

            // Only the text "false", in any case, turns quoting off.
            bool quoted = true;
            if (_params != null && _params.Length > 1)
                if (_params[1].ToLower().Equals("false"))
                    quoted = false;

            // An empty value yields the empty literal '' or, when unquoted, an empty string.
            if (str.Length == 0) {
                return quoted ? "''" : "";
            }
            string setter = "";
            // Plain SQL joins the pieces with +, and SQLite joins them with ||.
            switch (dbType) {
                case 0:
                    setter = "+";
                    break;
                case 1:
                    setter = "||";
                    break;
            }
            string result = "";
            // Tracks whether a literal is currently open, so a special character first closes it
            // and the next ordinary character opens a new one.
            bool prevQuoted = false;

            for (int i = 0; i < str.Length; i++) {
                char c = str[i];
                switch (c) {
                    case '\r':
                    case '\n':
                    case '\t':
                    case '\'':
                    case ';':
                        // For example, "it's" gives 'it' + CHAR(39) + 's' in SQL and 'it' || x'27'
                        // || 's' in SQLite.
                        if (prevQuoted) {
                            result += quoted ? "' " : " ";
                            prevQuoted = false;
                        }

                        if (result.Length > 0)
                            result += setter + " ";

                        // Each code expression keeps a trailing space, so a value ending in a
                        // special character ends with a space: ";" gives "CHAR(59) ".
                        result += CHR(c, dbType) + " ";
                        break;
                    default:
                        if (!prevQuoted) {
                            if (result.Length > 0)
                                result += setter + " ";
                            if (quoted) result += "'";

                            prevQuoted = true;
                        }
                        result += c;
                        break;
                }
            }

            // Closes the last literal if one is still open.
            if (prevQuoted && quoted)
                result += "'";

            return result;
        }

        private string CHR(char b, int dbType) {
            switch (dbType) {
                case 0:
                    return "CHAR(" + (int)b + ")";

                case 1:
                    // SQLite keeps only the low 8 bits, so ';' (59, hex 3B) becomes x'3B'.
                    byte b2 = (byte)b;
                    return "x'" + HexDigits[((b2 >> 4) & 0xF)] + HexDigits[(b2 & 0xF)] + "'";

            }

            // Reached only for a dialect other than 0 or 1, which Format never sets.
            return "";
        }
    }
}
