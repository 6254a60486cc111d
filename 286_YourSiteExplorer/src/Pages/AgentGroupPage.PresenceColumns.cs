using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// The agent group page's presence columns: one a media type, each showing the employee's
    /// presence on the group's members of that media type.
    /// </summary>
    public partial class AgentGroupPage
    {
        private static readonly string[] PresenceColumnNames =
            { VoicePresenceColumnName, ChatPresenceColumnName, EmailPresenceColumnName, SMSPresenceColumnName, FaxPresenceColumnName };

        /// <summary>The media server types of a presence column's media (null for any other column).</summary>
        private static IEnumerable<NodeTypes> PresenceColumnNodeTypes(string columnName)
        {
            switch (columnName)
            {
                case VoicePresenceColumnName: return MediaServerCollection.VoiceNodeTypes;
                case ChatPresenceColumnName: return MediaServerCollection.ChatNodeTypes;
                case EmailPresenceColumnName: return MediaServerCollection.EmailNodeTypes;
                case SMSPresenceColumnName: return MediaServerCollection.SMSNodeTypes;
                case FaxPresenceColumnName: return MediaServerCollection.OpenMediaNodeTypes;
                default: return null;
            }
        }

        /// <summary>The employee's membership on a media server of the column's media type, or null.</summary>
        private AgentGroupMember GetCurrentAgentGroupMemberByMediaType(string columnName, Guid empId)
        {
            var nodeTypes = PresenceColumnNodeTypes(columnName);
            if (nodeTypes == null || DataSource == null)
            {
                return null;
            }
            return DataSource.Members.Cast<AgentGroupMember>().FirstOrDefault(
                member => member.EmployeeRefID == empId && nodeTypes.Contains(member.NodeType));
        }

        /// <summary>A presence cell shows the employee's presence on that media type.</summary>
        private void Grid_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            var identity = e.TableCellIdentity;
            if (identity == null || identity.Column == null || PresenceColumnNodeTypes(identity.Column.Name) == null
                || (identity.TableCellType != GridTableCellType.RecordFieldCell && identity.TableCellType != GridTableCellType.AlternateRecordFieldCell))
            {
                return;
            }
            var employee = identity.DisplayElement == null ? null : identity.DisplayElement.GetData() as Employee;
            if (employee != null)
            {
                e.Style.CellValue = GetPresense(identity.Column.Name, employee.ID);
            }
        }

        /// <summary>Shows the presence column of the media type with these node types, or hides it.</summary>
        private void ToggleMediaType(IEnumerable<NodeTypes> nodeTypes, bool enabled)
        {
            var columnName = PresenceColumnNames.FirstOrDefault(name => PresenceColumnNodeTypes(name) == nodeTypes);
            var column = columnName == null ? null : FindByMappingName(listEmployeeMembers.GroupingFilteredList, columnName);
            if (column != null)
            {
                SetColumnVisibilityTo(enabled, column, listEmployeeMembers.GroupingFilteredList);
                listEmployeeMembers.Refresh();
            }
        }
    }
}
