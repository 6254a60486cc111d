using Xceed.Grid;
using System;
using System.Linq;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Reflection;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed
{
	internal static class XceedUtil
	{
        public static void CollapseAllGrids(this global::Xceed.Grid.Collections.DataRowList aRows)
        {
            // Collapses every detail grid one level below the given rows; deeper grids are not
            // visited.
            aRows
                .Cast<global::Xceed.Grid.DataRow>()
                .SelectMany(aRow => aRow.DetailGrids.Cast<global::Xceed.Grid.DetailGrid>())
                .ForEach(aGrid =>
                {
                    aGrid.Collapse();
                });
        }

        // By default, Xceed will update its parent grid's datasource when changing a
        // child grid's source. this is a problem for any child grids that are not
        // editable, since changing their sources updates their parent grids source.
        public static void UnbindDataManager(this DetailGrid aDetailGrid)
        {
            // Reads the private m_dataManager field by name and calls UnbindFromDataSource(true)
            // on it, so renaming either inside the grid library breaks this at run time.
            object lDataManager =
                TypeUtil.GetFieldValue(aDetailGrid, "m_dataManager");
            TypeUtil.Invoke(lDataManager, "UnbindFromDataSource", new object[] { true });
        }

        //Hide mins columns because it's more efficient to have them on the server than here.

        public static void MonitorAndHideMinsColumns(this GridControl aGrid)
        {
            // Only columns added after this call are hidden; columns already in the grid keep
            // their visibility.
            aGrid.ColumnAdded +=
                (object aSender,ColumnAddedEventArgs aArgs)=>
                    {
                        // The match is a case-sensitive substring, so any field name containing
                        // _MINS anywhere is hidden.
                        if (aArgs.Column.FieldName.Contains("_MINS"))
                        {
                            aArgs.Column.Visible = false;
                        }
                    };
        }
	}
}
