/*
 * WPF validation rule that accepts a string only when it is two non-empty parts joined by a single
 * backslash, and reports any exception, such as a non-string value, as a failed result.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace DraleLio.Installer.Core.Validators
{
    public class ValidateCredentialFormat : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                var lPattern = @"\A[^\\]+\\[^\\]+\z";
                return new ValidationResult(Regex.IsMatch((string)value, lPattern), "You must enter the username in the format of MachineName\\Username or DomainName\\Username");
            }
            catch (Exception aException)
            {
                return new ValidationResult(false, "Exception caught while attempting to validate a credential string: " + aException);
            }
        }
    }
}
