/*
 * Value converter that picks the description shown for a property grid node whose source is a
 * model item adapter. It prefers a GlobalizedPropertyDescriptor found on the item's current value
 * and falls back to the node's own property description.
 */
using Mindscape.WpfPropertyGrid;
using jaltaRen.Framework.Common;
using System;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class DescriptionNodeConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Node)
            {
                if ((value as Node).Source is ModelItemAdapter)
                {
                    if ((value as Node).Source is ModelItemAdapter && ((value as Node).Source as ModelItemAdapter).ModelItem != null)
                    {
                        var type = (value as Node).Source as ModelItemAdapter;
                        // Only values that are ICustomTypeDescriptor can supply the globalized
                        // descriptor; other values use the node's description.
                        var node = type.ModelItem.GetCurrentValue() as System.ComponentModel.ICustomTypeDescriptor;

                        if (node != null)
                        {
                            // Looked up by the reflected property's name; a name that is not found
                            // gives null and so takes the fallback branch.
                            var customProperty = node.GetProperties()[(value as Node).PropertyInfo.Name] as GlobalizedPropertyDescriptor;

                            if (customProperty != null)
                            {
                                return customProperty.Description;
                            }
                            else
                            {
                                return (value as Node).Property.Description;
                            }
                        }
                        else
                            return (value as Node).Property.Description;
                    }

                }
            }

            // Nodes without an adapter source, or whose adapter holds no model item, get null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: converting back throws.
            throw new NotImplementedException();
        }
        #endregion

    }
}
