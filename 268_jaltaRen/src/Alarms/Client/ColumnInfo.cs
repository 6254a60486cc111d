/*
 * A mutable value type that holds the display settings for one grid column. These are the bound
 * field name, the title, visibility and position, and a read-only flag. It can also carry a back
 * color, a cell editor and a cell viewer for the Xceed grid. Because it is a struct, each
 * assignment copies it, so setting a property changes only that copy.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace jaltaRen.Alarms.Client
{
	public struct ColumnInfo
	{
		/// <summary>
		/// The short form sets the back color to Color.Empty and the editor and viewer to null, so
		/// every field gets a value.
		/// </summary>
		public ColumnInfo( string fieldName, string columnTitle, bool isVisible, int visibleIndex, bool readOnly )
		{ 
			m_fieldName = fieldName; 
			m_columnTitle = columnTitle; 
			m_isVisible = isVisible; 
			m_visibleIndex = visibleIndex; 
			m_readOnly = readOnly;

			m_backColor = Color.Empty;
			m_cellEditorInstance = null;
			m_cellViewerInstance = null;
		}
		public ColumnInfo( string fieldName, string columnTitle, bool isVisible, int visibleIndex, bool readOnly, Color backColor, Xceed.Grid.ICellEditor cellEditorInstance, Xceed.Grid.ICellViewer cellViewerInstance )
		{ 
			m_fieldName = fieldName; 
			m_columnTitle = columnTitle; 
			m_isVisible = isVisible; 
			m_visibleIndex = visibleIndex; 
			m_readOnly = readOnly;

			m_backColor = backColor;
			m_cellEditorInstance = cellEditorInstance;
			m_cellViewerInstance = cellViewerInstance;
		}

		// Mutators
		public string FieldName 
		{ 
			get { return m_fieldName; }
			set { m_fieldName = value; }
		}
		public string ColumnTitle
		{
			get { return m_columnTitle; }
			set { m_columnTitle = value; }
		}
		public bool IsVisible
		{
			get { return m_isVisible; }
			set { m_isVisible = value; }
		}
		/// <summary>
		/// No range check is made: any int is stored, and ordering among columns is left to whoever
		/// reads it.
		/// </summary>
		public int VisibleIndex
		{
			get { return m_visibleIndex; }
			set { m_visibleIndex = value; }
		}
		public bool ReadOnly
		{
			get { return m_readOnly; }
			set { m_readOnly = value; }
		}
		public Color BackColor
		{
			get { return m_backColor; }
			set { m_backColor = value; }
		}
		/// <summary>
		/// May be null when the short constructor was used; the reader must handle that case.
		/// </summary>
		public Xceed.Grid.ICellEditor CellEditor
		{
			get { return m_cellEditorInstance; }
			set { m_cellEditorInstance = value; }
		}
		public Xceed.Grid.ICellViewer CellViewer
		{
			get { return m_cellViewerInstance; }
			set { m_cellViewerInstance = value; }
		}

		private string m_fieldName;
		private string m_columnTitle;
		private bool m_isVisible;
		private int m_visibleIndex;
		private bool m_readOnly;
		private Color m_backColor;
        private Xceed.Grid.ICellEditor m_cellEditorInstance;
        private Xceed.Grid.ICellViewer m_cellViewerInstance;
	}
}
