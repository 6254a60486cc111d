/*
 * Builds the property-grid caption for a selected item. A ModelItemAdapter with no designer view
 * shows the canvas description resource. Inside an ActivityAction it shows a branch description
 * resource, and otherwise the localized description from the activity's registered definition. Any
 * other value gives its ToString.
 */
using System;
using System.Activities.Presentation.Model;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;
using Elderix.Routing.Workflow.Presentation.Attributes;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Properties;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class PGActivityToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            if (value is ModelItemAdapter)
            {
                var adapter = value as ModelItemAdapter;

                
                string output = string.Empty;

                var pendingActions = adapter.ModelItem.View as System.Activities.Presentation.WorkflowViewElement;

                // The view is needed only for its editing context, from which the registered
                // activity definitions are read below.
                if (pendingActions == null)
                    pendingActions = adapter.ModelItem.Root.View as System.Activities.Presentation.WorkflowViewElement;

                // if the pending action isn't found return canvas text
                if (pendingActions == null)
                    return Resources.ResourceManager.GetString(ResourceKey_WorkflowCanvasDescription, culture);

                // Only a parent whose type is exactly the non-generic ActivityAction counts, and
                // the first such parent decides.
                var collection = adapter.ModelItem.Parents.FirstOrDefault(c => c != null && c.ItemType == typeof(System.Activities.ActivityAction));

                // Activity in a Sequence
                if (collection == null)
                    output = pendingActions.Context.Items.GetValue<WorkflowDesignerDefinition>().ActivityDefinitions[adapter.ModelItem.ItemType].GetType()
                                            .GetCustomAttributes(typeof(DefinitionAttribute), false).OfType<DefinitionAttribute>().FirstOrDefault().GetLocalizedDescription();
                else
                    output = Resources.ResourceManager.GetString("BranchDescription_" + collection.Properties["DisplayName"].ComputedValue.ToString().Replace(" ", ""), culture);

                // For a branch whose DisplayName is "Next Step", the key read is
                // BranchDescription_NextStep; ResourceManager.GetString returns null when no such
                // key exists, so the caption can be null.
                return output;
            }
            else
                return value.ToString();
        }

        public const string ResourceKey_WorkflowCanvasDescription = "WorkflowCanvas_Description";

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
