/*
 * WPF validation rule that fails on null, empty or non-string values and passes any other string.
 */
using System;
using System.Windows.Controls;

namespace DraleLio.Installer.Core.Validators
{
    public class ValidateIsNotEmptyString : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            try
            {
                // The as cast turns a non-string into null, so it fails instead of throwing.
                // Whitespace such as " " still passes.
                return new ValidationResult(!String.IsNullOrEmpty(value as string), "This field cannot be empty.  You must input a value.");
            }
            catch (Exception aException)
            {
                return new ValidationResult(false, "Exception caught while attempting to validate a string as empty: " + aException);
            }
        }
    }
}
