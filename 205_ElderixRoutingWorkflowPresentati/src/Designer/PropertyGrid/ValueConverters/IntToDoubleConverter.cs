/*
 * Converts int to double for a binding and back through two delegates. The other constructors
 * chain to the default one, so any direction left unspecified keeps its default.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class IntToDoubleConverter : IValueConverter
    {
        private Func<int, double> fConvert;
        private Func<double, int> fConvertBack;

        public IntToDoubleConverter()
        {
            fConvert = (i) => { return i; };
            // The default back conversion rounds ties to even, so 2.5 gives 2 and 2.6 gives 3.
            fConvertBack = (dbl) => { return System.Convert.ToInt32(dbl); };
        }

        public IntToDoubleConverter(Func<int, double> conversion)
            : this()
        {
            fConvert = conversion;
        }

        public IntToDoubleConverter(Func<int, double> toDouble, Func<double, int> toInt)
            : this()
        {
            fConvert = toDouble;
            fConvertBack = toInt;
        }

        #region IValueConverter Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The incoming value is first forced to int with Convert.ToInt32, so a null becomes 0
            // before the delegate runs.
            return fConvert(System.Convert.ToInt32(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return fConvertBack(System.Convert.ToDouble(value));
        }

        #endregion
    }
}
