/*
 * Keeps an Xceed grid's column layout in step with a stored XceedGridMonitorState and pins a set
 * of fixed columns to the left edge of the scrolled view. Width, visibility, position and sort
 * changes on a column reach column_PropertyChanged, which writes a ColumnStateInfo under the
 * column's field name into the state's Hashtable and marks the state dirty. Init replays stored
 * entries onto the grid, or starts a new table when none exists, and FirstVisibleColumnChanged
 * moves the fixed columns after each horizontal scroll. A nesting counter brackets batch moves so
 * the handler ignores the events they raise, and closing the outermost batch records every column
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors
{
    public class GridExtender : System.IDisposable
    {
        private GridControl m_grid;
        /// <summary>
        /// Depth of nested beginColumnUpdates calls; while it is above zero, column_PropertyChanged
        /// records nothing.
        /// </summary>
        private int m_columnsUpdating = 0;
        /// <summary>
        /// Copied from the state at the end of Init; until then it holds the default 0, which is
        /// the value the no-stored-state branch of Init writes into the state.
        /// </summary>
        private int m_columnManagerRowHeight;

        public GridExtender(GridControl grid, string[] fixedColumns, XceedGridMonitorState state)
        {
            m_grid = grid;
            // Subscribes to the four column events whose changes are recorded; the preceding -=
            // leaves at most one subscription of this instance per event.
            foreach (Column c in m_grid.Columns)
            {
                c.WidthChanged -= new System.EventHandler(this.column_PropertyChanged);
                c.VisibleChanged -= new System.EventHandler(this.column_PropertyChanged);
                c.VisibleIndexChanged -= new System.EventHandler(this.column_PropertyChanged);
                c.SortDirectionChanged -= new System.EventHandler(this.column_PropertyChanged);
                
                c.WidthChanged += new System.EventHandler(this.column_PropertyChanged);
                c.VisibleChanged += new System.EventHandler(this.column_PropertyChanged);
                c.VisibleIndexChanged += new System.EventHandler(this.column_PropertyChanged);
                c.SortDirectionChanged += new System.EventHandler(this.column_PropertyChanged);
            }
            // FixedColumns and the state must be assigned before Init runs, because Init reads
            // both.
            FixedColumns = fixedColumns;
            XceedGridMonitorState = state;
            // Re-pins the fixed columns whenever horizontal scrolling changes the first visible
            // column.
            this.m_grid.FirstVisibleColumnChanged += new System.EventHandler(this.FirstVisibleColumnChanged);
            Init();
        }


        public string[] FixedColumns { get; private set; }
        public int ColumnManagerRowHeight
        {
            get { return XceedGridMonitorState.ColumnManagerHeight; }
            set { XceedGridMonitorState.ColumnManagerHeight = value; }
        }
        /// <summary>
        /// Current nesting depth of batch column updates; zero when no batch is open.
        /// </summary>
        public int ColumnsUpdating
        {
            get { return m_columnsUpdating; }
        }

        /// <summary>
        /// Replaces the fixed-column list, then moves those columns to sit directly after the first
        /// visible column in array order and shades them ControlLight; with no visible column or an
        /// empty list, only the list is replaced.
        /// </summary>
        public void changedFixedColumns(string[] fixedColumns)
        {
            FixedColumns = fixedColumns;
            if (m_grid.FirstVisibleColumn != null && FixedColumns.Length > 0)
            {
                for (int i = 0; i < FixedColumns.Length; i++)
                {
                    m_grid.Columns[FixedColumns[i]].VisibleIndex = m_grid.FirstVisibleColumn.VisibleIndex + i;
                    m_grid.Columns[FixedColumns[i]].BackColor = SystemColors.ControlLight;
                }
            }

        }

        /// <summary>
        /// Records one column's width, visibility, sticky flag, sort and position under its field
        /// name, unless a batch is open or the state has no column table.
        /// </summary>
        public void column_PropertyChanged( object sender, System.EventArgs e )
        {
            if( m_columnsUpdating <= 0)
            {
                Hashtable columnStates = XceedGridMonitorState.ColumnStates;
                if ( columnStates == null )
                    return;
                Column column = (sender as Column);
                // A column counts as sticky when its field name appears in FixedColumns, compared
                // with a case-sensitive Equals.
                bool isSticky = FixedColumns.Any(lT => lT.Equals(column.FieldName));

                if (columnStates.ContainsKey(column.FieldName))
                {
                    ColumnStateInfo colInfo = (ColumnStateInfo)columnStates[column.FieldName];

                    colInfo.ColumnWidth = column.Width;
                    colInfo.IsVisible = column.Visible;
                    colInfo.IsSticky = isSticky;
                    colInfo.ColumnSort = column.SortDirection;

                    //column.VisibleIndex may not reflect the actual grid state... items may be missing in the middle
                    if (m_grid.FirstVisibleColumn != null)
                    {
                        // Converts the on-screen index into a position as if the grid were
                        // scrolled fully left with the fixed columns first; with first visible
                        // index 3 and two fixed columns, index 4 becomes 1, index 1 becomes 3 and
                        // index 6 stays 6.
                        int firstVisibleColumnIndex = m_grid.FirstVisibleColumn.VisibleIndex;
                        if (column.VisibleIndex >= firstVisibleColumnIndex && column.VisibleIndex < firstVisibleColumnIndex + FixedColumns.Length)
                            colInfo.ColumnIndex = column.VisibleIndex - firstVisibleColumnIndex;
                        else if (column.VisibleIndex < firstVisibleColumnIndex)
                            colInfo.ColumnIndex = column.VisibleIndex + FixedColumns.Length ;
                        else if (column.VisibleIndex >= firstVisibleColumnIndex + FixedColumns.Length)
                            colInfo.ColumnIndex = column.VisibleIndex;
                    }
                    else
                    {
                        colInfo.ColumnIndex = column.VisibleIndex;
                    }
                    // Stores the edited entry back under the same key, so the table holds the
                    // edits even if the cast produced a copy.
                    columnStates[column.FieldName] = colInfo;
                }
                else
                {
                    // The first time a field name is seen, its raw VisibleIndex is stored without
                    // the scroll conversion above.
                    ColumnStateInfo colInfo = new ColumnStateInfo(column.Width, column.Visible, column.VisibleIndex, isSticky, column.SortDirection);
                    columnStates[column.FieldName] = colInfo;
                }
                XceedGridMonitorState.MakeStateDirty();
            }
        }

        /// <summary>
        /// After a horizontal scroll, moves the fixed columns so the first of them lands on the
        /// first visible column and the rest follow in array order; nothing moves when the first
        /// fixed column is already there.
        /// </summary>
        public void FirstVisibleColumnChanged( object sender, System.EventArgs e )
        {
            beginColumnUpdates();
            if( m_grid.FirstVisibleColumn != null && FixedColumns.Length > 0 )
            {
                int firstVisibleColumnIndex = m_grid.FirstVisibleColumn.VisibleIndex;
                // Scrolled right past the first fixed column: the fixed columns move forward,
                // placing the last one first.
                if( firstVisibleColumnIndex > m_grid.Columns[FixedColumns[0]].VisibleIndex )
                {
                    for( int i = (FixedColumns.Length - 1); i >= 0 ; i-- )
                    {
                        m_grid.Columns[FixedColumns[i]].VisibleIndex = (firstVisibleColumnIndex+i);
                    }
                }
                else if( firstVisibleColumnIndex < m_grid.Columns[FixedColumns[0]].VisibleIndex )
                {
                    // Scrolled left ahead of the fixed columns: they move back, starting with the
                    // first one.
                    for( int i = 0; i < FixedColumns.Length; i++ )
                    {
                        m_grid.Columns[FixedColumns[i]].VisibleIndex = (firstVisibleColumnIndex+i);
                    }
                }
            }
            // Closing the batch records every column once, saving the moved positions.
            endColumnUpdates();
        }
        /// <summary>
        /// Applies the stored layout to the grid, or, when none is stored, creates an empty column
        /// table and records only the fixed columns; in both cases it then pins the fixed columns
        /// for the current scroll position.
        /// </summary>
        public void Init()
        {
            // Scrolling fully left first makes the leftmost column the first visible one, so
            // restored VisibleIndex values are not offset by a scroll.
            m_grid.Scroll( ScrollDirection.Left );
            Hashtable columnStates = XceedGridMonitorState.ColumnStates;
            if ( columnStates != null )
            {
                // The whole restore is one batch, so setting widths and indices does not overwrite
                // stored entries part way through.
                beginColumnUpdates();

                //-----------------------------------------------------------------------------------------------------------
                //Fixing column positions based on their stored column index so they appear how the user left them
                //-----------------------------------------------------------------------------------------------------------
                //Sort all columns according to desired column index
                var sortedColumns = columnStates.Cast<DictionaryEntry>().Select(aEntry => new
                                            KeyValuePair<string, ColumnStateInfo>((string)aEntry.Key, (ColumnStateInfo)aEntry.Value)).OrderBy(lPair => lPair.Value.ColumnIndex).ToList();

                //fix indices, to ensure they are sequential
                for (int i = 0; i < sortedColumns.Count; i++)
                {
                    // Renumbers the entries 0, 1, 2 and so on in stored order, closing gaps:
                    // stored indices 0, 2, 5 become 0, 1, 2.
                    var tmp = sortedColumns[i];
                    ColumnStateInfo tmpValue = tmp.Value;
                    tmpValue.ColumnIndex = i;
                    columnStates[tmp.Key] = tmpValue;
                }

                //put the fixed columns back into the original order.
                var OriginalFixedColumns = new List<string>();
                // Entries whose field name has no grid column are skipped but stay in the table.
                foreach (var tmpItem in sortedColumns)
                {
                    ColumnStateInfo colInfo = (ColumnStateInfo)columnStates[tmpItem.Key];
                    Column column = m_grid.Columns[tmpItem.Key];
                    if(column != null)
                    {
                        
                        //Set the column width - have to watch for minimum column width
                        if (colInfo.ColumnWidth < column.MinWidth)
                        {
                            //column width is below what the user can manually set. It's likely fixed anyways, so don't
                            //mess with it.
                            column.Width = column.MinWidth;
                        }
                        else if ((column.MaxWidth > -1) && (colInfo.ColumnWidth > column.MaxWidth))
                        {
                            //just in case column.MinWidth is enforced but not column.MaxWidth
                            column.Width = column.MaxWidth;
                        }
                        else
                        {
                            // Reached only when the stored width is at least MinWidth and either
                            // MaxWidth is -1 or the width does not exceed it; otherwise the nearer
                            // limit was used.
                            column.Width = colInfo.ColumnWidth;
                        }

                        //Column Visibility
                        column.Visible = colInfo.IsVisible;

                        //column order
                        column.VisibleIndex = colInfo.ColumnIndex;

                        //Sorting
                        column.SortDirection = colInfo.ColumnSort;

                        //Fixed/Sticky Columns
                        if (colInfo.IsSticky)
                        {
                            //check if the column is holding any sticky values, then add to the OriginalFixedColumns List
                            OriginalFixedColumns.Add(tmpItem.Key);
                        }
                    }
                }

                //Put the fixed columns in the correct order and save the state.
                SortedList<int, string> fixedOrder = new SortedList<int, string>();
                // Keys the sticky columns by the VisibleIndex they ended up with, so the
                // SortedList yields them left to right; two columns at the same index keep only
                // the last, and a name whose lookup throws is dropped.
                foreach (var fixedCol in OriginalFixedColumns)
                {
                    try
                    {
                        fixedOrder[m_grid.Columns[fixedCol].VisibleIndex] = fixedCol;
                    }
                    catch (System.Exception)
                    {
                        //if there is an exception ignoring the error.
                    }
                }
                //Update the values for the fixed columns.
                FixedColumns = new string[OriginalFixedColumns.Count];
                // FixedColumns is sized by the sticky count and filled in ascending VisibleIndex
                // order.
                int j = 0;
                foreach (var item in fixedOrder.Values)
                {
                    FixedColumns[j] = item;
                    j++;
                }
                //changingFixedColumns will Set the background color for all the non fixed columns.
                changedFixedColumns(FixedColumns);
                // Ending the batch re-records every column with its restored layout.
                endColumnUpdates();
            }
            else
            {
                // No stored layout: starts an empty table and records each fixed column's current
                // settings through column_PropertyChanged, which records at once because no batch
                // is open here.
                XceedGridMonitorState.ColumnStates = new Hashtable();
                foreach ( string fixedColumnKey in FixedColumns )
                {
                    column_PropertyChanged(m_grid.Columns[fixedColumnKey], System.EventArgs.Empty );
                    m_grid.Columns[fixedColumnKey].BackColor = SystemColors.ControlLight;
                }
                // On the first call this writes the field's default 0 into the state.
                XceedGridMonitorState.ColumnManagerHeight = m_columnManagerRowHeight;
            }
            // Keeps a copy of the height the state now holds.
            m_columnManagerRowHeight = XceedGridMonitorState.ColumnManagerHeight;

            //Pin fixed columns to correct scroll area
            FirstVisibleColumnChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Unhooks every handler this instance added and drops its grid reference.
        /// </summary>
        public void Dispose()
        {
            foreach ( Column column in m_grid.Columns )
            {
                column.WidthChanged -= new System.EventHandler(this.column_PropertyChanged);
                column.VisibleChanged -= new System.EventHandler(this.column_PropertyChanged);
                column.VisibleIndexChanged -= new System.EventHandler(this.column_PropertyChanged);
                column.SortDirectionChanged -= new System.EventHandler(this.column_PropertyChanged);
            }
            m_grid.FirstVisibleColumnChanged -= new System.EventHandler(this.FirstVisibleColumnChanged);
            m_grid = null;
        }

        private jaltaRen.WinForms.Monitors.XceedGridMonitorState XceedGridMonitorState { get; set; }

        private void beginColumnUpdates()
        {
            m_columnsUpdating++;
        }

        /// <summary>
        /// Closes one level; when the depth reaches zero, clamped there if calls were unbalanced,
        /// every column is recorded again, because events raised during the batch were ignored.
        /// </summary>
        private void endColumnUpdates()
        {
            m_columnsUpdating--;
            if (m_columnsUpdating <= 0)
            {
                m_columnsUpdating = 0;
                foreach (Column column in m_grid.Columns)
                {
                    column_PropertyChanged(column, System.EventArgs.Empty);
                }
            }
        }
    }
}
