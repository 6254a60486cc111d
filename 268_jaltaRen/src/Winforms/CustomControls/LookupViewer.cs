/*
 * Translates a cell's stored value into a display value taken from a lookup DataTable, and uses
 * that value both to paint the cell and to compare two cells for sorting. DataSource accepts
 * several list types, but only a DataTable is kept for lookups; with any other source every lookup
 * returns null. ValueMember names the key column and DisplayMember the column returned. Whenever
 * DataSource or ValueMember changes, mayUseFind chooses between a primary-key Rows.Find and a
 * filtered Select, and GetLookupValue follows that choice.
 */
using System;
using Xceed.Grid;
using DataRow = System.Data.DataRow;
using System.Collections;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using Debug = System.Diagnostics.Debug;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// This is an Enumeration viewer for the grid.  Together with an IListSource this allows
    /// you to display proper enumeration values in the cell in a localized way.
    /// </summary>
    public class LookupViewer : ICellViewer, IComparer, IViewer
    {
        /// <summary>
        /// Whatever object the DataSource setter last accepted, including null.
        /// </summary>
        protected object m_dataSource;

        protected string m_valueMember;

        protected string m_displayMember;

        /// <summary>
        /// True only when m_dt has a single-column primary key named exactly like m_valueMember;
        /// recomputed by mayUseFind.
        /// </summary>
        protected bool m_mayUseFind;

        /// <summary>
        /// Set only when the data source is a DataTable, otherwise null.
        /// </summary>
        protected DataTable m_dt;


        #region IViewer Members

        public int GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            return -1;
        }

        public int GetFittedWidth(Cell cell)
        {
            return -1;
        }

        public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            bool success = false;
            object val = cell.Value;

            object text = GetLookupValue(val);
            string localizedText = String.Empty;
            // The Find path returns the empty string for a missing key, which counts as success.
            // An unmatched Select returns null, so the cell is drawn blank and false is returned.
            if (text != null)
            {
                localizedText = text.ToString();
                success = true;
            }

            StringFormat sf = new StringFormat(StringFormat.GenericDefault);

            // Near is the default for any alignment not handled below.
            sf.Alignment = StringAlignment.Near;
            switch (cell.HorizontalAlignment)
            {
                case Xceed.Grid.HorizontalAlignment.Center:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case Xceed.Grid.HorizontalAlignment.Left:
                    sf.Alignment = StringAlignment.Near;
                    break;
                case Xceed.Grid.HorizontalAlignment.Right:
                    sf.Alignment = StringAlignment.Far;
                    break;
            }

            using (Brush b = new SolidBrush(
                ((GridElementStyle)cell.GetDisplayVisualStyle(VisualGridElementState.Normal)).ForeColor))
            {
                e.Graphics.DrawString(localizedText, cell.Font, b,
                    e.ClientRectangle, sf);
            }
            sf.Dispose();

            return success;

        }

        public object DataSource
        {
            get
            {
                return m_dataSource;
            }
            set
            {
                // An invalid source throws and leaves the previous source, m_dt and m_mayUseFind
                // unchanged.
                if (isValidDataSource(value))
                {
                    m_dataSource = value;
                    // Cleared first, so a source that is not a DataTable, or null, disables
                    // lookups.
                    m_dt = null;

                    if (m_dataSource is DataTable)
                    {
                        m_dt = m_dataSource as DataTable;
                    }

                    // The new table's primary key decides the lookup path, so the flag is
                    // recomputed here as well as in the ValueMember setter; DisplayMember takes no
                    // part in it.
                    mayUseFind();
                }
                else
                {
                    throw new Exception("invalid datasource");
                }
            }
        }

        /// <summary>
        /// This is the display member in the data source the we are looking up the translated value in.
        /// </summary>
        /// <remarks>Not sure if we should do this on the fly.</remarks>
        public string DisplayMember
        {
            get
            {
                return m_displayMember;
            }
            set
            {
                m_displayMember = value;
            }
        }

        /// <summary>
        /// This is the value members in the data source that is compared against.
        /// </summary>
        public string ValueMember
        {
            get
            {
                return m_valueMember;
            }
            set
            {
                m_valueMember = value;
                mayUseFind();
            }
        }

        #endregion

        #region ICellViewer Members

        public System.Type LookupType
        {
            get
            {
                System.Type lstype = null;

                if (m_dt != null)
                {
                    // Null when there is no DataTable. Otherwise it is the type of the
                    // DisplayMember column, which is what GetLookupValue returns.
                    lstype = m_dt.Columns[m_displayMember].DataType;
                }

                return lstype;
            }
        }

        public virtual object GetLookupValue(object cellValue)
        {
            object val = null;

            if (m_dt != null)
            {
                if (m_mayUseFind)
                {
                    // Rows.Find searches the table's primary key, which mayUseFind has checked is
                    // the ValueMember column alone.
                    DataRow foundRow = m_dt.Rows.Find(cellValue);

                    if (foundRow != null)
                    {
                        val = foundRow[m_displayMember];
                    }
                    else
                    {
                        val = string.Empty;
                    }
                }
                else
                {
                    // Example: ValueMember Code and cell value it's give the filter Code =
                    // 'it''s'; single quotes are doubled so the literal stays closed. A null cell
                    // value converts to the empty string, giving Code = ''.
                    string expr = m_valueMember + " = " + "'" + Convert.ToString(cellValue).Replace("'", "''") + "'";
                    DataRow[] rows = m_dt.Select(expr);

                    // Only the first matching row is used; with no match val stays null.
                    if (rows != null && rows.Length > 0)
                    {
                        val = rows[0][m_displayMember];
                    }
                }
            }

            return val;
        }
        #endregion

        private static bool isValidDataSource(object dataSource)
        {
            bool validDataSource = false;

            // Null is accepted and leaves the viewer with no lookups.
            if (dataSource == null)
            {
                validDataSource = true;
            }

            if (dataSource is IList)
            {
                validDataSource = true;
            }

            if (dataSource is IListSource)
            {
                validDataSource = true;
            }

            if (dataSource is DataSet)
            {
                validDataSource = true;
            }

            // A DataView counts only when it wraps a table.
            if (dataSource is DataView)
            {
                DataView dv = dataSource as DataView;

                if (dv.Table != null)
                {
                    validDataSource = true;
                }
            }

            if (dataSource is DataTable)
            {
                validDataSource = true;
            }

            return validDataSource;
        }



        private void mayUseFind()
        {
            lock (this)
            {
                m_mayUseFind = false;

                if (m_valueMember != null && m_dt != null)
                {
                    DataColumn[] cols = m_dt.PrimaryKey;

                    // A composite key, a key on another column, or a name that differs in case
                    // falls back to Select.
                    if (cols != null && cols.Length == 1 && cols[0].ColumnName.Equals(m_valueMember))
                    {
                        m_mayUseFind = true;
                    }
                }
            }
        }


        #region IComparer Members
        public int Compare(object x, object y)
        {
            // Cells sort by their looked-up display values rather than their stored values;
            // Comparer.Default orders null before any other value and throws when the two values
            // cannot be compared.
            object lookupX = this.GetLookupValue(x);
            object lookupY = this.GetLookupValue(y);
            return Comparer.Default.Compare(lookupX, lookupY);
        }
        #endregion
    }
}
