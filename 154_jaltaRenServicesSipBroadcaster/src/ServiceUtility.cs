/*
 * Extension methods and helpers for reading SIP messages. They extract a line number, a SIP
 * address in angle brackets and a host without its port using regular expressions. They also look
 * up the first header of a given type and parse the forwarding target from a History-Info header.
 * The class builds the local machine's fully qualified name and the node-00 data folder path from
 * the DataDir setting. The parsers return an empty string or null when their input does not match.
 */
using System;
using System.IO;
using System.Management;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Logging;
using Microsoft.Rtc.Sip;
using jaltaRen.BAL.Settings;
using System.Net.NetworkInformation;

namespace jaltaRen.Services.SipBroadcaster
{
    public static class ServiceUtility
    {
        #region Declarations

        /// <summary>
        /// Node folder that SipDataDirectory appends to the data directory.
        /// </summary>
        private const string SipDataNode = "Node_00";

        // Extension patterns are regular expressions run in sequence until one succeeds
        private static readonly List<string> ExtensionPatterns;

        // Create seperate regexes to allow for parsing of differing url formats
        private const string SipAddressPattern = @"(<(?<SipAddress>.+?@.+?\..+?)[>|;])|(<(?<SipAddress>.+?)>)";
        /// <summary>
        /// The first alternative takes the text before the first colon, and the second takes the
        /// whole string when there is no colon. Both 'host:5061' and 'host' give 'host'.
        /// </summary>
        private const string HostPortPattern = "(?<Host>.+?)(:)|(?<Host>.*)";

        static ServiceUtility()
        {
            // Order matters: an explicit ;ext= parameter wins over the digits after sip: or tel:.
            ExtensionPatterns = new List<string>();
            ExtensionPatterns.Add(";ext=(?<LineUri>\\d+)");
            // For example, 'tel:+1234' yields '1234', with the plus sign dropped.
            ExtensionPatterns.Add(@"(sip|tel)\:\+?(?<LineUri>\d+)(@|;)?");
        }

        #endregion

        /// <summary>
        /// Returns the digits captured by the first pattern that matches, or an empty string when
        /// none matches or the value is null or empty. For 'sip:+1234@host;ext=56' the ;ext=
        /// pattern is tried first and gives '56'.
        /// </summary>
        public static string ExtractLineUri(this String value)
        {
            // Use a Regex to determine the extension
            var Extension = String.Empty;

            if (!String.IsNullOrEmpty(value))
            {
                for (var i = 0; i <= ServiceUtility.ExtensionPatterns.Count - 1; i++)
                {
                    var ExtensionPattern = ExtensionPatterns[i];

                    var PatternMatch = Regex.Match(value, ExtensionPattern);

                    if (PatternMatch.Success)
                    {
                        Extension = PatternMatch.Groups["LineUri"].ToString();
                        break;
                    }

                }
            }

            return Extension;
        }

        public static string ExtractSipAddress(this String value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                var sipAddressMatch = Regex.Match(value, SipAddressPattern);

                if (!sipAddressMatch.Success)
                {
                    return String.Empty;
                }
                else
                {
                    return sipAddressMatch.Groups["SipAddress"].Value;
                }
            }

            return String.Empty;
        }

        public static string ExtractHostFromHostPort(this String value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                var sipAddressMatch = Regex.Match(value, HostPortPattern);

                if (!sipAddressMatch.Success)
                {
                    return String.Empty;
                }
                else
                {
                    return sipAddressMatch.Groups["Host"].Value;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Joins the host name and domain name with a dot. On a machine with no domain name, the
        /// result ends in a dot.
        /// </summary>
        public static string GetLocalFqdn()
        {
            // Get the local machine's DNS info
            IPGlobalProperties IPGProperties = IPGlobalProperties.GetIPGlobalProperties();

            // Return the device's full address
            return String.Format("{0}.{1}", IPGProperties.HostName, IPGProperties.DomainName);
        }
        
        /// <summary>
        /// Returns the value of the first header of this type, or null when there is none.
        /// </summary>
        public static string GetHeaderValue(this HeaderCollection headers, Header.StandardHeaderType headerType)
        {
            Header h = headers.FindFirst(headerType);
            if (h == null)
                return null;

            return h.Value;
        }

        public static string GetHeaderValue(this HeaderCollection headers, string headerType)
        {
            Header h = headers.FindFirst(headerType);
            if (h == null)
                return null;

            return h.Value;
        }

        /// <summary>
        /// Adds a separator only when DataDir lacks one, so both '...\Data' and '...\Data\' give
        /// '...\Data\Node_00'.
        /// </summary>
        public static string SipDataDirectory()
        {
            var dataDir = BAL.Settings.Common.DataDir;

            if (!dataDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                return String.Concat(BAL.Settings.Common.DataDir, Path.DirectorySeparatorChar, SipDataNode);
            }
            else
            {
                return BAL.Settings.Common.DataDir + SipDataNode;
            }
        }

        // Forwarding address extracted from the History-Info
        public static string GetForwardingAddress(HeaderCollection headers)
        {
            // Only the first History-Info header is examined.
            Header h = headers.FindFirst("History-Info");
            if (h == null)
                return null;

            string value = h.Value;
            // Uses the last occurrence, compared ignoring case, so with several retargets the
            // latest forwarding entry wins.
            int startIndex = value.LastIndexOf(@"ms-retarget-reason=forwarding,<", StringComparison.OrdinalIgnoreCase);

            if (startIndex < 0)
                return null;

            startIndex += @"ms-retarget-reason=forwarding,<".Length;

            int endIndex = value.IndexOf('>', startIndex);
            if (endIndex < 0)
                return null;

            // Returns the text between the '<' after the marker and the next '>'. For example,
            // '...ms-retarget-reason=forwarding,<sip:a@b>...' gives 'sip:a@b'. Null is returned
            // when the marker or the closing '>' is missing.
            return value.Substring(startIndex, endIndex - startIndex);
        }
    }
}
