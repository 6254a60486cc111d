/*
 * Copies saved column widths onto a grouping grid's columns. WireGrid keeps references to the
 * grid's table model and table control, and DisplayColumnWidths does nothing until that has run.
 * UnwireGrid drops both references.
 */
using System;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.ObjectModel.Profile;
using YourSiteExplorer.ObjectModel.Types;
using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    public class GridColSizeHelper
    {
        private GridTableModel m_grid = null;
        GridTableControl m_gridTableControl;

        public GridColSizeHelper()
        {
        }

        public void WireGrid(GridGroupingControl gridGrouping)
        {
            // Wiring the same table model again keeps the current references; a new table model
            // first clears the old ones.
            if (m_grid != gridGrouping.TableModel)
            {
                if (m_grid != null)
                {
                    UnwireGrid();
                }
                m_grid = gridGrouping.TableModel;
                m_gridTableControl = gridGrouping.TableControl;
            }
        }

        public void DisplayColumnWidths(List<ColumnInfo> cols, bool columnState, DisplayLayout displaylayout )
        {
            if (m_grid != null)
            {
                GridTableControl view = m_grid.ActiveGridView as GridTableControl;
                double nTablewidth = view.ClientSize.Width;

                    // Each column that is also visible, matched by name, takes the width of the
                    // ColumnInfo with the same MappingName, converted to int. A column with no
                    // such entry, or one that is not visible, keeps its width.
                    for (int i = 0; i < m_gridTableControl.TableDescriptor.Columns.Count; i++)
                    {
                        for (int j = 0; j < m_gridTableControl.TableDescriptor.VisibleColumns.Count; j++)
                        {
                            if (m_gridTableControl.TableDescriptor.Columns[i].Name == m_gridTableControl.TableDescriptor.VisibleColumns[j].Name)
                            {
                                ColumnInfo col = cols.Find(item => item.MappingName == m_gridTableControl.TableDescriptor.Columns[i].Name);

                                if (col == null)
                                { break; }

                                m_gridTableControl.TableDescriptor.Columns[i].Width = (int)col.Width;

                                break;
                            }
                        }
                    }
            }
        }

        private void m_gridTableControl_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only clears the two references.
        /// </summary>
        public void UnwireGrid()
        {
            m_grid = null;
            m_gridTableControl = null;
        }


    }
}
