using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Combines several bound values into one bool, using either AND logic or OR logic.
    /// </summary>
    public class BoolsToBoolConverter : IMultiValueConverter
    {
        /// <summary>
        /// Gets or sets a value indicating if this converter should return true if any of the values are true, otherwise
        /// this will return true only if none of the values are false.
        /// </summary>
        public bool AllowAnyTrueValue { get; set; }

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (AllowAnyTrueValue)
            {
                // Values that are not bool are ignored, so with no bools at all the result is
                // false.
                return values.OfType<bool>().Any(b => b);
            }

            // AND logic is true when no bool is false, so an empty or all non-bool input gives
            // true.
            return !values.OfType<bool>().Any(b => !b);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // ConvertBack passes the same value back to every source binding, one entry per target
            // type.
            var results = new List<object>();
            foreach (var targetType in targetTypes)
            {
                results.Add(value);
            }

            return results.ToArray();
        }

        #endregion
    }
}
