/*
 * WPF validation rule for a server address that accepts an IP literal, a single-label host name or
 * a dotted name with at least three parts, and rejects loopback values. The AllowBlank,
 * IsHighAvailability and SslEnabled flags change which inputs pass. The checks run in a fixed
 * order, and the first rejection wins.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace DraleLio.Installer.Core.Validators
{
    public class ValidateIpAddress : ValidationRule
    {
        public bool AllowBlank { get; set; }
        public bool IsHighAvailability { get; set; }
        public bool SslEnabled { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                // Only an empty string counts as blank here; null does not compare equal to
                // string.Empty, so it falls through to the next check and fails.
                if (AllowBlank && (string)value == string.Empty)
                {
                    return new ValidationResult(true, null);
                }

                if (string.IsNullOrEmpty((string)value))
                {
                    return new ValidationResult(false, null);
                }

                IPAddress lAddress;
                // TryParse accepts both IPv4 and IPv6 text and leaves lAddress null when parsing
                // fails, which the loopback check below relies on.
                var lIsValid = IPAddress.TryParse(value as string, out lAddress);

                // When either flag is set, any parsed IP literal is refused, so only host names
                // get past these two checks.
                if (IsHighAvailability && lIsValid)
                {
                    return new ValidationResult(false, "The Host name must be used in a High Availablity environment.");
                }

                if (SslEnabled && lIsValid)
                {
                    return new ValidationResult(false, "The Host name must be used when SSL is enabled.");
                }

                if (!lIsValid)
                {
                    // check for just a hostname
                    lIsValid = Regex.IsMatch(value as string, @"^[\w\-]+$");
                }

                // The dotted form needs at least two dots: "server.example.com" matches, but
                // "server.com" matches neither pattern.
                if (!lIsValid)
                {
                    // check for hostname.domain.com
                    lIsValid = Regex.IsMatch(value as string, @"^([\w\-]+)\.([\w\-\.]+)\.([A-Za-z0-9\.]+)$");
                }

                // Runs after the host-name checks, so it also rejects values that otherwise
                // passed. The second pattern's unescaped dots match any character, and "localhost"
                // matches anywhere in the text.
                if ((lAddress != null && IPAddress.IsLoopback(lAddress)) || Regex.IsMatch(value as string, @"^127.0.0.1$") || Regex.IsMatch(value as string, @"localhost"))
                {
                    return new ValidationResult(false, "You cannot use 127.0.0.1 nor localhost as the IP address for this server.");
                }

                return new ValidationResult(lIsValid, "This is an invalid IP Address.  You must supply either an IP v4 address or a DNS name.");
            }
            catch (Exception aException)
            {
                return new ValidationResult(false, "Exception caught while attempting to validate IP Address: " + aException);
            }
        }
    }
}
