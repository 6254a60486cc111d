using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Compares a bound string with the names of the configured enum values.
    /// </summary>
    public class EnumStringToBoolConverter : IValueConverter
    {
        public Enum TrueValue { get; set; }

        public Enum FalseValue { get; set; }

        /// <summary>
        /// Null when TrueValue is not set.
        /// </summary>
        private string TrueValueString { get { return TrueValue == null ? null : TrueValue.ToString(); } }

        private string FalseValueString { get { return FalseValue.ToString(); } }

        #region IValueConverter Members

        /// <summary>
        /// Converts a bound value to a boolean value
        /// </summary>
        /// <param name="value">The bound data value</param>
        /// <param name="targetType">The type to which to convert the value</param>
        /// <param name="parameter">Additional converter parameters</param>
        /// <param name="culture">The culture to use when converting</param>
        /// <returns>Whether the values match or not</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // With no true name, anything other than the false name counts as true.
            if (String.IsNullOrEmpty(TrueValueString))
            {
                // Value is cast to string, so a bound value that is not a string throws here.
                return (string)value != FalseValueString;
            }

            // Only an exact, case-sensitive match with the true name gives true.
            return (string)value == TrueValueString;
        }

        /// <summary>
        /// Converts a boolean value back to the enum value
        /// </summary>
        /// <param name="value">The bound data value</param>
        /// <param name="targetType">The type to which to convert the value</param>
        /// <param name="parameter">Additional converter parameters</param>
        /// <param name="culture">The culture to use when converting</param>
        /// <returns>Returns the Enum Value of the converter</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack returns the enum name as a string, not the Enum value, and value must be
            // a bool.
            if (!((bool)value))
            {
                return FalseValueString;
            }

            return TrueValueString;
        }

        #endregion
    }
}
