/*
 * Holds display settings for one grid column and copies them onto an Xceed Column with
 * UpdateColumn. That method makes the column visible and applies its index, sorting and title. It
 * sizes the column to its content when no positive width is set, and keeps the column's own viewer
 * and editor unless replacements were given.
 */
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors.MonitorStates.DeviceSelection
{
	public class ColumnInfo
	{
		private bool m_isDataBound;
		private string m_title = string.Empty;

		private readonly string m_fieldName;
		private int m_width;
		private ICellEditor m_editor;
		private ICellViewer m_viewer;
		private int m_visibleIndex;
		private bool m_canBeSorted;


		/// <summary>
		/// The field name is fixed at construction; every other setting can be changed and starts
		/// as zero, false, null or an empty title.
		/// </summary>
		public ColumnInfo(string fieldName)
		{
			this.m_fieldName = fieldName;
		}

		public int Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		public string Title
		{
			get { return string.Copy(m_title); }
			set { m_title = value; }
		}

		public ICellEditor Editor
		{
			get { return m_editor; }
			set { m_editor = value; }
		}

		public ICellViewer Viewer
		{
			get { return m_viewer; }
			set { m_viewer = value; }
		}

		public int VisibleIndex
		{
			get { return m_visibleIndex; }
			set { m_visibleIndex = value; }
		}

		public string FieldName
		{
			get { return m_fieldName; }
		}

		public bool CanBeSorted
		{
			get { return m_canBeSorted; }
			set { m_canBeSorted = value; }
		}

		public bool IsDataBound
		{
			get { return m_isDataBound; }
			set { m_isDataBound = value; }
		}

		/// <summary>
		/// Only display settings are copied here; FieldName and IsDataBound are not read.
		/// </summary>
		public void UpdateColumn(Column col)
		{
			col.Visible = true;
			col.VisibleIndex = VisibleIndex;
			col.CanBeSorted = CanBeSorted;
			col.Title = Title;

			// Column width definition. No width given, fit to content.
			if (Width > 0)
			{
				col.Width = Width;
			}
			else
			{
				col.Width = col.GetFittedWidth();
			}

			// Override the cell viewer if one has been specified.
			if (Viewer != null)
			{
				col.CellViewer = Viewer;
			}

			// Override the cell editor if one has been specified.
			if (Editor != null)
			{
				col.CellEditor = Editor;
			}

		}
	}
}
