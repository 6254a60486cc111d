/*
 * Captures a grid header cell's font, text, back color and column index from a Syncfusion
 * GridStyleInfo, and can turn the captured font back into a GridFontInfo.
 */
using System.Drawing;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.Reporting
{
	[DefaultPropertyAttribute("Grid Header Properties")]
	internal class GridHeaderProperty
	{
		private Font m_font;
		private string m_text = string.Empty;
		private Color m_backcolor;
		private int m_colIndex;

		public GridHeaderProperty(GridStyleInfo gridStyle, int columnIndex)
		{
			m_font = ConvertToFontType(gridStyle.Font);
			// CellValue must be non-null, since ToString is called on it directly.
			m_text = gridStyle.CellValue.ToString();
			m_backcolor = gridStyle.BackColor;
			m_colIndex = columnIndex;
		}

		/// <summary>
		/// Leaves Font null, so ConvertToFontInfo fails until Font is assigned.
		/// </summary>
		public GridHeaderProperty()
		{
			
		}

		public Font Font
		{
			get { return m_font; }
			set { m_font = value; }
		}

		[Description("The text portion")]
		public string Text
		{
			get { return m_text; }
			set { m_text = value; }
		}
		
		public Color BackColor
		{
			get { return m_backcolor; }
			set { m_backcolor = value; }
		}
		
		/// <summary>
		/// Blocks editing only in a property browser; code can still assign through the setter.
		/// </summary>
		[ReadOnlyAttribute(true)]
		public int ColumnIndex
		{
			get { return m_colIndex; }
			set { m_colIndex = value; }
		}

		private Font ConvertToFontType(GridFontInfo fontInfo)
		{
			return new Font(fontInfo.Facename, fontInfo.Size, fontInfo.FontStyle);
		}

		/// <summary>
		/// Builds a new GridFontInfo from the current Font's name, size and style flags.
		/// </summary>
		public GridFontInfo ConvertToFontInfo()
		{
			GridFontInfo fontInfo = new GridFontInfo();
			fontInfo.Size = this.Font.Size;
			fontInfo.Facename = this.Font.Name;
			fontInfo.FontStyle = this.Font.Style;
			fontInfo.Bold = this.Font.Bold;
			fontInfo.Italic = this.Font.Italic;

			return fontInfo;
		}
	}
}
