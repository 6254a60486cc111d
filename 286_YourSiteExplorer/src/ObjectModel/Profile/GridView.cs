/*
 * Serializable saved layout for a grid: grouped, sorted and visible column names, per-column
 * details, row height, a name and an ID. Equality and hash code depend only on ID, which lets
 * Grids refuse a second view with the same ID. The column lists start as null and are not created
 * here, so readers must check for null before using them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace YourSiteExplorer.ObjectModel.Profile
{
	/// <summary>
	/// Summary description for GridView.
	/// </summary>
	[Serializable]
	public class GridView
	{

		#region Private Fields
		private List<string> m_groupColumns;
		private List<string> m_sortedColumns;
		private List<string> m_visibleColumns;
		private List<ColumnInfo> m_columnInfo;
		private Guid m_id;
		private string m_name;
		private int m_rowHeight;
		#endregion

		#region GetHashCode

		/// <summary>
		/// The hash follows ID, so changing ID after the view is placed in a hashed collection
		/// leaves it filed under its old hash.
		/// </summary>
		public override int GetHashCode()
		{
			return m_id.GetHashCode();
		}

        #endregion

        public override bool Equals(object obj)
        {
            return obj is GridView && m_id == ((GridView)obj).ID;
        }

        #region Public Properties

        public List<ColumnInfo> ColumnInfos
        {
            get { return m_columnInfo; }
            set { m_columnInfo = value; }
        }

        public int RowHeight
        {
            get { return m_rowHeight; }
            set { m_rowHeight = value; }
        }

        public List<string> GroupColumns
        {
            get { return m_groupColumns; }
            set { m_groupColumns = value; }
        }

        public List<string> SortedColumns
        {
            get { return m_sortedColumns; }
            set { m_sortedColumns = value; }
        }

        public List<string> VisibleColumns
        {
            get { return m_visibleColumns; }
            set { m_visibleColumns = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public Guid ID
        {
            get { return m_id; }
            set { m_id = value; }
        }
        #endregion
    }
}
