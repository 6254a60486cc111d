using System;
using System.Linq;

namespace jaltaRen.Services.SipBroadcaster.Listener
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// The SIP dispatch helper.
    /// </summary>
    public class SipDispatchHelper
    {
        /// <summary>
        /// Extract the line URI from P-Asserted Identity header
        /// </summary>
        /// <param name="PAssertedIdentity">
        /// P-Asserted Identity header value
        /// </param>
        /// <returns>
        /// A string containing the line URI of P-Asserted Identity
        /// </returns>
        public static string GetLineURI(string PAssertedIdentity)
        {
            // An identity with no '+' gives an empty string, not null, so callers need no null
            // check.
            string lineUri = string.Empty;
            var phoneIndex = PAssertedIdentity.IndexOf('+');

            if (phoneIndex > -1)
            {
                // The length drops the last character, which is taken to be a closing '>'. For
                // "<tel:+15551234>" the result is "+15551234". If the value does not end in '>',
                // its real last digit is lost.
                lineUri = PAssertedIdentity.Substring(phoneIndex, PAssertedIdentity.Length - phoneIndex - 1);
            }

            return lineUri;
        }

        /// <summary>
        /// Extracts the SIP address from standard sip "From:" or "To:" header.
        /// </summary>
        /// <param name="fromTo">
        /// </param>
        /// <returns>
        /// A string containing the SIP address.
        /// </returns>
        public static string GetSipAddress(string fromTo)
        {
            // The first alternative of Pattern takes an address with '@' and a dot, plus one known
            // URI parameter, up to '>' or ';'. The second alternative takes anything inside angle
            // brackets. A header with no '<' gives an empty string.
            var sipMatch = Regex.Match(fromTo, Pattern);
            if (!sipMatch.Success)
            {
                return string.Empty;
            }

            return sipMatch.Groups["SipAddress"].Value;
        }

        /// <summary>
        /// Extracts the sip address from the sip request uri.  The sip address is always the first value in ';" delimeted values.
        /// </summary>
        /// <param name="RequestURI">
        /// </param>
        /// <returns>
        /// A string containing the SIP address
        /// </returns>
        public static string GetSipAddressFromRequestURI(string RequestURI)
        {
            // Lync Request URIs are of the form SipAddress;OPAQUE_PARAMETERS where ';' indicates the start of the parameters.
            // Contact center "Request URI" value always includes at least one parameter. Only one parameter is appended to it.
            String[] parametersArray = RequestURI.Split(new Char[] { ';' });
            string sipAddress = string.Empty;
            // The prefix check is case-sensitive, so "SIP:" gives an empty string. Split always
            // returns at least one element, so the length test never fails.
            if (parametersArray.Length > 0 && parametersArray[0].IndexOf("sip:") > -1)
            {
                sipAddress = parametersArray[0];
            }
            return sipAddress;
        }

        /// <summary>
        /// Extracts the callerID from the standard sip "From" header value.  The pattern is typically "Sip:SipAddress;oqoiw".
        /// </summary>
        /// <param name="FromTo">
        /// "From" header value.
        /// </param>
        /// <returns>
        /// A string value containing the Caller ID.
        /// </returns>
        public static string GetCallerId(string FromTo)
        {
            string callerId = string.Empty;
            int sipIndex = FromTo.IndexOf('"', 1); // remove the ending quote too.
            if (sipIndex > -1)
            {
                callerId = FromTo.Substring(1, sipIndex - 1);
            }

            return callerId;
        }

        /// <summary>
        /// Extracts the "tag" value from 'From" header.
        /// </summary>
        /// <param name="FromTo">
        /// The "From" header value.
        /// </param>
        /// <returns>
        /// A string value containing the tag value.
        /// </returns>
        public static string GetTag(string FromTo)
        {
            string tagValue = string.Empty;
            string[] fromListData = FromTo.Split(new Char[] { ';' });
            foreach (string data in fromListData)
            {
                // The first segment that contains "tag=" anywhere is taken.
                int tagIndex = data.IndexOf("tag=");
                if (tagIndex > -1)
                {
                    // Everything after the "tag=" prefix is taken. For ";tag=abc" that gives "abc".
                    tagValue = data.Substring(tagIndex + 4);
                    break;
                }
            }

            return tagValue;
        }

        // Regex that will match any string that starts with "<" and contains ANY " <URI_PARAMETERS string>"
        static readonly string[] UriParameters = new[] { ";user=phone", @";ext=\d+", ";opaque=app:voicemail", @";gruu;opaque=srvr:MediationServer:.+?;grid=.+?" };

        static readonly string JoinedParameters = string.Join("|", UriParameters);

        /// <summary>
        /// The alternation order matters: the address-with-parameters form is tried first, and the
        /// bare bracket form is only a fallback.
        /// </summary>
        static readonly string Pattern = string.Format(@"(<(?<SipAddress>.+?@.+?\..+?({0})?)[>;])|(<(?<SipAddress>.+?)>)", JoinedParameters);
    }
}
