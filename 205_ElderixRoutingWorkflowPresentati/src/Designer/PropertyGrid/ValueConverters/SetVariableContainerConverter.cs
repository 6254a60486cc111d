/*
 * Shows a SetVariableContainer as one line of text: the single variable's own text when the
 * container holds exactly one, else the container's Name. Null or any other value shows
 * NotAssigned.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Presentation.Properties;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class SetVariableContainerConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            if( value != null )
            {
                if ( value is SetVariableContainer )
                {
                    SetVariableContainer generator = (SetVariableContainer)value;

                    // Zero variables and several variables both fall to the Name, so an empty
                    // container shows its Name, not NotAssigned.
                    if (generator.Variables.Count() == 1)
                        return generator.Variables[0].ToString();

                    return generator.Name;
                }

                return Resources.NotAssigned;
            }

            return Resources.NotAssigned;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
   }
}
