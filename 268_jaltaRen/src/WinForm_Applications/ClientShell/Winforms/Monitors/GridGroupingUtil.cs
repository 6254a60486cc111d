using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using System.Collections.Generic;
using System.Linq;
using Xceed.Grid;
using Xceed.Grid.Collections;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors
{
    public static class GridGroupingUtil
    {
        internal static void RestoreGrouping(
            this GridControl grid,
            GridGroupingState state)
        {
            // no state 
            if (state == null || grid == null)
            {
                return;
            }

            // Index 0 holds the parent grid's grouping; each later index holds a detail grid
            // template's grouping.
            var gridsGroup = state.GridsGroupingColumns;

            // the grid is grouped 
            if (gridsGroup.Count > 0)
            {
                RestoreGroups(gridsGroup[0], grid.GroupTemplates, grid.DataRowTemplate.Cells);
                // The grid regroups only after UpdateGrouping, so groups added above have no
                // effect until this call.
                grid.UpdateGrouping();
            }

            // check the state has the same number of columns as the detailed Grids
            if (grid.DetailGridTemplates.Count == gridsGroup.Count - 1)
            {
                for (var i = 0; i < grid.DetailGridTemplates.Count; i++)
                {
                    var detailGrid = grid.DetailGridTemplates[i];

                    // Detail template i pairs with state entry i + 1 because entry 0 belongs to
                    // the parent grid.
                    var detailGroupColumn = gridsGroup[i + 1];
                    RestoreGroups(detailGroupColumn, detailGrid.GroupTemplates, detailGrid.DataRowTemplate.Cells);
                    detailGrid.UpdateGrouping();
                }
            }
            else
            {
                Logger.Log(Level.WARN, "Detailed Grids could not be restored, mismach in number of detailed grids");
            }

            // Applied once after all detail templates change so existing detail grids pick up the
            // new grouping.
            grid.UpdateDetailGrids();
        }

        /// <summary>
        /// Save the grouping of the <paramref name="grid"/>.  Should work with or without detailed grids.
        /// </summary>
        /// <param name="grid"></param>
        /// <returns>A List object with the 0th index being the parent grid with following indexes being corresponsing
        /// detailed grids.</returns>
        internal static GridGroupingState SaveGrouping(this GridControl grid)
        {
            // An empty list is returned for a null grid, which RestoreGrouping then treats as
            // ungrouped.
            var gridsGrouping = new List<List<string>>();
            if (grid != null)
            {
                gridsGrouping.Add(GetGroupByColumnNames(grid.GroupTemplates));

                // One entry is saved per detail template, read from the first data row's matching
                // detail grid when it exists, otherwise from the template itself.
                for (var i = 0; i < grid.DetailGridTemplates.Count; i++)
                {
                    var groupTemplates = grid.DataRows.Count > 0 && grid.DataRows[0].DetailGrids.Count > i
                        ? grid.DataRows[0].DetailGrids[i].GroupTemplates
                        : grid.DetailGridTemplates[i].GroupTemplates;

                    gridsGrouping.Add(groupTemplates != null
                        ? GetGroupByColumnNames(groupTemplates)
                        : new List<string>());
                }
            }

            return new GridGroupingState(gridsGrouping);
        }

        /// <summary>
        /// Removes grouping on the grid and every detail template, then hides the group-by rows; a
        /// null grid is ignored.
        /// </summary>
        internal static void DisableGrouping(this GridControl grid)
        {
            if (grid != null)
            {
                RemoveAllGroups(grid.GroupTemplates);
                grid.UpdateGrouping();

                for (int i = 0; i < grid.DetailGridTemplates.Count; i++)
                {
                    var detailGrid = grid.DetailGridTemplates[i];
                    RemoveAllGroups(detailGrid.GroupTemplates);
                    detailGrid.UpdateGrouping();
                }
                grid.UpdateDetailGrids();

                grid.HideGroupByRow();
            }
        }

        /// <summary>
        /// Enables a grids grouping by making the <see cref="GroupByRow"/> visible.
        /// </summary>
        /// <param name="grid"></param>
        internal static void EnableGrouping(this GridControl grid)
        {
            // Unlike DisableGrouping, this does not check for a null grid.
            grid.SetGroupByRowVisibility(true);
        }

        /// <summary>
        /// Toggle the visibility of the <see cref="GroupByRow"/> for the main grid and it's detailed grid(s).
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="visible"></param>
        private static void SetGroupByRowVisibility(this GridControl grid, bool visible)
        {
            var group = TryFindGroupByRow(grid.FixedHeaderRows);
            if (group != null)
            {
                group.Visible = visible;
            }

            // Detail grids are reached through data rows, so only detail grids that already exist
            // are changed.
            foreach (DataRow dr in grid.DataRows)
            {
                foreach (DetailGrid detailGrid in dr.DetailGrids)
                {
                    SetDetailGridVisible(detailGrid, visible);
                }
            }
        }

        /// <summary>
        /// Toggle the <see cref="GroupByRow"/> visibility to false on the grid and all its 
        /// detailed grids.
        /// </summary>
        /// <param name="grid"></param>
        private static void HideGroupByRow(this GridControl grid)
        {
            grid.SetGroupByRowVisibility(false);
        }

        private static void SetDetailGridVisible(DetailGrid detailGrid, bool visible)
        {
            var groupByRow = TryFindGroupByRow(detailGrid.HeaderRows);
            if (groupByRow != null)
            {
                groupByRow.Visible = visible;
            }
        }

        /// <summary>
        /// Returns the last GroupByRow in the list, or null when there is none.
        /// </summary>
        private static GroupByRow TryFindGroupByRow(RowList headerRows)
        {
            GroupByRow retVal = null;
            foreach (var item in headerRows)
            {
                if (item is GroupByRow)
                {
                    retVal = item as GroupByRow;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Remove all the groups from the <paramref name="groupTemplates"/>.
        /// </summary>
        /// <param name="groupTemplates"></param> 
        private static void RemoveAllGroups(GroupList groupTemplates)
        {
            // The count is read once and index 0 removed each pass because the list shrinks as
            // items are removed.
            var noGrpTemplates = groupTemplates.Count;
            for (var i = 0; i < noGrpTemplates; i++)
            {
                groupTemplates.RemoveAt(0);
            }
        }

        /// <summary>
        /// Adds the specified columns to be grouped in the grid. 
        /// </summary>
        /// <param name="gridGroupedColumns"> Columns to be grouped.</param>
        /// <param name="groupList">Grid groupings</param>
        /// <param name="columns">Grid columns.</param>
        private static void RestoreGroups(
            IEnumerable<string> gridGroupedColumns,
            GroupList groupList,
            CellList columns)
        {
            if (gridGroupedColumns.Any())
            {
                foreach (var columnName in gridGroupedColumns)
                {
                    var group = new Group(columnName);
                    // Skipping names already grouped avoids duplicates, and skipping names with no
                    // matching cell drops columns that no longer exist.
                    if (!HasGroup(groupList, group)
                        && HasColumn(columns, group))
                    {
                        groupList.Add(group);
                    }
                }
            }
        }

        private static bool HasColumn(CellList cellList, Group group)
        {
            // A missing column name gives a null cell here, which keeps that group from being
            // added.
            return cellList[group.GroupBy] != null;
        }

        private static bool HasGroup(GroupList groupList, Group group)
        {
            bool retVal = false;

            for (int i = 0; i < groupList.Count; i++)
            {
                if (groupList[i].GroupBy == group.GroupBy)
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Used for saving the group by columns.
        /// </summary>
        /// <param name="groupTemplates"></param>
        /// <returns></returns>
        private static List<string> GetGroupByColumnNames(GroupList groupTemplates)
        {
            // Names are kept in group order so restoring rebuilds the same nesting.
            return groupTemplates.Cast<Group>().Select(groupTemplate => groupTemplate.GroupBy).ToList();
        }
    }
}
