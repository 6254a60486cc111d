using System;
using System.Activities;
using System.Globalization;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    /// <summary>
    /// Shows a missing or non-literal bool argument as false when the target is bool.
    /// </summary>
    public class InArgumentBoolConverter : InArgumentConverter<bool>
    {
        #region Converter methods

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(InArgument<bool>))
                return base.Convert(value, targetType, parameter, culture);

            if (targetType == typeof(bool))
            {
                object obj = base.Convert(value, targetType, parameter, culture);
                if (obj == null)
                    return false;

                return obj;
            }

            // Any other target type gets the base result, which may be null.
            return base.Convert(value, targetType, parameter, culture);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(InArgument<bool>))
                return base.ConvertBack(value, targetType, parameter, culture);

            if (targetType == typeof(bool))
            {
                // A bool target takes the edited bool as it is; anything else comes back as false.
                if (value is bool)
                    return value;

                return false;
            }

            // Any other target type gets the edited value converted back by the base.
            return base.ConvertBack(value, targetType, parameter, culture);
        }

        #endregion
    }
}
