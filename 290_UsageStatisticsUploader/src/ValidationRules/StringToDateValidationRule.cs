/*
 * Rejects a bound value that is null or whose text does not parse as a date in the current thread
 * culture; the cultureInfo argument is not consulted.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace UsageStatisticsUploader.ValidationRules
{
    public class StringToDateValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            DateTime result;
            return value == null || !DateTime.TryParse(value.ToString(), out result) ? new ValidationResult(false, "Please enter a valid date.") : new ValidationResult(true, null);
        }
    }
}
