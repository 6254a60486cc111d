/*
 * Value converter that shows a list of strings as one comma-separated text, or the NotAssigned
 * resource text when there is nothing to show.
 */
using Elderix.Routing.Workflow.Presentation.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class ListStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                if (value is List<string>)
                {
                    var values = (List<string>)value;

                    // An empty list counts as unassigned, as do null and values of any other type.
                    if (values.Count == 0)
                        return Resources.NotAssigned;

                    // Joined with a bare comma and no space: a list of "a" and "b" gives "a,b".
                    return string.Join(",", values);
                }
                else
                    return Resources.NotAssigned;
            }
            else
                return Resources.NotAssigned;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }

}
