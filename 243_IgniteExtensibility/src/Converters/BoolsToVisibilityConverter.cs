using System;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Turns several bound values into a Visibility, with AND logic, OR logic, or a gated mode that
    /// uses the first two values.
    /// </summary>
    public class BoolsToVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Gets or sets the visibility to return if both bools are true.
        /// </summary>
        public Visibility TrueValue { get; set; }

        /// <summary>
        /// Gets or sets the visibility to return if one or both bools are false.
        /// </summary>
        public Visibility FalseValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if this converter should use OR logic.  By default this converter uses
        /// AND logic so that both bools are required to be true in order to return the <see cref="TrueValue"/>.
        /// </summary>
        public bool UseOrLogic { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if this converter will only use the second bool when the first bool matches
        /// <see cref="BoolSetterTrue"/>.  Otherwise the converter returns <see cref="Visibility.Collapsed"/>.
        /// </summary>
        public bool BoolSetter { get; set; }

        /// <summary>
        /// Gets or sets the bool value for which this converter will trigger a change of target visibility.
        /// </summary>
        public bool BoolSetterTrue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoolsToVisibilityConverter"/> class.
        /// </summary>
        public BoolsToVisibilityConverter()
        {
            // Defaults are Visible for true and Collapsed for false, with the gated mode off.
            TrueValue = Visibility.Visible;
            FalseValue = Visibility.Collapsed;
            BoolSetter = false;
        }

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // In gated mode only values[0] and values[1] are read, so the binding needs at least
            // two values.
            if (BoolSetter)
            {
                if ((values[0] is bool) && (values[1] is bool))//needs to be two bools (if the values are invalid, collapse the item
                {
                    // If the first bool does not match BoolSetterTrue, the result is Collapsed and
                    // not FalseValue.
                    if (((bool)values[0]) == BoolSetterTrue)//first boolean must match the BoolSetterTrue to fire
                    {
                        return ((bool)values[1]) ? TrueValue : FalseValue;//set the visibility based on the true/false values of the second bool
                    }
                }

                // The gated mode always falls back to Collapsed here, whatever FalseValue is set
                // to.
                return Visibility.Collapsed;
            }
            if (UseOrLogic)
            {
                // Non-bool values are skipped; with no bools present, OR logic gives FalseValue.
                return values.OfType<bool>().Any(b => b) ? TrueValue : FalseValue;
            }   
        
            // AND logic yields FalseValue as soon as one bool is false; with no bools it yields
            // TrueValue.
            return values.OfType<bool>().Any(b => !b) ? FalseValue : TrueValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
