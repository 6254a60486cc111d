using jaltaRen.Framework.Common.Logging;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Changes the given color's opacity.
    /// </summary>
    public class OpacifyColorConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Parameter is the opacity as a whole percentage string; the result is a Color, not a
        /// brush.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //0% is 0, and 100%(default) is 1.
            int opacity = 100;
            // A missing or non-numeric parameter is logged and leaves opacity at 100, fully
            // opaque.
            try
            {
                opacity = int.Parse((string)parameter);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Exception, "Error converting opacity color: {0}", ex);
            }

            // Example: parameter "40" gives 0.4, so alpha is (byte)(0.4 * 255) = 102.
            double opacityMod = (double)opacity / 100d;
            // Values that are neither a SolidColorBrush nor a Color keep Transparent's RGB, which
            // is white.
            Color newColor = Colors.Transparent;
            if (value is SolidColorBrush)  //Brush will serve as a base color.
                newColor = (value as SolidColorBrush).Color;
            else if (value is Color)  //Otherwise, use the color
                newColor = (Color)value;

            //New color from: Alpha = opaque based on the percentage; Colors = same as base color.
            return Color.FromArgb((byte)(opacityMod * 255.0), newColor.R, newColor.G, newColor.B);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
