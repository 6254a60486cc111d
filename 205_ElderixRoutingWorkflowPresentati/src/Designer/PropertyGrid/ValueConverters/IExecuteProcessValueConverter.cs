/*
 * Value converter that shows an execute-process value by its TargetAsString text, and the
 * NotAssigned resource text for null or any other type.
 */
using Elderix.Routing.Workflow.Activities.Execution;
using Elderix.Routing.Workflow.Presentation.Properties;
using System;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class IExecuteProcessValueConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                if (value is IExecuteProcess)
                {
                    return (value as IExecuteProcess).TargetAsString;
                }
            
                return Resources.NotAssigned;
            }

            return Resources.NotAssigned;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back always returns null; the shown text is not turned back into a
            // process.
            return null;
        }

        #endregion
    }
}
