/*
 * Extends the base int conversion so that an edited double is rounded to int before it is wrapped.
 */
using System;
using System.Activities;
using System.Globalization;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class InArgumentIntConverter : InArgumentConverter<int>
    {
        #region IValueConverter Members

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 gives 2
                // and 3.5 gives 4; values outside the int range throw OverflowException.
                int v = System.Convert.ToInt32((double)value);
                return base.ConvertBack(v, targetType, parameter, culture);
            }

            return base.ConvertBack(value, targetType, parameter, culture);
        }

        #endregion
    }
}
