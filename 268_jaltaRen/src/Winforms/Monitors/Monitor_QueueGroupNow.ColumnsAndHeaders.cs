/*
 * Configures grid columns for the queue-group monitor: hiding named columns in the main grid and
 * laying out each detail grid from stored per-column info. Detail columns are matched to the queue
 * table by field name. Matched columns take their stored width, order, visibility and title;
 * unmatched ones are hidden. Custom viewers are then attached by data type and to the key and node
 * columns.
 */
#region Includes

using jaltaRen.Application.Data.Configuration;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.WinForms.CustomControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Grid.Editors;


#endregion

namespace jaltaRen.WinForms.Monitors
{
    public partial class Monitor_QueueGroupNow : MonitorBase
    {
        #region Methods

        private void HideHiddenColumns()
        {
            // Names with no matching grid column give null and are skipped, so the loop does not
            // fail on them.
            mHiddenColumns.Select(column => gridQueueGroupNow.Columns[column])
                .Where(column => column != null)
                .ForEach(column => column.Visible = false);
        }

        private void SetupDetailGridHeaders(DetailGrid aGrid)
        {
            foreach (Column lColumn in aGrid.Columns)
            {
                InnerColumnInfo lColumnInfo;

                // A column fails the match if the table lacks its field or no stored info exists
                // for it.
                DataColumn lDataColumn = mQueueNow.Columns[lColumn.FieldName];
                if (lDataColumn != null && mQueueColumnInfo.TryGetValue(lDataColumn, out lColumnInfo))
                {
                    lColumn.Width = lColumnInfo.Width;
                    lColumn.VisibleIndex = lColumnInfo.VisibleIndex;
                    lColumn.Visible = lColumnInfo.IsVisible;
                    lColumn.Title = lColumnInfo.Title;
                    lColumn.HorizontalAlignment = default(Xceed.Grid.HorizontalAlignment);
                }
                else
                {
                    lColumn.Visible = false;
                }
            }

            // This runs after the layout loop, so TimeSpan columns get the viewer even when
            // hidden.
            SetTimeSpanViewer(aGrid.Columns);

            // Set Queue Group viewers and sorters
            aGrid.Columns[mQueueNow.PkeyColumn.ColumnName].CellViewer = mQueueReportingViewer;
            // One object serves as both viewer and comparer, so sorting on the key column goes
            // through it rather than the raw key value.
            aGrid.Columns[mQueueNow.PkeyColumn.ColumnName].DataComparer = mQueueReportingViewer;

            // Set Media Server viewers and sorters
            aGrid.Columns[mQueueNow.FKNodeColumn.ColumnName].CellViewer = mMediaServerViewer;
        }

        private void SetTimeSpanViewer(ColumnList aColumnList)
        {
            foreach (Column lColumn in aColumnList)
            {
                if (lColumn.DataType == typeof(TimeSpan))
                    lColumn.CellViewer = m_timeSpanViewer;
            }
        }

        #endregion
    }
}
