/*
 * Value converter that turns an agent group ID into the group's name from the client lookup cache,
 * or an empty string when there is no usable ID.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class QueueAgentGroupLookupConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //empty value is ok
            if ((value != null) && Helper.IsGuid(value.ToString()))
            {
                // Null, text that Helper.IsGuid rejects, and the empty GUID all give an empty
                // string; only other GUIDs are looked up.
                if (new Guid(value.ToString()) == Guid.Empty)
                    return "";

                // A miss is looked up once more unchanged; if the name is still empty, the agent
                // group and queue member caches are cleared and a third lookup is made, whose
                // result is returned even when it is empty.
                string clientName = LookupManagerEx.GetLookupValueList<AgentGroupCollection>().FindNameByID(new Guid(value.ToString()));
                if (string.IsNullOrEmpty(clientName))
                {
                    clientName = LookupManagerEx.GetLookupValueList<AgentGroupCollection>().FindNameByID(new Guid(value.ToString()));
                    if (string.IsNullOrEmpty(clientName))
                    {
                        LookupManagerEx.Clear<AgentGroupCollection>();//refresh cache and get update after clear
                        LookupManagerEx.Clear<QueueMemberCollection>();

                       
                        clientName = LookupManagerEx.GetLookupValueList<AgentGroupCollection>().FindNameByID(new Guid(value.ToString()));
                    }
                }

                return (clientName);
            }
            else
            {
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
