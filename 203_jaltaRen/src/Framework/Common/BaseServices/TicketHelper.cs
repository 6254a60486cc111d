using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace jaltaRen.Framework.Common.BaseServices
{
    /// <summary>
    /// Case and ticket codes of multimedia conversations: random codes of upper-case letters and
    /// digits, and the "&lt;prefix&gt; &lt;code&gt;" marks that carry them in a subject.
    /// </summary>
    public static class TicketHelper
    {
        private const string cCodeCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

        public static string GetUniqueCode(int length = 6)
        {
            var bytes = new byte[length];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            var code = new StringBuilder(length);
            foreach (var b in bytes)
            {
                code.Append(cCodeCharacters[b % cCodeCharacters.Length]);
            }
            return code.ToString();
        }

        /// <summary>
        /// The code that follows the case prefix in the subject, or an empty string.
        /// </summary>
        public static string ParseCaseNumber(string casePrefix, string subject)
        {
            if (string.IsNullOrEmpty(casePrefix) || string.IsNullOrEmpty(subject)) return string.Empty;
            var match = Regex.Match(subject, Regex.Escape(casePrefix) + @"\s*([A-Za-z0-9]+)", RegexOptions.IgnoreCase);
            return match.Success ? match.Groups[1].Value : string.Empty;
        }

        /// <summary>
        /// The subject with the codes after the case and ticket prefixes replaced by the given
        /// ones; a prefix the subject lacks, or an empty code, leaves that part as it was.
        /// </summary>
        public static string ReplaceCaseAndTicketCodes(this string subject, string casePrefix, string caseNumber, string ticketPrefix, string ticketNumber)
        {
            return ReplaceCode(ReplaceCode(subject, casePrefix, caseNumber), ticketPrefix, ticketNumber);
        }

        private static string ReplaceCode(string subject, string prefix, string code)
        {
            if (string.IsNullOrEmpty(subject) || string.IsNullOrEmpty(prefix) || string.IsNullOrEmpty(code)) return subject;
            return Regex.Replace(subject, "(" + Regex.Escape(prefix) + @"\s*)[A-Za-z0-9]+", m => m.Groups[1].Value + code, RegexOptions.IgnoreCase);
        }
    }
}
