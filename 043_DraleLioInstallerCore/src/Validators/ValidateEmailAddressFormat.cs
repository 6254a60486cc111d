/*
 * WPF validation rule that matches the entered text against the email pattern from the shared
 * common rules library. It returns the match outcome directly. Any exception turns into an invalid
 * result carrying the exception text, including a timeout, a non-string value or null.
 */
using static jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace DraleLio.Installer.Core.Validators
{
    public class ValidateEmailAddressFormat : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                var lPattern = RegExRuleArgs.GetPattern(RegExPatterns.EmailAddress);

                // The two-second limit bounds matching time on long input; when it is exceeded,
                // Match throws and the catch below reports the value as invalid.
                var lRegex = new Regex(lPattern, RegexOptions.None, TimeSpan.FromSeconds(2));
                var lMatch = lRegex.Match((string)value);

                return new ValidationResult(lMatch.Success, "Invalid email address is entered.");
            }
            catch (Exception aException)
            {
                return new ValidationResult(false, "Exception caught while attempting to validate email address: " + aException);
            }
        }
    }
}
