/*
 * WPF validation rule that accepts empty input or text that int.Parse can read. When IsNonNegative
 * is set, it also rejects values below zero.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace DraleLio.Installer.Core.Validators
{
    public class ValidateIsInteger : ValidationRule
    {
        public bool IsNonNegative { get; set; }

        public ValidateIsInteger()
        {
            IsNonNegative = false;
        }

        public override ValidationResult Validate(object aValue, CultureInfo aCultureInfo)
        {
            try
            {
                var lValue = (string)aValue;

                // Null or empty text skips parsing and is reported valid.
                if (!string.IsNullOrEmpty(lValue))
                {
                    // int.Parse uses the current culture and allows surrounding whitespace and a
                    // leading sign. Out-of-range text such as "3000000000" throws
                    // OverflowException, which the general catch handles.
                    var lInt = int.Parse(lValue);

                    if (IsNonNegative && lInt < 0)
                    {
                        return new ValidationResult(false, "The supplied value cannot be negative.");
                    }
                }

                return new ValidationResult(true, null);
            }
            catch (FormatException)
            {
                // With IsNonNegative set, this reads "The supplied value must be a non-negative
                // number".
                return new ValidationResult(false, string.Format("The supplied value must be a {0}number", IsNonNegative ? "non-negative " : string.Empty));
            }
            catch (Exception aException)
            {
                return new ValidationResult(false, "Exception caught while attempting to validate path: " + aException);
            }
        }
    }
}
