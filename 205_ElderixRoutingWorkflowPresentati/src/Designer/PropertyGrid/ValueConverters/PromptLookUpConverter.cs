/*
 * Shows the name behind a Guid held as text or as a Guid. A null, non-Guid or empty Guid shows
 * NotAssigned. Otherwise the name is looked up in the prompt list, then in the call-variable list,
 * and as a last step in the prompt list once more after its lookup lists are cleared.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Elderix.Routing.Workflow.Presentation.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Utils;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class PromptLookUpConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Helper.IsGuid decides which values are treated as identifiers, and anything it
            // rejects shows NotAssigned.
            if (value != null && Helper.IsGuid(value.ToString()))
            {
                if (new Guid(value.ToString()) == Guid.Empty)
                    return Resources.NotAssigned;

                string name = LookupManagerEx.GetLookupValueList<PromptCollection>().FindNameByID(new Guid(value.ToString()));

                if (String.IsNullOrEmpty(name))
                {
                    name = LookupManagerEx.GetLookupValueList<CallVariableCollection>().FindNameByID(new Guid(value.ToString()));

                    if (String.IsNullOrEmpty(name))
                    {
                        // If the prompt is not found then reload it once, could possibly be a synching issue
                        LookupManagerEx.Clear<PromptCollection>();
                        // Only the prompt and prompt-member lists are cleared, and the
                        // call-variable list is not tried again.
                        LookupManagerEx.Clear<PromptMemberCollection>();

                        name = LookupManagerEx.GetLookupValueList<PromptCollection>().FindNameByID(new Guid(value.ToString()));
                    }
                }

                // The name may still be null or empty here; it is returned as is, not replaced by
                // NotAssigned.
                return name;
            }

            return Resources.NotAssigned;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
