using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Converts values to visibility.
    /// </summary>
    public class ValueToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>Value to check for.</summary>
        public object TrueValue { get; set; }

        /// <summary>Value to check for.</summary>
        public object FalseValue { get; set; }

        /// <summary>Visibility to return when the boolean result is True.</summary>
        public Visibility TrueResult { get; set; }

        /// <summary>Visibility to return when the boolean result is False.</summary>
        public Visibility FalseResult { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A set FalseValue takes precedence: anything not equal to it yields TrueResult, and
            // TrueValue is ignored.
            if (this.FalseValue != null && value != null)
                return value.Equals(this.FalseValue) ? this.FalseResult : this.TrueResult;

            if (this.TrueValue != null && value != null)
                return value.Equals(this.TrueValue) ? this.TrueResult : this.FalseResult;

            // A null value, or neither value set, gives FalseResult. Both results default to
            // Visible.
            return this.FalseResult;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any visibility other than TrueResult maps back to FalseValue.
            if (value.Equals(TrueResult))   //e.g., Visibility.Visible
                return this.TrueValue;

            return this.FalseValue;
        }

        #endregion
    }
}
