/*
 * Holds row and alternate-row background colors and an alternate-row count as plain properties,
 * with Description attributes giving a property browser its labels.
 */
using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid;
using System.Drawing;

namespace jaltaRen.Reporting
{
	[DefaultPropertyAttribute("Grid Header Properties")]
	public class GridBaseProperty
	{

		private Color m_altRowBackColor;
		private Color m_rowBackColor;
		private int m_altRowCount;

		public GridBaseProperty()
		{
			
		}

		[Description("Alternate Row Color")]
		public Color AltRowBackColor
		{
			get { return m_altRowBackColor; }
			set { m_altRowBackColor = value; }
		}

		[Description("Row Color")]
		public Color RowBackColor
		{
			get { return m_rowBackColor; }
			set { m_rowBackColor = value; }
		}

		/// <summary>
		/// Any integer, including zero or negative, is stored without a range check.
		/// </summary>
		[Description("Alternate Row Count")]
		public int AltRowCount
		{
			get { return m_altRowCount; }
			set { m_altRowCount = value; }
		}
	}
}
