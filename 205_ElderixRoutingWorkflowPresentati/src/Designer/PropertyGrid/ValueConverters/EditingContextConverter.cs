/*
 * Lets an EditingContext pass through a binding: Convert yields the value only when it is an
 * EditingContext and null for anything else, while ConvertBack returns whatever it is given.
 */
using System;
using System.Activities.Presentation;
using System.Globalization;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class EditingContextConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value as EditingContext;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        } 

        #endregion
    }
}
