/*
 * Checks whether a string looks like an e-mail address. The domain part is first converted with
 * IdnMapping, so Unicode domains become ASCII. The result is then matched against a pattern that
 * accepts a quoted or dot-separated local part, followed by a bracketed numeric address or a
 * dotted domain.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Helpers
{
    class RegexUtility
    {
        /// <summary>
        /// Set by DomainMapper during the Replace call and reset at the start of each IsValidEmail.
        /// Because it is shared per instance, concurrent calls on one object would see each other's
        /// flag.
        /// </summary>
        private bool invalid;
 
        public bool IsValidEmail(string strIn)
        {
            invalid = false;
            if (String.IsNullOrEmpty(strIn))
                return false;

            // Use IdnMapping class to convert Unicode domain names.
            strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper,RegexOptions.None);      

            // Rejects the address when IdnMapping could not convert the domain, before the pattern
            // is applied.
            if (invalid)
                return false;

            // Return true if strIn is in valid e-mail format.
            return Regex.IsMatch(strIn,
                   @"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
                   @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$",
                   RegexOptions.IgnoreCase);

        }
        
        private string DomainMapper(Match match)
        {
            // IdnMapping class with default property values.
            IdnMapping idn = new IdnMapping();

            // Group 1 is the first "@" and group 2 is everything after it to the end of the
            // string.
            string domainName = match.Groups[2].Value;
            try
            {
                domainName = idn.GetAscii(domainName);
            }
            catch (ArgumentException)
            {
                invalid = true;
            }
            return match.Groups[1].Value + domainName;
        }

    }
}
