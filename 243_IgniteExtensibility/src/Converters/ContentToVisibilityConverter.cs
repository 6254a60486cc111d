using System;
using System.Windows;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Shows an element when its bound content counts as present. The settings are dependency
    /// properties, so they can be bound in XAML.
    /// </summary>
    public class ContentToVisibilityConverter : DependencyObject, IValueConverter
    {
        /// <summary>
        /// The UseInverseLogic Dependency Property
        /// </summary>
        public static readonly DependencyProperty UseInverseLogicProperty =
            DependencyProperty.Register("UseInverseLogic", typeof(bool), typeof(ContentToVisibilityConverter),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets Whether to return a visible or collapsed value when content is not null or co-erce'd to true.  Default value is false.
        /// </summary>
        public bool UseInverseLogic
        {
            get { return (bool)GetValue(UseInverseLogicProperty); }
            set { SetValue(UseInverseLogicProperty, value); }
        }


        /// <summary>
        /// The HideInsteadOfCollapse Dependency Property
        /// </summary>
        public static readonly DependencyProperty HideInsteadOfCollapseProperty =
            DependencyProperty.Register("HideInsteadOfCollapse", typeof(bool), typeof(ContentToVisibilityConverter),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether collapsed or hidden is return as the negative visibility. Default value is false (false = collapsed    True = Hidden).
        /// </summary>
        public bool HideInsteadOfCollapse
        {
            get { return (bool)GetValue(HideInsteadOfCollapseProperty); }
            set { SetValue(HideInsteadOfCollapseProperty, value); }
        }

        /// <summary>
        /// The ExcludeNegativeValues Dependency Property
        /// </summary>
        public static readonly DependencyProperty ExcludeNegativeValuesProperty =
          DependencyProperty.Register("ExcludeNegativeValues", typeof(bool), typeof(ContentToVisibilityConverter),
              new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets a value indicating if negative values should be considered "Null" or "False" by the conversion.
        /// </summary>
        public bool ExcludeNegativeValues
        {
            get { return (bool)GetValue(ExcludeNegativeValuesProperty); }
            set { SetValue(ExcludeNegativeValuesProperty, value); }
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null always counts as absent. Any type not tested below counts as present just for
            // being non-null.
            bool visible = value != null;
            if (visible)
            {
                if (value is string)
                {
                    // An empty string counts as absent, the same as null.
                    visible = !string.IsNullOrEmpty((string)value);
                }
                else if (value is int)
                {
                    // Zero is always absent. With ExcludeNegativeValues set, negatives are absent
                    // too, so -3 hides while 3 shows.
                    visible = ((int)value != 0) && (ExcludeNegativeValues ? (int)value > 0 : true);
                }
                else if (value is double)
                {
                    // The same rules apply to doubles, with a plain != 0 check, so only an exact
                    // zero counts as absent.
                    visible = ((double)value != 0) && (ExcludeNegativeValues ? (double)value > 0 : true);
                }
                else if (value is bool)
                {
                    visible = (bool)value;
                }
            }

            // The hidden state is Hidden, which keeps layout space, or Collapsed, which does not.
            var negative = this.HideInsteadOfCollapse ? Visibility.Hidden : Visibility.Collapsed;
            // UseInverseLogic swaps the outcomes, so present content hides and absent content
            // shows.
            return visible ? (UseInverseLogic ? negative : Visibility.Visible) : (UseInverseLogic ? Visibility.Visible : negative);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
