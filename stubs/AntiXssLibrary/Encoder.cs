// Stand-in for AntiXSS's Microsoft.Security.Application.Encoder: HTML encoding is handed on to
// System.Web.Security.AntiXss.AntiXssEncoder (the library as .NET 4.5+ ships it); attribute
// encoding keeps letters, digits and ",.-_" and writes every other character as &#n;.
using System.Text;
using System.Web.Security.AntiXss;

namespace Microsoft.Security.Application
{
    public static class Encoder
    {
        public static string HtmlEncode(string input) { return HtmlEncode(input, false); }

        public static string HtmlEncode(string input, bool useNamedEntities)
        {
            return input == null ? null : AntiXssEncoder.HtmlEncode(input, useNamedEntities);
        }

        public static string HtmlAttributeEncode(string input)
        {
            if (input == null) return null;
            var sb = new StringBuilder(input.Length);
            foreach (char c in input)
            {
                if (char.IsLetterOrDigit(c) && c < 128 || c == ',' || c == '.' || c == '-' || c == '_') sb.Append(c);
                else sb.Append("&#").Append((int)c).Append(';');
            }
            return sb.ToString();
        }
    }
}
