/*
 * Value converter that shows a condition as its text and builds no condition back from text.
 */
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Xml.Utilities.Workflow;
using System.ComponentModel;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public partial class ConditionConverter : IValueConverter
    {
        /// <summary>
        /// Shows a condition as its text, as the conditions write themselves (ToString).
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null condition converts to null rather than to text.
            return value == null ? null : value.ToString();
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value coming back from the target becomes null; no condition is parsed from
            // text.
            return null;
        }
        
    }


  


}
