/*
 * Replaces the titles of grid groups with text from per-column string lookups. The constructor
 * subscribes to the grid's GroupAdded event. When a group is added whose GroupBy matches a
 * registered column name, its title is set from that lookup, given the column name and the group's
 * data row. Registrations affect only groups added after them.
 */
using System.Collections.Generic;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.Lookups;
using Xceed.Grid;
using DataRow = Xceed.Grid.DataRow;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed
{
    internal class GridGroupTitleLookupManager
    {
        private readonly GridControl mOwnerGrid;
        private readonly Dictionary<string, IStringLookup<DataRow>> mColumnStringLookup =
            new Dictionary<string, IStringLookup<DataRow>>();

        internal GridGroupTitleLookupManager(GridControl ownerGrid)
        {
            this.mOwnerGrid = ownerGrid;
            this.mOwnerGrid.GroupAdded += OnGroupAdded;
        }

        public void AddGroupTitleLookup(Column column, IStringLookup<DataRow> dbStringValueLookup)
        {
            AddGroupTitleLookup(column.FieldName, dbStringValueLookup);
        }

        public void AddGroupTitleLookup(string columnName, IStringLookup<DataRow> dbStringValueLookup)
        {
            // Names that the grid has no column for are silently ignored.
            if (mOwnerGrid.Columns[columnName] != null)
            {
                // Dictionary.Add throws ArgumentException if the same column name is registered
                // twice.
                mColumnStringLookup.Add(columnName, dbStringValueLookup);
            }
        }

        private void OnGroupAdded(object sender, GroupAddedEventArgs e)
        {
            if (mColumnStringLookup.ContainsKey(e.Group.GroupBy))
            {
                // The GroupBy name is passed as the source column, so the lookup learns which
                // column the group is keyed on.
                e.Group.Title = mColumnStringLookup[e.Group.GroupBy].Lookup(e.Group.GroupBy, e.DataRow);
            }
        }
    }
}
