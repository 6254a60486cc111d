using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Converts a double to a Brush instance based on a set of specified value ranges.
    /// </summary>
    public class PercentageToBrushConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// List of (upper/lower) ranged brush values.
        /// </summary>
        public List<RangedBrushValue> Ranges { get; set; }

        /// <summary>
        /// Whether to divide the provided percentage by 100.
        /// </summary>
        public Boolean UseNormalizedPercentageValues { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Value must be a boxed Double; an int or null throws here.
            Double percentage = (Double)value;

            // By default the value is treated as 0–100 and scaled to a fraction, e.g. 75 becomes
            // 0.75, so Ranges are written as fractions.
            if (!this.UseNormalizedPercentageValues)
                percentage = percentage / 100.0;

            // Lower bound inclusive, upper exclusive, first match in list order wins. With the
            // default 0–1 range, exactly 1.0 (100%) matches nothing.
            RangedBrushValue rangedBrushVal = this.Ranges.FirstOrDefault(range => (percentage >= range.LowerRange) && (percentage  < range.UpperRange));
            // Values outside every range fall back to black.
            if (rangedBrushVal == null)
                return Brushes.Black;

            return rangedBrushVal.Brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Brush and associated ranged values.
    /// </summary>
    public class RangedBrushValue
    {
        /// <summary>
        /// The lower bound that must be met to apply the color.
        /// </summary>
        public Double LowerRange { get; set; }

        /// <summary>
        /// The non-inclusive upper bound that must not be met to apply the color.
        /// </summary>
        public Double UpperRange { get; set; }

        /// <summary>
        /// The brush associated with these value ranges.
        /// </summary>
        public Brush Brush { get; set; }

        /// <summary>
        /// Covers 0 up to, but not including, 1, painted black.
        /// </summary>
        public RangedBrushValue()
        {
            this.LowerRange = 0.0;
            this.UpperRange = 1.0;
            this.Brush = Brushes.Black;
        }

        /// <summary>
        /// Bounds are swapped if given in reverse, so lower never exceeds upper here; the property
        /// setters do not enforce this.
        /// </summary>
        public RangedBrushValue(Double lowerRange, Double upperRange, Brush brush)
        {
            this.LowerRange = Math.Min(lowerRange, upperRange);
            this.UpperRange = Math.Max(lowerRange, upperRange);
            this.Brush = brush;
        }
    }
}
