/*
 * Gives the label for a property-grid node. When the node's source is a ModelItemAdapter with a
 * model item, the item's current value is asked, as an ICustomTypeDescriptor, for the property's
 * descriptor, and a GlobalizedPropertyDescriptor supplies its DisplayName.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Mindscape.WpfPropertyGrid;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class PropertyNodeConverter : IValueConverter
    {
        #region IValueConverter Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Node && (value as Node).Source is ModelItemAdapter && ((value as Node).Source as ModelItemAdapter).ModelItem != null)
            {
                ICustomTypeDescriptor typeDescriptor = ((value as Node).Source as ModelItemAdapter).ModelItem.GetCurrentValue() as ICustomTypeDescriptor;

                if (typeDescriptor != null)
                {
                    // The collection indexer yields null for an unknown name and descriptors of
                    // other kinds fail the cast, so both fall back to the node's own Name.
                    GlobalizedPropertyDescriptor propertyDescriptor = typeDescriptor.GetProperties()[(value as Node).PropertyInfo.Name] as GlobalizedPropertyDescriptor;

                    if (propertyDescriptor != null)
                        return propertyDescriptor.DisplayName;

                    return (value as Node).Name;
                }

                return (value as Node).Name;
            }

            // Nodes from any other source give null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

    }
}
