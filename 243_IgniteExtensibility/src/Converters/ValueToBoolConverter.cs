using System;
using System.Globalization;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Converts the incoming value by comparing the string with the specified value.
    /// Returns true when equal.
    /// </summary>
    public class ValueToBoolConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>Value to check for.</summary>
        public object TrueValue { get; set; }

        /// <summary>Value to check for.  This value is returned when ConvertBack is called and the value is false.</summary>
        public object FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws. Equals follows the value's own override, so a boxed int 1 does
            // not equal a boxed double 1.
            return value.Equals(this.TrueValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns null for true when only FalseValue is configured.
            return (bool)value ? this.TrueValue : this.FalseValue;
        }

        #endregion
    }
}
