/*
 * Scales a double into a Thickness, multiplying it by four per-side factors (left, top, right,
 * bottom) read from a comma-separated converter parameter, or using the value on all sides when no
 * usable parameter is given; an exception is logged and gives the uniform Thickness.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    public class ValueToMarginConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Double doubleValue = (Double)value;
            try
            {
                // A value of zero skips scaling and falls through to a uniform Thickness of 0.
                if (doubleValue != default(Double))
                {
                    List<double> applyScalars = new List<double>() { 1, 1, 1, 1 };

                    string paramString = parameter as string;
                    if (paramString != null)
                    {
                        string[] split = paramString.Split(',');
                        // Only exactly four parts replace the default factors of 1; any other
                        // count is ignored. A part that fails to parse becomes 0.
                        if (split.Count() == 4)
                        {
                            applyScalars.Clear();
                            split.ToList().ForEach(scalar =>
                            {
                                double sc = 0.0f;
                                double.TryParse(scalar, out sc);
                                applyScalars.Add(sc);
                            });
                        }
                    }

                    // E.g. value 10 with parameter "1,0,2,0" gives left 10, top 0, right 20,
                    // bottom 0.
                    return new Thickness(doubleValue * applyScalars[0], doubleValue * applyScalars[1],
                        doubleValue * applyScalars[2], doubleValue * applyScalars[3]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Exception, "Error converting value to margin: {0}", ex);
            }

            return new Thickness(doubleValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
