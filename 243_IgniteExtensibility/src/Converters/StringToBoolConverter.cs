using System;
using System.Globalization;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Converts the incoming string by comparing the string to the specified value.
    /// Returns true when equal.
    /// </summary>
    /// <example>
    /// Converter="{StaticResource StringToBoolConverter}"
    /// ConverterParameter="{x:Static localiz:AGENTSTATE.Ready}"
    /// </example>
    public class StringToBoolConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>String value to check for.</summary>
        public string TrueValue { get; set; }

        /// <summary>String value to check for.  This value is returned when ConvertBack is called and the value is false.</summary>
        public string FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // With no TrueValue, anything other than FalseValue is true, including null.
            if (String.IsNullOrEmpty(this.TrueValue))
            {
                return ((string)value != this.FalseValue);
            }

            // Ordinal, case-sensitive comparison; a non-string value throws on the cast.
            return ((string)value == this.TrueValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns null for true when only FalseValue is configured.
            return (bool)value ? this.TrueValue : this.FalseValue;
        }

        #endregion
    }
}
