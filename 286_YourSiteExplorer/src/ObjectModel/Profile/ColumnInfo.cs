/*
 * Serializable description of one grid column: header text, bound field name, cell viewer name,
 * position, width and a read-only flag. All are plain get/set values with no checks.
 */
using System;

namespace YourSiteExplorer.ObjectModel.Profile
{
	/// <summary>
	/// Summary description for ColumnInfo.
	/// </summary>
	[Serializable]
	public class ColumnInfo
	{


		private string m_displayName;
		private string m_cellViewer;
		private int m_columnIndex;
		private string m_mappingName;
		/// <summary>
		/// A double, while ColumnIndex is an int. Neither is validated, so zero or negative values
		/// pass through as given.
		/// </summary>
		private double m_width;
		private bool m_readonly;

		public bool ReadOnly
		{
			get { return m_readonly; }
			set { m_readonly = value; }
		}

		public int ColumnIndex
		{
			get { return m_columnIndex;	}
			set { m_columnIndex = value; }
		}

		public double Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		public string CellViewer
		{
			get { return m_cellViewer; }
			set { m_cellViewer = value;	}
		}

		public string MappingName
		{
			get { return m_mappingName;	}
			set { m_mappingName = value; }
		}

		public string DisplayName
		{
			get { return m_displayName; }
			set { m_displayName = value; }
		}
	}
}
