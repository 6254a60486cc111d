using System;
using System.Linq;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Adds up all bound values plus the converter parameter, and can negate the total.
    /// </summary>
    public class DoubleArrayToTotalConverter : IMultiValueConverter
    {
        /// <summary>
        /// Gets or sets whether or not the returned value will be made negative.
        /// </summary>
        public bool MakeNegative { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleArrayToTotalConverter"/> class.
        /// </summary>
        public DoubleArrayToTotalConverter()
        {
            MakeNegative = false;
        }

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var result = values.Sum(v => System.Convert.ToDouble(v)) + System.Convert.ToDouble(parameter);

            // Negation comes after the parameter is added, so the example gives -17.
            if (MakeNegative)
            { result *= -1; }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
