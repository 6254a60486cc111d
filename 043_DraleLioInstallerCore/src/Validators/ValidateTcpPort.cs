/*
 * WPF validation rule that accepts a TCP port as decimal text from 0 to 65535. Empty input is
 * accepted only when AllowEmptyTcpPort is set. Parse failures and other exceptions come back as
 * invalid results with their own messages.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace DraleLio.Installer.Core.Validators
{
    public class ValidateTcpPort : ValidationRule
    {
        public bool AllowEmptyTcpPort { get; set; }

        public ValidateTcpPort()
        {
            AllowEmptyTcpPort = false;
        }

        public override ValidationResult Validate(object aValue, CultureInfo aCultureInfo)
        {
            try
            {
                // The local named IpAddress holds the port text. The cast throws for non-string
                // values, and the general catch then handles that.
                string IpAddress = (string)aValue;

                // Both null and "" count as empty, and AllowEmptyTcpPort alone decides the
                // outcome.
                if (string.IsNullOrEmpty(IpAddress))
                {
                    if (!AllowEmptyTcpPort)
                    {
                        return new ValidationResult(false, "TCP port can't be empty. A valid TCP port is between 0 and 65535.");
                    }

                    return new ValidationResult(true, null);
                }

                var lInt = int.Parse(IpAddress);

                // Both ends are inclusive: "-1" parses but fails here, as does "70000". Text
                // beyond the int range, such as "99999999999", throws OverflowException in
                // int.Parse and ends in the general catch instead.
                if (lInt < 0 || lInt > 65535)
                {
                    return new ValidationResult(false, "You must enter a valid TCP port. A valid TCP port is between 0 and 65535.");
                }

                return new ValidationResult(true, null);
            }
            catch (FormatException)
            {
                // Reached for text such as "80a" or "8 0" that int.Parse cannot read as an
                // integer.
                return new ValidationResult(false, "TCP port entered has invalid format. Pleas use only numeric characters.");
            }
            catch (Exception aException)
            {
                return new ValidationResult(false, "Exception caught while attempting to validate TCP port: " + aException);
            }
        }
    }
}
