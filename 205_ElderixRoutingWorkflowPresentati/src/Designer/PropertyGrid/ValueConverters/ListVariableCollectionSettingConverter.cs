/*
 * Value converter that shows a list of variable collection settings as the names of their
 * variables separated by commas. It returns the NotAssigned resource text when the value is null,
 * another type, or yields no text.
 */
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;
using Elderix.Routing.Workflow.Presentation.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class ListVariableCollectionSettingConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                if (value is List<VariableCollectionSetting>)
                {
                    List<VariableCollectionSetting> varilables = (List<VariableCollectionSetting>)value;
                    StringBuilder strVar = new StringBuilder();
                    foreach (VariableCollectionSetting variableCollectionSetting in varilables)
                    {
                        // A setting whose variable is not found adds no name, but its separator is
                        // still appended; for variables A, none, B the text before trimming is "A,
                        // , B, ".
                        CallVariable variable = variableCollectionSetting.GetVariable();
                        if(variable != null)
                            strVar.Append(variable.Name);
                        strVar.Append(", ");
                    }

                    // Removes the trailing separator through StringUtil.RemoveLast with 2, the
                    // length of ", "; the length check skips this for an empty list.
                    if (strVar.Length >= 2)
                    {
                        StringUtil.RemoveLast(strVar, 2);
                    }
                    // An empty list leaves the builder empty, which falls through to NotAssigned.
                    if (strVar.ToString() != String.Empty)
                    {
                        return strVar.ToString();
                    }
                    
                }
                else
                    return Resources.NotAssigned;
            }
            else
                return Resources.NotAssigned;

            return Resources.NotAssigned;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion

    }
}
