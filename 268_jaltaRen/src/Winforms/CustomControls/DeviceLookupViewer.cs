/*
 * Draws a grid cell by showing a value looked up in a DataSet in place of its stored value, and
 * sorts cells by those looked-up values. Setting DataSource or ValueMember recomputes a cached
 * flag that picks the search. With the flag set, a primary-key Find runs over tables whose single
 * key column is ValueMember; otherwise a Select filter runs over every table. Painting, Compare
 * and outside callers all go through GetLookupValue, and the first table in DataSet order that
 * yields a row wins.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Xceed.Grid;
using DataRow = System.Data.DataRow;

namespace jaltaRen.WinForms.CustomControls
{
	/// <summary>
	/// A Cell Viewer that looks up a value in a dataset.
	/// </summary>
	public class DeviceLookupViewer : ICellViewer, IComparer
	{
		#region data members

		/// <summary>
		/// Holds any source that passed validation; only m_ds is read by lookups.
		/// </summary>
		protected object m_dataSource ;
		protected string m_valueMember;
		protected string m_displayMember;
		/// <summary>
		/// Cached by mayUseFind when DataSource or ValueMember is set; primary keys changed on the
		/// tables afterwards do not refresh it.
		/// </summary>
		protected bool m_mayUseFind;
		protected DataSet m_ds;

        #endregion

        #region ICellViewer Members

		/// <summary>
		/// -1 gives no recommended fitted size.
		/// </summary>
		public int GetFittedHeight(Cell cell, AutoHeightMode mode)
		{
			return -1;
		}

		public int GetFittedWidth(Cell cell)
		{
			return -1;
		}

		/// <summary>
		/// Returns false when the lookup finds nothing, but still draws the empty string, so a
		/// value absent from every table paints a blank cell and reports failure. A found DBNull
		/// draws as empty text yet counts as success.
		/// </summary>
		public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
		{
			bool success = false;
			object value = cell.Value;
			object lookupValue = GetLookupValue(value);
			string s = string.Empty;
			if(lookupValue != null)
			{
				s =lookupValue.ToString();
				success = true;
			}
			StringFormat sFormat= new StringFormat(StringFormat.GenericDefault);
			// Near stays for HorizontalAlignment.Default and any value the switch does not name.
			sFormat.Alignment=StringAlignment.Near;
			switch(cell.HorizontalAlignment)
			{
				case HorizontalAlignment.Center:
					sFormat.Alignment=StringAlignment.Center;
					break;
				case HorizontalAlignment.Left:
					sFormat.Alignment=StringAlignment.Near;
					break;
				case HorizontalAlignment.Right:
					sFormat.Alignment=StringAlignment.Far;
					break;
			}

			using (sFormat)
			using (Brush fgBrush = new SolidBrush(cell.GetDisplayVisualStyle(VisualGridElementState.Normal).ForeColor))
			{
				e.Graphics.DrawString(s, cell.Font, fgBrush,e.ClientRectangle, sFormat);
			}

			return success;
		}

		#endregion

		#region Public Properties

		public object DataSource
		{
			get
			{
				return m_dataSource;
			}
			set
			{
				if (isValidDataSource(value))
				{
					m_dataSource = value;
					// Lookups only search a DataSet; other accepted sources are stored, and
					// m_ds is cleared, so lookups return null.
					m_ds = m_dataSource as DataSet;
					mayUseFind();
				}
				else
				{
					// A rejected value leaves the previous source, m_ds and the Find flag
					// untouched.
					throw new Exception("invalid datasource");
				}
			}
		}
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
		/// <summary>
		/// Reports the DataType of the DisplayMember column in the first table that has one, or
		/// null without a DataSet or a match.
		/// </summary>
		public System.Type LookupType
		{
			get
			{
			    System.Type typ=null;
                if (m_ds != null)
                {
                    foreach (DataTable tbl in m_ds.Tables)
                    {
                        if (tbl.Columns.Contains(m_displayMember))
                        {
                            typ = tbl.Columns[m_displayMember].DataType;
                            break;
                        }
                    }
                }
                return typ;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Returns the DisplayMember value of the first matching row, or null when there is no
		/// DataSet or no matching row, or when Find is in use and no table is keyed on ValueMember.
		/// </summary>
		public virtual object GetLookupValue(object cellValue)
		{
            object result = null;
			if(m_ds != null)
			{
				if (m_mayUseFind)
				{
                    foreach (DataTable tbl in m_ds.Tables)
                    {
                        // Rows.Find searches the primary key, so only tables whose single key
                        // column is named by ValueMember are searched.
                        DataColumn[] key = tbl.PrimaryKey;
                        if (key == null || key.Length != 1 || !key[0].ColumnName.Equals(m_valueMember))
                        {
                            continue;
                        }
                        DataRow row = tbl.Rows.Find(cellValue);
                        if (row != null)
                        {
                            result = row[m_displayMember];
                            break;
                        }
                    }
                }
				else
				{
					// Builds a filter such as Code = 'O''Neil' for the value O'Neil, doubling
					// quotes so they stay inside the literal; a null value gives Code = ''. The
					// value is always compared as a string literal.
					string expression = m_valueMember + " = '" + ((cellValue != null) ? cellValue.ToString().Replace("'", "''") : null) + "'";
                    foreach (DataTable tbl in m_ds.Tables)
                    {
                        DataRow[] rows = tbl.Select(expression);
                        if ((rows != null) && (rows.Length > 0))
                        {
                            result = rows[0][m_displayMember]; 
                            break;
                        }
                    }
                }
			}
			return result;
		}

		#endregion

		#region IComparer Members

		/// <summary>
		/// Sorts by displayed values rather than stored ones, with two lookups per comparison;
		/// Comparer.Default places null, the result of a missing match, before any other value.
		/// </summary>
		public int Compare(object x, object y)
		{
			object xval = GetLookupValue(x);
			object yval = GetLookupValue(y);

			return Comparer.Default.Compare(xval, yval);
		}

		#endregion

		#region Datasource helper methods

		/// <summary>
		/// Each check can only set the result to true, so matching any one accepts the value; null
		/// is accepted too, which clears the lookup.
		/// </summary>
		static private bool isValidDataSource(object dataSource)
		{
			bool result = false;
			if (dataSource == null)
			{
				result = true;
			}
			if (dataSource is IList)
			{
				result = true;
			}
			if (dataSource is System.ComponentModel.IListSource)
			{
				result = true;
			}
			if (dataSource is System.Data.DataSet)
			{
				result = true;
			}
			if (dataSource is DataView)
			{
				DataView dv = dataSource as DataView;
				if (dv.Table != null)
				{
					result = true;
				}
			}
			if (dataSource is DataTable)
			{
				result = true;
			}
			return result;
		}        

        /// <summary>
        /// Starts from false on every call, so a null ValueMember or a source that is not a DataSet
        /// turns Find off; column names compare case-sensitively.
        /// </summary>
        private void mayUseFind()
		{
			lock (this)
			{
				m_mayUseFind = false;
				if (m_valueMember != null && m_ds != null)
				{
                    foreach (DataTable tbl in m_ds.Tables)
                    {
                        DataColumn[] primaryKey = tbl.PrimaryKey;
                        // Find is enabled when any table's single-column key is the value member,
                        // and it is then tried only on such tables.
                        if (primaryKey != null && primaryKey.Length == 1)
                        {
                            if (primaryKey[0].ColumnName.Equals(m_valueMember))
                            {
                                m_mayUseFind = true;
                            }
                        }
                    }
				}
			}
		}

		#endregion
    }
}
